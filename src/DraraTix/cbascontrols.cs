/*
 * Extends DevExpress editors, labels, group panels and grids with custom painting, appearance
 * rules, email validation and grid setup helpers. The painter classes override how skinned
 * elements and editor buttons are drawn. GroupPanel plugs CustomSkinElementPainter in through
 * CreatePainter. The cGrid static methods set up a GridView from a DataTable, check required
 * fields on the focused row, and commit a pending edit in the grid that holds the active control.
 * cGrid keeps one piece of shared state, a check-box editor that every configured grid reuses for
 * its boolean columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DraraTix
{
    /// <summary>
    /// Holds a link's display text, its target and a visited flag. Only the visited flag can change
    /// after construction.
    /// </summary>
    internal class LinkBlock
    {
        private string linkText;
        private string link;
        private bool isVisitedLink;

        public LinkBlock(string linkText, string link, bool isVisitedLink)
        {
            this.linkText = linkText; this.link = link; this.isVisitedLink = isVisitedLink;
        }

        public string LinkText
        {
            get { return linkText; }
        }

        public string Link
        {
            get { return link; }
        }

        public bool IsVisitedLink
        {
            get { return isVisitedLink; }
            set { isVisitedLink = value; }
        }
    }

    /// <summary>
    /// Keeps a list of editor buttons in step with the Buttons collection of the ButtonEdit in
    /// Parent. Parent must be set before any Add or Remove, because both use it without a null
    /// check.
    /// </summary>
    public class TagCollection : System.Collections.CollectionBase
    {
        private DevExpress.XtraEditors.ButtonEdit _Parent;
        internal DevExpress.XtraEditors.ButtonEdit Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        public DevExpress.XtraEditors.Controls.EditorButton this[int index]
        {
            get { return ((DevExpress.XtraEditors.Controls.EditorButton)(this.List[index])); }
            set { this.List[index] = (value); }
        }

        /// <summary>
        /// CollectionBase calls this from Remove and RemoveAt before the item leaves the inner
        /// list, so the button also disappears from the parent editor.
        /// </summary>
        protected override void OnRemove(int index, Object value)
        {
            _Parent.Properties.Buttons.Remove((DevExpress.XtraEditors.Controls.EditorButton)value);
        }

        /// <summary>
        /// The button goes into the editor first and into this list second, so both collections
        /// hold it in the same order.
        /// </summary>
        public void Add(DevExpress.XtraEditors.Controls.EditorButton value)
        {
            _Parent.Properties.Buttons.Add(value);
            this.List.Add(value);
        }
    }

    public partial class TagListButtonPainter : ButtonEditPainter
    {
        /// <summary>
        /// Content is drawn only when the view info is a TagListEditViewInfo. Other view infos get
        /// no content, because the base method is never called.
        /// </summary>
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            TagListEditViewInfo evi = info.ViewInfo as TagListEditViewInfo;
            if (evi != null) DrawTagList(info.Cache, evi);
        }

        /// <summary>
        /// Draws the left buttons before the right buttons, passing each one to DrawButton.
        /// </summary>
        protected override void DrawButtons(ControlGraphicsInfoArgs info)
        {
            foreach (EditorButtonObjectInfoArgs button in ((ButtonEditViewInfo)info.ViewInfo).LeftButtons)
            {
                DrawButton((ButtonEditViewInfo)info.ViewInfo, button);
            }
            foreach (EditorButtonObjectInfoArgs button in ((ButtonEditViewInfo)info.ViewInfo).RightButtons)
            {
                DrawButton((ButtonEditViewInfo)info.ViewInfo, button);
            }
        }

        /// <summary>
        /// Picks the button state in priority order: pressed, then hot, then normal. A disabled
        /// button counts as Disabled unless it is the pressed one.
        /// </summary>
        protected override void DrawButton(ButtonEditViewInfo viewInfo, EditorButtonObjectInfoArgs info)
        {
            if (info.Button.Index == viewInfo.PressedButton)
            {
                info.State = ObjectState.Pressed;
            }
            else if (info.Button.Index == viewInfo.HotButton)
            {
                // A disabled button under the pointer is drawn disabled.
                if (info.Button.Enabled) info.State = ObjectState.Hot; else info.State = ObjectState.Disabled;
            }
            else
            {
                if (info.Button.Enabled) info.State = ObjectState.Normal; else info.State = ObjectState.Disabled;
            }
            // Fills the button area with the editor's background first, so the text glyph below is
            // drawn on a cleared area.
            viewInfo.PaintAppearance.FillRectangle(info.Cache, info.ButtonBounds);
            // A Combo button is drawn as a text glyph in the editor's own font and fore colour,
            // not with the skin's button painter. Every other kind uses its own ButtonPainter.
            if (info.Button.Kind == ButtonPredefines.Combo)
            {
                using (SolidBrush brush = new SolidBrush(viewInfo.PaintAppearance.ForeColor))
                    info.Graphics.DrawString("â", viewInfo.PaintAppearance.Font, brush, info.ButtonBounds);
            }
            else
            {
                ObjectPainter.DrawObject(info.Cache, info.ButtonPainter, info);
            }
        }
    }

    /// <summary>
    /// Draws skin elements as the base painter does. It adds an extra foreground pass for group
    /// panel elements.
    /// </summary>
    public class CustomSkinElementPainter : SkinElementPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            base.DrawObject(e);
            if (e is SkinElementInfo)
            {
                SkinElementInfo ee = (SkinElementInfo)e;

                if (ee.ElementName == CommonSkins.SkinGroupPanel)
                {
                    PublicForeground(ee);
                }
            }
        }

        protected override void DrawSkinImage(SkinElementInfo elementInfo, SkinImage skinImage)
        {
            base.DrawSkinImage(elementInfo, skinImage);
        }

        /// <summary>
        /// Exposes the protected Foreground step so DrawObject can run it again on a group panel
        /// element after the base drawing.
        /// </summary>
        public void PublicForeground(SkinElementInfo ee)
        {
            base.Foreground(ee);
        }
    }

    /// <summary>
    /// A label that turns its background transparent as soon as it gets a parent. It accepts only
    /// the first font assigned to it.
    /// </summary>
    public class TransLabel : DevExpress.XtraEditors.LabelControl
    {
        protected bool m_fontSet = false;

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            bool transparent = (this.Parent != null);
            if (transparent)
            {
                // HTML text is turned off only when the parent's exact type is TransLabel. A
                // TransLinkLabel parent still allows it, because GetType does not match
                // subclasses.
                this.AllowHtmlString = (this.Parent.GetType() != typeof(TransLabel));
                this.Appearance.BackColor = Color.Transparent;  
            }
            // When the parent's exact type is PictureBox, the label is also moved to the front of
            // the z-order, so it draws over the other children of the picture box.
            if (transparent && (this.Parent.GetType() == typeof(PictureBox)))
            {
                this.Appearance.BackColor = Color.Transparent;  
                this.BringToFront();
            }
        }       

        /// <summary>
        /// Only the first assignment takes effect. Every later Font set is ignored unless a
        /// subclass clears m_fontSet.
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }
            set { if (!m_fontSet) { base.Font = value; m_fontSet = true;  } }
        }                                       

    }
    /// <summary>
    /// Applies a fixed link colour on every parent change. It applies that colour again to the
    /// appearance whenever the label becomes enabled.
    /// </summary>
    public class TransLinkLabel : TransLabel
    {
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            this.ForeColor = Color.FromArgb(23, 155, 202);
            this.Appearance.ForeColor = Color.FromArgb(23, 155, 202);
        }

        /// <summary>
        /// Nothing here changes the colour when the label is disabled. The colour is set again only
        /// on the change back to enabled.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (Enabled) this.Appearance.ForeColor = Color.FromArgb(23, 155, 202);
        }
    }
    /// <summary>
    /// A group control whose caption font follows the control's font. Its caption can be greyed
    /// through GrayText.
    /// </summary>
    public class GroupPanel : DevExpress.XtraEditors.GroupControl
    {
        private bool m_grayText = false;

        [System.ComponentModel.DefaultValue(false)]
        public bool GrayText
        {
            get { return m_grayText; }
            set { m_grayText = value; UpdateStyle(); }
        }
        /// <summary>
        /// Makes the control draw its skin through CustomSkinElementPainter, which adds the group
        /// panel foreground pass.
        /// </summary>
        protected override DevExpress.Utils.Drawing.ObjectPainter CreatePainter()
        {
            return DevExpress.Utils.Drawing.StyleObjectPainter.CreatePainter(LookAndFeel, typeof(CustomSkinElementPainter));
        }

        public override void EndInit()
        {
            base.EndInit();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            UpdateStyle();
        }

        protected override void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            base.OnLookAndFeelChanged(sender, e);
            UpdateStyle();
        }

        /// <summary>
        /// Runs on a GrayText change, a parent change and a look-and-feel change. Running it on
        /// each of these keeps the caption style current after the base class resets appearances.
        /// </summary>
        private void UpdateStyle()
        {
            if (!this.GrayText)
            {
                this.AppearanceCaption.Font = GetPanelCaptionFont();
                // A caption that is no longer grey takes its default colour again.
                if (this.AppearanceCaption.ForeColor == SystemColors.ControlDark)
                    this.AppearanceCaption.ForeColor = Color.Empty;
            }
            else
            {
                this.AppearanceCaption.Font = GetPanelCaptionFont();
                this.AppearanceCaption.ForeColor = SystemColors.ControlDark;
            }
        }
        private Font GetPanelCaptionFont()
        {
            return this.Font;
        }
    }
    /// <summary>
    /// Passes a value that is a well-formed email address. When the rule is not required, a null or
    /// blank value also passes.
    /// </summary>
    public class cValidationRuleForEmail : ValidationRule
    {
        #region Private members
        private bool m_required;
        #endregion

        #region Construction
        public cValidationRuleForEmail(bool Required)
        {
            m_required = Required;
        }
        #endregion


        #region Implementation

        /// <summary>
        /// Null or blank input returns false before parsing, so MailAddress is never given an empty
        /// string.
        /// </summary>
        private bool IsValidEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email)) return false;
            try
            {
                System.Net.Mail.MailAddress address = new System.Net.Mail.MailAddress(email.Trim());
                return address.Address == email.Trim();
            }
            catch (FormatException)
            {
                return false;
            }
        }

        public override bool Validate(Control control, object value)
        {
            bool valid = false;

            // An empty value passes only when the rule is not required; any other value must be an
            // address. The cast throws for a value that is not a string or null.
            if ((this.m_required || !string.IsNullOrWhiteSpace((string)value)) && !this.IsValidEmail((string)value))
            {
               
                valid = false;
            }
            else
            {
                valid = true;
            }

            return valid;
        }
        #endregion
    }
    /// <summary>
    /// Static helpers for DevExpress grids. They share one lazily created check-box editor.
    /// </summary>
    public static class cGrid
    {
        #region Grid Refresh code

        /// <summary>
        /// Created on first use in ConfigureViewColumns. One instance serves every boolean column
        /// in every grid.
        /// </summary>
        private static DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repCheckEdit;

        /// <summary>
        /// When nothing is selected, the focused row becomes the selection, so callers that read
        /// the selected rows get at least the focused one.
        /// </summary>
        public static void FixSelectedRows(GridView aGridView)
        {
            if (aGridView.SelectedRowsCount == 0)
                aGridView.SelectRow(aGridView.FocusedRowHandle);
        }

        #region Grid Refresh code from here

        /// <summary>
        /// Walks up the Parent chain from ctrl and returns the first GridControl found. It returns
        /// null if there is none, or if ctrl is null.
        /// </summary>
        public static GridControl GetGridParent(Control ctrl)
        {
            while (ctrl != null && !(ctrl is GridControl))
                ctrl = ctrl.Parent;
            return ctrl as GridControl;
        }

        public static GridControlState GetRefreshHelper(GridControl aGridControl, string KeyField)
        {
            return new GridControlState(aGridControl, KeyField);
        }

        #endregion

        #region SetupView and Config Columns from here

        public static void SetupView(GridView gridView)
        {
            SetupView(gridView, null, null);
        }
        public delegate string AdjustColumnNameDelegate(string s);
        public static void SetupView(GridView gridView, AdjustColumnNameDelegate AdjustColumnName)
        {
            SetupView(gridView, null, AdjustColumnName);
        }
        public static void SetupView(GridView gridView, DataTable tblSource)
        {
            SetupView(gridView, tblSource, null);
        }

        /// <summary>
        /// Makes the view read-only and then sets up its columns. SetupViewForEditing is the way to
        /// turn editing back on.
        /// </summary>
        public static void SetupView(GridView gridView, DataTable tblSource, AdjustColumnNameDelegate AdjustColumnName)
        {
            gridView.OptionsBehavior.Editable = false;
            ConfigureViewColumns(gridView, tblSource, AdjustColumnName);
        }

        #endregion

        #region ConfigureViewColumns from here

        public static void ConfigureViewColumns(GridView gridView)
        {
            ConfigureViewColumns(gridView, null, null);
        }

        public static void ConfigureViewColumns(GridView gridView, AdjustColumnNameDelegate AdjustColumnName)
        {
            ConfigureViewColumns(gridView, null, AdjustColumnName);
        }

        public static void ConfigureViewColumns(GridView gridView, DataTable tblSource)
        {
            ConfigureViewColumns(gridView, tblSource, null);
        }

        /// <summary>
        /// Columns are created from tblSource only when the view has none yet. Existing columns are
        /// never duplicated or removed.
        /// </summary>
        public static void ConfigureViewColumns(GridView gridView, DataTable tblSource, AdjustColumnNameDelegate AdjustColumnName)
        {
            // Each new column takes the DataColumn's name as FieldName and its Caption as caption.
            // A caption delegate can replace the caption in the loop below.
            if (tblSource != null && gridView.Columns.Count == 0)
            {
                foreach (DataColumn col in tblSource.Columns)
                    gridView.Columns.Add(new GridColumn { FieldName = col.ColumnName, Caption = col.Caption });
            }

            foreach (GridColumn column in gridView.Columns)
            {
                if (AdjustColumnName != null)
                    column.Caption = AdjustColumnName(column.FieldName);

                if (tblSource != null && tblSource.Columns.Contains(column.FieldName) && tblSource.Columns[column.FieldName].DataType == typeof(bool))
                {
                    // Bool columns are checked by their FieldName in tblSource. Without a source
                    // table no column gets the check-box editor.
                    if (repCheckEdit == null)
                        repCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                    column.ColumnEdit = repCheckEdit;
                }
            }
        }

        private static void gridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
        }

        private static void gridView_CustomDrawRowFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
        }

        private static void gridView_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
        }
        #endregion

        #region From Annotations

        public static void SetupViewForEditing(GridView gridView)
        {
            gridView.OptionsBehavior.Editable = true;
        }
        #endregion

        #region Column validation
        public static void ValidateColumns(GridView gridView, DataTable tbl)
        {
            ValidateColumns(gridView, tbl, null);
        }
        /// <summary>
        /// Checks only the focused data row; with no focused row nothing is marked. Each column of
        /// tbl either gets a "required" error or has its error cleared with an empty string.
        /// </summary>
        public static void ValidateColumns(GridView gridView, DataTable tbl, AdjustColumnNameDelegate AdjustColumnName)
        {
            DataRow row = gridView.GetFocusedDataRow();
            if (row == null)
                return;

            foreach (DataColumn col in tbl.Columns)
            {
                string caption = AdjustColumnName != null ? AdjustColumnName(col.ColumnName) : col.Caption;
                // DBNull converts to an empty string, so a null value counts as missing. For
                // example, a column with AllowDBNull false, caption "Name" and value DBNull gets
                // the error "Name is required".
                bool missing = !col.AllowDBNull && row[col.ColumnName].ToString() == "";
                row.SetColumnError(col.ColumnName, missing ? caption + " is required" : "");
            }
        }


        #endregion

        public static void PostActiveControl()
        {
            PostActiveControl(Form.ActiveForm);
        }

        /// <summary>
        /// A null form, or an active control that is not inside a grid, leaves everything
        /// unchanged.
        /// </summary>
        public static void PostActiveControl(Form frm)
        {
            GridControl grid = GetGridParent(frm == null ? null : frm.ActiveControl);
            if (grid != null)
            {
                // The editor value is posted into the cell before the row is updated. Without this
                // step the row would be committed without the value still held in the open editor.
                grid.FocusedView.PostEditor();
                grid.FocusedView.UpdateCurrentRow();
            }
        }

        #endregion
    }
}
