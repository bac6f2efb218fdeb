using System;
using System.Drawing;
using System.Windows.Forms;

namespace SSCO.ControlAdv
{
    /// <summary>
    /// A thin bar that shows or hides the control set as SetupControl when clicked.
    /// </summary>
    public class ShowHider : Control
    {
        public enum State
        {
            Shown,
            Hidden
        }

        private Control setupControl;
        private State controlState = State.Shown;

        public ShowHider()
        {
            Cursor = Cursors.Hand;
            BackColor = Color.FromArgb(220, 226, 232);
        }

        public Control SetupControl
        {
            get { return setupControl; }
            set { setupControl = value; Apply(); }
        }

        public State ControlState
        {
            get { return controlState; }
            set { controlState = value; Apply(); }
        }

        private void Apply()
        {
            if (setupControl != null)
                setupControl.Visible = controlState == State.Shown;
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            ControlState = controlState == State.Shown ? State.Hidden : State.Shown;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Width / 2;
            int y = Height / 2;
            int d = controlState == State.Shown ? -3 : 3;
            using (Brush brush = new SolidBrush(Color.Gray))
            {
                e.Graphics.FillPolygon(brush, new Point[] { new Point(x - d, y - 5), new Point(x - d, y + 5), new Point(x + d, y) });
            }
        }
    }
}
