namespace OptimizateSys.UI
{
    partial class OptimizateSystemUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptimizateSystemUI));
            this.listViewOptimize = new System.Windows.Forms.ListView();
            this.columnHeaderItem = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.labelCancelAll = new SSCO.ControlAdv.ButtonLabel();
            this.labelSelectAll = new SSCO.ControlAdv.ButtonLabel();
            this.buttonCancelOpe = new SSCO.ControlAdv.ButtonImgAdv();
            this.panBasePanBottom = new SSCO.ControlAdv.BasePanBottom();
            this.buttonOpe = new SSCO.ControlAdv.ButtonImgAdv();
            this.panelBasePanTop1 = new SSCO.ControlAdv.BasePanTop();
            this.panBasePanBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewOptimize
            // 
            this.listViewOptimize.BackColor = System.Drawing.Color.White;
            this.listViewOptimize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewOptimize.CheckBoxes = true;
            this.listViewOptimize.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderItem,
            this.columnHeaderStatus});
            this.listViewOptimize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewOptimize.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewOptimize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.listViewOptimize.FullRowSelect = true;
            this.listViewOptimize.Location = new System.Drawing.Point(0, 37);
            this.listViewOptimize.Name = "panOptimize";
            this.listViewOptimize.ShowItemToolTips = true;
            this.listViewOptimize.Size = new System.Drawing.Size(618, 342);
            this.listViewOptimize.TabIndex = 0;
            this.listViewOptimize.UseCompatibleStateImageBehavior = false;
            this.listViewOptimize.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderItem
            // 
            this.columnHeaderItem.Text = "优化项";
            this.columnHeaderItem.Width = 393;
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Text = "状态";
            this.columnHeaderStatus.Width = 216;
            // 
            // labelCancelAll
            // 
            this.labelCancelAll.AutoSize = true;
            this.labelCancelAll.BackColor = System.Drawing.Color.Transparent;
            this.labelCancelAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCancelAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(126)))), ((int)(((byte)(203)))));
            this.labelCancelAll.Location = new System.Drawing.Point(81, 18);
            this.labelCancelAll.Name = "labelCancelAll";
            this.labelCancelAll.Size = new System.Drawing.Size(69, 19);
            this.labelCancelAll.TabIndex = 77;
            this.labelCancelAll.TabStop = true;
            this.labelCancelAll.Text = "取消全选";
            this.labelCancelAll.UseCompatibleTextRendering = true;
            this.labelCancelAll.Click += new System.EventHandler(this.LabelCancelAll_Click);
            // 
            // labelSelectAll
            // 
            this.labelSelectAll.AutoSize = true;
            this.labelSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.labelSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSelectAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(126)))), ((int)(((byte)(203)))));
            this.labelSelectAll.Location = new System.Drawing.Point(19, 18);
            this.labelSelectAll.Name = "labelSelectAll";
            this.labelSelectAll.Size = new System.Drawing.Size(54, 19);
            this.labelSelectAll.TabIndex = 76;
            this.labelSelectAll.TabStop = true;
            this.labelSelectAll.Text = "全部选择";
            this.labelSelectAll.UseCompatibleTextRendering = true;
            this.labelSelectAll.Click += new System.EventHandler(this.LabelSelectAll_Click);
            // 
            // buttonCancelOpe
            // 
            this.buttonCancelOpe.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancelOpe.Checked = false;
            this.buttonCancelOpe.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancelOpe.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.buttonCancelOpe.Location = new System.Drawing.Point(415, 6);
            this.buttonCancelOpe.MaximumSize = new System.Drawing.Size(0, 28);
            this.buttonCancelOpe.MinimumSize = new System.Drawing.Size(69, 28);
            this.buttonCancelOpe.Name = "buttonCancelOpe";
            this.buttonCancelOpe.Object1 = null;
            this.buttonCancelOpe.Object2 = null;
            this.buttonCancelOpe.Size = new System.Drawing.Size(88, 28);
            this.buttonCancelOpe.TabIndex = 6;
            this.buttonCancelOpe.Text = "取消优化";
            this.buttonCancelOpe.UTextFont = new System.Drawing.Font("微软雅黑", 9F);
            this.buttonCancelOpe.UTextForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.buttonCancelOpe.Click += new System.EventHandler(this.ButtonCancelOpiamtizate_Click);
            // 
            // panBasePanBottom
            // 
            this.panBasePanBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("VV3HNTE98.BackgroundImage")));
            this.panBasePanBottom.Controls.Add(this.labelSelectAll);
            this.panBasePanBottom.Controls.Add(this.labelCancelAll);
            this.panBasePanBottom.Controls.Add(this.buttonOpe);
            this.panBasePanBottom.Controls.Add(this.buttonCancelOpe);
            this.panBasePanBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBasePanBottom.Location = new System.Drawing.Point(0, 379);
            this.panBasePanBottom.MaximumSize = new System.Drawing.Size(0, 45);
            this.panBasePanBottom.MinimumSize = new System.Drawing.Size(0, 45);
            this.panBasePanBottom.Name = "panBasePanBottom";
            this.panBasePanBottom.Size = new System.Drawing.Size(618, 45);
            this.panBasePanBottom.TabIndex = 78;
            // 
            // buttonOpe
            // 
            this.buttonOpe.BackColor = System.Drawing.Color.Transparent;
            this.buttonOpe.Checked = false;
            this.buttonOpe.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOpe.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.buttonOpe.Location = new System.Drawing.Point(509, 6);
            this.buttonOpe.MaximumSize = new System.Drawing.Size(0, 28);
            this.buttonOpe.MinimumSize = new System.Drawing.Size(69, 28);
            this.buttonOpe.Name = "buttonOpe";
            this.buttonOpe.Object1 = null;
            this.buttonOpe.Object2 = null;
            this.buttonOpe.Size = new System.Drawing.Size(83, 28);
            this.buttonOpe.TabIndex = 6;
            this.buttonOpe.Text = "优化";
            this.buttonOpe.UTextFont = new System.Drawing.Font("微软雅黑", 9F);
            this.buttonOpe.UTextForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.buttonOpe.Click += new System.EventHandler(this.ButtonOptimizate_Click);
            // 
            // panelBasePanTop1
            // 
            this.panelBasePanTop1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uQrdNJYtF.BackgroundImage")));
            this.panelBasePanTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBasePanTop1.Location = new System.Drawing.Point(0, 0);
            this.panelBasePanTop1.MaximumSize = new System.Drawing.Size(0, 37);
            this.panelBasePanTop1.MinimumSize = new System.Drawing.Size(0, 37);
            this.panelBasePanTop1.Name = "panelBasePanTop1";
            this.panelBasePanTop1.Size = new System.Drawing.Size(618, 37);
            this.panelBasePanTop1.TabIndex = 79;
            // 
            // OptimizateSystemUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.listViewOptimize);
            this.Controls.Add(this.panelBasePanTop1);
            this.Controls.Add(this.panBasePanBottom);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OptimizateSystemUI";
            this.Size = new System.Drawing.Size(618, 424);
            this.panBasePanBottom.ResumeLayout(false);
            this.panBasePanBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewOptimize;
        private System.Windows.Forms.ColumnHeader columnHeaderItem;
        private SSCO.ControlAdv.ButtonImgAdv buttonCancelOpe;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;
        private SSCO.ControlAdv.ButtonLabel labelCancelAll;
        private SSCO.ControlAdv.ButtonLabel labelSelectAll;
        
        private SSCO.ControlAdv.BasePanBottom panBasePanBottom;
        private SSCO.ControlAdv.BasePanTop panelBasePanTop1;
        private SSCO.ControlAdv.ButtonImgAdv buttonOpe;
    }
}
