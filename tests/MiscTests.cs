/*
 * Covers the helpers in cMisc and the e-mail validation rule. FixReadOnlyColors is tried on a
 * read-only link, a read-only link holding an http address, an editable link and a plain read-only
 * edit, with its effect checked on the edit, on the edit's paint appearance and on the shared
 * StyleController. Two smaller tests check the form border size and which values the e-mail rule
 * accepts when a value is required or optional.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DraraTix;
using Xunit;

public class MiscTests : UiTest
{
    private readonly StyleController m_controller = new StyleController();

    /// <summary>
    /// The light yellow background makes it visible whether FixReadOnlyColors changed the colours.
    /// </summary>
    private static LinkPeEdit ReadOnlyLink(string value)
    {
        LinkPeEdit edit = new LinkPeEdit { EditValue = value, BackColor = Color.LightYellow };
        edit.Properties.ReadOnly = true;
        return edit;
    }

    [Fact]
    public void ReadOnlyLinksGetWhiteAndControlText()
    {
        LinkPeEdit edit = ReadOnlyLink("Main office");
        cMisc.FixReadOnlyColors(m_controller, edit);
        BaseEditViewInfo viewInfo = (BaseEditViewInfo)edit.GetViewInfo();
        Assert.Equal(Color.White, edit.BackColor);
        // The paint appearance must match as well, since that is what the edit is drawn with.
        Assert.Equal(Color.White, viewInfo.PaintAppearance.BackColor);
        Assert.Equal(SystemColors.ControlText, viewInfo.PaintAppearance.ForeColor);
        // The controller's appearance is set to the same foreground colour as the edit.
        Assert.Equal(SystemColors.ControlText, m_controller.Appearance.ForeColor);
    }

    [Fact]
    public void ReadOnlyHttpLinksKeepTheHyperlinkColourWhenTheValueChanges()
    {
        LinkPeEdit edit = ReadOnlyLink("http://example.org");
        cMisc.FixReadOnlyColors(m_controller, edit);
        // The value is changed after the fix, so the hyperlink colour must still hold for the new
        // address.
        edit.EditValue = "http://example.org/news";
        Assert.Equal(Color.FromName("HotTrack"), ((BaseEditViewInfo)edit.GetViewInfo()).PaintAppearance.ForeColor);
        Assert.Equal(Color.FromName("HotTrack"), m_controller.Appearance.ForeColor);
    }

    [Fact]
    public void OtherEditsKeepTheirColours()
    {
        LinkPeEdit editable = new LinkPeEdit { EditValue = "http://example.org", BackColor = Color.LightYellow };
        BaseEdit plain = new BaseEdit { EditValue = "text", BackColor = Color.LightYellow };
        plain.Properties.ReadOnly = true;
        // Neither an editable link nor a read-only edit that is not a link may have its colours
        // changed.
        foreach (BaseEdit edit in new[] { editable, plain })
        {
            cMisc.FixReadOnlyColors(m_controller, edit);
            Assert.Equal(Color.LightYellow, edit.BackColor);
            Assert.Equal(edit.ForeColor, ((BaseEditViewInfo)edit.GetViewInfo()).PaintAppearance.ForeColor);
        }
        // The controller still ends with ControlText after these edits.
        Assert.Equal(SystemColors.ControlText, m_controller.Appearance.ForeColor);
    }

    [Fact]
    public void FormBorderSizeIsTheFixedFrameBorderWidth()
    {
        Assert.Equal(SystemInformation.FixedFrameBorderSize.Width, cMisc.GetFormBorderSize());
        // The border width must be non-zero for the helper to be of use in layout.
        Assert.NotEqual(0, cMisc.GetFormBorderSize());
    }

    [Fact]
    public void EmailRuleWantsAnAddressAndAValueOnlyWhenRequired()
    {
        cValidationRuleForEmail required = new cValidationRuleForEmail(true), optional = new cValidationRuleForEmail(false);
        Assert.True(required.Validate(null, "ann@example.org"));
        Assert.False(required.Validate(null, "ann@"));
        // An empty value fails only when the rule is built as required; the optional rule accepts
        // it.
        Assert.False(required.Validate(null, ""));
        Assert.True(optional.Validate(null, "ann@example.org"));
        Assert.False(optional.Validate(null, "ann at example"));
        Assert.True(optional.Validate(null, ""));
    }
}
