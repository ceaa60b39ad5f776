/*
 * Checks the DraraTix caption controls through what a caller can observe: the text, images,
 * padding, flashing and grey state of a CaptionBar, the font and colour its CaptionLabel takes,
 * the caption appearance and painter of a GroupPanel, and how TransLabel and TransLinkLabel change
 * with their parent. xUnit builds a new instance for each test, so every test starts from a fresh
 * m_bar. Style changes are triggered with SetSkinStyle, which here only raises StyleChanged, so
 * the assertions after it check how the controls react to that event.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DraraTix;
using TalnoNo.Resources;
using Xunit;

public class CaptionTests : UiTest
{
    private readonly CaptionBar m_bar = new CaptionBar();

    /// <summary>
    /// Single throws unless the bar holds exactly one child of that type, so these properties also
    /// check the bar's make-up.
    /// </summary>
    private CaptionLabel Label { get { return m_bar.Controls.OfType<CaptionLabel>().Single(); } }
    private PictureBox Picture { get { return m_bar.Controls.OfType<PictureBox>().Single(); } }

    [Fact]
    public void TextAndCaptionTextSetTheLabel()
    {
        m_bar.Text = "Network shares";
        Assert.Equal("Network shares", Label.Text);
        m_bar.CaptionText = "Printers";
        Assert.Equal("Printers", Label.Text);
    }

    /// <summary>
    /// Each row pairs a caption with the WindowsImages property whose image the bar must show for
    /// it.
    /// </summary>
    [Theory]
    [InlineData("My Network", "Network_Top")]
    [InlineData("This System", "ThisSystem_Top")]
    [InlineData("Libraries", "Libraries_Top")]
    [InlineData("Favorites", "FavoriteLinks_Header")]
    [InlineData("Seat Management", "SeatManagementCSS_Top")]
    public void ALookAndFeelChangePicksTheCaptionsImages(string caption, string image)
    {
        m_bar.Text = caption;
        m_bar.LookAndFeel.SetSkinStyle("Office");
        WindowsImages images = WindowsImages.Instance();
        // The property is read by its name from the test data, so "My Network" expects
        // Network_Top. Assert.Same needs the very object that property returns, not an equal copy.
        Assert.Same(typeof(WindowsImages).GetProperty(image).GetValue(images), m_bar.CaptionImage);
        // The background is the property with "_Fill" added to the same name, for example
        // Network_Top_Fill for "My Network".
        Assert.Same(typeof(WindowsImages).GetProperty(image + "_Fill").GetValue(images), m_bar.BackgroundImage);
    }

    [Fact]
    public void AnyOtherCaptionClearsTheBackgroundAndKeepsTheIcon()
    {
        m_bar.Text = "Libraries";
        m_bar.LookAndFeel.SetSkinStyle("Office");
        // "Printers" matches none of the known captions, so the style change that follows must
        // clear the background and leave the Libraries icon in place.
        m_bar.Text = "Printers";
        m_bar.LookAndFeel.SetSkinStyle("Office");
        Assert.Same(WindowsImages.Instance().Libraries_Top, m_bar.CaptionImage);
        Assert.Null(m_bar.BackgroundImage);
    }

    [Fact]
    public void CaptionImagePaddingMovesThePictureByItsSize()
    {
        Point before = Picture.Location;
        m_bar.CaptionImagePadding = new Padding(7, 5, 7, 5);
        // The picture moves by the whole padding, left plus right and top plus bottom: 7 + 7 = 14
        // across and 5 + 5 = 10 down.
        Assert.Equal(new Point(before.X + 14, before.Y + 10), Picture.Location);
    }

    [Fact]
    public void FlashSwapsTheLabelsColourUntilItIsBackOnHotTrack()
    {
        // Flashing twice checks that a second flash works after the first has ended.
        for (int flash = 0; flash < 2; flash++)
        {
            m_bar.Flash();
            // Takes 60 samples of the label's colour, one after each Pump(10).
            Color[] seen = Enumerable.Range(0, 60).Select(i => { Pump(10); return Label.ForeColor; }).ToArray();
            // The first half of the samples must show the swapped colour at least once, and the
            // second half must be back on HotTrack throughout, so each flash has to end within the
            // first 30 pumps.
            Assert.Contains(SystemColors.ControlText, seen.Take(30));
            Assert.All(seen.Skip(30), colour => Assert.Equal(SystemColors.HotTrack, colour));
        }
    }

    [Fact]
    public void GrayTextGreysTheLabel()
    {
        Assert.False(m_bar.GrayText);
        m_bar.GrayText = true;
        Assert.True(m_bar.GrayText);
        Assert.Equal(SystemColors.ControlDark, Label.ForeColor);
        m_bar.GrayText = false;
        // Turning grey off goes back to HotTrack, the caption colour, not to a saved earlier
        // colour.
        Assert.Equal(SystemColors.HotTrack, Label.ForeColor);
    }

    [Fact]
    public void ACaptionLabelInACaptionBarTakesTheCaptionStyle()
    {
        Assert.True(Label.Font.Bold);
        Assert.Equal(9.5f, Label.Font.Size);
        Assert.Equal(new Font("Segoe UI", 9.5f).Name, Label.Font.Name);
        Assert.Equal(ContentAlignment.MiddleLeft, Label.TextAlignment);
        // A colour set by hand is overwritten by the caption colour on the next style change.
        Label.ForeColor = Color.Red;
        Label.LookAndFeel.SetSkinStyle("Office");
        Assert.Equal(SystemColors.HotTrack, Label.ForeColor);
    }

    /// <summary>
    /// Keeps the painter the base class creates so that its type can be checked after painting.
    /// </summary>
    private class RecordingGroupPanel : GroupPanel
    {
        public ObjectPainter Painter;

        protected override ObjectPainter CreatePainter()
        {
            // The assignment is also the return value, so the panel receives exactly the painter
            // that is recorded.
            return Painter = base.CreatePainter();
        }
    }

    [Fact]
    public void GroupPanelCaptionFollowsFontAndGrayTextAndPaintsThroughTheCustomPainter()
    {
        RecordingGroupPanel panel = new RecordingGroupPanel { Text = "Options", Size = new Size(120, 60) };
        panel.Font = new Font(FontFamily.GenericSansSerif, 12f);
        panel.LookAndFeel.SetSkinStyle("Office");
        // Assert.Same requires the caption appearance to use the panel's own Font object.
        Assert.Same(panel.Font, panel.AppearanceCaption.Font);
        panel.GrayText = true;
        Assert.Equal(SystemColors.ControlDark, panel.AppearanceCaption.ForeColor);

        // Drawing to a bitmap makes the panel paint, and the painter is created on that path;
        // before it, Painter may still be null.
        panel.DrawToBitmap(new Bitmap(120, 60), new Rectangle(0, 0, 120, 60));
        Assert.IsType<CustomSkinElementPainter>(panel.Painter);
    }

    [Fact]
    public void TransLabelsAreTransparentAndStayInFrontOfPictures()
    {
        TransLabel label = new TransLabel();
        // Inside another TransLabel the label keeps AllowHtmlString off; moving it into a Panel
        // below turns it on, so the setting follows the parent's type.
        new TransLabel().Controls.Add(label);
        Assert.False(label.AllowHtmlString);
        Assert.Equal(Color.Transparent, label.Appearance.BackColor);
        new Panel().Controls.Add(label);
        Assert.True(label.AllowHtmlString);

        PictureBox picture = new PictureBox();
        picture.Controls.Add(label);
        picture.Controls.Add(new Label());
        // Adding the label a second time, after a plain Label, must still leave it at index 0, in
        // front of its later sibling.
        picture.Controls.Add(label);
        Assert.Equal(0, picture.Controls.GetChildIndex(label));

        Font first = new Font(FontFamily.GenericSansSerif, 11f);
        label.Font = first;
        label.Font = new Font(FontFamily.GenericSansSerif, 7f);
        // A later Font assignment leaves the first font in place.
        Assert.Same(first, label.Font);
    }

    [Fact]
    public void TransLinkLabelsTakeTheLinkColourOnParentChangeAndReenabling()
    {
        // The link colour the label must show, given as red, green and blue values.
        Color link = Color.FromArgb(23, 155, 202);
        TransLinkLabel label = new TransLinkLabel();
        new Panel().Controls.Add(label);
        Assert.Equal(link, label.ForeColor);
        // After a disable and re-enable the label's own foreground colour is replaced by the link
        // colour again.
        label.Appearance.ForeColor = Color.Gray;
        label.Enabled = false;
        label.Enabled = true;
        Assert.Equal(link, label.Appearance.ForeColor);
    }
}
