using System;
using System.Drawing;
using System.Windows.Forms;

namespace SSCO.ControlAdv
{
    /// <summary>
    /// A link-like label: blue text, a hand cursor and an underline while the mouse is over it.
    /// </summary>
    public class ButtonLabel : Label
    {
        public ButtonLabel()
        {
            AutoSize = true;
            Cursor = Cursors.Hand;
            ForeColor = Color.FromArgb(0, 102, 204);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            Font = new Font(Font, FontStyle.Underline);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Font = new Font(Font, FontStyle.Regular);
            base.OnMouseLeave(e);
        }
    }
}
