/*
 * Shows a panel that scans the registry section by section on a background thread and lists each
 * reported key in a checkbox tree, which the user then cleans. A first click of the scan button
 * starts the thread, a second pauses it through scanGate, and a third resumes it; another button
 * aborts the scan. The scan thread and the clean thread share mScanner, m_ScannerState and
 * currentSectionNode with the UI thread, and change controls only through Invoke. Cleaning gathers
 * the checked result nodes, passes them to the scanner with a backup file path, adds the count to
 * a stored user total and raises ClearRegistryD with that total. ReBtnTolState maps each state to
 * the buttons' enabled state and captions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using SSCO.ControlAdv;
using LanLib;
using Common;
using App.Paths;

using RegScanner;

namespace RubCleaner.UI
{
	public class RegistryScanner : SSCO.ControlAdv.UserControl
	{
		private BasePanTop BasePanTop;
		private BasePanBottom BasePanBottom;
		private ButtonLabel btnSelectedAll;
		private ButtonLabel btnUnselectedAll;
		private ButtonLabel btnInvertSelected;
		private ButtonImgAdv btnScanner;
		private ButtonImgAdv btnDoScannerRegistry;
		private ButtonImgAdv btnOpenHistory;
		private TreeViewAdv treeView1;
		private Label lblTip;
		private ContextMenuStrip cmsRegistryScanner;
		private ToolStripMenuItem tmiShowThingAbout;
		private ToolStripMenuItem tmiDeleteThis;
		private ButtonLabel blpShowHistory;
		private LoadingCircle loadingCircle1;
		/// <summary>
		/// Set to 1 by the clean thread just before fixing, so the Finished branch of ReBtnTolState
		/// skips its scan-result tip once and resets the flag to 0; it is static, so every instance
		/// shares it.
		/// </summary>
		private static int cleanFinishedFlag = 0;

		/// <summary>
		/// Replaced by a new Scanner at the start of each scan and each clean, so ReBtnTolState
		/// reads the counts of whichever ran last.
		/// </summary>
		private Scanner mScanner;

		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 清理注册表委托
		/// </summary>
		public delegate void ClearRegistryDeleage(long num);
		/// <summary>
		/// Backing delegate for ClearRegistryD; the event's add and remove only combine into it,
		/// and the clean thread invokes it with the stored running total, not with the count of one
		/// clean.
		/// </summary>
		private ClearRegistryDeleage clearRegistryHandler;
		public event ClearRegistryDeleage ClearRegistryD
		{
			add
			{
				clearRegistryHandler += value;
			}

			remove
			{
				clearRegistryHandler -= value;
			}
		}

		/// <summary>
		/// Wait is the state before any scan; ReWork is a paused scan; Finished follows a
		/// completed, aborted or cleaning run.
		/// </summary>
		enum ScanState
		{
			Wait, Working, Finished, ReWork, Cleaning
		}
		ScanState m_ScannerState = ScanState.Wait;

		#region 字体调整变量

		/// <summary>
		/// cpa positions the bottom buttons, with the select buttons to the left and the scan
		/// buttons to the right; cpc holds the history link on its own. Both are reset after
		/// language texts load.
		/// </summary>
		private ControlPosAdjustor cpa;
		private ControlPosAdjustor cpc;

		#endregion

		public RegistryScanner()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			cpa = new ControlPosAdjustor();
			cpc = new ControlPosAdjustor();

			this.cpa.AddControlLeftWithAuto(this.btnSelectedAll,
				new Control[] { this.btnUnselectedAll,
												  this.btnInvertSelected});

			this.cpa.AddControlRightWithAuto(
				this.btnOpenHistory,
				new Control[] { this.btnScanner,
												  this.btnDoScannerRegistry });

			this.cpc.AddControlRightWithAuto(
				this.blpShowHistory, new Control[0]);
		}

		/// <summary>
		/// Only the designer container is disposed here; the scanner thread and scanGate are not
		/// touched.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistryScanner));
			this.BasePanTop = new SSCO.ControlAdv.BasePanTop();
			this.loadingCircle1 = new SSCO.ControlAdv.LoadingCircle();
			this.lblTip = new System.Windows.Forms.Label();
			this.blpShowHistory = new SSCO.ControlAdv.ButtonLabel();
			this.BasePanBottom = new SSCO.ControlAdv.BasePanBottom();
			this.btnUnselectedAll = new SSCO.ControlAdv.ButtonLabel();
			this.btnSelectedAll = new SSCO.ControlAdv.ButtonLabel();
			this.btnInvertSelected = new SSCO.ControlAdv.ButtonLabel();
			this.btnScanner = new SSCO.ControlAdv.ButtonImgAdv();
			this.btnDoScannerRegistry = new SSCO.ControlAdv.ButtonImgAdv();
			this.btnOpenHistory = new SSCO.ControlAdv.ButtonImgAdv();
			this.treeView1 = new SSCO.ControlAdv.TreeViewAdv();
			this.cmsRegistryScanner = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tmiShowThingAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiDeleteThis = new System.Windows.Forms.ToolStripMenuItem();
			this.BasePanTop.SuspendLayout();
			this.BasePanBottom.SuspendLayout();
			this.cmsRegistryScanner.SuspendLayout();
			this.SuspendLayout();
			// 
			// BasePanTop
			// 
			this.BasePanTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BasePanTop.BackgroundImage")));
			this.BasePanTop.Controls.Add(this.loadingCircle1);
			this.BasePanTop.Controls.Add(this.lblTip);
			this.BasePanTop.Controls.Add(this.blpShowHistory);
			this.BasePanTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.BasePanTop.Location = new System.Drawing.Point(0, 0);
			this.BasePanTop.MaximumSize = new System.Drawing.Size(0, 37);
			this.BasePanTop.MinimumSize = new System.Drawing.Size(0, 37);
			this.BasePanTop.Name = "BasePanTop";
			this.BasePanTop.Size = new System.Drawing.Size(618, 37);
			this.BasePanTop.TabIndex = 57;
			// 
			// loadingCircle1
			// 
			this.loadingCircle1.Active = false;
			this.loadingCircle1.BackColor = System.Drawing.Color.Transparent;
			this.loadingCircle1.Color = System.Drawing.Color.FromArgb(49, 131, 208);
			this.loadingCircle1.InnerCircleRadius = 5;
			this.loadingCircle1.Location = new System.Drawing.Point(13, 7);
			this.loadingCircle1.Name = "loadingCircle1";
			this.loadingCircle1.NumberSpoke = 6;
			this.loadingCircle1.OuterCircleRadius = 6;
			this.loadingCircle1.RotationSpeed = 100;
			this.loadingCircle1.Size = new System.Drawing.Size(23, 23);
			this.loadingCircle1.SpokeThickness = 4;
			this.loadingCircle1.TabIndex = 92;
			this.loadingCircle1.Text = "loadingCircle1";
			// 
			// lblTip
			// 
			this.lblTip.AutoSize = true;
			this.lblTip.BackColor = System.Drawing.Color.Transparent;
			this.lblTip.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTip.ForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
			this.lblTip.Location = new System.Drawing.Point(40, 10);
			this.lblTip.Name = "lblTip";
			this.lblTip.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblTip.Size = new System.Drawing.Size(71, 14);
			this.lblTip.TabIndex = 91;
			this.lblTip.Text = "lblTip";
			// 
			// blpShowHistory
			// 
			this.blpShowHistory.AutoSize = true;
			this.blpShowHistory.BackColor = System.Drawing.Color.Transparent;
			this.blpShowHistory.Cursor = System.Windows.Forms.Cursors.Hand;
			this.blpShowHistory.Enabled = false;
			this.blpShowHistory.ForeColor = System.Drawing.Color.FromArgb(4, 126, 203);
			this.blpShowHistory.Location = new System.Drawing.Point(512, 10);
			this.blpShowHistory.Name = "blpShowHistory";
			this.blpShowHistory.Size = new System.Drawing.Size(46, 19);
			this.blpShowHistory.TabIndex = 81;
			this.blpShowHistory.TabStop = true;
			this.blpShowHistory.Text = "blpShowHistory";
			this.blpShowHistory.UseCompatibleTextRendering = true;
			this.blpShowHistory.Click += new System.EventHandler(this.blpShowHistory_Click);
			// 
			// BasePanBottom
			// 
			this.BasePanBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BasePanBottom.BackgroundImage")));
			this.BasePanBottom.Controls.Add(this.btnUnselectedAll);
			this.BasePanBottom.Controls.Add(this.btnSelectedAll);
			this.BasePanBottom.Controls.Add(this.btnInvertSelected);
			this.BasePanBottom.Controls.Add(this.btnScanner);
			this.BasePanBottom.Controls.Add(this.btnDoScannerRegistry);
			this.BasePanBottom.Controls.Add(this.btnOpenHistory);
			this.BasePanBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BasePanBottom.Location = new System.Drawing.Point(0, 379);
			this.BasePanBottom.MaximumSize = new System.Drawing.Size(0, 45);
			this.BasePanBottom.MinimumSize = new System.Drawing.Size(0, 45);
			this.BasePanBottom.Name = "BasePanBottom";
			this.BasePanBottom.Size = new System.Drawing.Size(618, 45);
			this.BasePanBottom.TabIndex = 58;
			// 
			// btnUnselectedAll
			// 
			this.btnUnselectedAll.AutoSize = true;
			this.btnUnselectedAll.BackColor = System.Drawing.Color.Transparent;
			this.btnUnselectedAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnUnselectedAll.ForeColor = System.Drawing.Color.FromArgb(4, 126, 203);
			this.btnUnselectedAll.Location = new System.Drawing.Point(72, 15);
			this.btnUnselectedAll.Name = "btnUnselectedAll";
			this.btnUnselectedAll.Size = new System.Drawing.Size(69, 19);
			this.btnUnselectedAll.TabIndex = 79;
			this.btnUnselectedAll.TabStop = true;
			this.btnUnselectedAll.Text = "btnUnselectedAll";
			this.btnUnselectedAll.UseCompatibleTextRendering = true;
			this.btnUnselectedAll.Click += new System.EventHandler(this.btnUnselectedAll_Click);
			// 
			// btnSelectedAll
			// 
			this.btnSelectedAll.AutoSize = true;
			this.btnSelectedAll.BackColor = System.Drawing.Color.Transparent;
			this.btnSelectedAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSelectedAll.ForeColor = System.Drawing.Color.FromArgb(4, 126, 203);
			this.btnSelectedAll.Location = new System.Drawing.Point(10, 15);
			this.btnSelectedAll.Name = "btnSelectedAll";
			this.btnSelectedAll.Size = new System.Drawing.Size(54, 19);
			this.btnSelectedAll.TabIndex = 80;
			this.btnSelectedAll.TabStop = true;
			this.btnSelectedAll.Text = "btnSelectedAll";
			this.btnSelectedAll.UseCompatibleTextRendering = true;
			this.btnSelectedAll.Click += new System.EventHandler(this.btnInversionSelected_Click);
			// 
			// btnInvertSelected
			// 
			this.btnInvertSelected.AutoSize = true;
			this.btnInvertSelected.BackColor = System.Drawing.Color.Transparent;
			this.btnInvertSelected.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnInvertSelected.ForeColor = System.Drawing.Color.FromArgb(4, 126, 203);
			this.btnInvertSelected.Location = new System.Drawing.Point(149, 15);
			this.btnInvertSelected.Name = "btnInvertSelected";
			this.btnInvertSelected.Size = new System.Drawing.Size(72, 19);
			this.btnInvertSelected.TabIndex = 81;
			this.btnInvertSelected.TabStop = true;
			this.btnInvertSelected.Text = "btnInvertSelected";
			this.btnInvertSelected.UseCompatibleTextRendering = true;
			this.btnInvertSelected.Click += new System.EventHandler(this.tmiShowThingAbout_Click);
			// 
			// btnScanner
			// 
			this.btnScanner.BackColor = System.Drawing.Color.Transparent;
			this.btnScanner.Checked = false;
			this.btnScanner.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnScanner.ForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
			this.btnScanner.Location = new System.Drawing.Point(388, 8);
			this.btnScanner.MaximumSize = new System.Drawing.Size(0, 28);
			this.btnScanner.MinimumSize = new System.Drawing.Size(69, 28);
			this.btnScanner.Name = "btnScanner";
			this.btnScanner.Object1 = null;
			this.btnScanner.Object2 = null;
			this.btnScanner.Size = new System.Drawing.Size(69, 28);
			this.btnScanner.TabIndex = 76;
			this.btnScanner.Text = "btnScanner";
			this.btnScanner.UTextFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnScanner.UTextForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
			this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
			// 
			// btnDoScannerRegistry
			// 
			this.btnDoScannerRegistry.BackColor = System.Drawing.Color.Transparent;
			this.btnDoScannerRegistry.Checked = false;
			this.btnDoScannerRegistry.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDoScannerRegistry.ForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
			this.btnDoScannerRegistry.Location = new System.Drawing.Point(463, 8);
			this.btnDoScannerRegistry.MaximumSize = new System.Drawing.Size(0, 28);
			this.btnDoScannerRegistry.MinimumSize = new System.Drawing.Size(69, 28);
			this.btnDoScannerRegistry.Name = "btnDoScannerRegistry";
			this.btnDoScannerRegistry.Object1 = null;
			this.btnDoScannerRegistry.Object2 = null;
			this.btnDoScannerRegistry.Size = new System.Drawing.Size(69, 28);
			this.btnDoScannerRegistry.TabIndex = 78;
			this.btnDoScannerRegistry.Text = "btnDoScannerRegistry";
			this.btnDoScannerRegistry.UTextFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDoScannerRegistry.UTextForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
			this.btnDoScannerRegistry.Click += new System.EventHandler(this.btnDoScannerRegistry_Click);
			// 
			// btnOpenHistory
			// 
			this.btnOpenHistory.BackColor = System.Drawing.Color.Transparent;
			this.btnOpenHistory.Checked = false;
			this.btnOpenHistory.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOpenHistory.ForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
			this.btnOpenHistory.Location = new System.Drawing.Point(538, 8);
			this.btnOpenHistory.MaximumSize = new System.Drawing.Size(0, 28);
			this.btnOpenHistory.MinimumSize = new System.Drawing.Size(69, 28);
			this.btnOpenHistory.Name = "btnOpenHistory";
			this.btnOpenHistory.Object1 = null;
			this.btnOpenHistory.Object2 = null;
			this.btnOpenHistory.Size = new System.Drawing.Size(69, 28);
			this.btnOpenHistory.TabIndex = 77;
			this.btnOpenHistory.Text = "btnOpenHistory";
			this.btnOpenHistory.UTextFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOpenHistory.UTextForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
			this.btnOpenHistory.Click += new System.EventHandler(this.btnRegistryScannerClear_Click);
			// 
			// treeView1
			// 
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeView1.CheckBoxes = true;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.ForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
			this.treeView1.Location = new System.Drawing.Point(0, 37);
			this.treeView1.Name = "treeView1";
			this.treeView1.ShowNodeToolTips = true;
			this.treeView1.Size = new System.Drawing.Size(618, 342);
			this.treeView1.TabIndex = 59;
			// 
			// cmsRegistryScanner
			// 
			this.cmsRegistryScanner.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tmiShowThingAbout,
				this.tmiDeleteThis});
			this.cmsRegistryScanner.Name = "cmsRegistryScanner";
			this.cmsRegistryScanner.Size = new System.Drawing.Size(149, 48);
			// 
			// tmiShowThingAbout
			// 
			this.tmiShowThingAbout.Name = "tmiShowThingAbout";
			this.tmiShowThingAbout.Size = new System.Drawing.Size(148, 22);
			this.tmiShowThingAbout.Text = "tmiShowThingAbout";
			// 
			// tmiDeleteThis
			// 
			this.tmiDeleteThis.Name = "tmiDeleteThis";
			this.tmiDeleteThis.Size = new System.Drawing.Size(148, 22);
			this.tmiDeleteThis.Text = "tmiDeleteThis";
			// 
			// RegistryScanner
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.BasePanBottom);
			this.Controls.Add(this.BasePanTop);
			this.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "RegistryScanner";
			this.Size = new System.Drawing.Size(618, 424);
			this.BasePanTop.ResumeLayout(false);
			this.BasePanTop.PerformLayout();
			this.BasePanBottom.ResumeLayout(false);
			this.BasePanBottom.PerformLayout();
			this.cmsRegistryScanner.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// InitControlLan rebuilds the section tree, so SelectedAll must run after it; at first
		/// only scanning is possible, because cleaning and stopping need a scan.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			InitControlLan();

			SelectedAll();
			btnScanner.Enabled = true;
			btnOpenHistory.Enabled = false;
			btnDoScannerRegistry.Enabled = false;

			base.OnLoad(e);
		}

		/// <summary>
		/// Starts a scan exactly as a click on the scan button would, including the check that some
		/// section is selected.
		/// </summary>
		protected override void StartLoad()
		{
			btnScanner_Click(btnScanner, null);
		}

		/// <summary>
		/// The button row is hidden while the language texts change the button widths, then
		/// cpa.ReSet lays it out again before it is shown.
		/// </summary>
		public void InitControlLan()
		{
			this.cpa.SetControlVisible(false);
			Languager.GetLanTexts(this);
			this.cpa.ReSet();
			this.cpa.SetControlVisible(true);
			cpc.ReSet();

			// Format template for the per-section count that mScanner_InvalidKey appends to a
			// section caption; it must be loaded before any scan reports a key.
			cScannerStateMessage = GetStringLanText("ScannerStateMessageTemplete");

			ResetText();
		}

		private void mScanner_FinishedScan(Scanner sc, Scanner.ScannerState state)
		{

		}

		private void mScanner_UpdatePath(string path)
		{
			// Raised on the scan thread for every key; a paused scan waits here.
			scanGate.WaitOne();
		}


		/// <summary>
		/// Rebuilds the 13 top-level section nodes in a fixed order, and the scan visits them in
		/// that order. The tree's BeforeCheck and BeforeExpand handlers are attached here as well.
		/// </summary>
		private void ResetText()
		{
			treeView1.Nodes.Clear();
			NewSectionNode(Scanner.ScannerSectionType.ActiveX);
			NewSectionNode(Scanner.ScannerSectionType.AppPaths);
			NewSectionNode(Scanner.ScannerSectionType.AppEvents);
			NewSectionNode(Scanner.ScannerSectionType.ApplicationSettings);
			NewSectionNode(Scanner.ScannerSectionType.Explorer);
			NewSectionNode(Scanner.ScannerSectionType.DeviceDrivers);
			NewSectionNode(Scanner.ScannerSectionType.TypeLibrary);
			NewSectionNode(Scanner.ScannerSectionType.SoftwareUpdate);
			NewSectionNode(Scanner.ScannerSectionType.HelpFiles);
			NewSectionNode(Scanner.ScannerSectionType.Fonts);
			NewSectionNode(Scanner.ScannerSectionType.InstallerPatchCodes);
			NewSectionNode(Scanner.ScannerSectionType.InstallerComponentsPatches);
			NewSectionNode(Scanner.ScannerSectionType.Uninstall);
			treeView1.Refresh();
			SelectedAll();
			this.treeView1.BeforeCheck += new TreeViewCancelEventHandler(treeView1_BeforeCheck);
			this.treeView1.BeforeExpand += new TreeViewCancelEventHandler(treeView1_BeforeExpand);
		}

		/// <summary>
		/// The enum name serves as both the node name and the language key for its label. Caption
		/// keeps the plain label, so later code can drop the count suffix by restoring Text from
		/// Caption.
		/// </summary>
		private void NewSectionNode(Scanner.ScannerSectionType st)
		{
			DirectoryTreeNode node = new DirectoryTreeNode();
			string n = st.ToString();
			node.Name = n;
			node.Text = GetStringLanText(n);
			node.Caption = node.Text;
			node.SectionType = st;
			this.treeView1.Nodes.Add(node);
		}

		/// <summary>
		/// While a scan is running, paused or cleaning, the nodes cannot be expanded, so the user
		/// cannot open a section the scan thread is still filling.
		/// </summary>
		private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
            if ((m_ScannerState == ScanState.Working)
                || (m_ScannerState == ScanState.Cleaning)
                    || (m_ScannerState == ScanState.ReWork))
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Same states as BeforeExpand: checkboxes stay fixed because the scan and clean threads
		/// read them.
		/// </summary>
		private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
            if ((m_ScannerState == ScanState.Working)
                || (m_ScannerState == ScanState.Cleaning)
                    || (m_ScannerState == ScanState.ReWork))
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Three-way toggle on m_ScannerState: Wait or Finished starts a new scan, Working pauses,
		/// and ReWork resumes. Nothing happens unless at least one section is checked.
		/// </summary>
		private void btnScanner_Click(object sender, System.EventArgs e)
		{
            bool r = HandlerCheck();
            if (!r)
                return;
			if (m_ScannerState == ScanState.Wait || m_ScannerState == ScanState.Finished)
			{
				loadingCircle1.Active = true;
				// Old results are cleared and the gate opened before the thread starts, so the new
				// scan does not block on a gate a previous pause left closed.
				AddAllNodes();
				scanGate.Set();
				this.mScannerThread = new Thread(new ThreadStart(mScannerRegistryHandle));
                this.mScannerThread.IsBackground = true;
				this.mScannerThread.Start();//启动线程
				if (mScannerThread.IsAlive)
					loadingCircle1.Active = true;
				m_ScannerState = ScanState.Working;
				ReBtnTolState();
			}
			else if (m_ScannerState == ScanState.Working)
			{
				loadingCircle1.Active = false;
				// Pausing closes the gate: the scan thread waits at the next key it reports, where
				// it holds no lock. ReWork marks the paused state, and the next click opens the
				// gate, so the scan goes on from the same point.
				scanGate.Reset();//控制线程状态
                m_ScannerState = ScanState.ReWork;
			}
			else
			{
				loadingCircle1.Active = true;
				// A paused scan whose thread has already ended cannot resume, so the state stays
				// ReWork.
				if (mScannerThread.ThreadState == ThreadState.Stopped)
					return;
				scanGate.Set();//控制线程状态
                m_ScannerState = ScanState.Working;
			}
			ReBtnTolState();
		}

		/// <summary>
		/// The history link opens the backup dialog only when a backup file exists; afterwards the
		/// folder is checked again so the link's enabled state matches it.
		/// </summary>
		private void blpShowHistory_Click(object sender, EventArgs e)
		{
			if (!HaveBakeupFile())
			{
				MessageBoxX.ShowErrorSmall(GetStringLanText("StringNoRegistryBackupPath"), FindForm());
				return;
			}
			RegistryBackupLastForm UBL = new RegistryBackupLastForm();
			if (UBL.ShowDialog() == DialogResult.OK)
			{
				HaveBakeupFile();
			}
			UBL.Dispose();
		}

		private bool HaveBakeupFile()
		{
			bool r;
			// Only the backup files in ScannerFolder count. As a side effect, the history link is
			// enabled to match.
			if (Directory.GetFiles(
				AppPathSettings.ScannerFolder,
				Res.PathParas.RegBackupFileExt).Length > 0)
			{
				blpShowHistory.Enabled = true;
				r = true;
			}
			else
			{
				blpShowHistory.Enabled = false;
				r = false;
			}

			return r;
		}

		/// <summary>
		/// Checks every top-level section except Uninstall, which is left unchecked; child result
		/// nodes are not touched.
		/// </summary>
		private void SelectedAll()
		{
			foreach (DirectoryTreeNode node in this.treeView1.Nodes)
			{
				node.Checked = true;
			}

			foreach (DirectoryTreeNode node in this.treeView1.Nodes)
			{
				if (node.SectionType == Scanner.ScannerSectionType.Uninstall)
					node.Checked = false;
			}
		}

		/// <summary>
		/// Wired to btnSelectedAll: checks every section, Uninstall included, and every result node
		/// under it.
		/// </summary>
		private void btnInversionSelected_Click(object sender, System.EventArgs e)
		{
			foreach (DirectoryTreeNode nodeRegistryClear in this.treeView1.Nodes)
			{
				nodeRegistryClear.Checked = true;
				foreach (DirectoryTreeNode node in nodeRegistryClear.Nodes)
				{
					node.Checked = true;
				}
			}
		}

		/// <summary>
		/// Clears the checks on every section and every result node, which stops both scanning
		/// (HandlerCheck fails) and cleaning.
		/// </summary>
		private void btnUnselectedAll_Click(object sender, System.EventArgs e)
		{
			foreach (DirectoryTreeNode nodeRegistryClear in this.treeView1.Nodes)
			{
				nodeRegistryClear.Checked = false;
				foreach (DirectoryTreeNode node in nodeRegistryClear.Nodes)
				{
					node.Checked = false;
				}
			}

		}

		/// <summary>
		/// Stops a running scan by aborting its thread, and then shows the results found so far as
		/// if the scan had finished.
		/// </summary>
		private void btnDoScannerRegistry_Click(object sender, EventArgs e)
		{
			if (mScannerThread.ThreadState == ThreadState.Stopped)
				return;
			loadingCircle1.Active = false;
			mScannerThread.Abort();
			m_ScannerState = ScanState.Finished;
			ReBtnTolState();
		}

		/// <summary>
		/// Wired to btnOpenHistory, which ReBtnTolState enables only after a scan that found items.
		/// The clean runs on a background thread so the panel stays responsive.
		/// </summary>
		private void btnRegistryScannerClear_Click(object sender, EventArgs e)
		{
			bool r = HandlerCheck();
			if (!r)
				return;
			this.treeView1.CollapseAll();
			Thread.Sleep(1000);

			loadingCircle1.Active = true;
			Thread tdComformAll = new Thread(new ThreadStart(mScannerCleanHander));
			tdComformAll.IsBackground = true;
			tdComformAll.Start();
		}

		/// <summary>
		/// For each checked section, one BadRegistryKey collects the section's checked result
		/// nodes; num counts them. Every section that has results is then emptied and its caption
		/// reset, checked or not.
		/// </summary>
		private void mScannerCleanHander()
		{
			int num = 0;
			string w = null;
			mScanner = new Scanner();

			string s = null;
			Languager.GetLanText(ref s, this.Name, "StringTipForScanner4");
			// The controls are changed on the panel's own thread, while this thread waits.
			Invoke((MethodInvoker)delegate { lblTip.Text = s; });
			Invoke(new MethodInvoker(lblTip.Invalidate));

			List<BadRegistryKey> clearKeys = new List<BadRegistryKey>();

			// The state changes before the tree is walked, so BeforeCheck and BeforeExpand refuse
			// edits while the checks are read.
			m_ScannerState = ScanState.Cleaning;
			Invoke(new MethodInvoker(ReBtnTolState));
			Invoke(new MethodInvoker(this.treeView1.Hide));

			foreach (DirectoryTreeNode n in treeView1.Nodes)
			{
				if (n.Checked)
				{
					BadRegistryKey badKey = new BadRegistryKey();
					clearKeys.Add(badKey);
					foreach (DirectoryTreeNode node in n.Nodes)
					{
						if (!node.Checked)
							continue;
						badKey.Add(
							node.Action,
							node.KeyPath,
							node.ValueName,
							node.Value,
							node.Description);
						num++;
					}
				}

				if (n.Nodes.Count > 0)
				{
					Invoke(new MethodInvoker(n.Nodes.Clear));
					Invoke((MethodInvoker)delegate { n.Text = n.Caption; });
				}
			}

			Invoke(new MethodInvoker(this.treeView1.Show));
			cleanFinishedFlag = 1;
			// The backup name is the current time as 14 digits plus ".reg", placed in
			// ScannerFolder, which HaveBakeupFile later scans.
			string tips = DateTime.Now.ToString("yyyyMMddHHmmss") + ".reg";
			string yeah = AppPathSettings.ScannerFolder + tips;
			mScanner.StarFixProblem(clearKeys, yeah);

			Invoke((MethodInvoker)delegate { blpShowHistory.Enabled = true; });
			m_ScannerState = ScanState.Finished;
			Invoke(new MethodInvoker(this.ReBtnTolState));

			w = null;
			Languager.GetLanText(ref w, this.Name, "StringCleanSuccess4");
			w = string.Format(w, num);

			// A clean of zero items leaves the stored total alone. For example, a stored "12" and
			// num 3 give "15", which is written back and passed to the event; an unreadable stored
			// value counts as 0.
			if (num > 0)
			{
				long usgmore = 0;
				long.TryParse(CMM.ReadOptionUser("Optimize", "ClearRegistryNum"), out usgmore);
				CMM.WriteOptionUser("Optimize", "ClearRegistryNum", (object)(usgmore + num).ToString());

				if (clearRegistryHandler != null)
					this.clearRegistryHandler(usgmore + num);
			}

			Invoke((MethodInvoker)delegate { lblTip.Text = w; });
			string cs = null;
			Languager.GetLanText(ref cs, this, "lblSend");
			CMM.ShowTip(cs, w, true, this);

			Invoke(new MethodInvoker(AddAllNodes));
			Invoke(new MethodInvoker(SelectedAll));
			loadingCircle1.Active = false;
		}

		/// <summary>
		/// Applies the button and caption state for m_ScannerState; the scan and clean threads call
		/// it through Invoke, and it must run on the UI thread.
		/// </summary>
		private void ReBtnTolState()
		{
			if (m_ScannerState == ScanState.Working)
			{
				btnDoScannerRegistry.Enabled = true;
				btnOpenHistory.Enabled = false;
				btnSelectedAll.Enabled = false;
				btnUnselectedAll.Enabled = false;
				btnInvertSelected.Enabled = false;
				blpShowHistory.Enabled = false;
					
				GetControlLanText(btnScanner, btnScanner.Name + "3");
			}
			else if (m_ScannerState == ScanState.ReWork)
			{
				btnDoScannerRegistry.Enabled = false;
				GetControlLanText(btnScanner, btnScanner.Name + "Template");
			}
			else if (m_ScannerState == ScanState.Finished)
			{
				btnScanner.Enabled = true;
				btnDoScannerRegistry.Enabled = false;
				btnSelectedAll.Enabled = true;
				btnUnselectedAll.Enabled = true;
				btnInvertSelected.Enabled = true;
				treeView1.Enabled = true;
				// currentSectionNode is set by the scan loop; this clears the highlight on the
				// last section that was scanned (none when the scan stopped before the first).
				if (currentSectionNode != null)
					currentSectionNode.ForeColor = Color.Black;

				GetControlLanText(btnScanner, btnScanner.Name);

				HaveBakeupFile();

				// Cleaning is possible only when the last scanner reported at least one item.
				if (mScanner.GetItemNumTotal > 0)
				{
					btnOpenHistory.Enabled = true;
				}
				else
				{
					btnOpenHistory.Enabled = false;
				}

				string s = null;
				Languager.GetLanText(ref s, this, "tptbtnScanner");
				// After a scan, one tip reports the item count, or another reports that nothing
				// was found. When cleanFinishedFlag is 1 that tip is skipped and the flag is
				// reset; for example, a scan with 5 items and the flag at 0 shows the first tip
				// with 5.
				if (mScanner.GetItemNumTotal != 0)
				{
					if (cleanFinishedFlag == 0)
					{
						string w = null;
						Languager.GetLanText(ref w, this.Name, "StringTipForScanner1");
						w = string.Format(w, mScanner.GetItemNumTotal);
						lblTip.Text = w;
						CMM.ShowTip(s, w, false, this);
					}
					else
					{
						cleanFinishedFlag = 0;
					}
				}
				else
				{
					if (cleanFinishedFlag != 1)
					{
						string tip = null;
						Languager.GetLanText(ref tip, this.Name, "StringTipForScanner2");
						tip = string.Format(tip, mScanner.GetItemNumTotal);
						lblTip.Text = tip;
						CMM.ShowTip(s, tip, true, this);
					}
					else
					{
						cleanFinishedFlag = 0;
					}
				}
				loadingCircle1.Active = false;
			}
			else if (m_ScannerState == ScanState.Cleaning)
			{
				btnScanner.Enabled = false;
				btnSelectedAll.Enabled = false;
				btnUnselectedAll.Enabled = false;
				btnInvertSelected.Enabled = false;
				btnDoScannerRegistry.Enabled = false;
				btnOpenHistory.Enabled = false;
				blpShowHistory.Enabled = false;
				GetControlLanText(btnScanner, btnScanner.Name);
			}
			else
			{
				btnScanner.Enabled = true;
				btnSelectedAll.Enabled = true;
				btnUnselectedAll.Enabled = true;
				btnInvertSelected.Enabled = true;
				treeView1.Enabled = true;
				GetControlLanText(btnScanner, btnScanner.Name);
			}
		}

		/// <summary>
		/// Restores each section to its bare caption and removes all result nodes, which discards
		/// the previous scan's findings.
		/// </summary>
		private void AddAllNodes()
		{
			this.treeView1.CollapseAll();
			foreach (DirectoryTreeNode node in this.treeView1.Nodes)
			{
				node.Collapse();
				node.Text = node.Caption;
				node.Nodes.Clear();
			}
		}

		/// <summary>
		/// Runs on the scan thread. currentSectionNode is set before each Start so that results
		/// reported by mScanner_InvalidKey go under that section; the green highlight is removed
		/// once Start returns.
		/// </summary>
		private void mScannerRegistryHandle()
		{
			string Path = null;
			mScanner = new Scanner();
			mScanner.StartNewSection += mScanner_onStartNewSection;
			mScanner.FinishedScan += mScanner_FinishedScan;
			mScanner.UpdatePath += mScanner_UpdatePath;
			mScanner.InvalidKey += mScanner_InvalidKey;
			// The controls are changed on the panel's own thread, while this thread waits.
			Invoke(new MethodInvoker(treeView1.CollapseAll));
			Thread.Sleep(500);
			string ss = null;
			Languager.GetLanText(ref ss, this.Name, "StringTipForScanner5");
			foreach (DirectoryTreeNode node in this.treeView1.Nodes)
			{
				if (!node.Checked)
					continue;
				Invoke(new MethodInvoker(node.Collapse));
				Invoke((MethodInvoker)delegate { lblTip.Text = ss + node.Text; });
				Path = node.Name;
				Invoke((MethodInvoker)delegate { node.ForeColor = Color.Green; });

				currentSectionNode = node;

				mScanner.Start(node.SectionType, node);
				Invoke((MethodInvoker)delegate { node.ForeColor = Color.Black; });
			}
			m_ScannerState = ScanState.Finished;
			Invoke(new MethodInvoker(ReBtnTolState));
		}

		/// <summary>
		/// Thread of the current or last scan; stopping and resuming check its ThreadState.
		/// </summary>
		private Thread mScannerThread = null;
		// Open while the scan may run; the pause closes it.
		private readonly ManualResetEvent scanGate = new ManualResetEvent(true);

		/// <summary>
		/// Matches mScanner_InvalidKey's parameters so the handler can re-invoke itself on the UI
		/// thread.
		/// </summary>
		private delegate void InvokeOnUiThreadDelegate(Scanner sc, string ActionField,
			string KeyInfo, string ValueName, string Value, string StringDesc);


		private string cScannerStateMessage = null;
		private DirectoryTreeNode currentSectionNode = null;

		private void mScanner_InvalidKey(Scanner sc, string ActionField,
			string KeyInfo, string ValueName, string Value, string StringDesc)
		{
			// Results arrive on the scan thread; Invoke runs them on the UI thread and waits, so
			// each lands under the section that is being scanned.
			if (InvokeRequired)
			{
				InvokeOnUiThreadDelegate fd = new InvokeOnUiThreadDelegate(mScanner_InvalidKey);
				this.Invoke(fd, new object[] {
																		  sc,
																		  ActionField,
																		  KeyInfo,
																		  ValueName,
																		  Value,
																		  StringDesc});
				return;
			}

			// Each result node starts checked, so a clean without changes fixes every reported
			// key.
			DirectoryTreeNode node = new DirectoryTreeNode();
			node.Checked = true;
			node.Action = ActionField;
			node.KeyPath = KeyInfo;
			node.ValueName = ValueName;
			node.Value = Value;
			node.Description = StringDesc;

			node.ContextMenuStrip = this.cmsRegistryScanner;
			// The description goes on a second line under the key path only when it is non-empty.
			string ss = StringDesc.Length > 0 ? "\n" + StringDesc : "";
			node.Text = KeyInfo + ss;

			currentSectionNode.Nodes.Add(node);
			// The section caption is rebuilt from Caption each time, so the count suffix is
			// replaced, not appended again.
			currentSectionNode.Text = currentSectionNode.Caption + string.Format(cScannerStateMessage, sc.GetItemNum);
		}

		private void mScanner_onStartNewSection(string l)
		{
		}



		/// <summary>
		/// Wired to btnInvertSelected: applies the default selection, which is every section except
		/// Uninstall.
		/// </summary>
		private void tmiShowThingAbout_Click(object sender, EventArgs e)
		{
			SelectedAll();
		}

		/// <summary>
		/// Only top-level sections count; if none is checked, a tip asks for one and false stops
		/// the caller.
		/// </summary>
		private bool HandlerCheck()
		{
			bool r = false;
			foreach (DirectoryTreeNode node in this.treeView1.Nodes)
			{
				if (node.Checked)
				{
					r = true;
					break;
				}
			}

			if (r == false)
			{
				string s = null;
				Languager.GetLanText(ref s, this.Name, "StringNotCheckSome");
				CMM.ShowTip("", s, false, this);
			}

			return r;
		}
	}
}
