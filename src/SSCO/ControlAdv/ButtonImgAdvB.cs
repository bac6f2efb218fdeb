using System;
using System.Drawing;
using System.Windows.Forms;

namespace SSCO.ControlAdv
{
    /// <summary>
    /// A button with a drop-down part on its right: a click on the main part raises Click (unless
    /// MainButtonEnabled is false), a click on the arrow shows DragContextMenu below the button.
    /// </summary>
    public class ButtonImgAdvB : ButtonImgAdv
    {
        private const int ArrowWidth = 16;
        private bool mainButtonEnabled = true;

        public ContextMenuStrip DragContextMenu { get; set; }

        public bool MainButtonEnabled
        {
            get { return mainButtonEnabled; }
            set { mainButtonEnabled = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            Point p = PointToClient(Cursor.Position);
            bool onArrow = DragContextMenu != null && p.X >= Width - ArrowWidth;
            if (onArrow || !mainButtonEnabled)
            {
                if (DragContextMenu != null)
                    DragContextMenu.Show(this, new Point(0, Height));
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (DragContextMenu == null)
                return;
            int x = Width - ArrowWidth;
            int y = Height / 2;
            using (Pen pen = new Pen(ForeColor))
            {
                pevent.Graphics.DrawLine(pen, x, 4, x, Height - 5);
            }
            using (Brush brush = new SolidBrush(ForeColor))
            {
                pevent.Graphics.FillPolygon(brush, new Point[] { new Point(x + 4, y - 2), new Point(x + 12, y - 2), new Point(x + 8, y + 2) });
            }
        }
    }
}
