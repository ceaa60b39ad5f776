using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DraraTix
{
	public partial class cToastManager
	{
		[DllImport("user32.dll")]
		private static extern IntPtr GetForegroundWindow();

		/// <summary>
		/// Moves the rectangle, without resizing it, so that it lies within the working area.
		/// </summary>
		private Rectangle normalize_rect(Rectangle rc)
		{
			rc.X = Math.Max(m_workRect.Left, Math.Min(rc.X, m_workRect.Right - rc.Width));
			rc.Y = Math.Max(m_workRect.Top, Math.Min(rc.Y, m_workRect.Bottom - rc.Height));
			return rc;
		}
	}
}
