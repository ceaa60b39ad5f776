using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DraraTix
{
    /// <summary>
    /// A button edit whose tags are its buttons, kept in Tags, and painted by
    /// TagListButtonPainter.
    /// </summary>
    public class TagListEdit : ButtonEdit
    {
        private TagCollection m_tags = new TagCollection();

        public TagListEdit()
        {
            m_tags.Parent = this;
        }

        public TagCollection Tags
        {
            get { return m_tags; }
        }

        protected override ButtonEditPainter CreatePainter()
        {
            return new TagListButtonPainter();
        }

        protected override BaseEditViewInfo CreateViewInfo()
        {
            return new TagListEditViewInfo(this);
        }
    }

    public class TagListEditViewInfo : ButtonEditViewInfo
    {
        public TagListEditViewInfo(TagListEdit owner) : base(owner)
        {
        }
    }

    public partial class TagListButtonPainter
    {
        /// <summary>
        /// Draws the edit's text in its content area.
        /// </summary>
        protected virtual void DrawTagList(GraphicsCache cache, TagListEditViewInfo viewInfo)
        {
            viewInfo.PaintAppearance.DrawString(cache, viewInfo.OwnerEdit.Text, viewInfo.ContentRect);
        }
    }
}
