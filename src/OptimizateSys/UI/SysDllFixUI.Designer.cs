namespace OptimizateSys.UI
{
    partial class SysDllFixUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysDllFixUI));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.buttonFix = new SSCO.ControlAdv.ButtonImgAdv();
            this.basePanTop = new SSCO.ControlAdv.BasePanTop();
            this.loadingCircle = new SSCO.ControlAdv.LoadingCircle();
            this.labelStatus = new System.Windows.Forms.Label();
            this.basePanBottom = new SSCO.ControlAdv.BasePanBottom();
            this.treeViewDlls = new SSCO.ControlAdv.TreeViewAdv();
            this.panelRight.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.basePanTop.SuspendLayout();
            this.basePanBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "ImageKey0");
            this.imageList.Images.SetKeyName(1, "ImageKey1");
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.Color.White;
            this.panelRight.Controls.Add(this.panelInfo);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelRight.Location = new System.Drawing.Point(404, 37);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(214, 342);
            this.panelRight.TabIndex = 8;
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.labelTitle);
            this.panelInfo.Controls.Add(this.labelDescription);
            this.panelInfo.Location = new System.Drawing.Point(0, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(214, 322);
            this.panelInfo.TabIndex = 95;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.labelTitle.Location = new System.Drawing.Point(74, 15);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(71, 14);
            this.labelTitle.TabIndex = 6;
            this.labelTitle.Text = "labelTitle";
            // 
            // labelDescription
            // 
            this.labelDescription.BackColor = System.Drawing.Color.Transparent;
            this.labelDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.labelDescription.Location = new System.Drawing.Point(8, 57);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(195, 89);
            this.labelDescription.TabIndex = 4;
            this.labelDescription.Text = "labelDescription";
            // 
            // buttonFix
            // 
            this.buttonFix.BackColor = System.Drawing.Color.Transparent;
            this.buttonFix.Checked = false;
            this.buttonFix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFix.Location = new System.Drawing.Point(512, 6);
            this.buttonFix.MaximumSize = new System.Drawing.Size(0, 28);
            this.buttonFix.MinimumSize = new System.Drawing.Size(69, 28);
            this.buttonFix.Name = "buttonFix";
            this.buttonFix.Object1 = null;
            this.buttonFix.Object2 = null;
            this.buttonFix.Size = new System.Drawing.Size(95, 28);
            this.buttonFix.TabIndex = 10;
            this.buttonFix.Text = "buttonFix";
            this.buttonFix.UTextFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.buttonFix.UTextForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.buttonFix.Click += new System.EventHandler(this.buttonFix_Click);
            // 
            // basePanTop
            // 
            this.basePanTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("basePanTop.BackgroundImage")));
            this.basePanTop.Controls.Add(this.loadingCircle);
            this.basePanTop.Controls.Add(this.labelStatus);
            this.basePanTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.basePanTop.Location = new System.Drawing.Point(0, 0);
            this.basePanTop.MaximumSize = new System.Drawing.Size(0, 37);
            this.basePanTop.MinimumSize = new System.Drawing.Size(0, 37);
            this.basePanTop.Name = "basePanTop";
            this.basePanTop.Size = new System.Drawing.Size(618, 37);
            this.basePanTop.TabIndex = 94;
            // 
            // loadingCircle
            // 
            this.loadingCircle.Active = false;
            this.loadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle.Color = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(131)))), ((int)(((byte)(208)))));
            this.loadingCircle.InnerCircleRadius = 5;
            this.loadingCircle.Location = new System.Drawing.Point(10, 8);
            this.loadingCircle.Name = "loadingCircle";
            this.loadingCircle.NumberSpoke = 12;
            this.loadingCircle.OuterCircleRadius = 11;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.Size = new System.Drawing.Size(23, 23);
            this.loadingCircle.SpokeThickness = 2;
            this.loadingCircle.StylePreset = SSCO.ControlAdv.LoadingCircle.StylePresets.Firefox;
            this.loadingCircle.TabIndex = 11;
            this.loadingCircle.Text = "loadingCircle";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.Location = new System.Drawing.Point(40, 11);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(44, 14);
            this.labelStatus.TabIndex = 10;
            this.labelStatus.Text = "labelStatus";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // basePanBottom
            // 
            this.basePanBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("basePanBottom.BackgroundImage")));
            this.basePanBottom.Controls.Add(this.buttonFix);
            this.basePanBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.basePanBottom.Location = new System.Drawing.Point(0, 379);
            this.basePanBottom.MaximumSize = new System.Drawing.Size(0, 45);
            this.basePanBottom.MinimumSize = new System.Drawing.Size(0, 45);
            this.basePanBottom.Name = "basePanBottom";
            this.basePanBottom.Size = new System.Drawing.Size(618, 45);
            this.basePanBottom.TabIndex = 93;
            // 
            // treeViewDlls
            // 
            this.treeViewDlls.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewDlls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewDlls.Location = new System.Drawing.Point(0, 37);
            this.treeViewDlls.Name = "treeViewDlls";
            this.treeViewDlls.Size = new System.Drawing.Size(404, 342);
            this.treeViewDlls.TabIndex = 95;
            // 
            // SysDllFixUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.treeViewDlls);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.basePanTop);
            this.Controls.Add(this.basePanBottom);
            this.Name = "SysDllFixUI";
            this.Size = new System.Drawing.Size(618, 424);
            this.panelRight.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.basePanTop.ResumeLayout(false);
            this.basePanTop.PerformLayout();
            this.basePanBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Label labelDescription;
        private SSCO.ControlAdv.ButtonImgAdv buttonFix;
        private SSCO.ControlAdv.BasePanTop basePanTop;
        private SSCO.ControlAdv.BasePanBottom basePanBottom;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label labelTitle;
        private SSCO.ControlAdv.TreeViewAdv treeViewDlls;
        private SSCO.ControlAdv.LoadingCircle loadingCircle;
        private System.Windows.Forms.Label labelStatus;
    }
}
