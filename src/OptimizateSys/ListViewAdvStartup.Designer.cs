namespace OptimizateSys
{
    partial class ListViewAdvStartup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListViewAdvStartup));
            this.lbName = new System.Windows.Forms.Label();
            this.lbDescription = new System.Windows.Forms.Label();
            this.lbPath = new System.Windows.Forms.Label();
            this.lbState = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.btnDispose = new SSCO.ControlAdv.ButtonImgAdvSmall();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.mainPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbName
            // 
            this.lbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbName.AutoEllipsis = true;
            this.lbName.BackColor = System.Drawing.Color.Transparent;
            this.lbName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(165)))), ((int)(((byte)(209)))));
            this.lbName.Location = new System.Drawing.Point(41, 3);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(350, 18);
            this.lbName.TabIndex = 11;
            this.lbName.Text = "lbName";
            this.lbName.Visible = false;
            this.lbName.MouseLeave += new System.EventHandler(this.ListViewAdvStartup_MouseLeave);
            this.lbName.MouseEnter += new System.EventHandler(this.ListViewAdvStartup_MouseEnter);
            // 
            // lbDescription
            // 
            this.lbDescription.AutoEllipsis = true;
            this.lbDescription.BackColor = System.Drawing.Color.Transparent;
            this.lbDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.lbDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.lbDescription.Location = new System.Drawing.Point(42, 20);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(349, 30);
            this.lbDescription.TabIndex = 10;
            this.lbDescription.Text = "lbDescription";
            this.lbDescription.Visible = false;
            this.lbDescription.MouseLeave += new System.EventHandler(this.ListViewAdvStartup_MouseLeave);
            this.lbDescription.MouseEnter += new System.EventHandler(this.ListViewAdvStartup_MouseEnter);
            // 
            // lbPath
            // 
            this.lbPath.BackColor = System.Drawing.Color.Transparent;
            this.lbPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lbPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(165)))), ((int)(((byte)(209)))));
            this.lbPath.Location = new System.Drawing.Point(468, 0);
            this.lbPath.Name = "lbPath";
            this.lbPath.Size = new System.Drawing.Size(90, 14);
            this.lbPath.TabIndex = 13;
            this.lbPath.Text = "lbPath";
            this.lbPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbPath.Visible = false;
            // 
            // lbState
            // 
            this.lbState.BackColor = System.Drawing.Color.Transparent;
            this.lbState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lbState.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(165)))), ((int)(((byte)(209)))));
            this.lbState.Location = new System.Drawing.Point(397, 21);
            this.lbState.Name = "lbState";
            this.lbState.Size = new System.Drawing.Size(101, 14);
            this.lbState.TabIndex = 13;
            this.lbState.Text = "lbState";
            this.lbState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbState.Visible = false;
            this.lbState.MouseLeave += new System.EventHandler(this.ListViewAdvStartup_MouseLeave);
            this.lbState.MouseEnter += new System.EventHandler(this.ListViewAdvStartup_MouseEnter);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
            this.pbLogo.Location = new System.Drawing.Point(5, 5);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbLogo.TabIndex = 9;
            this.pbLogo.TabStop = false;
            this.pbLogo.Visible = false;
            this.pbLogo.MouseLeave += new System.EventHandler(this.ListViewAdvStartup_MouseLeave);
            this.pbLogo.MouseEnter += new System.EventHandler(this.ListViewAdvStartup_MouseEnter);
            // 
            // btnDispose
            // 
            this.btnDispose.BackColor = System.Drawing.Color.Transparent;
            this.btnDispose.Checked = false;
            this.btnDispose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDispose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.btnDispose.Location = new System.Drawing.Point(525, 16);
            this.btnDispose.MinimumSize = new System.Drawing.Size(65, 21);
            this.btnDispose.Name = "btnDispose";
            this.btnDispose.Object1 = null;
            this.btnDispose.Object2 = null;
            this.btnDispose.Size = new System.Drawing.Size(68, 21);
            this.btnDispose.TabIndex = 14;
            this.btnDispose.Text = "btnDispose";
            this.btnDispose.UTextFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnDispose.UTextForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.btnDispose.Visible = false;
            this.btnDispose.MouseLeave += new System.EventHandler(this.ListViewAdvStartup_MouseLeave);
            this.btnDispose.Click += new System.EventHandler(this.btnRecover_Click);
            this.btnDispose.MouseEnter += new System.EventHandler(this.ListViewAdvStartup_MouseEnter);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.beginFlick_Tick);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.btnDispose);
            this.mainPanel.Controls.Add(this.lbName);
            this.mainPanel.Controls.Add(this.pbLogo);
            this.mainPanel.Controls.Add(this.lbState);
            this.mainPanel.Controls.Add(this.lbDescription);
            this.mainPanel.Location = new System.Drawing.Point(1, 1);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(599, 51);
            this.mainPanel.TabIndex = 15;
            this.mainPanel.MouseLeave += new System.EventHandler(this.ListViewAdvStartup_MouseLeave);
            this.mainPanel.MouseEnter += new System.EventHandler(this.ListViewAdvStartup_MouseEnter);
            // 
            // ListViewAdvStartup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.lbPath);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ListViewAdvStartup";
            this.Size = new System.Drawing.Size(601, 53);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbDescription;
        private System.Windows.Forms.Label lbPath;
        private System.Windows.Forms.Label lbState;
        private System.Windows.Forms.ToolTip toolTip1;
        private SSCO.ControlAdv.ButtonImgAdvSmall btnDispose;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel mainPanel;
    }
}
