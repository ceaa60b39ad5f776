using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraraTix
{
	/// <summary>
	/// A toast: a borderless, topmost form outside the taskbar that callers fill with their own
	/// controls and show through cToastManager.ShowToast.
	/// </summary>
	public class frmToastBase : Form
	{
		// Slide steps and the time between them, in milliseconds.
		private const int SLIDE_STEPS = 10;
		private const int SLIDE_INTERVAL = 20;

		public static bool DisableAnimation;

		public int PopupHeight;
		public cToastManager Manager;
		public long MessageID;

		public frmToastBase()
		{
			FormBorderStyle = FormBorderStyle.None;
			TopMost = true;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
		}

		/// <summary>
		/// True from the moment the form starts to close.
		/// </summary>
		public bool IsClosing { get; private set; }

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			IsClosing = true;
			base.OnFormClosing(e);
		}

		/// <summary>
		/// Shows the toast at rcStart, as a child of parent when one is given, and moves it to
		/// rcEnd: at once when DisableAnimation is set, else in steps on a timer.
		/// </summary>
		public void SlideRect(Rectangle rcStart, Rectangle rcEnd, Control parent)
		{
			Bounds = rcStart;
			if (parent == null)
			{
				Show();
			}
			else
			{
				TopLevel = false;
				parent.Controls.Add(this);
				Visible = true;
			}

			if (DisableAnimation)
			{
				Bounds = rcEnd;
				return;
			}

			int step = 0;
			Timer timer = new Timer();
			timer.Interval = SLIDE_INTERVAL;
			timer.Tick += delegate
			{
				step++;
				if (step == SLIDE_STEPS || IsDisposed)
					timer.Dispose();
				if (!IsDisposed)
					Location = new Point(rcStart.X + (rcEnd.X - rcStart.X) * step / SLIDE_STEPS, rcStart.Y + (rcEnd.Y - rcStart.Y) * step / SLIDE_STEPS);
			};
			timer.Start();
		}
	}

	/// <summary>
	/// The toast that says more messages are waiting.
	/// </summary>
	public class frmToastQueueInfo : frmToastBase
	{
		public frmToastQueueInfo()
		{
			Size = new Size(250, 30);
			Label lblInfo = new Label();
			lblInfo.Text = "More messages are waiting...";
			lblInfo.Dock = DockStyle.Fill;
			lblInfo.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(lblInfo);
		}

		public frmToastQueueInfo QueueToast
		{
			get { return this; }
		}
	}
}
