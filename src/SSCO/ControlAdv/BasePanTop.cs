using System.Drawing;
using System.Windows.Forms;

namespace SSCO.ControlAdv
{
    /// <summary>
    /// The status bar at the top of a panel.
    /// </summary>
    public class BasePanTop : Panel
    {
        public BasePanTop()
        {
            BackColor = Color.FromArgb(236, 242, 248);
            BackgroundImageLayout = ImageLayout.Stretch;
        }
    }

    /// <summary>
    /// The button bar at the bottom of a panel.
    /// </summary>
    public class BasePanBottom : Panel
    {
        public BasePanBottom()
        {
            BackColor = Color.FromArgb(244, 246, 248);
            BackgroundImageLayout = ImageLayout.Stretch;
        }
    }
}
