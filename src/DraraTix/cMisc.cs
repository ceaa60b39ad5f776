/*
 * Holds two static UI helpers. FixReadOnlyColors sets a style controller's text colour and, for
 * read-only LinkPeEdit controls, forces a white background with ControlText or HotTrack text on
 * the control and its painted view info. It also hooks value changes so that paint is kept.
 * GetFormBorderSize reads a fixed border width from SystemInformation by reflection.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using System.Drawing;

namespace DraraTix
{
    public static class cMisc
    {
        public static void FixReadOnlyColors(StyleController aStyleController, BaseEdit aEdit)
        {
            // The view info is fetched before the type check but is written only on the read-only
            // path.
            BaseEditViewInfo viewInfo = aEdit.GetViewInfo() as BaseEditViewInfo;
            Color hyperLinkColor = Color.Empty;

            // The controller is left with ControlText for every edit, including edits that are not
            // link edits.
            aStyleController.Appearance.ForeColor = SystemColors.ControlText;

            LinkPeEdit anEdit = aEdit as LinkPeEdit;
            if (anEdit == null)
                return; // not a link edit, leave colors alone

            // A read-only LightYellow background turns white, while edits that are not read-only
            // keep their colour and leave at the next check.
            if (anEdit.Properties.ReadOnly == true && aEdit.BackColor == Color.LightYellow)
                aEdit.BackColor = Color.White;

            if (anEdit.Properties.ReadOnly != true)
                return;

            switch (anEdit.Properties.ReadOnly)
            {
                case true:
                    aEdit.BackColor = Color.White;
                    viewInfo.PaintAppearance.BackColor = Color.White;
                    viewInfo.PaintAppearance.BackColor2 = Color.White;

                    viewInfo.PaintAppearance.ForeColor = SystemColors.ControlText;
                    viewInfo.PaintAppearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                    viewInfo.PaintAppearance.Font = anEdit.Font;

                    // Matching is case-sensitive, so a string value starting with lowercase http
                    // matches and one starting with HTTP does not.
                    if (anEdit.EditValue != null && anEdit.EditValue.GetType().Name == "String" && ((String)anEdit.EditValue).StartsWith("http"))
                    {
                        // Hyperlink color
                        hyperLinkColor = Color.FromName("HotTrack");

                        aStyleController.Appearance.ForeColor = hyperLinkColor;
                        viewInfo.PaintAppearance.ForeColor = hyperLinkColor;

                        // Restore the hyperlink color when the value changes
                        anEdit.EditValueChanged += delegate
                        {
                            viewInfo.PaintAppearance.ForeColor = hyperLinkColor;
                        };
                    }

                    // Refresh the appearance when the value changes
                    anEdit.EditValueChanged += delegate { aEdit.RaiseAppearanceChanged(); };
                    break;
                case false:
                    break;
            }
        }

        public static int GetFormBorderSize()
        {
            Type systemInformation = typeof(SystemInformation);
            int borderSize = 0;

            // Each public static property whose upper-cased name holds both FIXED and BORDER is
            // read, and every match overwrites the last. The result is therefore the last match in
            // GetProperties order, or 0 when none match. A Size gives its Width, so 3x3 gives 3.
            foreach (System.Reflection.PropertyInfo property in systemInformation.GetProperties())
            {
                if (property.Name.ToUpper().Contains("FIXED") &&
                    property.Name.ToUpper().Contains("BORDER"))
                {
                    object value = property.GetValue(null, null);
                    if (value is Size)
                        borderSize = ((Size)value).Width;
                    else if (value is int)
                        borderSize = (int)value;
                }
            }
            return borderSize;
        }

    }
}
