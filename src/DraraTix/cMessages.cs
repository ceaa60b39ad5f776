/*
 * Wraps the standard message boxes in named helpers and keeps static state shared by all of them.
 * Each family (information, courier, question, warning question, confirmation, yes/no/cancel,
 * warning, error) chains its overloads: the one-argument form adds the default caption, the
 * two-argument form adds ShowOptional = false, and the last form calls ShowMessageBox or
 * ShowCourierMessageBox with that family's buttons, icon and DialogResult. The question-style
 * helpers turn the dialog result into a bool. The Trigger methods raise the shown and closed
 * events.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Microsoft.Win32;

namespace DraraTix
{
	public static partial class cMessages
	{
		/// <summary>
		/// Set by ShowBox from the "Don't show again" check box of the last box shown.
		/// </summary>
		private static bool m_dontShowAgain = false;									// Static bool to store "DontShowAgain" checkbox value.
		/// <summary>
		/// Starts as true and changes only through AllowDontShowAgainOption, so the check box
		/// option stays on until a caller turns it off.
		/// </summary>
		private static bool m_allowDontShowAgainOption = true;							// Global static option to either display or hide the "Dont Show Again" checkbox...
		/// <summary>
		/// Backing delegate for the custom OnMsgShown accessors, which combine and remove handlers
		/// here.
		/// </summary>
		private static EventHandler OnMsgShownEvent = null;
		private static EventHandler OnMsgClosedEvent = null;
		/// <summary>
		/// This is a public field, not an event, so assigning to it replaces any handler set
		/// earlier instead of adding another.
		/// </summary>
		public static del_GetActiveForm OnGetActiveForm = null;

		/// <summary>
		/// Read-only from outside, so callers can check the last box's check box but cannot reset
		/// it.
		/// </summary>
		public static bool DontShowAgain
		{
			get { return m_dontShowAgain; }
		}

		// Global static property to either display or hide the "Dont Show Again" checkbox for all MessageBoxes...
		public static bool AllowDontShowAgainOption
		{
			set { m_allowDontShowAgainOption = value; }
			get { return m_allowDontShowAgainOption; }
		}

		public static event EventHandler OnMsgShown
		{
			add { OnMsgShownEvent += value; }
			remove { OnMsgShownEvent -= value; }
		}

		/// <summary>
		/// Does nothing when no handler is attached; otherwise it calls every handler with a null
		/// sender and null args, so handlers must not use either.
		/// </summary>
		public static void TriggerOnMsgShown()
		{
			if (OnMsgShownEvent != null)
				OnMsgShownEvent(null, null);
		}

		public static event EventHandler OnMsgClosed
		{
			add { OnMsgClosedEvent += value; }
			remove { OnMsgClosedEvent -= value; }
		}

		public static void TriggerOnMsgClosed()
		{
			if (OnMsgClosedEvent != null)
				OnMsgClosedEvent(null, null);
		}

		public static void InformationBox(string Msg)
		{
			// The one-argument overloads of every family use this same fixed caption.
			InformationBox(Msg, "Wilderness Web Pro");
		}

		public static void InformationBox(string Msg, string Caption)
		{
			InformationBox(Msg, Caption, false);
		}

		public static void InformationBox(string Msg, string Caption, bool ShowOptional)
		{
			ShowMessageBox(Msg, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, ShowOptional);
		}

		public static void CourierBox(string Msg)
		{
			CourierBox(Msg, "Wilderness Web Pro");
		}

		public static void CourierBox(string Msg, string Caption)
		{
			CourierBox(Msg, Caption, false);
		}

		public static void CourierBox(string Msg, string Caption, bool ShowOptional)
		{
			// Takes the same arguments as the InformationBox path but goes through
			// ShowCourierMessageBox instead of ShowMessageBox.
			ShowCourierMessageBox(Msg, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, ShowOptional);
		}

		public static void CourierWarningBox(string Msg)
		{
			CourierWarningBox(Msg, "Wilderness Web Pro");
		}

		public static void CourierWarningBox(string Msg, string Caption)
		{
			CourierWarningBox(Msg, Caption, false);
		}

		public static void CourierWarningBox(string Msg, string Caption, bool ShowOptional)
		{
			ShowCourierMessageBox(Msg, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning, DialogResult.OK, ShowOptional);
		}

		public static bool QuestionBox(string Msg)
		{
			return QuestionBox(Msg, "Wilderness Web Pro");
		}

		public static bool QuestionBox(string Msg, string Caption)
		{
			return QuestionBox(Msg, Caption, false);
		}

		public static bool QuestionBox(string Msg, string Caption, bool ShowOptional)
		{
			// Only Yes gives true; No or any other result gives false.
			return ShowMessageBox(Msg, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, DialogResult.No, ShowOptional) == DialogResult.Yes;
		}

		public static bool WarningQuestionBox(string Msg)
		{
			return WarningQuestionBox(Msg, "Wilderness Web Pro");
		}

		public static bool WarningQuestionBox(string Msg, string Caption)
		{
			return WarningQuestionBox(Msg, Caption, false);
		}

		public static bool WarningQuestionBox(string Msg, string Caption, bool ShowOptional)
		{
			return WarningQuestionBox(Msg, Caption, ShowOptional, 1); // Default to NO. If intention was to delete then default to NO so if the user presses ENTER then confirmation
		}

		public static bool WarningQuestionBox(string Msg, string Caption, bool ShowOptional, int DefaultButtonIdx)
		{
			// The fourth overload is the only one that lets a caller choose the default button;
			// all the shorter overloads pass 1.
			return ShowMessageBox(Msg, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.No, ShowOptional, DefaultButtonIdx) == DialogResult.Yes;
		}

		public static bool ConfirmationBox(string Msg)
		{
			return ConfirmationBox(Msg, "Wilderness Web Pro");
		}

		public static bool ConfirmationBox(string Msg, string Caption)
		{
			return ConfirmationBox(Msg, Caption, false);
		}

		public static bool ConfirmationBox(string Msg, string Caption, bool ShowOptional)
		{
			// No and Cancel both give false here, so a caller that must tell them apart should
			// call YesNoCancelBox directly.
			return YesNoCancelBox(Msg, Caption, ShowOptional) == DialogResult.Yes;
		}

		public static DialogResult YesNoCancelBox(string Msg)
		{
			return YesNoCancelBox(Msg, "Wilderness Web Pro");
		}

		public static DialogResult YesNoCancelBox(string Msg, string Caption)
		{
			return YesNoCancelBox(Msg, Caption, false);
		}

		public static DialogResult YesNoCancelBox(string Msg, string Caption, bool ShowOptional)
		{
			// Returns the raw DialogResult, so the caller gets one of three outcomes.
			return ShowMessageBox(Msg, Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, DialogResult.Cancel, ShowOptional);
		}

		public static void WarningBox(string Msg)
		{
			WarningBox(Msg, "Wilderness Web Pro");
		}

		public static void WarningBox(string Msg, string Caption)
		{
			WarningBox(Msg, Caption, false);
		}

		public static void WarningBox(string Msg, string Caption, bool ShowOptional)
		{
			ShowMessageBox(Msg, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning, DialogResult.OK, ShowOptional);
		}

		public static void ErrorBox(string Msg)
		{
			ErrorBox(Msg, "Wilderness Web Pro");
		}

		public static void ErrorBox(string Msg, string Caption)
		{
			// Unlike the other families, ErrorBox has no ShowOptional overload and calls the
			// shorter ShowMessageBox form with only buttons and icon.
			ShowMessageBox(Msg, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}


	}
}
