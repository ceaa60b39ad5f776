/*
 * Each ShowMessageBox overload fills in defaults and calls the next longer one. The longest, like
 * ShowCourierMessageBox, builds a frmMessageBox and hands it to ShowBox. The "Don't show again"
 * box appears only when both the caller's ShowOptional and m_allowDontShowAgainOption are true.
 */
using System.Windows.Forms;

namespace DraraTix
{
	/// <summary>
	/// Returns the form that owns the message boxes.
	/// </summary>
	public delegate Form del_GetActiveForm();

	public static partial class cMessages
	{
		public static DialogResult ShowMessageBox(string Msg)
		{
			return ShowMessageBox(Msg, "Wilderness Web Pro", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static DialogResult ShowMessageBox(string Msg, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
		{
			return ShowMessageBox(Msg, Caption, Buttons, Icon, DialogResult.OK, false);
		}

		public static DialogResult ShowMessageBox(string Msg, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, DialogResult DefaultResult, bool ShowOptional)
		{
			// Index 0 is the first answer of the button set, for example Yes for YesNo or OK for
			// OKCancel.
			return ShowMessageBox(Msg, Caption, Buttons, Icon, DefaultResult, ShowOptional, 0);
		}

		public static DialogResult ShowMessageBox(string Msg, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, DialogResult DefaultResult, bool ShowOptional, int DefaultButtonIdx)
		{
			return ShowBox(new frmMessageBox(Msg, Caption, Buttons, Icon, DefaultResult, ShowOptional && m_allowDontShowAgainOption, DefaultButtonIdx, false));
		}

		public static DialogResult ShowCourierMessageBox(string Msg, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, DialogResult DefaultResult, bool ShowOptional)
		{
			return ShowBox(new frmMessageBox(Msg, Caption, Buttons, Icon, DefaultResult, ShowOptional && m_allowDontShowAgainOption, 0, true));
		}

		/// <summary>
		/// Shows the box modally over OnGetActiveForm(), when that is set, and reports the "Don't
		/// show again" check box through DontShowAgain before OnMsgClosed is raised.
		/// </summary>
		private static DialogResult ShowBox(frmMessageBox box)
		{
			using (box)
			{
				// The handler is attached before ShowDialog, which returns only after the box has
				// closed, so attaching it afterwards would miss Shown.
				box.Shown += delegate { TriggerOnMsgShown(); };
				box.ShowDialog(OnGetActiveForm != null ? OnGetActiveForm() : null);
				// The check box state is read before the using block disposes the box. A hidden
				// check box cannot be ticked, so m_dontShowAgain becomes false whenever the option
				// was not offered.
				m_dontShowAgain = box.DontShowAgain;
				TriggerOnMsgClosed();
				return box.Result;
			}
		}
	}
}
