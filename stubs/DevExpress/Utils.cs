// Stand-in for DevExpress (appearances, painters, skins, look and feel): only the members that
// DraraTix calls, drawn with plain System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class AppearanceObject
    {
        private readonly AppearanceOptions m_options = new AppearanceOptions();

        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get { return m_options; } }

        public void FillRectangle(GraphicsCache cache, Rectangle r)
        {
            if (BackColor.IsEmpty) return;
            using (Brush b = BackColor2.IsEmpty || r.Width == 0 || r.Height == 0 ? (Brush)new SolidBrush(BackColor) : new LinearGradientBrush(r, BackColor, BackColor2, GradientMode))
                cache.Graphics.FillRectangle(b, r);
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle r)
        {
            TextRenderer.DrawText(cache.Graphics, text, Font ?? Control.DefaultFont, r, ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal, Hot, Pressed, Disabled }

    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; private set; }
    }

    public class ObjectInfoArgs
    {
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public ObjectState State { get; set; }
    }

    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e) { }

        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs e)
        {
            e.Cache = cache;
            painter.DrawObject(e);
        }
    }

    public static class StyleObjectPainter
    {
        public static ObjectPainter CreatePainter(UserLookAndFeel lookAndFeel, Type painterType)
        {
            return (ObjectPainter)Activator.CreateInstance(painterType);
        }
    }
}

namespace DevExpress.Skins
{
    public static class CommonSkins
    {
        public const string SkinGroupPanel = "GroupPanel";
    }

    public class SkinImage
    {
        public SkinImage(Color borderColor) { BorderColor = borderColor; }
        public Color BorderColor { get; private set; }
    }

    public class SkinElementInfo : ObjectInfoArgs
    {
        public SkinElementInfo(string elementName, Rectangle bounds) { ElementName = elementName; Bounds = bounds; }
        public string ElementName { get; private set; }
        public Rectangle Bounds { get; private set; }
        public string Text { get; set; }
        public AppearanceObject Appearance { get; set; }
    }

    /// <summary>
    /// Draws an element: its frame (the skin image), then its text in a caption band (the foreground).
    /// </summary>
    public class SkinElementPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            SkinElementInfo ee = (SkinElementInfo)e;
            DrawSkinImage(ee, new SkinImage(ee.Appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : ee.Appearance.BorderColor));
            Foreground(ee);
        }

        protected virtual void DrawSkinImage(SkinElementInfo elementInfo, SkinImage skinImage)
        {
            // Draws only a solid one-pixel border in the skin image's colour, where the DevExpress
            // skin painter draws the element's bitmap from the active skin.
            ControlPaint.DrawBorder(elementInfo.Graphics, elementInfo.Bounds, skinImage.BorderColor, ButtonBorderStyle.Solid);
        }

        protected void Foreground(SkinElementInfo ee)
        {
            Rectangle caption = new Rectangle(ee.Bounds.X + 6, ee.Bounds.Y + 2, ee.Bounds.Width - 12, 20);
            ee.Appearance.DrawString(ee.Cache, ee.Text, caption);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public event EventHandler StyleChanged;

        /// <summary>
        /// The stand-in has no skins: a new skin only tells the controls that their style changed.
        /// </summary>
        public void SetSkinStyle(string skinName)
        {
            if (StyleChanged != null) StyleChanged(this, EventArgs.Empty);
        }
    }
}
