#pragma warning disable 1591
using System.Threading;

namespace RubCleaner.UI
{
	public partial class UserTraces : global::SSCO.ControlAdv.UserControl
	{
		public event UserTraces.ClearUserTracesDeleage ClearUserTraces;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::RubCleaner.UI.UserTraces));
			this.panelTitle = new global::System.Windows.Forms.Panel();
			this.treeViewAdvTraces = new global::SSCO.ControlAdv.TreeViewAdv();
			this.panelInfo = new global::System.Windows.Forms.Panel();
			this.loadingCircle1 = new global::SSCO.ControlAdv.LoadingCircle();
			this.lblInfo = new global::System.Windows.Forms.Label();
			this.panelBottom = new global::System.Windows.Forms.Panel();
			this.btnCancelSelects = new global::SSCO.ControlAdv.ButtonLabel();
			this.btnSelectAll = new global::SSCO.ControlAdv.ButtonLabel();
			this.btnRecoveryDefault = new global::SSCO.ControlAdv.ButtonLabel();
			this.btnScan = new global::SSCO.ControlAdv.ButtonImgAdv();
			this.btnCancel = new global::SSCO.ControlAdv.ButtonImgAdv();
			this.btnClean = new global::SSCO.ControlAdv.ButtonImgAdv();
			this.panelTitle.SuspendLayout();
			this.panelInfo.SuspendLayout();
			this.panelBottom.SuspendLayout();
			base.SuspendLayout();
			this.panelTitle.Controls.Add(this.treeViewAdvTraces);
			this.panelTitle.Controls.Add(this.panelInfo);
			this.panelTitle.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.panelTitle.Location = new global::System.Drawing.Point(0, 0);
			this.panelTitle.Name = "panelTitle";
			this.panelTitle.Size = new global::System.Drawing.Size(618, 379);
			this.panelTitle.TabIndex = 9;
			this.treeViewAdvTraces.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.treeViewAdvTraces.CheckBoxes = true;
			this.treeViewAdvTraces.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.treeViewAdvTraces.ForeColor = global::System.Drawing.Color.FromArgb(54, 67, 72);
			this.treeViewAdvTraces.Location = new global::System.Drawing.Point(0, 37);
			this.treeViewAdvTraces.Name = "treeViewAdvTraces";
			this.treeViewAdvTraces.Size = new global::System.Drawing.Size(618, 342);
			this.treeViewAdvTraces.TabIndex = 10;
			this.panelInfo.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("$this.panelInfo.BackgroundImage");
			this.panelInfo.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
			this.panelInfo.Controls.Add(this.loadingCircle1);
			this.panelInfo.Controls.Add(this.lblInfo);
			this.panelInfo.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.panelInfo.Location = new global::System.Drawing.Point(0, 0);
			this.panelInfo.Name = "panelInfo";
			this.panelInfo.Size = new global::System.Drawing.Size(618, 37);
			this.panelInfo.TabIndex = 9;
			this.loadingCircle1.Active = false;
			this.loadingCircle1.BackColor = global::System.Drawing.Color.Transparent;
			this.loadingCircle1.Color = global::System.Drawing.Color.FromArgb(49, 131, 208);
			this.loadingCircle1.InnerCircleRadius = 5;
			this.loadingCircle1.Location = new global::System.Drawing.Point(10, 7);
			this.loadingCircle1.Name = "loadingCircle1";
			this.loadingCircle1.NumberSpoke = 6;
			this.loadingCircle1.OuterCircleRadius = 6;
			this.loadingCircle1.RotationSpeed = 100;
			this.loadingCircle1.Size = new global::System.Drawing.Size(23, 23);
			this.loadingCircle1.SpokeThickness = 4;
			this.loadingCircle1.TabIndex = 10;
			this.loadingCircle1.Text = "loadingCircle1";
			this.lblInfo.AutoSize = true;
			this.lblInfo.BackColor = global::System.Drawing.Color.Transparent;
			this.lblInfo.Font = new global::System.Drawing.Font("微软雅黑", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.lblInfo.ForeColor = global::System.Drawing.Color.FromArgb(54, 67, 72);
			this.lblInfo.Location = new global::System.Drawing.Point(40, 10);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new global::System.Drawing.Size(44, 14);
			this.lblInfo.TabIndex = 9;
			this.lblInfo.Text = "就绪...";
			this.panelBottom.BackColor = global::System.Drawing.Color.White;
			this.panelBottom.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("$this.panelBottom.BackgroundImage");
			this.panelBottom.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
			this.panelBottom.Controls.Add(this.btnCancelSelects);
			this.panelBottom.Controls.Add(this.btnSelectAll);
			this.panelBottom.Controls.Add(this.btnRecoveryDefault);
			this.panelBottom.Controls.Add(this.btnScan);
			this.panelBottom.Controls.Add(this.btnCancel);
			this.panelBottom.Controls.Add(this.btnClean);
			this.panelBottom.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new global::System.Drawing.Point(0, 379);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new global::System.Drawing.Size(618, 45);
			this.panelBottom.TabIndex = 10;
			this.btnCancelSelects.AutoSize = true;
			this.btnCancelSelects.BackColor = global::System.Drawing.Color.Transparent;
			this.btnCancelSelects.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.btnCancelSelects.ForeColor = global::System.Drawing.Color.FromArgb(4, 126, 203);
			this.btnCancelSelects.Location = new global::System.Drawing.Point(88, 18);
			this.btnCancelSelects.Name = "btnCancelSelects";
			this.btnCancelSelects.Size = new global::System.Drawing.Size(69, 19);
			this.btnCancelSelects.TabIndex = 79;
			this.btnCancelSelects.TabStop = true;
			this.btnCancelSelects.Text = "取消选定";
			this.btnCancelSelects.UseCompatibleTextRendering = true;
			this.btnCancelSelects.Click += new global::System.EventHandler(this.btnCancelSelects_Click);
			this.btnSelectAll.AutoSize = true;
			this.btnSelectAll.BackColor = global::System.Drawing.Color.Transparent;
			this.btnSelectAll.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.btnSelectAll.ForeColor = global::System.Drawing.Color.FromArgb(4, 126, 203);
			this.btnSelectAll.Location = new global::System.Drawing.Point(11, 18);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new global::System.Drawing.Size(54, 19);
			this.btnSelectAll.TabIndex = 80;
			this.btnSelectAll.TabStop = true;
			this.btnSelectAll.Text = "全部选定";
			this.btnSelectAll.UseCompatibleTextRendering = true;
			this.btnSelectAll.Click += new global::System.EventHandler(this.btnSelectAll_Click);
			this.btnRecoveryDefault.AutoSize = true;
			this.btnRecoveryDefault.BackColor = global::System.Drawing.Color.Transparent;
			this.btnRecoveryDefault.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.btnRecoveryDefault.ForeColor = global::System.Drawing.Color.FromArgb(4, 126, 203);
			this.btnRecoveryDefault.Location = new global::System.Drawing.Point(179, 18);
			this.btnRecoveryDefault.Name = "btnRecoveryDefault";
			this.btnRecoveryDefault.Size = new global::System.Drawing.Size(72, 19);
			this.btnRecoveryDefault.TabIndex = 81;
			this.btnRecoveryDefault.TabStop = true;
			this.btnRecoveryDefault.Text = "恢复默认选择";
			this.btnRecoveryDefault.UseCompatibleTextRendering = true;
			this.btnRecoveryDefault.Click += new global::System.EventHandler(this.btnRecoveryDefault_Click);
			this.btnScan.BackColor = global::System.Drawing.Color.Transparent;
			this.btnScan.Checked = false;
			this.btnScan.Font = new global::System.Drawing.Font("微软雅黑", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.btnScan.ForeColor = global::System.Drawing.Color.FromArgb(54, 67, 72);
			this.btnScan.Location = new global::System.Drawing.Point(388, 8);
			this.btnScan.MaximumSize = new global::System.Drawing.Size(0, 28);
			this.btnScan.MinimumSize = new global::System.Drawing.Size(69, 28);
			this.btnScan.Name = "btnScan";
			this.btnScan.Object1 = null;
			this.btnScan.Object2 = null;
			this.btnScan.Size = new global::System.Drawing.Size(69, 28);
			this.btnScan.TabIndex = 76;
			this.btnScan.Text = "扫描";
			this.btnScan.UTextFont = new global::System.Drawing.Font("微软雅黑", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.btnScan.UTextForeColor = global::System.Drawing.Color.FromArgb(54, 67, 72);
			this.btnScan.Click += new global::System.EventHandler(this.btnScan_Click);
			this.btnCancel.BackColor = global::System.Drawing.Color.Transparent;
			this.btnCancel.Checked = false;
			this.btnCancel.Font = new global::System.Drawing.Font("微软雅黑", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.btnCancel.ForeColor = global::System.Drawing.Color.FromArgb(54, 67, 72);
			this.btnCancel.Location = new global::System.Drawing.Point(463, 8);
			this.btnCancel.MaximumSize = new global::System.Drawing.Size(0, 28);
			this.btnCancel.MinimumSize = new global::System.Drawing.Size(69, 28);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Object1 = null;
			this.btnCancel.Object2 = null;
			this.btnCancel.Size = new global::System.Drawing.Size(69, 28);
			this.btnCancel.TabIndex = 78;
			this.btnCancel.Text = "取消";
			this.btnCancel.UTextFont = new global::System.Drawing.Font("微软雅黑", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.btnCancel.UTextForeColor = global::System.Drawing.Color.FromArgb(54, 67, 72);
			this.btnCancel.Click += new global::System.EventHandler(this.btnCancel_Click);
			this.btnClean.BackColor = global::System.Drawing.Color.Transparent;
			this.btnClean.Checked = false;
			this.btnClean.Font = new global::System.Drawing.Font("微软雅黑", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.btnClean.ForeColor = global::System.Drawing.Color.FromArgb(54, 67, 72);
			this.btnClean.Location = new global::System.Drawing.Point(538, 8);
			this.btnClean.MaximumSize = new global::System.Drawing.Size(0, 28);
			this.btnClean.MinimumSize = new global::System.Drawing.Size(69, 28);
			this.btnClean.Name = "btnClean";
			this.btnClean.Object1 = null;
			this.btnClean.Object2 = null;
			this.btnClean.Size = new global::System.Drawing.Size(69, 28);
			this.btnClean.TabIndex = 77;
			this.btnClean.Text = "清理";
			this.btnClean.UTextFont = new global::System.Drawing.Font("微软雅黑", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.btnClean.UTextForeColor = global::System.Drawing.Color.FromArgb(54, 67, 72);
			this.btnClean.Click += new global::System.EventHandler(this.btnClean_Click);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
			base.Controls.Add(this.panelTitle);
			base.Controls.Add(this.panelBottom);
			this.Font = new global::System.Drawing.Font("微软雅黑", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			base.Name = "UserCleaner";
			base.Size = new global::System.Drawing.Size(618, 424);
			this.panelTitle.ResumeLayout(false);
			this.panelInfo.ResumeLayout(false);
			this.panelInfo.PerformLayout();
			this.panelBottom.ResumeLayout(false);
			this.panelBottom.PerformLayout();
			base.ResumeLayout(false);
		}

		private global::System.ComponentModel.IContainer components = null;

		private global::System.Windows.Forms.Panel panelBottom;

		private global::System.Windows.Forms.Panel panelInfo;

		private global::System.Windows.Forms.Panel panelTitle;

		private global::SSCO.ControlAdv.TreeViewAdv treeViewAdvTraces;

		private global::SSCO.ControlAdv.ButtonLabel btnCancelSelects;

		private global::SSCO.ControlAdv.ButtonLabel btnSelectAll;

		private global::SSCO.ControlAdv.ButtonLabel btnRecoveryDefault;

		private global::SSCO.ControlAdv.ButtonImgAdv btnScan;

		private global::SSCO.ControlAdv.ButtonImgAdv btnCancel;

		private global::SSCO.ControlAdv.ButtonImgAdv btnClean;

		private global::System.Windows.Forms.Label lblInfo;

		private global::SSCO.ControlAdv.LoadingCircle loadingCircle1;

		private UserTraces.ScanState scanState = UserTraces.ScanState.Begin;

		private long failedCount = 0L;

		private long cleanedCount = 0L;

		private string tipText = null;

		private Thread scanThread = null;

		private Thread cleanThread = null;

		private global::Common.ControlPosAdjustor posAdjustor = null;

		private global::SSCO.Core.TraceCleaner traceCleaner = null;

		private DirectoryTreeNode currentNode = null;

		private global::Common.RecycleBinInfo recycleBinInfo = null;
	}
}
#pragma warning restore 1591
