using System;
using System.Drawing;
using System.Windows.Forms;

namespace SSCO.ControlAdv
{
    /// <summary>
    /// A flat push button whose text is drawn in UTextFont and UTextForeColor.
    /// </summary>
    public class ButtonImgAdv : Button
    {
        private Font uTextFont;

        public ButtonImgAdv()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderColor = Color.FromArgb(160, 170, 180);
            BackColor = Color.FromArgb(240, 243, 246);
            UseVisualStyleBackColor = false;
        }

        public bool Checked { get; set; }

        public object Object1 { get; set; }

        public object Object2 { get; set; }

        public Font UTextFont
        {
            get { return uTextFont ?? Font; }
            set { uTextFont = value; if (value != null) Font = value; }
        }

        public Color UTextForeColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }
    }

    /// <summary>
    /// A small button, used inside list rows. It draws its text itself, so a text taller than the
    /// button's inner area still shows.
    /// </summary>
    public class ButtonImgAdvSmall : ButtonImgAdv
    {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            Rectangle bounds = ClientRectangle;
            using (Brush back = new SolidBrush(Enabled ? Color.FromArgb(240, 243, 246) : SystemColors.Control))
                pevent.Graphics.FillRectangle(back, bounds);
            using (Pen border = new Pen(FlatAppearance.BorderColor))
                pevent.Graphics.DrawRectangle(border, 0, 0, bounds.Width - 1, bounds.Height - 1);
            TextRenderer.DrawText(pevent.Graphics, Text, Font, bounds, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoClipping);
        }
    }
}
