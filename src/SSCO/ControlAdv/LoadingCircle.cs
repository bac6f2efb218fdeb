using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SSCO.ControlAdv
{
    /// <summary>
    /// A spinner: spokes round a circle, the bright one turning while Active.
    /// </summary>
    public class LoadingCircle : Control
    {
        public enum StylePresets
        {
            Custom,
            Firefox
        }

        private readonly Timer timer = new Timer();
        private int progress = 0;
        private bool active = false;

        public LoadingCircle()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            Color = Color.DarkGray;
            NumberSpoke = 12;
            InnerCircleRadius = 5;
            OuterCircleRadius = 11;
            SpokeThickness = 2;
            RotationSpeed = 100;
            timer.Tick += (s, e) => { progress = (progress + 1) % Math.Max(1, NumberSpoke); Invalidate(); };
        }

        public Color Color { get; set; }
        public int NumberSpoke { get; set; }
        public int InnerCircleRadius { get; set; }
        public int OuterCircleRadius { get; set; }
        public int SpokeThickness { get; set; }
        public int RotationSpeed { get; set; }

        public StylePresets StylePreset
        {
            get { return StylePresets.Custom; }
            set
            {
                if (value == StylePresets.Firefox)
                {
                    NumberSpoke = 9;
                    SpokeThickness = 4;
                    InnerCircleRadius = 2;
                    OuterCircleRadius = 5;
                    RotationSpeed = 80;
                }
            }
        }

        /// <summary>Set from worker threads too, so the timer is switched on the control's thread.</summary>
        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(ApplyActive));
                    return;
                }
                ApplyActive();
            }
        }

        private void ApplyActive()
        {
            timer.Interval = Math.Max(10, RotationSpeed);
            timer.Enabled = active;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!active)
                return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            PointF center = new PointF(Width / 2f, Height / 2f);
            int n = Math.Max(1, NumberSpoke);
            for (int i = 0; i < n; i++)
            {
                double angle = Math.PI * 2 * i / n;
                int alpha = 40 + 215 * ((i - progress + n) % n) / n;
                using (Pen pen = new Pen(Color.FromArgb(alpha, Color), SpokeThickness))
                {
                    pen.StartCap = pen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(pen,
                        center.X + (float)(InnerCircleRadius * Math.Cos(angle)), center.Y + (float)(InnerCircleRadius * Math.Sin(angle)),
                        center.X + (float)(OuterCircleRadius * Math.Cos(angle)), center.Y + (float)(OuterCircleRadius * Math.Sin(angle)));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
