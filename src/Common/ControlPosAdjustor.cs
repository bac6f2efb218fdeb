using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Lays out a row of controls against the left or the right edge of their parent after their
    /// texts change: each control is sized to its text, the first keeps its place at the edge and
    /// the others follow it away from that edge.
    /// </summary>
    public class ControlPosAdjustor
    {
        private const int Gap = 6;

        private class Row
        {
            public List<Control> Controls = new List<Control>();
            public bool Right;
            public int Margin;
            public bool AutoSize;
        }

        private readonly List<Row> rows = new List<Row>();

        public void AddControlLeftWithAuto(Control first, params Control[] others)
        {
            Add(first, others, false, first.Left, true);
        }

        public void AddControlRightWithAuto(Control first, params Control[] others)
        {
            int margin = first.Parent == null ? Gap : first.Parent.ClientSize.Width - first.Right;
            Add(first, others, true, margin, true);
        }

        /// <summary>Keeps the control at margin pixels from its parent's right edge.</summary>
        public void AddControlRight(Control control, Control[] others, int margin)
        {
            Add(control, others, true, margin, false);
        }

        private void Add(Control first, Control[] others, bool right, int margin, bool autoSize)
        {
            Row row = new Row { Right = right, Margin = margin, AutoSize = autoSize };
            row.Controls.Add(first);
            if (others != null)
                row.Controls.AddRange(others);
            rows.Add(row);
        }

        public void SetControlVisible(bool visible)
        {
            foreach (Row row in rows)
                foreach (Control control in row.Controls)
                    control.Visible = visible;
        }

        public void ReSet()
        {
            foreach (Row row in rows)
            {
                Control first = row.Controls[0];
                int pos = row.Right ? (first.Parent == null ? first.Right : first.Parent.ClientSize.Width - row.Margin) : row.Margin;
                foreach (Control control in row.Controls)
                {
                    if (row.AutoSize && !control.AutoSize)
                    {
                        int width = TextRenderer.MeasureText(control.Text ?? "", control.Font).Width + 24;
                        control.Width = Math.Max(control.MinimumSize.Width, width);
                    }
                    if (row.Right)
                    {
                        control.Left = pos - control.Width;
                        pos = control.Left - Gap;
                    }
                    else
                    {
                        control.Left = pos;
                        pos = control.Right + Gap;
                    }
                }
                if (row.Right)
                    foreach (Control control in row.Controls)
                        control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }
    }
}
