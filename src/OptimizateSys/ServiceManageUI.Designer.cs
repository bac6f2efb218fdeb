namespace OptimizateSys
{
    partial class ServiceManageUI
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceManageUI));
            this.Top = new SSCO.ControlAdv.BasePanTop();
            this.pan = new System.Windows.Forms.Panel();
            this.bc_ljk = new SSCO.ControlAdv.LoadingCircle();
            this.btn_ljk = new System.Windows.Forms.Label();
            this.Bottom = new SSCO.ControlAdv.BasePanBottom();
            this.btnRefrsh = new SSCO.ControlAdv.ButtonImgAdv();
            this.panHeader = new System.Windows.Forms.Panel();
            this.colHName = new SSCO.ControlAdv.ColumnHeaderAdv();
            this.colHStable = new SSCO.ControlAdv.ColumnHeaderAdv();
            this.colHState = new SSCO.ControlAdv.ColumnHeaderAdv();
            this.colHExt = new SSCO.ControlAdv.ColumnHeaderAdv();
            this.yji_VScrollBar = new System.Windows.Forms.VScrollBar();
            this.timerLoading = new System.Windows.Forms.Timer(this.components);
            this.list6 = new OptimizateSys.ListViewAdvServiceA();
            this.list5 = new OptimizateSys.ListViewAdvServiceA();
            this.list4 = new OptimizateSys.ListViewAdvServiceA();
            this.list3 = new OptimizateSys.ListViewAdvServiceA();
            this.list2 = new OptimizateSys.ListViewAdvServiceA();
            this.list1 = new OptimizateSys.ListViewAdvServiceA();
            this.Top.SuspendLayout();
            this.Bottom.SuspendLayout();
            this.panHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // Top
            // 
            this.Top.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Top.BackgroundImage")));
            this.Top.Controls.Add(this.pan);
            this.Top.Controls.Add(this.bc_ljk);
            this.Top.Controls.Add(this.btn_ljk);
            this.Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.Top.Location = new System.Drawing.Point(0, 0);
            this.Top.MaximumSize = new System.Drawing.Size(0, 37);
            this.Top.MinimumSize = new System.Drawing.Size(0, 37);
            this.Top.Name = "Top";
            this.Top.Size = new System.Drawing.Size(618, 37);
            this.Top.TabIndex = 81;
            // 
            // pan
            // 
            this.pan.Location = new System.Drawing.Point(1, 36);
            this.pan.Name = "pan";
            this.pan.Size = new System.Drawing.Size(616, 343);
            this.pan.TabIndex = 15;
            // 
            // bc_ljk
            // 
            this.bc_ljk.Active = false;
            this.bc_ljk.BackColor = System.Drawing.Color.Transparent;
            this.bc_ljk.Color = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(131)))), ((int)(((byte)(208)))));
            this.bc_ljk.InnerCircleRadius = 5;
            this.bc_ljk.Location = new System.Drawing.Point(13, 7);
            this.bc_ljk.Name = "bc_ljk";
            this.bc_ljk.NumberSpoke = 6;
            this.bc_ljk.OuterCircleRadius = 6;
            this.bc_ljk.RotationSpeed = 100;
            this.bc_ljk.Size = new System.Drawing.Size(23, 23);
            this.bc_ljk.SpokeThickness = 4;
            this.bc_ljk.TabIndex = 14;
            this.bc_ljk.Text = "loadingCircle1";
            // 
            // btn_ljk
            // 
            this.btn_ljk.AutoSize = true;
            this.btn_ljk.BackColor = System.Drawing.Color.Transparent;
            this.btn_ljk.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btn_ljk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.btn_ljk.Location = new System.Drawing.Point(40, 10);
            this.btn_ljk.Name = "btn_ljk";
            this.btn_ljk.Size = new System.Drawing.Size(44, 14);
            this.btn_ljk.TabIndex = 13;
            this.btn_ljk.Text = "[Text]";
            // 
            // Bottom
            // 
            this.Bottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Bottom.BackgroundImage")));
            this.Bottom.Controls.Add(this.btnRefrsh);
            this.Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Bottom.Location = new System.Drawing.Point(0, 379);
            this.Bottom.MaximumSize = new System.Drawing.Size(0, 45);
            this.Bottom.MinimumSize = new System.Drawing.Size(0, 45);
            this.Bottom.Name = "Bottom";
            this.Bottom.Size = new System.Drawing.Size(618, 45);
            this.Bottom.TabIndex = 80;
            // 
            // btnRefrsh
            // 
            this.btnRefrsh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefrsh.Checked = false;
            this.btnRefrsh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.btnRefrsh.Location = new System.Drawing.Point(492, 9);
            this.btnRefrsh.MinimumSize = new System.Drawing.Size(69, 28);
            this.btnRefrsh.Name = "btnRefrsh";
            this.btnRefrsh.Object1 = null;
            this.btnRefrsh.Object2 = null;
            this.btnRefrsh.Size = new System.Drawing.Size(71, 28);
            this.btnRefrsh.TabIndex = 0;
            this.btnRefrsh.Text = "刷新";
            this.btnRefrsh.UTextFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRefrsh.UTextForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.btnRefrsh.Click += new System.EventHandler(this.updataBtn_Click);
            // 
            // panHeader
            // 
            this.panHeader.Controls.Add(this.colHName);
            this.panHeader.Controls.Add(this.colHStable);
            this.panHeader.Controls.Add(this.colHState);
            this.panHeader.Controls.Add(this.colHExt);
            this.panHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panHeader.Location = new System.Drawing.Point(0, 37);
            this.panHeader.Name = "panHeader";
            this.panHeader.Size = new System.Drawing.Size(601, 21);
            this.panHeader.TabIndex = 82;
            // 
            // colHName
            // 
            this.colHName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colHName.BackgroundImage")));
            this.colHName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colHName.Location = new System.Drawing.Point(440, 0);
            this.colHName.Name = "colHName";
            this.colHName.OrderName = "Name";
            this.colHName.Size = new System.Drawing.Size(57, 21);
            this.colHName.TabIndex = 7;
            this.colHName.Text = "名称";
            this.colHName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // colHStable
            // 
            this.colHStable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colHStable.BackgroundImage")));
            this.colHStable.Dock = System.Windows.Forms.DockStyle.Right;
            this.colHStable.Location = new System.Drawing.Point(497, 0);
            this.colHStable.Name = "colHStable";
            this.colHStable.OrderName = "Stable";
            this.colHStable.Size = new System.Drawing.Size(104, 21);
            this.colHStable.TabIndex = 6;
            this.colHStable.Text = "服务名称";
            this.colHStable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // colHState
            // 
            this.colHState.AllowOrder = true;
            this.colHState.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colHState.BackgroundImage")));
            this.colHState.Dock = System.Windows.Forms.DockStyle.Left;
            this.colHState.Location = new System.Drawing.Point(361, 0);
            this.colHState.MaximumSize = new System.Drawing.Size(3393, 586);
            this.colHState.Name = "colHState";
            this.colHState.OrderName = "State";
            this.colHState.Size = new System.Drawing.Size(79, 21);
            this.colHState.TabIndex = 3;
            this.colHState.Text = "状态";
            this.colHState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // colHExt
            // 
            this.colHExt.AllowOrder = true;
            this.colHExt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colHExt.BackgroundImage")));
            this.colHExt.Dock = System.Windows.Forms.DockStyle.Left;
            this.colHExt.Location = new System.Drawing.Point(0, 0);
            this.colHExt.MaximumSize = new System.Drawing.Size(2890, 147);
            this.colHExt.Name = "colHExt";
            this.colHExt.OrderName = "Ext";
            this.colHExt.Size = new System.Drawing.Size(361, 21);
            this.colHExt.TabIndex = 4;
            this.colHExt.Text = "描述";
            this.colHExt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // yji_VScrollBar
            // 
            this.yji_VScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.yji_VScrollBar.Location = new System.Drawing.Point(601, 37);
            this.yji_VScrollBar.Name = "yji_VScrollBar";
            this.yji_VScrollBar.Size = new System.Drawing.Size(17, 342);
            this.yji_VScrollBar.TabIndex = 84;
            this.yji_VScrollBar.Visible = false;
            // 
            // timerLoading
            // 
            this.timerLoading.Interval = 300;
            // 
            // list6
            // 
            this.list6.BackColor = System.Drawing.Color.White;
            this.list6.Dock = System.Windows.Forms.DockStyle.Top;
            this.list6.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.list6.ItemIndex = 0;
            this.list6.Location = new System.Drawing.Point(0, 323);
            this.list6.Name = "list6";
            this.list6.ServiceName = null;
            this.list6.Size = new System.Drawing.Size(601, 53);
            this.list6.TabIndex = 90;
            this.list6.Text = "listViewAdvServiceA3";
            // 
            // list5
            // 
            this.list5.BackColor = System.Drawing.Color.White;
            this.list5.Dock = System.Windows.Forms.DockStyle.Top;
            this.list5.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.list5.ItemIndex = 0;
            this.list5.Location = new System.Drawing.Point(0, 270);
            this.list5.Name = "list5";
            this.list5.ServiceName = null;
            this.list5.Size = new System.Drawing.Size(601, 53);
            this.list5.TabIndex = 89;
            this.list5.Text = "listViewAdvServiceA3";
            // 
            // list4
            // 
            this.list4.BackColor = System.Drawing.Color.White;
            this.list4.Dock = System.Windows.Forms.DockStyle.Top;
            this.list4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.list4.ItemIndex = 0;
            this.list4.Location = new System.Drawing.Point(0, 217);
            this.list4.Name = "list4";
            this.list4.ServiceName = null;
            this.list4.Size = new System.Drawing.Size(601, 53);
            this.list4.TabIndex = 88;
            this.list4.Text = "listViewAdvServiceA3";
            // 
            // list3
            // 
            this.list3.BackColor = System.Drawing.Color.White;
            this.list3.Dock = System.Windows.Forms.DockStyle.Top;
            this.list3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.list3.ItemIndex = 0;
            this.list3.Location = new System.Drawing.Point(0, 164);
            this.list3.Name = "list3";
            this.list3.ServiceName = null;
            this.list3.Size = new System.Drawing.Size(601, 53);
            this.list3.TabIndex = 87;
            this.list3.Text = "listViewAdvServiceA3";
            // 
            // list2
            // 
            this.list2.BackColor = System.Drawing.Color.White;
            this.list2.Dock = System.Windows.Forms.DockStyle.Top;
            this.list2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.list2.ItemIndex = 0;
            this.list2.Location = new System.Drawing.Point(0, 111);
            this.list2.Name = "list2";
            this.list2.ServiceName = null;
            this.list2.Size = new System.Drawing.Size(601, 53);
            this.list2.TabIndex = 86;
            this.list2.Text = "listViewAdvServiceA3";
            // 
            // list1
            // 
            this.list1.BackColor = System.Drawing.Color.White;
            this.list1.Dock = System.Windows.Forms.DockStyle.Top;
            this.list1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.list1.ItemIndex = 0;
            this.list1.Location = new System.Drawing.Point(0, 58);
            this.list1.Name = "list1";
            this.list1.ServiceName = null;
            this.list1.Size = new System.Drawing.Size(601, 53);
            this.list1.TabIndex = 85;
            this.list1.Text = "listViewAdvServiceA3";
            // 
            // ServiceManageUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.list6);
            this.Controls.Add(this.list5);
            this.Controls.Add(this.list4);
            this.Controls.Add(this.list3);
            this.Controls.Add(this.list2);
            this.Controls.Add(this.list1);
            this.Controls.Add(this.panHeader);
            this.Controls.Add(this.yji_VScrollBar);
            this.Controls.Add(this.Top);
            this.Controls.Add(this.Bottom);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Name = "ServiceManageUI";
            this.Size = new System.Drawing.Size(618, 424);
            this.Top.ResumeLayout(false);
            this.Top.PerformLayout();
            this.Bottom.ResumeLayout(false);
            this.panHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private SSCO.ControlAdv.BasePanTop Top;
        private SSCO.ControlAdv.BasePanBottom Bottom;
        private SSCO.ControlAdv.LoadingCircle bc_ljk;
        private System.Windows.Forms.Label btn_ljk;
        private System.Windows.Forms.Panel pan;
        private SSCO.ControlAdv.ColumnHeaderAdv colHName;
        private SSCO.ControlAdv.ColumnHeaderAdv colHStable;
        private SSCO.ControlAdv.ColumnHeaderAdv colHState;
        private System.Windows.Forms.Panel panHeader;
        private System.Windows.Forms.VScrollBar yji_VScrollBar;
        private System.Windows.Forms.Timer timerLoading;
        private SSCO.ControlAdv.ColumnHeaderAdv colHExt;
        private ListViewAdvServiceA list1;
        private ListViewAdvServiceA list6;
        private ListViewAdvServiceA list5;
        private ListViewAdvServiceA list4;
        private ListViewAdvServiceA list3;
        private ListViewAdvServiceA list2;
        private SSCO.ControlAdv.ButtonImgAdv btnRefrsh;
    }
}
