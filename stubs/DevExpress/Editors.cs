// Stand-in for DevExpress XtraEditors: labels, panels, group controls, edits and button edits on
// plain Windows Forms controls, with only the members that DraraTix calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        private readonly AppearanceObject m_appearance = new AppearanceObject();
        private readonly UserLookAndFeel m_lookAndFeel = new UserLookAndFeel();

        public LabelControl()
        {
            m_lookAndFeel.StyleChanged += OnLookAndFeelChanged;
        }

        /// <summary>
        /// AllowHtmlString is only stored here, while the real LabelControl renders HTML-like tags
        /// in its text when it is set.
        /// </summary>
        public bool AllowHtmlString { get; set; }
        public AppearanceObject Appearance { get { return m_appearance; } }
        public UserLookAndFeel LookAndFeel { get { return m_lookAndFeel; } }

        public ContentAlignment TextAlignment
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }

        public override Color BackColor
        {
            get { return m_appearance.BackColor.IsEmpty ? base.BackColor : m_appearance.BackColor; }
            set { base.BackColor = value; }
        }

        protected virtual void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
    }

    public class PanelControl : ContainerControl
    {
        private readonly AppearanceObject m_appearance = new AppearanceObject();
        private readonly UserLookAndFeel m_lookAndFeel = new UserLookAndFeel();

        public PanelControl()
        {
            m_lookAndFeel.StyleChanged += OnLookAndFeelChanged;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public AppearanceObject Appearance { get { return m_appearance; } }
        public UserLookAndFeel LookAndFeel { get { return m_lookAndFeel; } }
        public BorderStyles BorderStyle { get; set; }

        protected virtual void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderStyle != BorderStyles.NoBorder)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Appearance.Options.UseBorderColor ? Appearance.BorderColor : SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    /// <summary>
    /// Paints itself as the CommonSkins.SkinGroupPanel element, through the painter that
    /// CreatePainter returns, with its Text as the caption.
    /// </summary>
    public class GroupControl : PanelControl
    {
        private readonly AppearanceObject m_appearanceCaption = new AppearanceObject();

        public AppearanceObject AppearanceCaption { get { return m_appearanceCaption; } }

        public virtual void EndInit()
        {
            PerformLayout();
        }

        protected virtual ObjectPainter CreatePainter()
        {
            return new SkinElementPainter();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SkinElementInfo info = new SkinElementInfo(CommonSkins.SkinGroupPanel, ClientRectangle);
            info.Text = Text;
            info.Appearance = AppearanceCaption;
            ObjectPainter.DrawObject(new GraphicsCache(e.Graphics), CreatePainter(), info);
        }
    }

    /// <summary>
    /// This StyleController only holds an Appearance and passes nothing on, while the real one
    /// applies its appearance to the editors linked to it.
    /// </summary>
    public class StyleController : Component
    {
        private readonly AppearanceObject m_appearance = new AppearanceObject();

        public AppearanceObject Appearance { get { return m_appearance; } }
    }

    /// <summary>
    /// An edit that shows its EditValue as text. Its view info is made once; its PaintAppearance
    /// takes the control's colours and font again whenever the value changes.
    /// </summary>
    public class BaseEdit : Control
    {
        private readonly RepositoryItem m_properties;
        private BaseEditViewInfo m_viewInfo;
        private object m_editValue;

        public event EventHandler EditValueChanged;

        public BaseEdit() : this(new RepositoryItem()) { }

        protected BaseEdit(RepositoryItem properties)
        {
            m_properties = properties;
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public RepositoryItem Properties { get { return m_properties; } }

        public object EditValue
        {
            get { return m_editValue; }
            set
            {
                m_editValue = value;
                Text = Convert.ToString(value);
                GetViewInfo().ResetAppearance();
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
                Invalidate();
            }
        }

        public BaseEditViewInfo GetViewInfo()
        {
            if (m_viewInfo == null)
            {
                m_viewInfo = CreateViewInfo();
                m_viewInfo.ResetAppearance();
            }
            return m_viewInfo;
        }

        protected virtual BaseEditViewInfo CreateViewInfo()
        {
            return new BaseEditViewInfo(this);
        }

        public void RaiseAppearanceChanged()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            GraphicsCache cache = new GraphicsCache(e.Graphics);
            GetViewInfo().PaintAppearance.FillRectangle(cache, ClientRectangle);
            PaintContent(cache);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected virtual void PaintContent(GraphicsCache cache)
        {
            GetViewInfo().PaintAppearance.DrawString(cache, Text, Rectangle.Inflate(ClientRectangle, -3, 0));
        }
    }

    /// <summary>
    /// An edit with buttons: it lays them out in its ButtonEditViewInfo, tracks the hot and the
    /// pressed one from the mouse, and paints through the ButtonEditPainter of CreatePainter.
    /// </summary>
    public class ButtonEdit : BaseEdit
    {
        /// <summary>
        /// Buttons starts empty here, whereas a real ButtonEdit is created with one default
        /// ellipsis button.
        /// </summary>
        public ButtonEdit() : base(new RepositoryItemButtonEdit()) { }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        protected virtual ButtonEditPainter CreatePainter()
        {
            return new ButtonEditPainter();
        }

        protected override BaseEditViewInfo CreateViewInfo()
        {
            return new ButtonEditViewInfo(this);
        }

        protected override void PaintContent(GraphicsCache cache)
        {
            ButtonEditViewInfo viewInfo = (ButtonEditViewInfo)GetViewInfo();
            viewInfo.CalcViewInfo(cache, ClientRectangle);
            CreatePainter().Draw(new ControlGraphicsInfoArgs(viewInfo, cache));
        }

        private int ButtonAt(Point p)
        {
            ButtonEditViewInfo viewInfo = (ButtonEditViewInfo)GetViewInfo();
            EditorButtonObjectInfoArgs hit = viewInfo.RightButtons.FirstOrDefault(b => b.ButtonBounds.Contains(p));
            return hit == null ? -1 : hit.Button.Index;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ((ButtonEditViewInfo)GetViewInfo()).HotButton = ButtonAt(e.Location);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ((ButtonEditViewInfo)GetViewInfo()).HotButton = -1;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ((ButtonEditViewInfo)GetViewInfo()).PressedButton = ButtonAt(e.Location);
            Invalidate();
        }

        /// <summary>
        /// This stub tracks only the hot and pressed buttons and raises no ButtonClick, which the
        /// real ButtonEdit raises when one of its buttons is clicked.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ((ButtonEditViewInfo)GetViewInfo()).PressedButton = -1;
            Invalidate();
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// The real BorderStyles and ButtonPredefines enumerations have many more values than these.
    /// </summary>
    public enum BorderStyles { Default, NoBorder, LightBorder }

    public enum ButtonPredefines { Glyph, Combo }

    public class EditorButton
    {
        /// <summary>
        /// This constructor gives a Glyph button, while the real parameterless EditorButton gives
        /// an Ellipsis button.
        /// </summary>
        public EditorButton() : this(ButtonPredefines.Glyph) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Enabled = true;
        }

        internal EditorButtonCollection Collection { get; set; }
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Enabled { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        protected override void InsertItem(int index, EditorButton item)
        {
            item.Collection = this;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Collection = null;
            base.RemoveItem(index);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem
    {
        /// <summary>
        /// ReadOnly is only stored, and nothing in this stub reads it, while the real editors
        /// refuse user changes to the value when it is set.
        /// </summary>
        public bool ReadOnly { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        private readonly EditorButtonCollection m_buttons = new EditorButtonCollection();

        public EditorButtonCollection Buttons { get { return m_buttons; } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(BaseEdit owner)
        {
            OwnerEdit = owner;
            PaintAppearance = new AppearanceObject();
        }

        public BaseEdit OwnerEdit { get; private set; }
        public AppearanceObject PaintAppearance { get; private set; }

        internal void ResetAppearance()
        {
            PaintAppearance.Font = OwnerEdit.Font;
            PaintAppearance.ForeColor = OwnerEdit.ForeColor;
            PaintAppearance.BackColor = OwnerEdit.BackColor;
            PaintAppearance.BackColor2 = Color.Empty;
        }
    }

    /// <summary>
    /// Lays the edit's buttons out in collection order up to the right edge, so LeftButtons stays
    /// empty; ContentRect is what lies left of them. PressedButton and HotButton are button
    /// indexes, -1 for none.
    /// </summary>
    public class ButtonEditViewInfo : BaseEditViewInfo
    {
        private readonly List<EditorButtonObjectInfoArgs> m_leftButtons = new List<EditorButtonObjectInfoArgs>();
        private readonly List<EditorButtonObjectInfoArgs> m_rightButtons = new List<EditorButtonObjectInfoArgs>();

        public ButtonEditViewInfo(ButtonEdit owner) : base(owner)
        {
            PressedButton = -1;
            HotButton = -1;
        }

        public List<EditorButtonObjectInfoArgs> LeftButtons { get { return m_leftButtons; } }
        public List<EditorButtonObjectInfoArgs> RightButtons { get { return m_rightButtons; } }
        public Rectangle ContentRect { get; private set; }
        public int PressedButton { get; set; }
        public int HotButton { get; set; }

        public void CalcViewInfo(GraphicsCache cache, Rectangle bounds)
        {
            Rectangle content = Rectangle.Inflate(bounds, -2, -2);
            m_rightButtons.Clear();
            foreach (EditorButton button in ((ButtonEdit)OwnerEdit).Properties.Buttons.Reverse())
            {
                int width = ButtonWidth(button);
                content.Width -= width;
                m_rightButtons.Insert(0, new EditorButtonObjectInfoArgs(cache, button, new Rectangle(content.Right, content.Y, width, content.Height)));
            }
            ContentRect = content;
        }

        private int ButtonWidth(EditorButton button)
        {
            return string.IsNullOrEmpty(button.Caption) ? 17 : TextRenderer.MeasureText(button.Caption, OwnerEdit.Font).Width + 8;
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class EditorButtonObjectInfoArgs : ObjectInfoArgs
    {
        private static readonly ObjectPainter m_buttonPainter = new EditorButtonPainter();

        public EditorButtonObjectInfoArgs(GraphicsCache cache, EditorButton button, Rectangle bounds)
        {
            Cache = cache;
            Button = button;
            ButtonBounds = bounds;
        }

        public EditorButton Button { get; private set; }
        public Rectangle ButtonBounds { get; private set; }
        public ObjectPainter ButtonPainter { get { return m_buttonPainter; } }
    }

    internal class EditorButtonPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            EditorButtonObjectInfoArgs info = (EditorButtonObjectInfoArgs)e;
            ControlPaint.DrawButton(info.Graphics, info.ButtonBounds,
                info.State == ObjectState.Pressed ? ButtonState.Pushed : info.State == ObjectState.Disabled ? ButtonState.Inactive : ButtonState.Normal);
            if (info.State == ObjectState.Hot)
                ControlPaint.DrawBorder(info.Graphics, info.ButtonBounds, SystemColors.HotTrack, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(info.Graphics, info.Button.Caption, Control.DefaultFont, info.ButtonBounds,
                info.State == ObjectState.Disabled ? SystemColors.GrayText : SystemColors.ControlText);
        }
    }

    public class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache)
        {
            ViewInfo = viewInfo;
            Cache = cache;
        }

        public BaseEditViewInfo ViewInfo { get; private set; }
        public GraphicsCache Cache { get; private set; }
    }

    /// <summary>
    /// Draws a button edit: DrawContent, then DrawButtons, which hands each button to DrawButton.
    /// </summary>
    public class ButtonEditPainter
    {
        public void Draw(ControlGraphicsInfoArgs info)
        {
            DrawContent(info);
            DrawButtons(info);
        }

        protected virtual void DrawContent(ControlGraphicsInfoArgs info)
        {
            ButtonEditViewInfo viewInfo = (ButtonEditViewInfo)info.ViewInfo;
            viewInfo.PaintAppearance.DrawString(info.Cache, viewInfo.OwnerEdit.Text, viewInfo.ContentRect);
        }

        protected virtual void DrawButtons(ControlGraphicsInfoArgs info)
        {
            ButtonEditViewInfo viewInfo = (ButtonEditViewInfo)info.ViewInfo;
            foreach (EditorButtonObjectInfoArgs button in viewInfo.LeftButtons.Concat(viewInfo.RightButtons))
                DrawButton(viewInfo, button);
        }

        protected virtual void DrawButton(ButtonEditViewInfo viewInfo, EditorButtonObjectInfoArgs info)
        {
            info.State = !info.Button.Enabled ? ObjectState.Disabled : info.Button.Index == viewInfo.PressedButton ? ObjectState.Pressed
                : info.Button.Index == viewInfo.HotButton ? ObjectState.Hot : ObjectState.Normal;
            ObjectPainter.DrawObject(info.Cache, info.ButtonPainter, info);
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public abstract class ValidationRule
    {
        /// <summary>
        /// The real ValidationRule also has an ErrorText property, which this one lacks.
        /// </summary>
        public abstract bool Validate(Control control, object value);
    }
}
