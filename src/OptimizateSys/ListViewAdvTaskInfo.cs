using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using App.Scheduling;
using Common;
using LanLib;

namespace OptimizateSys
{
    /// <summary>
    /// A row of the scheduled tasks list: icon, task name and type, and a button (shown on the
    /// selected row) that enables or disables the task. The panel names its columns through the
    /// hidden-string decoder, so the row is read by position: 3 task name, 4 type.
    /// </summary>
    public class ListViewAdvTaskInfo : SSCO.ControlAdv.UserControl
    {
        public delegate void SelectedItemDelegate(ListViewAdvTaskInfo item);

        public event SelectedItemDelegate SelectedItem;

        private readonly PictureBox picIcon = new PictureBox();
        private readonly Label labName = new Label();
        private readonly Label labType = new Label();
        private readonly SSCO.ControlAdv.ButtonImgAdv btnEnable = new SSCO.ControlAdv.ButtonImgAdv();
        private DataRowView row;
        private bool taskEnabled;

        public ListViewAdvTaskInfo()
        {
            Size = new Size(601, 39);
            picIcon.Location = new Point(10, 7);
            picIcon.Size = new Size(24, 24);
            picIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            labName.Location = new Point(44, 12);
            labName.Size = new Size(340, 16);
            labName.AutoEllipsis = true;
            labType.Location = new Point(390, 12);
            labType.Size = new Size(110, 16);
            btnEnable.Location = new Point(515, 6);
            btnEnable.Size = new Size(75, 26);
            btnEnable.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnEnable.Visible = false;
            btnEnable.Click += (s, e) => ToggleTask();
            Controls.AddRange(new Control[] { picIcon, labName, labType, btnEnable });
            foreach (Control child in Controls)
            {
                child.MouseEnter += (s, e) => OnMouseEnter(e);
                child.MouseLeave += (s, e) => OnMouseLeave(e);
                if (child != btnEnable)
                    child.MouseClick += (s, e) => OnMouseClick(e);
            }
        }

        public int ItemIndex { get; set; }

        public void LoadItem(DataRowView rowView, Image icon)
        {
            row = rowView;
            picIcon.Image = icon;
            labName.Text = rowView[3].ToString();
            labType.Text = rowView[4].ToString();
            // The panel stores the disabled tasks' type under this text.
            taskEnabled = !rowView[4].ToString().Equals(MemoryAccess.MemoryPatcher.DecryptResourceString(25172));
            btnEnable.Text = GetText(taskEnabled ? "Disable" : "Enable");
            SetButtonVisible(false);
            SetBackColor();
        }

        public void SetButtonVisible(bool visible)
        {
            btnEnable.Visible = visible;
        }

        /// <summary>Alternates the row shading by slot: even slots white, odd ones tinted.</summary>
        public void SetBackColor()
        {
            BackColor = ItemIndex % 2 == 0 ? Color.White : Color.FromArgb(0xf7, 0xfd, 0xfe);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            BackColor = Color.FromArgb(0xc1, 0xe4, 0xf8);
            SetButtonVisible(true);
            if (SelectedItem != null)
                SelectedItem(this);
        }

        private void ToggleTask()
        {
            if (!new ScheduledTaskManager().SetTaskEnabled(labName.Text, !taskEnabled))
            {
                MessageBoxX.ShowErrorSmall(GetText("SetTaskFailed"), FindForm());
                return;
            }
            taskEnabled = !taskEnabled;
            row[4] = MemoryAccess.MemoryPatcher.DecryptResourceString(taskEnabled ? 25194 : 25172);
            row.EndEdit();
            labType.Text = row[4].ToString();
            btnEnable.Text = GetText(taskEnabled ? "Disable" : "Enable");
        }

        private string GetText(string key)
        {
            string text = null;
            Languager.GetLanText(ref text, "ListViewAdvTaskInfo", key);
            return text;
        }
    }
}
