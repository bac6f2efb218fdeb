using System.Drawing;
using System.Windows.Forms;
using LanLib;

namespace SSCO.ControlAdv
{
    /// <summary>
    /// A fixed dialog with a title label, a main panel and a bottom panel for the buttons.
    /// </summary>
    public class BaseDialogForm : Form
    {
        protected Label labTitle;
        protected Panel panMain;
        protected Panel panBottom;

        public BaseDialogForm()
        {
            labTitle = new Label();
            panMain = new Panel();
            panBottom = new Panel();
            SuspendLayout();
            labTitle.AutoSize = true;
            labTitle.Location = new Point(10, 8);
            labTitle.Name = "labTitle";
            panBottom.Dock = DockStyle.Bottom;
            panBottom.Name = "panBottom";
            panBottom.Size = new Size(400, 52);
            panMain.Dock = DockStyle.Fill;
            panMain.BackColor = Color.White;
            panMain.Name = "panMain";
            Controls.Add(panMain);
            Controls.Add(panBottom);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            TextChanged += (s, e) => labTitle.Text = Text;
        }

        protected string GetStringLanText(string key)
        {
            string text = null;
            Languager.GetLanText(ref text, this.Name, key);
            return text;
        }

        protected void GetControlLanText(Control control, string key)
        {
            control.Text = GetStringLanText(key);
        }
    }
}
