#pragma warning disable 1591

namespace OptimizateSys
{
    partial class TaskInfoManagerUI
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskInfoManagerUI));
            this.scrollBar = new System.Windows.Forms.VScrollBar();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.fillerColumnHeader = new SSCO.ControlAdv.ColumnHeaderAdv();
            this.statusColumnHeader = new SSCO.ControlAdv.ColumnHeaderAdv();
            this.taskNameColumnHeader = new SSCO.ControlAdv.ColumnHeaderAdv();
            this.topPanel = new SSCO.ControlAdv.BasePanTop();
            this.loadingCircle = new SSCO.ControlAdv.LoadingCircle();
            this.summaryLabel = new System.Windows.Forms.Label();
            this.bottomPanel = new SSCO.ControlAdv.BasePanBottom();
            this.optimizeButton = new SSCO.ControlAdv.ButtonImgAdv();
            this.taskItem8 = new OptimizateSys.ListViewAdvTaskInfo();
            this.taskItem7 = new OptimizateSys.ListViewAdvTaskInfo();
            this.taskItem6 = new OptimizateSys.ListViewAdvTaskInfo();
            this.taskItem5 = new OptimizateSys.ListViewAdvTaskInfo();
            this.taskItem4 = new OptimizateSys.ListViewAdvTaskInfo();
            this.taskItem3 = new OptimizateSys.ListViewAdvTaskInfo();
            this.taskItem2 = new OptimizateSys.ListViewAdvTaskInfo();
            this.taskItem1 = new OptimizateSys.ListViewAdvTaskInfo();
            this.headerPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // scrollBar
            // 
            this.scrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.scrollBar.Enabled = false;
            this.scrollBar.Location = new System.Drawing.Point(601, 37);
            this.scrollBar.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(25678);
            this.scrollBar.Size = new System.Drawing.Size(17, 342);
            this.scrollBar.TabIndex = 85;
            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.fillerColumnHeader);
            this.headerPanel.Controls.Add(this.statusColumnHeader);
            this.headerPanel.Controls.Add(this.taskNameColumnHeader);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 37);
            this.headerPanel.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(25704);
            this.headerPanel.Size = new System.Drawing.Size(601, 21);
            this.headerPanel.TabIndex = 86;
            // 
            // fillerColumnHeader
            // 
            this.fillerColumnHeader.AllowOrder = true;
            this.fillerColumnHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(MemoryAccess.MemoryPatcher.DecryptResourceString(25720))));
            this.fillerColumnHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillerColumnHeader.Location = new System.Drawing.Point(500, 0);
            this.fillerColumnHeader.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(25780);
            this.fillerColumnHeader.OrderName = "";
            this.fillerColumnHeader.Size = new System.Drawing.Size(101, 21);
            this.fillerColumnHeader.TabIndex = 7;
            this.fillerColumnHeader.Text = MemoryAccess.MemoryPatcher.DecryptResourceString(25808);
            this.fillerColumnHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // statusColumnHeader
            // 
            this.statusColumnHeader.AllowOrder = true;
            this.statusColumnHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(MemoryAccess.MemoryPatcher.DecryptResourceString(25816))));
            this.statusColumnHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this.statusColumnHeader.Location = new System.Drawing.Point(390, 0);
            this.statusColumnHeader.MaximumSize = new System.Drawing.Size(458, 80);
            this.statusColumnHeader.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(25868);
            this.statusColumnHeader.OrderName = MemoryAccess.MemoryPatcher.DecryptResourceString(25888);
            this.statusColumnHeader.Size = new System.Drawing.Size(110, 21);
            this.statusColumnHeader.TabIndex = 8;
            this.statusColumnHeader.Text = MemoryAccess.MemoryPatcher.DecryptResourceString(25916);
            this.statusColumnHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // taskNameColumnHeader
            // 
            this.taskNameColumnHeader.AllowOrder = true;
            this.taskNameColumnHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(MemoryAccess.MemoryPatcher.DecryptResourceString(25928))));
            this.taskNameColumnHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this.taskNameColumnHeader.Location = new System.Drawing.Point(0, 0);
            this.taskNameColumnHeader.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(25986);
            this.taskNameColumnHeader.OrderName = MemoryAccess.MemoryPatcher.DecryptResourceString(26012);
            this.taskNameColumnHeader.Size = new System.Drawing.Size(390, 21);
            this.taskNameColumnHeader.TabIndex = 4;
            this.taskNameColumnHeader.Text = MemoryAccess.MemoryPatcher.DecryptResourceString(26032);
            this.taskNameColumnHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // topPanel
            // 
            this.topPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(MemoryAccess.MemoryPatcher.DecryptResourceString(26040))));
            this.topPanel.Controls.Add(this.loadingCircle);
            this.topPanel.Controls.Add(this.summaryLabel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.MaximumSize = new System.Drawing.Size(0, 37);
            this.topPanel.MinimumSize = new System.Drawing.Size(0, 37);
            this.topPanel.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26098);
            this.topPanel.Size = new System.Drawing.Size(618, 37);
            this.topPanel.TabIndex = 83;
            // 
            // loadingCircle
            // 
            this.loadingCircle.Active = false;
            this.loadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle.Color = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(131)))), ((int)(((byte)(208)))));
            this.loadingCircle.InnerCircleRadius = 5;
            this.loadingCircle.Location = new System.Drawing.Point(13, 7);
            this.loadingCircle.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26124);
            this.loadingCircle.NumberSpoke = 6;
            this.loadingCircle.OuterCircleRadius = 6;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.Size = new System.Drawing.Size(23, 23);
            this.loadingCircle.SpokeThickness = 4;
            this.loadingCircle.TabIndex = 14;
            this.loadingCircle.Text = MemoryAccess.MemoryPatcher.DecryptResourceString(26154);
            // 
            // summaryLabel
            // 
            this.summaryLabel.AutoSize = true;
            this.summaryLabel.BackColor = System.Drawing.Color.Transparent;
            this.summaryLabel.Font = new System.Drawing.Font(MemoryAccess.MemoryPatcher.DecryptResourceString(26186), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.summaryLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.summaryLabel.Location = new System.Drawing.Point(40, 10);
            this.summaryLabel.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26202);
            this.summaryLabel.Size = new System.Drawing.Size(44, 14);
            this.summaryLabel.TabIndex = 13;
            this.summaryLabel.Text = MemoryAccess.MemoryPatcher.DecryptResourceString(26230);
            this.summaryLabel.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(MemoryAccess.MemoryPatcher.DecryptResourceString(26246))));
            this.bottomPanel.Controls.Add(this.optimizeButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 379);
            this.bottomPanel.MaximumSize = new System.Drawing.Size(0, 45);
            this.bottomPanel.MinimumSize = new System.Drawing.Size(0, 45);
            this.bottomPanel.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26310);
            this.bottomPanel.Size = new System.Drawing.Size(618, 45);
            this.bottomPanel.TabIndex = 82;
            // 
            // optimizeButton
            // 
            this.optimizeButton.BackColor = System.Drawing.Color.Transparent;
            this.optimizeButton.Checked = false;
            this.optimizeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.optimizeButton.Location = new System.Drawing.Point(466, 9);
            this.optimizeButton.MinimumSize = new System.Drawing.Size(69, 28);
            this.optimizeButton.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26342);
            this.optimizeButton.Object1 = null;
            this.optimizeButton.Object2 = null;
            this.optimizeButton.Size = new System.Drawing.Size(115, 28);
            this.optimizeButton.TabIndex = 0;
            this.optimizeButton.Text = MemoryAccess.MemoryPatcher.DecryptResourceString(26366);
            this.optimizeButton.UTextFont = new System.Drawing.Font(MemoryAccess.MemoryPatcher.DecryptResourceString(26396), 9F);
            this.optimizeButton.UTextForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.optimizeButton.Click += new System.EventHandler(this.OnOptimizeButtonClick);
            // 
            // taskItem8
            // 
            this.taskItem8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.taskItem8.Dock = System.Windows.Forms.DockStyle.Top;
            this.taskItem8.ItemIndex = -1;
            this.taskItem8.Location = new System.Drawing.Point(0, 331);
            this.taskItem8.MaximumSize = new System.Drawing.Size(601, 39);
            this.taskItem8.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26412);
            this.taskItem8.Size = new System.Drawing.Size(601, 39);
            this.taskItem8.TabIndex = 94;
            this.taskItem8.Visible = false;
            // 
            // taskItem7
            // 
            this.taskItem7.BackColor = System.Drawing.Color.White;
            this.taskItem7.Dock = System.Windows.Forms.DockStyle.Top;
            this.taskItem7.ItemIndex = -1;
            this.taskItem7.Location = new System.Drawing.Point(0, 292);
            this.taskItem7.MaximumSize = new System.Drawing.Size(601, 39);
            this.taskItem7.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26456);
            this.taskItem7.Size = new System.Drawing.Size(601, 39);
            this.taskItem7.TabIndex = 93;
            this.taskItem7.Visible = false;
            // 
            // taskItem6
            // 
            this.taskItem6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.taskItem6.Dock = System.Windows.Forms.DockStyle.Top;
            this.taskItem6.ItemIndex = -1;
            this.taskItem6.Location = new System.Drawing.Point(0, 253);
            this.taskItem6.MaximumSize = new System.Drawing.Size(601, 39);
            this.taskItem6.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26500);
            this.taskItem6.Size = new System.Drawing.Size(601, 39);
            this.taskItem6.TabIndex = 92;
            this.taskItem6.Visible = false;
            // 
            // taskItem5
            // 
            this.taskItem5.BackColor = System.Drawing.Color.White;
            this.taskItem5.Dock = System.Windows.Forms.DockStyle.Top;
            this.taskItem5.ItemIndex = -1;
            this.taskItem5.Location = new System.Drawing.Point(0, 214);
            this.taskItem5.MaximumSize = new System.Drawing.Size(601, 39);
            this.taskItem5.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26544);
            this.taskItem5.Size = new System.Drawing.Size(601, 39);
            this.taskItem5.TabIndex = 91;
            this.taskItem5.Visible = false;
            // 
            // taskItem4
            // 
            this.taskItem4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.taskItem4.Dock = System.Windows.Forms.DockStyle.Top;
            this.taskItem4.ItemIndex = -1;
            this.taskItem4.Location = new System.Drawing.Point(0, 175);
            this.taskItem4.MaximumSize = new System.Drawing.Size(601, 39);
            this.taskItem4.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26588);
            this.taskItem4.Size = new System.Drawing.Size(601, 39);
            this.taskItem4.TabIndex = 90;
            this.taskItem4.Visible = false;
            // 
            // taskItem3
            // 
            this.taskItem3.BackColor = System.Drawing.Color.White;
            this.taskItem3.Dock = System.Windows.Forms.DockStyle.Top;
            this.taskItem3.ItemIndex = -1;
            this.taskItem3.Location = new System.Drawing.Point(0, 136);
            this.taskItem3.MaximumSize = new System.Drawing.Size(601, 39);
            this.taskItem3.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26632);
            this.taskItem3.Size = new System.Drawing.Size(601, 39);
            this.taskItem3.TabIndex = 89;
            this.taskItem3.Visible = false;
            // 
            // taskItem2
            // 
            this.taskItem2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.taskItem2.Dock = System.Windows.Forms.DockStyle.Top;
            this.taskItem2.ItemIndex = -1;
            this.taskItem2.Location = new System.Drawing.Point(0, 97);
            this.taskItem2.MaximumSize = new System.Drawing.Size(601, 39);
            this.taskItem2.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26676);
            this.taskItem2.Size = new System.Drawing.Size(601, 39);
            this.taskItem2.TabIndex = 88;
            this.taskItem2.Visible = false;
            // 
            // taskItem1
            // 
            this.taskItem1.BackColor = System.Drawing.Color.White;
            this.taskItem1.Dock = System.Windows.Forms.DockStyle.Top;
            this.taskItem1.ItemIndex = -1;
            this.taskItem1.Location = new System.Drawing.Point(0, 58);
            this.taskItem1.MaximumSize = new System.Drawing.Size(601, 39);
            this.taskItem1.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26720);
            this.taskItem1.Size = new System.Drawing.Size(601, 39);
            this.taskItem1.TabIndex = 87;
            this.taskItem1.Visible = false;
            // 
            // TaskInfoManagerUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.taskItem8);
            this.Controls.Add(this.taskItem7);
            this.Controls.Add(this.taskItem6);
            this.Controls.Add(this.taskItem5);
            this.Controls.Add(this.taskItem4);
            this.Controls.Add(this.taskItem3);
            this.Controls.Add(this.taskItem2);
            this.Controls.Add(this.taskItem1);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.scrollBar);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomPanel);
            this.Name = MemoryAccess.MemoryPatcher.DecryptResourceString(26764);
            this.Size = new System.Drawing.Size(618, 424);
            this.headerPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.VScrollBar scrollBar;
        private System.Windows.Forms.Panel headerPanel;
        private SSCO.ControlAdv.ColumnHeaderAdv taskNameColumnHeader;
        private SSCO.ControlAdv.BasePanTop topPanel;
        private SSCO.ControlAdv.LoadingCircle loadingCircle;
        private System.Windows.Forms.Label summaryLabel;
        private SSCO.ControlAdv.BasePanBottom bottomPanel;
        private SSCO.ControlAdv.ButtonImgAdv optimizeButton;
        private ListViewAdvTaskInfo taskItem1;
        private SSCO.ControlAdv.ColumnHeaderAdv fillerColumnHeader;
        private ListViewAdvTaskInfo taskItem2;
        private ListViewAdvTaskInfo taskItem3;
        private ListViewAdvTaskInfo taskItem4;
        private ListViewAdvTaskInfo taskItem5;
        private ListViewAdvTaskInfo taskItem6;
        private ListViewAdvTaskInfo taskItem7;
        private ListViewAdvTaskInfo taskItem8;
        private SSCO.ControlAdv.ColumnHeaderAdv statusColumnHeader;
    }
}
