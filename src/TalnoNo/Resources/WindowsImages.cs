using System.Drawing;

namespace TalnoNo.Resources
{
    /// <summary>
    /// The caption bar art. The artwork itself is missing, so each image is a blank placeholder
    /// of its own, made once.
    /// </summary>
    public class WindowsImages
    {
        private static WindowsImages m_instance;

        public static WindowsImages Instance()
        {
            if (m_instance == null)
                m_instance = new WindowsImages();
            return m_instance;
        }

        public Image Network_Top { get; } = new Bitmap(24, 24);
        public Image Network_Top_Fill { get; } = new Bitmap(1, 34);
        public Image ThisSystem_Top { get; } = new Bitmap(24, 24);
        public Image ThisSystem_Top_Fill { get; } = new Bitmap(1, 34);
        public Image Libraries_Top { get; } = new Bitmap(24, 24);
        public Image Libraries_Top_Fill { get; } = new Bitmap(1, 34);
        public Image FavoriteLinks_Header { get; } = new Bitmap(24, 24);
        public Image FavoriteLinks_Header_Fill { get; } = new Bitmap(1, 34);
        public Image SeatManagementCSS_Top { get; } = new Bitmap(24, 24);
        public Image SeatManagementCSS_Top_Fill { get; } = new Bitmap(1, 34);
    }
}
