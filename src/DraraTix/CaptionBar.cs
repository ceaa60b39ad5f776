/*
 * Builds a bordered header panel that holds a picture box, a caption label and a line strip, and
 * passes the label's text, grey state and image through its own properties. The constructor sets
 * the layout and appearance. On each look-and-feel change the handler resets the line colour and
 * picks a header image and fill background from a phrase in the caption text. Flash blinks the
 * label's colour with a WinForms timer, and a shared flag lets only one blink run at a time.
 * CaptionImagePadding sets where the picture sits, and the look-and-feel handler reuses that value
 * as the picture's padding.
 */
using System;
using DevExpress.XtraEditors;
using TalnoNo.Resources;
using System.Drawing;

using System.Windows.Forms;
using System.ComponentModel;

namespace DraraTix
{
    public class CaptionBar : PanelControl, IPEScalableControl
    {
        private PictureBox pbImage;
        private CaptionLabel lbCaption;
        /// <summary>
        /// Line strip whose colour is set to HotTrack on every look-and-feel change.
        /// </summary>
        private Panel pnlLine;

        private DevExpress.Utils.AppearanceObject m_appearanceCaption;

        /// <summary>
        /// Backing value of CaptionImagePadding, copied into the picture's Padding at the end of
        /// each look-and-feel change.
        /// </summary>
        private Padding m_captionImagePadding;

        /// <summary>
        /// True from Flash until the tick that puts the label back on HotTrack, and blocks
        /// overlapping flashes.
        /// </summary>
        private bool m_isFlashing;

        /// <summary>
        /// Held by the caption label, which greys its text.
        /// </summary>
        [DefaultValue(false)]
        public bool GrayText
        {
            set
            {
                lbCaption.GrayText = value;
            }
            get
            {
                return lbCaption.GrayText;
            }
        }

        public Image CaptionImage
        {
            set
            {
                pbImage.Image = value;
            }
            get
            {
                return pbImage.Image;
            }
        }

        public String CaptionText
        {
            get
            {
                return lbCaption.Text;
            }
            set
            {
                lbCaption.Text = value;
            }
        }

        public DevExpress.Utils.AppearanceObject AppearanceCaption
        {
            get
            {
                return this.m_appearanceCaption;
            }
        }

        public Padding CaptionImagePadding
        {
            get { return m_captionImagePadding; }
            // Each assignment places the picture at value.Size from the bar's corner, whatever was
            // set before. For example, padding (7,5,7,5) has Size 14x10, so the picture goes 14
            // right and 10 down.
            set
            {
                m_captionImagePadding = value;
                pbImage.Location = Point.Empty + value.Size;
            }
        }

        public CaptionBar()
        {
            pbImage = new PictureBox();
            base.Controls.Add(pbImage);

            lbCaption = new CaptionLabel();
            base.Controls.Add(lbCaption);

            lbCaption.BringToFront();
            // The picture box is brought to front last, so it draws above the label where they
            // overlap.
            pbImage.BringToFront();

            // Setting the field here does not move the picture, which stays at its default
            // location until the CaptionImagePadding setter runs.
            m_captionImagePadding = new Padding(7, 5, 7, 5);
            this.pnlLine = new System.Windows.Forms.Panel();
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Appearance.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;

            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.LightBorder;

            // Without these Use flags the skin ignores the back and border colours set on
            // Appearance.
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseBorderColor = true;

            this.Controls.Add(this.pnlLine);

            this.DoubleBuffered = true;

            // Created once and exposed only by reference through AppearanceCaption, so callers
            // change this object in place.
            this.m_appearanceCaption = new DevExpress.Utils.AppearanceObject();
            this.m_appearanceCaption.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// Setting Text writes both the panel's text and the label's, but CaptionText writes only
        /// the label, so after CaptionText the two can differ.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                this.lbCaption.Text = value;
            }
        }

        public void Flash()
        {
            // A call while a flash is running returns without starting a second timer.
            if (this.m_isFlashing)
                return;

            System.Windows.Forms.Timer flashTimer = new System.Windows.Forms.Timer();
            flashTimer.Interval = 75;
            this.m_isFlashing = true;
            flashTimer.Start();
            // Tick is attached after Start, but a WinForms timer ticks through the message loop,
            // so no tick fires before this method returns.
            flashTimer.Tick += new EventHandler(flashTimer_Tick);
        }

        /// <summary>
        /// Each tick swaps the label between HotTrack and ControlText. The flash is over, and its
        /// timer is released, once the label is back on HotTrack.
        /// </summary>
        private void flashTimer_Tick(object sender, EventArgs e)
        {
            // Starting from HotTrack, the non-grey default, the first tick gives ControlText and
            // keeps flashing, and the second returns to HotTrack and disposes the timer, so a
            // flash lasts two 75 ms ticks. Starting from ControlDark (GrayText), the first tick
            // sets HotTrack and ends the flash, leaving the label on HotTrack.
            if (lbCaption.ForeColor == System.Drawing.SystemColors.HotTrack)
                lbCaption.ForeColor = System.Drawing.SystemColors.ControlText;
            else
                lbCaption.ForeColor = System.Drawing.SystemColors.HotTrack;

            this.m_isFlashing = lbCaption.ForeColor != System.Drawing.SystemColors.HotTrack;
            if (!this.m_isFlashing)
                (sender as System.Windows.Forms.Timer).Dispose();
        }

        protected override void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            base.OnLookAndFeelChanged(sender, e);

            // Set line color
            this.pnlLine.BackColor = System.Drawing.SystemColors.HotTrack;

            // The picture's padding is cleared here and restored from m_captionImagePadding at the
            // end of the handler.
            this.pbImage.Padding = Padding.Empty;

            this.pbImage.BackgroundImageLayout = ImageLayout.Center;

            // The checks run in order and are case-sensitive, so the first phrase found wins, and
            // a caption holding both Network and Favorites gets the Network images. When no phrase
            // matches, only the background is cleared and the picture keeps its current image.
            if (lbCaption.Text.Contains("Network"))
            {
                pbImage.Image = WindowsImages.Instance().Network_Top;
                BackgroundImage = WindowsImages.Instance().Network_Top_Fill;
            }
            else if (lbCaption.Text.Contains("This System"))
            {
                pbImage.Image = WindowsImages.Instance().ThisSystem_Top;
                BackgroundImage = WindowsImages.Instance().ThisSystem_Top_Fill;
            }
            else if (lbCaption.Text.Contains("Libraries"))
            {
                pbImage.Image = WindowsImages.Instance().Libraries_Top;
                BackgroundImage = WindowsImages.Instance().Libraries_Top_Fill;
            }
            else if (lbCaption.Text.Contains("Favorites"))
            {
                pbImage.Image = WindowsImages.Instance().FavoriteLinks_Header;
                BackgroundImage = WindowsImages.Instance().FavoriteLinks_Header_Fill;
            }
            else if (lbCaption.Text.Contains("Seat Management"))
            {
                pbImage.Image = WindowsImages.Instance().SeatManagementCSS_Top;
                BackgroundImage = WindowsImages.Instance().SeatManagementCSS_Top_Fill;
            }
            else
                BackgroundImage = null;


            // Invalidate only queues a repaint, so the paint runs later and already sees the
            // padding restored below.
            base.Invalidate();

            this.pbImage.Padding = m_captionImagePadding;
        }

        private void UpdateLineVisibility()
        {
            this.pnlLine.Visible = true;
        }
    }
}
