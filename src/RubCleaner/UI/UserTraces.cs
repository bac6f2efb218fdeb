/*
 * Lists cleanable traces in a two-level tree of groups and trace types, scans the checked ones on
 * a background thread, and deletes the results on a second background thread. During a scan,
 * TraceCleaner raises FoundFile and FoundReg, and their handlers queue child result nodes onto the
 * panel's thread. The field scanState is shared by both threads and the buttons, and
 * UpdateControlState turns it into enabled controls and button texts. Files, registry values and
 * the recycle bin are removed according to each trace node's Kind. The running total of cleaned
 * items is stored in the user options and passed to ClearUserTraces.
 */
#pragma warning disable 1591
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Common;
using LanLib;
using SSCO.Core;

namespace RubCleaner
{

	namespace UI
	{
		public partial class UserTraces : SSCO.ControlAdv.UserControl
		{
			public UserTraces()
			{
				this.InitializeComponent();
			}

			protected override void OnLoad(EventArgs e)
			{
				// The adjustor must exist before InitControlLan runs, because that method calls
				// SetControlVisible and ReSet on it. With this order changed, loading would fail
				// on a null field.
				this.posAdjustor = new ControlPosAdjustor();
				this.posAdjustor.AddControlLeftWithAuto(this.btnSelectAll, new Control[]
				{
					this.btnCancelSelects,
					this.btnRecoveryDefault
				});
				this.posAdjustor.AddControlRightWithAuto(this.btnClean, new Control[]
				{
					this.btnScan,
					this.btnCancel
				});
				this.InitControlLan();
				Languager.GetLanTexts(this);
				// The tree is built before the default checks, because SetDefaultChecks only walks
				// nodes that already exist.
				this.LoadTraceNodes();
				this.SetDefaultChecks();
				// At first only scanning is possible. Cancel is enabled by a running scan, and
				// clean is enabled by UpdateControlState once a scan ends.
				this.btnScan.Enabled = true;
				this.btnCancel.Enabled = false;
				this.btnClean.Enabled = false;
				base.OnLoad(e);
			}

			/// <summary>
			/// Starts a scan as if the scan button had been pressed. The handler reads neither the
			/// sender nor the null event arguments.
			/// </summary>
			protected override void StartLoad()
			{
				this.btnScan_Click(this.btnScan, null);
			}

			/// <summary>
			/// Runs on scanThread. The counters and the TraceCleaner are replaced at the start, so
			/// totals and handlers from an earlier scan do not carry over into this one.
			/// </summary>
			private void ScanTraces()
			{
				this.failedCount = 0L;
				this.cleanedCount = 0L;
				// The node scanned last by an earlier scan is no node of this one.
				this.currentNode = null;
				this.traceCleaner = new SSCO.Core.TraceCleaner();
				this.traceCleaner.RecycleReader += new TraceCleaner.RecycleReaderDelegate(this.OnRecycleReader);
				this.traceCleaner.FoundFile += new TraceCleaner.FoundFileDelegate(this.OnFoundFile);
				this.traceCleaner.FoundReg += new TraceCleaner.FoundRegDelegate(this.OnFoundReg);
				Thread.Sleep(300);
				// Groups and their trace nodes are walked in tree order, and only checked trace
				// nodes are scanned. Before the next node, the one scanned last gets its counts
				// written into its text. The controls are changed on the panel's own thread, while
				// this thread waits.
				foreach (DirectoryTreeNode groupNode in this.treeViewAdvTraces.Nodes)
				{
					foreach (DirectoryTreeNode traceNode in groupNode.Nodes)
					{
						if (this.currentNode != null)
						{
							base.Invoke(new MethodInvoker(this.UpdateCurrentNodeText));
						}
						// The lookup writes the shared tipText field, and the delegate reads that
						// field when it runs. Invoke waits for the delegate, so the label shows
						// the text that was just set.
						Languager.GetLanText(ref this.tipText, this, "LTipUserTraceCheck");
						base.Invoke(new MethodInvoker(delegate { this.lblInfo.Text = this.tipText + traceNode.Text; }));
						if (traceNode.Checked)
						{
							this.scanState = UserTraces.ScanState.Ready;
							this.currentNode = traceNode;
							// ComputeRubbish runs on this thread. Its FoundFile and FoundReg
							// events add nodes through BeginInvoke without blocking it, and the
							// cleaner's per-type counts are then read by UpdateCurrentNodeText.
							this.traceCleaner.ComputeRubbish(traceNode.TraceType);
						}
					}
				}
				// Inside the loop a node's text is only updated when the next trace node begins.
				// The node scanned last gets its counts here.
				if (this.currentNode != null)
				{
					base.Invoke(new MethodInvoker(this.UpdateCurrentNodeText));
				}
				// CancelCleanFile makes UpdateControlState enable the tree, the selection links,
				// scan and clean again.
				this.scanState = UserTraces.ScanState.CancelCleanFile;
				base.Invoke(new MethodInvoker(this.UpdateControlState));
				string caption = null;
				Languager.GetLanText(ref caption, this, "LTipResult");
				// The total picks the result text. For example, 25 found files are formatted into
				// LCleanTraceResult1, while 0 selects LCleanTraceResult2.
				if (this.traceCleaner.GetFileNumTotal > 0L)
				{
					base.Invoke(new MethodInvoker(delegate { this.btnClean.Enabled = true; }));
					Languager.GetLanText(ref this.tipText, this, "LCleanTraceResult1");
					this.tipText = string.Format(this.tipText, this.traceCleaner.GetFileNumTotal);
					base.Invoke(new MethodInvoker(delegate { this.lblInfo.Text = this.tipText; }));
					CMM.ShowTip(caption, this.tipText, false, this);
				}
				else
				{
					Languager.GetLanText(ref this.tipText, this, "LCleanTraceResult2");
					base.Invoke(new MethodInvoker(delegate { this.lblInfo.Text = this.tipText; }));
					CMM.ShowTip(caption, this.tipText, true, this);
				}
				this.loadingCircle1.Active = false;
			}

			/// <summary>
			/// Called on the panel's thread before a new scan thread starts. It removes the result
			/// children of the last scan and restores each caption, so old and new results never
			/// mix in one node.
			/// </summary>
			private void ResetNodes()
			{
				foreach (DirectoryTreeNode groupNode in this.treeViewAdvTraces.Nodes)
				{
					foreach (DirectoryTreeNode traceNode in groupNode.Nodes)
					{
						traceNode.Collapse();
						if (traceNode.Nodes.Count > 0)
						{
							traceNode.Nodes.Clear();
						}
						if (!traceNode.Text.Equals(traceNode.Caption))
						{
							traceNode.Text = traceNode.Caption;
						}
					}
				}
			}

			/// <summary>
			/// Runs on the panel's thread through Invoke and appends the cleaner's current counts
			/// to currentNode's caption. The format depends on the current trace type. One set of
			/// types shows only a file count, and a second set adds the size through
			/// ConvertFileSizeToString. IEQuick shows one of two hints depending on whether its
			/// count is above zero. Any other type leaves the text unchanged.
			/// </summary>
			private void UpdateCurrentNodeText()
			{
				if (this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.IE9_History || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.IE9_Index || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.RunHistory || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.RegLocation || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.OfficeONLT1 || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.OfficeInstallCache)
				{
					// The closing part of the text comes from the language lookup of the key "]".
					this.currentNode.Text = this.currentNode.Caption + "[文件数:" + this.traceCleaner.GetFileNumCur.ToString() + GetStringLanText("]");
				}
				else if (this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.IE9_Cache || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.HotKeysA3d || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.RecentDocuments || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.RecycleBin || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.WPSEcCloudBackup || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.WPSEcIconCache || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.OfficeONLT2 || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.WPSEcStatisticsCache || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.WPSEcSuryInfoCache || this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.WPSEcTmepCommoncloud)
				{
					this.currentNode.Text = this.currentNode.Caption + "[文件数:" + this.traceCleaner.GetFileNumCur.ToString() + GetStringLanText("linefilenum") + CMM.ConvertFileSizeToString(this.traceCleaner.GetFileSizeCur) + ")]";
				}
				else if (this.traceCleaner.GetCurTraceType == SSCO.Core.TraceCleaner.TraceType.IEQuick)
				{
					string hint = (this.traceCleaner.GetFileNumCur > 0L) ? GetStringLanText("TipJustClear") : GetStringLanText("TipMayhaveFile");
					this.currentNode.Text = this.currentNode.Caption + "[" + hint + "]";
				}
			}

			/// <summary>
			/// Raised on the scan thread. BeginInvoke queues the node onto the panel's thread
			/// without waiting, so scanning continues. The value passed as sProduct becomes the
			/// node's text and FilePath.
			/// </summary>
			private void OnFoundFile(string sProduct, FileInfo fileInfo, SSCO.Core.TraceCleaner.TraceType mTraceType)
			{
				base.BeginInvoke(new MethodInvoker(delegate
				{
					this.AddFileNode(sProduct, mTraceType);
				}));
			}

			private void OnFoundReg(RegistryKey regPath, string sProduct, string sSubPath, SSCO.Core.TraceCleaner.TraceType mTraceType)
			{
				base.BeginInvoke(new MethodInvoker(delegate
				{
					this.AddRegNode(regPath, sProduct, sSubPath, mTraceType);
				}));
			}

			/// <summary>
			/// Adds the found value under the first checked trace node whose type matches. If no
			/// such node is found, the result is dropped. The child keeps the key and the value
			/// name that DeleteRegNodes needs. The trace node keeps the key from the latest call,
			/// and CleanTraces closes that key after cleaning.
			/// </summary>
			private void AddRegNode(RegistryKey regPath, string sProduct, string sSubPath, SSCO.Core.TraceCleaner.TraceType mTraceType)
			{
				foreach (DirectoryTreeNode groupNode in this.treeViewAdvTraces.Nodes)
				{
					foreach (DirectoryTreeNode traceNode in groupNode.Nodes)
					{
						if (traceNode.Checked)
						{
							if (traceNode.TraceType == mTraceType)
							{
								DirectoryTreeNode regNode = new DirectoryTreeNode(sSubPath);
								regNode.Collapse();
								regNode.Checked = true;
								regNode.Kind = DirectoryTreeNode.NodeKind.RegKey;
								regNode.RegistryKey = regPath;
								regNode.ValueName = sProduct;
								traceNode.RegistryKey = regPath;
								traceNode.Nodes.Add(regNode);
								return;
							}
						}
					}
				}
			}

			/// <summary>
			/// Adds the found path under the first checked trace node of the same type. The child
			/// starts checked, so cleaning deletes it unless it is unchecked first.
			/// </summary>
			private void AddFileNode(string sPathFile, SSCO.Core.TraceCleaner.TraceType mTraceType)
			{
				foreach (DirectoryTreeNode groupNode in this.treeViewAdvTraces.Nodes)
				{
					foreach (DirectoryTreeNode traceNode in groupNode.Nodes)
					{
						if (traceNode.Checked)
						{
							if (traceNode.TraceType == mTraceType)
							{
								DirectoryTreeNode fileNode = new DirectoryTreeNode(sPathFile);
								fileNode.Checked = true;
								fileNode.FilePath = sPathFile;
								fileNode.Kind = DirectoryTreeNode.NodeKind.FileDirectory;
								traceNode.Nodes.Add(fileNode);
								return;
							}
						}
					}
				}
			}

			private void OnRecycleReader(SSCO.Core.TraceCleaner tc)
			{
			}

			/// <summary>
			/// Runs on cleanThread. Each checked trace node is handled by its Kind: FileDirectory
			/// deletes files, RegKey deletes values, and a Special node of type RecycleBin empties
			/// the bin. Each handled node is then unchecked. Unchecked trace nodes are left as they
			/// are until ClearResultNodes runs.
			/// </summary>
			private void CleanTraces()
			{
				this.scanState = UserTraces.ScanState.CleaningFile;
				// The controls and the tree are changed on the panel's own thread, while this thread
				// waits; the files and values are deleted here.
				base.Invoke(new MethodInvoker(this.UpdateControlState));
				foreach (DirectoryTreeNode groupNode in this.treeViewAdvTraces.Nodes)
				{
					foreach (DirectoryTreeNode traceNode in groupNode.Nodes)
					{
						if (traceNode.Checked)
						{
							if (traceNode.Kind == DirectoryTreeNode.NodeKind.FileDirectory)
							{
								this.DeleteFileNodes(traceNode);
							}
							else if (traceNode.Kind == DirectoryTreeNode.NodeKind.RegKey)
							{
								this.DeleteRegNodes(traceNode);
								// The key is closed only after its values have been deleted
								// through the child nodes, which hold that same key object.
								if (traceNode.RegistryKey != null)
								{
									traceNode.RegistryKey.Close();
								}
							}
							else if (traceNode.Kind == DirectoryTreeNode.NodeKind.Special && traceNode.TraceType == SSCO.Core.TraceCleaner.TraceType.RecycleBin)
							{
								// The size is queried before emptying, because afterwards the bin
								// reads as empty. The item count is added to cleanedCount, e.g. 12
								// gives cleanedCount + 12.
								if (this.recycleBinInfo == null)
								{
									this.recycleBinInfo = new RecycleBinInfo();
								}
								long size = 0L;
								long count = 0L;
								this.recycleBinInfo.QuerySizeRecycleBin(ref size, ref count);
								this.cleanedCount += count;
								this.recycleBinInfo.EmptyRecycleBin();
							}
							base.Invoke(new MethodInvoker(delegate { traceNode.Checked = false; }));
						}
					}
				}
				foreach (DirectoryTreeNode parentNode in this.treeViewAdvTraces.Nodes)
				{
					bool @checked = false;
					foreach (DirectoryTreeNode childNode in parentNode.Nodes)
					{
						@checked = childNode.Checked;
					}
					base.Invoke(new MethodInvoker(delegate { parentNode.Checked = @checked; }));
				}
				// Result nodes are cleared before CleanFile is applied. UpdateControlState then
				// reports cleanedCount, stores the new total and raises ClearUserTraces.
				this.scanState = UserTraces.ScanState.CleanFile;
				base.Invoke(new MethodInvoker(this.ClearResultNodes));
				base.Invoke(new MethodInvoker(this.UpdateControlState));
				this.loadingCircle1.Active = false;
			}

			/// <summary>
			/// Also removes the children under trace nodes that were unchecked and so skipped by
			/// CleanTraces, and it drops the counts from every text.
			/// </summary>
			private void ClearResultNodes()
			{
				foreach (DirectoryTreeNode groupNode in this.treeViewAdvTraces.Nodes)
				{
					foreach (DirectoryTreeNode traceNode in groupNode.Nodes)
					{
						traceNode.Nodes.Clear();
						traceNode.Text = traceNode.Caption;
					}
				}
			}

			/// <summary>
			/// Each checked child is counted either as cleaned or as failed. For example, five
			/// checked children with one failed delete add 4 to cleanedCount and 1 to failedCount.
			/// Unchecked children are counted in neither. At the end every child is removed,
			/// whatever its outcome.
			/// </summary>
			private void DeleteFileNodes(DirectoryTreeNode traceNode)
			{
				foreach (DirectoryTreeNode fileNode in traceNode.Nodes)
				{
					if (fileNode.Checked)
					{
						if (Common.CMM.DeleteFile(fileNode.FilePath))
						{
							this.cleanedCount += 1L;
						}
						else
						{
							this.failedCount += 1L;
							base.Invoke(new MethodInvoker(delegate { fileNode.Text = fileNode.Caption + "[清除失败]"; }));
						}
					}
				}
				base.Invoke(new MethodInvoker(traceNode.Nodes.Clear));
			}

			private void DeleteRegNodes(DirectoryTreeNode traceNode)
			{
				foreach (DirectoryTreeNode regNode in traceNode.Nodes)
				{
					if (regNode.Checked)
					{
						RegistryKey registryKey = regNode.RegistryKey;
						try
						{
							// Passing true makes a missing value throw. That case lands in the
							// catch, is not counted, and the loop moves on to the next value.
							registryKey.DeleteValue(regNode.ValueName, true);
							this.cleanedCount += 1L;
						}
						catch (Exception ex)
						{
							// Exceptions are reported on the panel's thread, because this method
							// runs on cleanThread.
							base.Invoke(new MethodInvoker(delegate { ExceptionAdv.SetException(ex, this); }));
						}
					}
				}
				base.Invoke(new MethodInvoker(traceNode.Nodes.Clear));
			}

			/// <summary>
			/// Only the group nodes are tested, so a trace node counts only through the check state
			/// of its group. When nothing is found, a tip is shown and false stops the caller. The
			/// text lookups use base.Name as their key.
			/// </summary>
			private bool HasCheckedNodes()
			{
				foreach (DirectoryTreeNode groupNode in this.treeViewAdvTraces.Nodes)
				{
					if (groupNode.Checked)
					{
						return true;
					}
				}
				string caption = null;
				string text = null;
				Languager.GetLanText(ref caption, base.Name, "TipSelect_LTipResult");
				Languager.GetLanText(ref text, base.Name, "TipSelect_CleanConfigEmpty");
				CMM.ShowTip(caption, text, false, this);
				return false;
			}

			/// <summary>
			/// Acts as a toggle driven by scanState. Begin, CancelCleanFile and CleanFile start a
			/// fresh scan, Ready suspends the running one, and the paused state resumes it. The
			/// scan thread itself later sets scanState to CancelCleanFile when it finishes.
			/// </summary>
			private void btnScan_Click(object sender, EventArgs e)
			{
				if (!this.HasCheckedNodes())
				{
					return;
				}
				if (this.scanState == UserTraces.ScanState.Begin || this.scanState == UserTraces.ScanState.CancelCleanFile || this.scanState == UserTraces.ScanState.CleanFile)
				{
					this.ResetNodes();
					this.scanThread = new Thread(new ThreadStart(this.ScanTraces));
					this.scanThread.IsBackground = true;
					this.scanThread.Start();
					// The spinner is started only while the thread is still running after Start.
					if (this.scanThread.IsAlive)
					{
						this.loadingCircle1.Active = true;
					}
					this.scanState = UserTraces.ScanState.Ready;
				}
				else if (this.scanState == UserTraces.ScanState.Ready)
				{
					this.loadingCircle1.Active = false;
					this.scanThread.Suspend();
					this.scanState = UserTraces.ScanState.scanPause;
				}
				else
				{
					this.loadingCircle1.Active = true;
					if (this.scanThread.ThreadState == ThreadState.Stopped)
					{
						return;
					}
					this.scanThread.Resume();
					this.scanState = UserTraces.ScanState.Ready;
				}
				this.UpdateControlState();
			}

			/// <summary>
			/// Does nothing once the scan thread has stopped. Otherwise it aborts the scan and
			/// returns the controls to the state they have after a finished scan.
			/// </summary>
			private void btnCancel_Click(object sender, EventArgs e)
			{
				if (this.scanThread.ThreadState == ThreadState.Stopped)
				{
					return;
				}
				this.loadingCircle1.Active = false;
				// The check is an exact match. A background thread that has been suspended reports
				// exactly these two flags, because IsBackground is set when the thread is created.
				// The thread is resumed first because Thread.Abort throws on a suspended thread.
				if (this.scanThread.ThreadState == (ThreadState.Background | ThreadState.Suspended))
				{
					this.scanThread.Resume();
				}
				this.scanThread.Abort();
				this.scanState = UserTraces.ScanState.CancelCleanFile;
				this.UpdateControlState();
			}

			/// <summary>
			/// Uses the current checks on the result nodes. CleanTraces sets CleaningFile itself,
			/// which disables every control while deleting.
			/// </summary>
			private void btnClean_Click(object sender, EventArgs e)
			{
				if (!this.HasCheckedNodes())
				{
					return;
				}
				this.loadingCircle1.Active = true;
				this.cleanThread = new Thread(new ThreadStart(this.CleanTraces));
				this.cleanThread.IsBackground = true;
				this.cleanThread.Start();
			}

			/// <summary>
			/// Maps scanState to enabled controls and to the text of the scan button. In Ready, the
			/// scan button stays enabled to act as pause, and its text comes from the key with
			/// "_Cancel" appended. In scanPause, only that text changes, to the "_Continue" key.
			/// Any state not matched here is handled by the final else.
			/// </summary>
			private void UpdateControlState()
			{
				if (this.scanState == UserTraces.ScanState.Ready)
				{
					this.btnCancel.Enabled = true;
					this.btnClean.Enabled = false;
					this.treeViewAdvTraces.Enabled = false;
					this.btnSelectAll.Enabled = false;
					this.btnRecoveryDefault.Enabled = false;
					this.btnCancelSelects.Enabled = false;
					base.GetControlLanText(this.btnScan, this.btnScan.Name + "_Cancel");
					return;
				}
				if (this.scanState == UserTraces.ScanState.scanPause)
				{
					base.GetControlLanText(this.btnScan, this.btnScan.Name + "_Continue");
					return;
				}
				if (this.scanState == UserTraces.ScanState.CancelCleanFile)
				{
					this.btnScan.Enabled = true;
					this.btnCancel.Enabled = false;
					this.btnClean.Enabled = true;
					this.treeViewAdvTraces.Enabled = true;
					this.btnSelectAll.Enabled = true;
					this.btnRecoveryDefault.Enabled = true;
					this.btnCancelSelects.Enabled = true;
					base.GetControlLanText(this.btnScan, this.btnScan.Name);
					return;
				}
				if (this.scanState == UserTraces.ScanState.CleaningFile)
				{
					this.btnScan.Enabled = false;
					this.btnCancel.Enabled = false;
					this.btnClean.Enabled = false;
					this.treeViewAdvTraces.Enabled = false;
					this.btnSelectAll.Enabled = false;
					this.btnRecoveryDefault.Enabled = false;
					this.btnCancelSelects.Enabled = false;
					base.GetControlLanText(this.btnScan, this.btnScan.Name);
					return;
				}
				if (this.scanState == UserTraces.ScanState.CleanFile)
				{
					this.btnScan.Enabled = true;
					this.btnCancel.Enabled = false;
					this.btnClean.Enabled = false;
					this.treeViewAdvTraces.Enabled = true;
					this.btnSelectAll.Enabled = true;
					this.btnRecoveryDefault.Enabled = true;
					this.btnCancelSelects.Enabled = true;
					Languager.GetLanText(ref this.tipText, this, "TipCleaningComplete");
					this.tipText = string.Format(this.tipText, this.cleanedCount);
					this.lblInfo.Text = this.tipText;
					string caption = null;
					Languager.GetLanText(ref caption, this, "LTipResult");
					long total = 0L;
					// A missing or unparsable stored value leaves total at 0. For example, a
					// stored 40 plus 12 cleaned items writes 52, and 52 is also passed to the
					// event.
					long.TryParse(CMM.ReadOptionUser("option", "cleantraceclear"), out total);
					CMM.WriteOptionUser("option", "cleantraceclear", (total + this.cleanedCount).ToString());
					CMM.ShowTip(caption, this.tipText, true, this);
					if (this.ClearUserTraces != null)
					{
						// The delegate is copied to a local first, so it cannot become null
						// between the check and the call.
						UserTraces.ClearUserTracesDeleage clearUserTraces = this.ClearUserTraces;
						clearUserTraces(total + this.cleanedCount);
						return;
					}
				}
				else
				{
					this.btnScan.Enabled = true;
					this.treeViewAdvTraces.Enabled = true;
					this.btnSelectAll.Enabled = true;
					this.btnRecoveryDefault.Enabled = true;
					this.btnCancelSelects.Enabled = true;
					base.GetControlLanText(this.btnScan, this.btnScan.Name);
				}
			}

			/// <summary>
			/// The adjusted controls are hidden while the language texts are loaded and ReSet runs,
			/// then shown again. Callers need posAdjustor to be set, which OnLoad does first.
			/// </summary>
			public void InitControlLan()
			{
				this.posAdjustor.SetControlVisible(false);
				Languager.GetLanTexts(this);
				this.posAdjustor.ReSet();
				this.posAdjustor.SetControlVisible(true);
			}

			/// <summary>
			/// Builds four groups in a fixed order. The Kind given to each trace node decides how
			/// CleanTraces removes its results: RegKey deletes values, FileDirectory deletes files,
			/// and Special is acted on only for RecycleBin.
			/// </summary>
			private void LoadTraceNodes()
			{
				DirectoryTreeNode groupNode = new DirectoryTreeNode();
				this.AddBaseNode(groupNode, SSCO.Core.TraceCleaner.TraceTypeBase.IE);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.IE9_History, groupNode, DirectoryTreeNode.NodeKind.RegKey);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.IE9_Cache, groupNode, DirectoryTreeNode.NodeKind.FileDirectory);
				groupNode = new DirectoryTreeNode();
				this.AddBaseNode(groupNode, SSCO.Core.TraceCleaner.TraceTypeBase.QuickLaunch);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.IEQuick, groupNode, DirectoryTreeNode.NodeKind.RegKey);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.HotKeysA3d, groupNode, DirectoryTreeNode.NodeKind.FileDirectory);
				groupNode = new DirectoryTreeNode();
				this.AddBaseNode(groupNode, SSCO.Core.TraceCleaner.TraceTypeBase.Office);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.OfficeONLT2, groupNode, DirectoryTreeNode.NodeKind.FileDirectory);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.OfficeONLT1, groupNode, DirectoryTreeNode.NodeKind.RegKey);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.WPSEcCloudBackup, groupNode, DirectoryTreeNode.NodeKind.FileDirectory);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.WPSEcIconCache, groupNode, DirectoryTreeNode.NodeKind.FileDirectory);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.WPSEcStatisticsCache, groupNode, DirectoryTreeNode.NodeKind.FileDirectory);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.WPSEcSuryInfoCache, groupNode, DirectoryTreeNode.NodeKind.FileDirectory);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.WPSEcTmepCommoncloud, groupNode, DirectoryTreeNode.NodeKind.FileDirectory);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.OfficeInstallCache, groupNode, DirectoryTreeNode.NodeKind.RegKey);
				groupNode = new DirectoryTreeNode();
				this.AddBaseNode(groupNode, SSCO.Core.TraceCleaner.TraceTypeBase.View);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.RecycleBin, groupNode, DirectoryTreeNode.NodeKind.Special);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.RegLocation, groupNode, DirectoryTreeNode.NodeKind.RegKey);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.RecentDocuments, groupNode, DirectoryTreeNode.NodeKind.FileDirectory);
				this.AddTraceNode(SSCO.Core.TraceCleaner.TraceType.RunHistory, groupNode, DirectoryTreeNode.NodeKind.RegKey);
				this.treeViewAdvTraces.Refresh();
				this.treeViewAdvTraces.ExpandAll();
			}

			private void AddBaseNode(DirectoryTreeNode groupNode, SSCO.Core.TraceCleaner.TraceTypeBase mTraceTypeBase)
			{
				// The enum member's name is both the node's Name and its language key. Caption
				// keeps the looked-up text so that later resets can restore it.
				string text = mTraceTypeBase + "";
				groupNode.Name = text;
				groupNode.Text = this.GetStringLanText(text);
				groupNode.Caption = groupNode.Text;
				groupNode.TraceTypeBase = mTraceTypeBase;
				this.treeViewAdvTraces.Nodes.Add(groupNode);
			}

			/// <summary>
			/// The byIcon argument is stored as the node's Kind, which CleanTraces later reads to
			/// choose how the node's results are removed.
			/// </summary>
			private void AddTraceNode(SSCO.Core.TraceCleaner.TraceType mTraceType, DirectoryTreeNode parentNode, DirectoryTreeNode.NodeKind byIcon)
			{
				DirectoryTreeNode traceNode = new DirectoryTreeNode();
				string text = mTraceType + "";
				traceNode.Kind = byIcon;
				traceNode.Name = text;
				traceNode.Text = this.GetStringLanText(text);
				traceNode.Caption = traceNode.Text;
				traceNode.TraceType = mTraceType;
				parentNode.Nodes.Add(traceNode);
			}

			/// <summary>
			/// Checks every group and trace node, then unchecks the QuickLaunch group and all of
			/// its trace nodes in a second pass. Both the load and the restore-defaults link use
			/// this method.
			/// </summary>
			private void SetDefaultChecks()
			{
				foreach (DirectoryTreeNode groupNode in this.treeViewAdvTraces.Nodes)
				{
					groupNode.Checked = true;
					foreach (DirectoryTreeNode traceNode in groupNode.Nodes)
					{
						traceNode.Checked = true;
					}
				}
				foreach (DirectoryTreeNode groupNode in this.treeViewAdvTraces.Nodes)
				{
					if (groupNode.TraceTypeBase == SSCO.Core.TraceCleaner.TraceTypeBase.QuickLaunch)
					{
						groupNode.Checked = false;
						foreach (DirectoryTreeNode traceNode in groupNode.Nodes)
						{
							traceNode.Checked = false;
						}
					}
				}
			}

			/// <summary>
			/// Checks every group node and every trace node under it. Result nodes below the trace
			/// nodes keep their own check state.
			/// </summary>
			private void btnSelectAll_Click(object sender, EventArgs e)
			{
				foreach (DirectoryTreeNode groupNode in this.treeViewAdvTraces.Nodes)
				{
					groupNode.Checked = true;
					foreach (DirectoryTreeNode traceNode in groupNode.Nodes)
					{
						traceNode.Checked = true;
					}
				}
			}

			/// <summary>
			/// Unchecks every group node and trace node, which makes HasCheckedNodes block both
			/// scanning and cleaning.
			/// </summary>
			private void btnCancelSelects_Click(object sender, EventArgs e)
			{
				foreach (DirectoryTreeNode groupNode in this.treeViewAdvTraces.Nodes)
				{
					groupNode.Checked = false;
					foreach (DirectoryTreeNode traceNode in groupNode.Nodes)
					{
						traceNode.Checked = false;
					}
				}
			}

			private void btnRecoveryDefault_Click(object sender, EventArgs e)
			{
				this.SetDefaultChecks();
			}
		}
	}
}
#pragma warning restore 1591
