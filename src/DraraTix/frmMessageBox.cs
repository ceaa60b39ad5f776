/*
 * Builds the whole dialog in code. The button set comes from the row of m_answers picked by the
 * numeric MessageBoxButtons value, and the form's size is derived from the message label's
 * preferred size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraraTix
{
	/// <summary>
	/// The box that cMessages shows: the message beside its icon, one button for each answer of
	/// MessageBoxButtons and an optional "Don't show again" check box. Result is the pressed
	/// button's answer, or DefaultResult when the box is closed without one (close box, Esc).
	/// </summary>
	internal class frmMessageBox : Form
	{
		// The answers of each MessageBoxButtons value, in the order of that enumeration.
		private static readonly DialogResult[][] m_answers =
		{
			new[] { DialogResult.OK },
			new[] { DialogResult.OK, DialogResult.Cancel },
			new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
			new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
			new[] { DialogResult.Yes, DialogResult.No },
			new[] { DialogResult.Retry, DialogResult.Cancel }
		};

		private CheckBox chkDontShowAgain;

		public DialogResult Result;

		public frmMessageBox(string Msg, string Caption, MessageBoxButtons Buttons, MessageBoxIcon MsgIcon, DialogResult DefaultResult, bool ShowOptional, int DefaultButtonIdx, bool Courier)
		{
			// Result is kept apart from the form's DialogResult, which Windows Forms sets to
			// Cancel when a modal form is closed without a button. That way the caller still gets
			// DefaultResult in that case.
			Result = DefaultResult;
			Text = Caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) Close(); };

			Label lblMessage = new Label();
			lblMessage.Text = Msg;
			lblMessage.Dock = DockStyle.Fill;
			lblMessage.TextAlign = ContentAlignment.MiddleLeft;
			if (Courier)
				lblMessage.Font = new Font("Courier New", 9f);

			PictureBox pbIcon = new PictureBox();
			pbIcon.Dock = DockStyle.Left;
			pbIcon.Width = 56;
			pbIcon.SizeMode = PictureBoxSizeMode.CenterImage;
			Icon image = GetIcon(MsgIcon);
			if (image != null)
				pbIcon.Image = image.ToBitmap();

			chkDontShowAgain = new CheckBox();
			chkDontShowAgain.Text = "Don't show again";
			chkDontShowAgain.Dock = DockStyle.Bottom;
			chkDontShowAgain.Padding = new Padding(8, 0, 0, 0);
			chkDontShowAgain.Visible = ShowOptional;

			FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.Height = 36;
			pnlButtons.FlowDirection = FlowDirection.RightToLeft;
			// MessageBoxButtons values 0 to 5 pick the matching row, and a value outside the table
			// throws IndexOutOfRangeException.
			DialogResult[] answers = m_answers[(int)Buttons];
			Button[] buttons = new Button[answers.Length];
			// With right-to-left flow, the first button added sits at the right. Adding the
			// answers from last to first therefore shows YesNoCancel as Yes, No, Cancel from left
			// to right.
			for (int i = answers.Length - 1; i >= 0; i--)
			{
				// Each pass gets its own copy, so each click handler captures its own answer
				// rather than the shared loop index.
				DialogResult answer = answers[i];
				buttons[i] = new Button();
				buttons[i].Text = answer.ToString();
				// Setting DialogResult on a modal form closes it and ends ShowDialog; Result is
				// set first so the answer is recorded.
				buttons[i].Click += delegate { Result = answer; DialogResult = answer; };
				pnlButtons.Controls.Add(buttons[i]);
			}
			// DefaultButtonIdx must lie within the set's answers, 0 or 1 for YesNo, or this
			// throws. Enter then clicks that button.
			AcceptButton = buttons[DefaultButtonIdx];
			Shown += delegate { buttons[DefaultButtonIdx].Focus(); };

			// Docking runs from the last control in the collection to the first. The message
			// label, added first, therefore fills whatever the button panel, check box and icon
			// leave.
			Controls.AddRange(new Control[] { lblMessage, pbIcon, chkDontShowAgain, pnlButtons });
			// For example, a label 300 wide and 40 high gives max(320, 380) by max(56, 64) + 36,
			// which is 380 by 100 without the check box. A short one-line label still gets the
			// minimum of 320 by 92.
			ClientSize = new Size(Math.Max(320, lblMessage.PreferredWidth + 80), Math.Max(56, lblMessage.PreferredHeight + 24) + pnlButtons.Height + (ShowOptional ? chkDontShowAgain.Height : 0));
		}

		public bool DontShowAgain
		{
			get { return chkDontShowAgain.Checked; }
		}

		/// <summary>
		/// Hand and Stop share Error's value, Exclamation shares Warning's and Asterisk shares
		/// Information's, so they take the same icons; None gives no image.
		/// </summary>
		private static Icon GetIcon(MessageBoxIcon MsgIcon)
		{
			switch (MsgIcon)
			{
				case MessageBoxIcon.Error:
					return SystemIcons.Error;
				case MessageBoxIcon.Question:
					return SystemIcons.Question;
				case MessageBoxIcon.Warning:
					return SystemIcons.Warning;
				case MessageBoxIcon.Information:
					return SystemIcons.Information;
				default:
					return null;
			}
		}
	}
}
