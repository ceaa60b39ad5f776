/*
 * Provides a bold caption label whose colour follows a grey flag. UpdateStyle picks the colour,
 * and it runs when the flag changes, when the label is placed in an IPEScalableControl parent, and
 * after each look-and-feel change.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace DraraTix
{
    /// <summary>
    /// The label colour is reset on every look-and-feel change: HotTrack, or ControlDark when
    /// GrayText is set.
    /// </summary>
    public class CaptionLabel : LabelControl
    {
        /// <summary>
        /// Starts false, matching the DefaultValue attribute on GrayText.
        /// </summary>
        private bool m_grayText;

        public CaptionLabel()
        {
            this.DoubleBuffered = true;
            m_grayText = false;
        }

        [DefaultValue(false)]
        public bool GrayText
        {
            set
            {
                // UpdateStyle runs only when the value really changes.
                bool needUpdate = (m_grayText != value);
                m_grayText = value;
                if (needUpdate)
                    this.UpdateStyle();
            }
            get
            {
                return m_grayText;
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Only a parent that implements IPEScalableControl, such as CaptionBar, sets the 9.5pt
            // bold font and middle-left alignment. Other parents, or removal to null, leave the
            // font unchanged.
            if (this.Parent != null && this.Parent is IPEScalableControl)
            {
                this.Font = new Font("Segoe UI", 9.5f, FontStyle.Bold);
                this.TextAlignment = ContentAlignment.MiddleLeft;
                UpdateStyle();
            }
        }

        protected override void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            base.OnLookAndFeelChanged(sender, e);
            UpdateStyle();
        }

        private void UpdateStyle()
        {
            this.ForeColor = m_grayText ? SystemColors.ControlDark : SystemColors.HotTrack;
        }

        /// <summary>
        /// Walks up the parent chain to the first IPEScalableControl ancestor, if one exists.
        /// </summary>
        private Font GetPanelCaptionFont()
        {
            Font result = new Font("Segoe UI", 9.75F, FontStyle.Bold);

            Control parent = this.Parent;
            while (parent != null)
            {
                if (parent is IPEScalableControl)
                {
                    break;
                }
                parent = parent.Parent;
            }

            return result;
        }
    }
}
