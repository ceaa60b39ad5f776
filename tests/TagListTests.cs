/*
 * Checks that a TagListEdit keeps its tags as the editor's buttons and that painting sets each
 * button's state and draws the text and buttons. The paint test sets the pressed and hot indexes
 * on the view info, renders the edit into a bitmap and then counts pixels by colour in the content
 * area and in each button's bounds.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DraraTix;
using Xunit;

public class TagListTests : UiTest
{
    [Fact]
    public void TagsAreTheEditorsButtons()
    {
        TagListEdit edit = new TagListEdit();
        EditorButton red = new EditorButton { Caption = "red" }, blue = new EditorButton { Caption = "blue" };
        edit.Tags.Add(red);
        edit.Tags.Add(blue);
        // Adding to or removing from Tags changes Properties.Buttons in the same order.
        Assert.Equal(new[] { red, blue }, edit.Properties.Buttons);
        edit.Tags.RemoveAt(0);
        Assert.Equal(new[] { blue }, edit.Properties.Buttons);
    }

    [Fact]
    public void PaintingDrawsTheTextAndEachButtonInItsState()
    {
        TagListEdit edit = new TagListEdit { Size = new Size(300, 24), ForeColor = Color.Red };
        foreach (string tag in new[] { "plain", "pressed", "hot", "off" })
            edit.Tags.Add(new EditorButton { Caption = tag, Enabled = tag != "off" });
        edit.Tags.Add(new EditorButton(ButtonPredefines.Combo));
        edit.EditValue = "Tags";
        TagListEditViewInfo viewInfo = (TagListEditViewInfo)edit.GetViewInfo();
        // Both values are button indexes: 1 is "pressed" and 2 is "hot".
        viewInfo.PressedButton = 1;
        viewInfo.HotButton = 2;

        Bitmap bitmap = new Bitmap(300, 24);
        edit.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 24));
        // Index by index: plain Normal, 1 Pressed, 2 Hot, the disabled one Disabled, and the Combo
        // button Normal.
        Assert.Equal(new[] { ObjectState.Normal, ObjectState.Pressed, ObjectState.Hot, ObjectState.Disabled, ObjectState.Normal },
            viewInfo.RightButtons.Select(b => b.State).ToArray());
        viewInfo.HotButton = 3;
        edit.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 24));
        // Making the disabled button hot does not change it; disabled wins over hot.
        Assert.Equal(ObjectState.Disabled, viewInfo.RightButtons[3].State);

        // The text "Tags" is drawn in the red ForeColor inside the content area.
        Assert.NotEqual(0, Count(bitmap, viewInfo.ContentRect, IsRed));
        // Each tag button must show between five pixels per column of its width and 1000 pixels of
        // face colour; a 40-pixel-wide button needs 200 to 1000.
        Assert.All(viewInfo.RightButtons.Take(4), b => Assert.InRange(Count(bitmap, b.ButtonBounds, c => c.ToArgb() == SystemColors.Control.ToArgb()), b.ButtonBounds.Width * 5, 1000));
        // The Combo button's glyph is drawn in the edit's red ForeColor.
        Assert.NotEqual(0, Count(bitmap, viewInfo.RightButtons[4].ButtonBounds, IsRed));
    }

    private static bool IsRed(Color c)
    {
        // A loose test, so that smoothed edges of red strokes still count.
        return c.R > 200 && c.G < 100;
    }

    private static int Count(Bitmap bitmap, Rectangle area, Func<Color, bool> match)
    {
        int count = 0;
        // Scans from Left to Right - 1 and Top to Bottom - 1; the area must lie inside the bitmap,
        // as GetPixel throws outside it.
        for (int x = area.Left; x < area.Right; x++)
            for (int y = area.Top; y < area.Bottom; y++)
                if (match(bitmap.GetPixel(x, y))) count++;
        return count;
    }
}
