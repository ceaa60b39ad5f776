using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;

namespace DraraTix
{
	public partial class cToastManager
	{
		// ================================
		// Private Stuff
		private List<frmToastBase> m_forms = new List<frmToastBase>();	// Collection of available toast forms 
		private bool m_queueMsgVisible;								// Is the Queue message visible?
		private frmToastQueueInfo m_queueMsgToast = null;			// Queue message toast
		/// <summary>
		/// Captured once per instance from the primary screen, so later resolution or taskbar
		/// changes are not picked up.
		/// </summary>
		private Rectangle m_workRect = Screen.PrimaryScreen.WorkingArea;

		public enum eToastSlideType
		{
			BottomUp = 0,
			BottomSide = 1,
			TopDown = 2,
			TopSide = 3
		}

		// closing bool to show whether the toast stack is in the process of closing
		private bool m_closing = false;

		// ------- Property Vars
		private eToastSlideType m_toastSlideType;
		private int m_maxToasts;
		private int m_horizOffset;
		private int m_vertOffset;
		private bool m_disableAnimation;

		public Control ToastParent;									// Control to receive toast

		// ================================
		// PUBLIC PROPERTIES

		/// <summary>
		/// Returns the number of forms in stack
		/// </summary>
		/// <remarks></remarks>
		public int FormCount
		{
			get { return m_forms.Count; }
		}

		/// <summary>
		/// Returns pointer to existing queue message toast, creates one if it doesn't already exist
		/// </summary>
		private frmToastQueueInfo QueueMsgToast
		{
			get
			{
				// if queue message is active then return it
				if (m_queueMsgToast != null)
					return m_queueMsgToast;

				// otherwise create it first and return it
				m_queueMsgToast = new frmToastQueueInfo();

				// return value
				return m_queueMsgToast;
			}
		}

		/// <summary>
		/// Get or set whether the toasts slide up from bottom or drop down from top of the screen
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public eToastSlideType ToastSlideType
		{
			set { m_toastSlideType = value; }
			get { return m_toastSlideType; }
		}

		/// <summary>
		/// Get or set the maximum number of visible queued stacktoast forms
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public int MaxToasts
		{
			set { m_maxToasts = value; }
			get { return m_maxToasts; }
		}

		/// <summary>
		/// Get or set the horizontal offset of the toast.
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public int HorizOffset
		{
			set { m_horizOffset = value; }
			get { return m_horizOffset; }
		}

		/// <summary>
		/// Get or set the vertical offset of the toast
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public int VertOffset
		{
			set { m_vertOffset = value; }
			get { return m_vertOffset; }
		}

		/// <summary>
		/// Set or get whether the popup animation should be disabled.
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public bool DisableAnimation
		{
			set { m_disableAnimation = value; }
			get { return m_disableAnimation; }
		}

		#region  C O N S T R U C T O R
		/// <summary>
		/// Sets the animation switch on frmToastBase, which is separate from this manager's
		/// DisableAnimation, so the manager still animates by default.
		/// </summary>
		public cToastManager()
		{
			// disable form animation by default
			// because of slow down on some machines

			frmToastBase.DisableAnimation = true;
			ToastSlideType = eToastSlideType.BottomUp;
			MaxToasts = 5;
			HorizOffset = 10;
			VertOffset = 10;
		}
		#endregion

		#region  M E T H O D S 
		public void EnableToasts()
		{
			// Only acts after the queue toast has been created and marked visible; otherwise
			// enabling does nothing.
			if (m_queueMsgVisible && m_queueMsgToast != null)
			{
				// clear all message boxes
				CloseAllToasts();

				// reset our position
				m_queueMsgToast.QueueToast.Location = new Point(m_workRect.Right - m_queueMsgToast.Width - m_horizOffset, m_workRect.Bottom - m_queueMsgToast.Height - m_vertOffset);
			}
		}

		/// <summary>
		/// Turns off the popup messaes, but keeps the ToastMessage form cached.
		/// </summary>
		/// <remarks></remarks>
		public void DisableToasts()
		{
			if (m_queueMsgToast != null)
			{
				m_queueMsgToast.QueueToast.Visible = false;
			}
		}

		public void AutoCalcMaxToasts(int ExpectedToastHeight)
		{
			MaxToasts = m_workRect.Height / (ExpectedToastHeight + m_vertOffset);
		}
		#endregion

		#region  T O A S T   C O L L E C T I O N   M A N A G E M E N T 
		/// <summary>
		/// Calculates popup screen position using the tray height and width values for 
		/// the current screen resolution/working area. If more than one monitor is use, then the
		/// popup appears on the primary monitor only.
		/// </summary>
		/// <param name="frm"></param>
		/// <remarks></remarks>
		private void SlideIn(frmToastBase frm)
		{
			Rectangle rcStart = new Rectangle();
			Rectangle rcEnd = new Rectangle();
			// Sums the heights of the open toasts, or 50 when the stack is empty, so the new toast
			// stacks past the existing ones.
			int Height = GetTotalHeight();

			switch (ToastSlideType)
			{
				case eToastSlideType.BottomSide:
					// Moves in from just off the right edge and keeps the same Y, so only X
					// changes during the slide.
					rcStart = new Rectangle(m_workRect.Right, m_workRect.Bottom - Height - (MaxToasts * m_vertOffset), frm.Width, frm.Height);
					rcEnd = new Rectangle(m_workRect.Right - frm.Width - m_horizOffset, rcStart.Y, frm.Width, frm.Height);

					break;
				case eToastSlideType.BottomUp:
					rcStart = new Rectangle(m_workRect.Right - frm.Width - m_horizOffset, m_workRect.Bottom + frm.Height, frm.Width, frm.Height);
					// The end Y reserves a gap of MaxToasts * m_vertOffset, not just one gap per
					// open toast, e.g. 5 * 10 = 50 extra pixels.
					rcEnd = new Rectangle(m_workRect.Right - frm.Width - m_horizOffset, m_workRect.Bottom - Height - (MaxToasts * m_vertOffset), frm.Width, frm.Height);

					break;
				case eToastSlideType.TopDown:
					rcStart = new Rectangle(m_workRect.Right - frm.Width - m_horizOffset, m_workRect.Top - frm.Height, frm.Width, frm.Height);
					rcEnd = new Rectangle(m_workRect.Right - frm.Width - m_horizOffset, m_workRect.Top + Height + (MaxToasts * m_vertOffset), frm.Width, frm.Height);

					break;

				case eToastSlideType.TopSide:
					rcStart = new Rectangle(m_workRect.Right, m_workRect.Top + Height + (MaxToasts * m_vertOffset), frm.Width, frm.Height);
					rcEnd = new Rectangle(m_workRect.Right - frm.Width - m_horizOffset, m_workRect.Top + Height + (MaxToasts * m_vertOffset), frm.Width, frm.Height);
					break;
			}

			// store off the height for getting next position
			frm.PopupHeight = Height;


			// .. Position the form by default at the intermediate bottom or top rect and move it to the right-most position
			if (m_disableAnimation)
			{
				frm.StartPosition = FormStartPosition.Manual;
				frm.Location = normalize_rect(rcEnd).Location;

				// While CloseAllToasts is running, the foreground window is closed and no new
				// toast is shown.
				if (m_closing)
				{
					// ... Close the toast
					CloseWindow(GetForegroundWindow());

					return;
				}

				// ... Popup the toast
				if (ToastParent == null)
				{
					// ... Show Form
					frm.Show();
				}
				else
				{
					// ... Show Control
					frm.TopLevel = false;
					ToastParent.Controls.Add(frm);
					frm.Visible = true;
				}
			}
			else
			{
				try
				{
					// Errors in the slide are shown in a message box and not rethrown, so
					// ShowToast still adds the form to the stack.
					frm.SlideRect(rcStart, rcEnd, ToastParent);
				}
				catch (Exception ex)
				{
					cMessages.ShowMessageBox(ex.Message);
				}
			}
		}

		public void ShowToast(frmToastBase frm)
		{
			// if Queue Message is visible move it
			if (m_queueMsgToast != null && m_queueMsgToast.Visible)
			{
				// Places the queue toast below the new toast's bounds.
				m_queueMsgToast.QueueToast.Location = new Point(normalize_rect(frm.Bounds).X, normalize_rect(frm.Bounds).Bottom + m_vertOffset);
			}

			// set correct screen location and show it
			frm.Manager = this;

			SlideIn(frm);

			// wait till last minute to add the form to the collection
			// in the event that an error is thrown in the SlideIn section above.
			m_forms.Add(frm);

			// once MaxToasts toasts are open, show that more messages are waiting
			if (m_forms.Count >= MaxToasts)
			{
				QueueMsgToast.Show();
				m_queueMsgVisible = true;
			}

			// hookup closed method
			frm.FormClosed += ToastFormClosed;
		}

		private int GetTotalHeight()
		{
			int Height = 0;
			int MsgCnt = m_forms.Count;

			// An empty stack returns a base height of 50 rather than 0.
			if (MsgCnt == 0)
				return 50;

			for (int i = 0; i <= MsgCnt - 1; i++)
			{
				// Toasts that are closing add no height.
				if (!m_forms[i].IsClosing)
				{
					Height += m_forms[i].Height;
				}
			}

			return Height;
		}

		/// <summary>
		/// Called when a popup Toast form is closed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToastFormClosed(object sender, FormClosedEventArgs e)
		{
			RefreshPositions();
		}

		/// <summary>
		/// Recalculate positions of popups on the screen.
		/// </summary>
		/// <remarks></remarks>
		private void RefreshPositions()
		{
			int Height = 0;

			// .. Go backwards since the collection gets clear'd on the way out
			for (int i = m_forms.Count - 1; i >= 0; i--)
			{
				frmToastBase frm = m_forms[i];

				// .. REMOVE ALL TOASTS WEVE DISABLED SHOWING and REMOVE ALL TOASTS IN THE CLOSING PROCESS
				if (frm.IsClosing)
				{
					// ... Remove completely
					m_forms.RemoveAt(i);
				}
				else
				{
					// ... Calculate new height
					Height += frm.Height + m_vertOffset;

					// ... Locate steady if animation is disabled.
					if (m_disableAnimation)
					{
						frm.StartPosition = FormStartPosition.Manual;

						switch (ToastSlideType)
						{
							case eToastSlideType.BottomSide:
								// X is worked out from the work area's Right with m_horizOffset as
								// the inset, as in SlideIn.
								frm.Location = normalize_rect(new Rectangle(m_workRect.Right - frm.Width - m_horizOffset, m_workRect.Bottom - Height, frm.Width, frm.Height)).Location;
								break;
							case eToastSlideType.BottomUp:
								frm.Location = normalize_rect(new Rectangle(m_workRect.Right - frm.Width - m_horizOffset, m_workRect.Bottom - Height, frm.Width, frm.Height)).Location;
								break;
							case eToastSlideType.TopDown:
								frm.Location = normalize_rect(new Rectangle(m_workRect.Right - frm.Width - m_horizOffset, m_workRect.Top + Height, frm.Width, frm.Height)).Location;
								break;
							case eToastSlideType.TopSide:
								frm.Location = normalize_rect(new Rectangle(m_workRect.Right - frm.Width - m_horizOffset, m_workRect.Top + Height, frm.Width, frm.Height)).Location;
								break;
						}
					}
				}
			}
		}

		public bool HasMessageID(long id)
		{
			return m_forms.Count(x => x.MessageID == id) > 0;
		}

		/// <summary>
		/// Closes a toast window
		///
		/// This routine is necessary because if the window object is disposed when
		/// this is called it fails to close in this function, so we use the process
		/// to post a WM_CLOSE message to the toastform window.
		/// </summary>
		/// <param name="nHwnd"></param>
		/// <remarks></remarks>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// Windows message number for a close request, posted to a window handle.
		/// </summary>
		private const uint WM_CLOSE = 0x10;
		public void CloseWindow(IntPtr hWindow)
		{
			// Posts and returns without waiting, so the window closes later on its own message
			// loop and the result is ignored.
			PostMessage(hWindow, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// Close a toast with a given message id
		/// </summary>
		/// <param name="id"></param>
		/// <remarks></remarks>
		public void CloseMessageID(long id)
		{
			try
			{
				if (m_forms.Exists(x => x.MessageID == id))
				{
					// Only the first toast with this id is closed; any others with the same id
					// stay open.
					var toast = m_forms.First(x => x.MessageID == id);

					// Skips a toast that is already disposed or being disposed, since calling
					// Close on it would fail.
					if (!(toast.IsDisposed || toast.Disposing))
						toast.Close();
				}
			}
			catch (Exception ex)
			{
				cMessages.ShowMessageBox(ex.ToString(), "CloseMessageID", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, false, 0);
			}
		}

		/// <summary>
		/// Close all message boxes that are visible on the screen
		/// </summary>
		/// <remarks></remarks>
		public void CloseAllToasts()
		{
			if (!m_closing)
			{
				// Guards against re-entry and tells SlideIn to stop showing new toasts; it is
				// cleared even when closing throws, because the catch handles the exception.
				m_closing = true;

				try
				{
					// Closing is only posted here, so the toasts are still in m_forms when this
					// returns and are removed later by RefreshPositions.
					m_forms.ForEach(x => CloseWindow(x.Handle));
				}
				catch (Exception ex)
				{
					cMessages.ShowMessageBox(ex.ToString(), "CloseAllToasts", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, false, 0);
				}

				m_closing = false;
			}
		}

		#endregion

	}
}
