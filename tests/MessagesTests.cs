/*
 * Checks what the cMessages boxes return and show: the results of each kind of question box, the
 * don't-show-again check box, the Courier font, the caption, the raised events and the owner form.
 * Each test passes WithBox a handler for the shown box and the cMessages call that shows it; the
 * handler answers or closes the box so the call can return. Static settings and hooks of cMessages
 * that a test changes are put back in finally blocks, since they are shared with the other tests.
 */
using System.Drawing;
using System.Windows.Forms;
using DraraTix;
using Xunit;

public class MessagesTests : UiTest
{
    [Fact]
    public void QuestionBoxIsTrueOnYesAndFalseOnNo()
    {
        Assert.True(WithBox(box => Click(box, "Yes"), () => cMessages.QuestionBox("Go on?")));
        Assert.False(WithBox(box => Click(box, "No"), () => cMessages.QuestionBox("Go on?")));
    }

    [Fact]
    public void WarningQuestionBoxAnswersNoToEnter()
    {
        // Pressing the accept button, as Enter would, answers No, so this box's default button is
        // No.
        Assert.False(WithBox(box => box.AcceptButton.PerformClick(), () => cMessages.WarningQuestionBox("Delete it?")));
    }

    [Fact]
    public void YesNoCancelBoxClosedUnansweredGivesCancel()
    {
        // Closing the box without an answer gives Cancel, while the No button gives No.
        Assert.Equal(DialogResult.Cancel, WithBox(box => box.Close(), () => cMessages.YesNoCancelBox("Save?")));
        Assert.Equal(DialogResult.No, WithBox(box => Click(box, "No"), () => cMessages.YesNoCancelBox("Save?")));
    }

    [Fact]
    public void ConfirmationBoxIsTrueOnlyOnYes()
    {
        Assert.True(WithBox(box => Click(box, "Yes"), () => cMessages.ConfirmationBox("Sure?")));
        // Any answer other than Yes, here Cancel, is false.
        Assert.False(WithBox(box => Click(box, "Cancel"), () => cMessages.ConfirmationBox("Sure?")));
    }

    [Fact]
    public void DontShowAgainReportsTheCheckBoxOnlyWhenItIsAllowed()
    {
        // The lambdas return 0 so that calls whose result is not checked fit WithBox's
        // result-returning parameter.
        WithBox(box => { Find<CheckBox>(box, c => c.Visible).Checked = true; Click(box, "OK"); }, () => { cMessages.InformationBox("Tip", "Tips", true); return 0; });
        Assert.True(cMessages.DontShowAgain);

        // With the option off no visible check box is offered, and DontShowAgain reads false even
        // though the box before set it to true.
        cMessages.AllowDontShowAgainOption = false;
        try
        {
            bool shown = true;
            WithBox(box => { shown = Find<CheckBox>(box, c => c.Visible) != null; Click(box, "OK"); }, () => { cMessages.InformationBox("Tip", "Tips", true); return 0; });
            Assert.False(shown);
            Assert.False(cMessages.DontShowAgain);
        }
        finally { cMessages.AllowDontShowAgainOption = true; }
    }

    [Fact]
    public void CourierBoxShowsTheMessageInCourierNew()
    {
        Font font = null;
        // The label is found by its exact text, two spaces included, and its font family must be
        // Courier New.
        WithBox(box => { font = Find<Label>(box, l => l.Text == "a  b").Font; Click(box, "OK"); }, () => { cMessages.CourierBox("a  b"); return 0; });
        Assert.Equal(new Font("Courier New", 9f).Name, font.Name);
    }

    [Fact]
    public void ErrorBoxShowsItsCaptionAndAnOkButton()
    {
        string title = null;
        // The second argument to ErrorBox is the title shown in the box's caption.
        WithBox(box => { title = box.Text; Click(box, "OK"); }, () => { cMessages.ErrorBox("Disk full", "Backup"); return 0; });
        Assert.Equal("Backup", title);
    }

    [Fact]
    public void ShownAndClosedAreRaisedInTurn()
    {
        string events = "";
        System.EventHandler closed = delegate { events += "closed"; };
        cMessages.OnMsgClosed += closed;
        try { WithBox(box => { events += "shown,"; Click(box, "OK"); }, () => { cMessages.WarningBox("Low on space"); return 0; }); }
        finally { cMessages.OnMsgClosed -= closed; }
        // The box is reported shown before it is answered, and OnMsgClosed fires once, after it
        // closes.
        Assert.Equal("shown,closed", events);
    }

    [Fact]
    public void TheBoxIsOwnedByTheActiveForm()
    {
        Form owner = new Form();
        owner.Show();
        // The hook supplies the form that must own the box; it is reset to null in finally so
        // other tests use the default lookup.
        cMessages.OnGetActiveForm = () => owner;
        try
        {
            Form boxOwner = null;
            WithBox(box => { boxOwner = box.Owner; Click(box, "OK"); }, () => cMessages.ShowMessageBox("Hi"));
            Assert.Same(owner, boxOwner);
        }
        finally { cMessages.OnGetActiveForm = null; }
    }
}
