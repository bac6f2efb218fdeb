/*
 * Presents a checkbox list of system tweaks, sorted into service, folder, registry and other
 * groups, and applies or reverts the ticked ones. Each row's Tag names a public bool method of
 * SysOptimizate: the method "Loaded_" plus the Tag reports whether the tweak is already in place,
 * and the method named by the Tag itself takes a cancel flag and performs or undoes it. StartLoad
 * fills the rows with InitUi and marks their state with InitOptimizateList. Both of these rely on
 * the groups that InitControlLan, called from OnLoad, creates. The two buttons start a background
 * thread that works through the ticked rows and posts each result back to the UI thread, and both
 * buttons stay disabled until it ends.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using SSCO.ControlAdv;
using SSCO.Core.UICore;
using Common;
using LanLib;


namespace OptimizateSys.UI
{
    public partial class OptimizateSystemUI : SSCO.ControlAdv.UserControl                          
    {
        public OptimizateSystemUI()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Created in OnLoad. InitControlLan calls its ReSet, so InitControlLan must not run before
        /// OnLoad has set this field.
        /// </summary>
        private ControlPosAdjustor posAdjustor = null;
        
        protected override void OnLoad(EventArgs e)
        {
            posAdjustor = new ControlPosAdjustor();
            // Both control pairs are registered before InitControlLan runs, because that method
            // ends with posAdjustor.ReSet().
            posAdjustor.AddControlRightWithAuto(buttonOpe, new Control[]{buttonCancelOpe});
            posAdjustor.AddControlLeftWithAuto(labelSelectAll,new Control[]{labelCancelAll});                  
            InitControlLan();
            // base.OnLoad raises the Load event, so handlers of that event already see the
            // translated texts and the empty, grouped list.
            base.OnLoad(e);
        }

        protected override void StartLoad()
        {
            // InitUi must come first, because InitOptimizateList only walks rows already in the
            // list and does nothing on an empty list.
            InitUi();
            InitOptimizateList();
        } 
        /// <summary>
        /// Keeps the first three characters of the version string, e.g. "5.1.2600.0" gives "5.1".
        /// InitUi adds two extra rows only when this equals "5.1".
        /// </summary>
        string osver = Environment.OSVersion.Version.ToString().Substring(0,3);                     //系统版本
        /// <summary>
        /// 异步加载默认值
        /// </summary>
        private void InitData()
        {
            Thread thread = new Thread(new ThreadStart(InitOptimizateList));
            thread.IsBackground = true;
            thread.Start();
        }
        
        /// <summary>
        /// 同步加载默认值
        /// </summary>
        private void InitOptimizateList()
        {
            // Only the type is taken from this instance. The Loaded_ methods run on objInit, which
            // Activator.CreateInstance builds from that type, so all the checks share that one
            // object.
            Type minstinfo = (new SysOptimizate()).GetType();
            System.Reflection.MethodInfo mdinfo = null;
            String mdname = null;
            bool isok;
            object objInit = Activator.CreateInstance(minstinfo);
            if (objInit == null)
                return;

            // BeginUpdate holds back repainting until EndUpdate, so the rows are drawn once, after
            // every status is set.
            listViewOptimize.BeginUpdate();
            foreach (ListViewItem item in listViewOptimize.Items)
            {
                Application.DoEvents();                     //加载列表是有时有少量条目没有显示，用Application.DoEvents()
                // E.g. a row tagged FaxService is checked by calling Loaded_FaxService.
                // Type.GetMethod finds only public methods by name, so a row without such a method
                // gets no status cell and keeps its check box as it was.
                mdname = "Loaded_" + item.Tag.ToString();
                mdinfo = minstinfo.GetMethod(mdname);
                if (mdinfo == null)
                    continue;
                // The check method takes no arguments and must return bool, or the cast throws. A
                // result of false means the tweak is not applied yet.
                isok = (bool)mdinfo.Invoke(objInit, new Object[] { });
                if (!isok)
                {
                    // The tick mirrors the current state: applied tweaks start ticked, so pressing
                    // cancel without changing the ticks reverts exactly those.
                    item.Checked = false;
                    // The status becomes the second sub-item, SubItems[1], which is the cell the
                    // button handlers later remove and replace.
                    item.SubItems.Add(GetLanText("表示需要优化"));
                }
                else
                {
                    item.Checked = true;
                    item.SubItems.Add(GetLanText("表示已优化"));
                    // Without turning this off, the row's own style overrides the sub-item colours
                    // and the ForeColor set next would not show.
                    item.UseItemStyleForSubItems = false;
                    item.SubItems[1].ForeColor = Color.FromArgb(234, 81, 21);
                }
            }
            listViewOptimize.EndUpdate();
            listViewOptimize.Show();
        }

        /// <summary>
        /// Looks the key up through Languager for this control. text starts as null and is returned
        /// as Languager leaves it, and the keys are the untranslated Chinese strings.
        /// </summary>
        private string GetLanText(string key)
        {
            string text = null;
            Languager.GetLanText(ref text, this, key);
            return text;
        }

        /// <summary>
        /// 语言切换
        /// </summary>
        public void InitControlLan()
        {
            // Groups are rebuilt under fixed keys that InitUi uses to place rows, so their display
            // names can follow the language while the lookups keep working.
            Languager.GetLanTexts(this);
            listViewOptimize.Groups.Clear();
            listViewOptimize.Groups.Add("SrvOptimizate", GetLanText("服务优化"));
            listViewOptimize.Groups.Add("DirOptimizate", GetLanText("文件夹优化"));
            listViewOptimize.Groups.Add("RegOptimizate", GetLanText("注册表优化"));
            listViewOptimize.Groups.Add("OtherOptimizate", GetLanText("其它优化"));
            columnHeaderItem.Text = GetLanText("优化项");
            columnHeaderStatus.Text = GetLanText("状态");
            // Rows are cleared, not retranslated, because their texts come from GetLanText only in
            // InitUi. The list stays empty until InitUi runs again, and a running worker skips the
            // rows removed here.
            listViewOptimize.Items.Clear();
            posAdjustor.ReSet();
        }
        /// <summary>
        /// 初始化列表
        /// </summary>
        private void InitUi()
        {           
            // Each Tag must match the names of its SysOptimizate methods exactly: the Tag itself
            // for the action, and "Loaded_" plus the Tag for the check. Groups are looked up by
            // the keys made in InitControlLan, which must have run first.
            ListViewItem item = null;
            //服务优化
            item = new ListViewItem(GetLanText("是否关闭'错误报告'功能？"), listViewOptimize.Groups["SrvOptimizate"]);
            item.Tag = "ErrorReportService";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否关闭'远程注册表'功能？"), listViewOptimize.Groups["SrvOptimizate"]);
            item.Tag = "RemoteRegistService";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否关闭'远程桌面服务'功能？"), listViewOptimize.Groups["SrvOptimizate"]);
            item.Tag = "RemoteManagerService";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否关闭'Shell硬件检测服务'功能？"), listViewOptimize.Groups["SrvOptimizate"]);
            item.Tag = "ShellHardwareService";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否关闭'性能计数器服务'功能？"), listViewOptimize.Groups["SrvOptimizate"]);
            item.Tag = "PerformanceCounterService";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否关闭'帮助和支持'功能？"), listViewOptimize.Groups["SrvOptimizate"]);
            item.Tag = "HelpAndSupportService";
            listViewOptimize.Items.Add(item);
            // Because this row and the IoPageLockLimit row depend on osver, the count and order of
            // rows vary by OS version. Rows are therefore identified by Tag, never by position.
            if (osver == "5.1")
            {
                item = new ListViewItem(GetLanText("是否关闭'无线网络配置'功能？"), listViewOptimize.Groups["SrvOptimizate"]);
                item.Tag = "WirelessConfigService";
                listViewOptimize.Items.Add(item);
            }
            item = new ListViewItem(GetLanText("是否关闭'传真服务'功能？"), listViewOptimize.Groups["SrvOptimizate"]);
            item.Tag = "FaxService";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否关闭'不间断电源服务'功能？"), listViewOptimize.Groups["SrvOptimizate"]);
            item.Tag = "UninterruptiblePowerService";
            listViewOptimize.Items.Add(item);

            //文件夹优化
            item = new ListViewItem(GetLanText("是否清除'Downloaded Program Files'文件夹内垃圾文件？"), listViewOptimize.Groups["DirOptimizate"]);
            item.Tag = "DownLoadedFilesDir";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否清除'%Windows%\\System32\\With Temp'文件夹内垃圾文件？"), listViewOptimize.Groups["DirOptimizate"]);
            item.Tag = "SystemTempDir";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否清除'%Windows%\\ServicePackFiles'文件夹内垃圾文件？"), listViewOptimize.Groups["DirOptimizate"]);
            item.Tag = "SeriveFilesDir";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否清除'%System%\\LogFiles'文件夹内垃圾文件？"), listViewOptimize.Groups["DirOptimizate"]);
            item.Tag = "LogFilesDir";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否清除'%Windows%\\Prefetch'文件夹内垃圾文件？"), listViewOptimize.Groups["DirOptimizate"]);
            item.Tag = "PrefetchDir";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否清除'%Windows%\\TEMP'文件夹内垃圾文件？"), listViewOptimize.Groups["DirOptimizate"]);
            item.Tag = "SystemTemp";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否清除'%Document%\\Local Settings\\Content.IE5'文件夹内垃圾文件？"), listViewOptimize.Groups["DirOptimizate"]);
            item.Tag = "IECacheDir";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否清除IE缓存文件夹垃圾文件？"), listViewOptimize.Groups["DirOptimizate"]);
            item.Tag = "IECacheContentDir";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否清除'%Document%\\Cookies'文件夹内垃圾文件？"), listViewOptimize.Groups["DirOptimizate"]);
            item.Tag = "IECookiesDir";
            listViewOptimize.Items.Add(item);

            //注册表优化
            item = new ListViewItem(GetLanText("是否开机关闭显卡垂直同步功能？"), listViewOptimize.Groups["RegOptimizate"]);
            item.Tag = "DisableVerticalSynch";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否开机关闭背景画面加载功能？"), listViewOptimize.Groups["RegOptimizate"]);
            item.Tag = "BackEndFunction";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否提高图形处理速度？"), listViewOptimize.Groups["RegOptimizate"]);
            item.Tag = "GraphProcSpeed";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否关闭启动后指纹检索功能，提高开机速度？"), listViewOptimize.Groups["RegOptimizate"]);
            item.Tag = "HttpFingSpeed";
            listViewOptimize.Items.Add(item);
            if (osver == "5.1")
            {
                item = new ListViewItem(GetLanText("是否取消编辑器内存垃圾数据回写？"), listViewOptimize.Groups["RegOptimizate"]);
                item.Tag = "IoPageLockLimit";
                listViewOptimize.Items.Add(item);
            }
            item = new ListViewItem(GetLanText("是否开机关闭磁盘预读性能优化文件功能？"), listViewOptimize.Groups["RegOptimizate"]);
            item.Tag = "DisablePageFile";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否删除44W桌面消息跟踪功能？"), listViewOptimize.Groups["RegOptimizate"]);
            item.Tag = "CleanDesktopHotKey";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否消除直接内存读取导致的CPU竞争？"), listViewOptimize.Groups["RegOptimizate"]);
            item.Tag = "PrefetcherCapability";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("禁止粘滞按键，提高可用性？"), listViewOptimize.Groups["RegOptimizate"]);
            item.Tag = "KeyboardResponse";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否开机关闭错误时不暂停功能？"), listViewOptimize.Groups["RegOptimizate"]);
            item.Tag = "BugPauseFunction";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否开机关闭自动存档功能（对注册表数据库进行备份）？"), listViewOptimize.Groups["RegOptimizate"]);
            item.Tag = "FileMaintFunction";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否修改弹出菜单显示延时让操作更加快捷？"), listViewOptimize.Groups["RegOptimizate"]);
            item.Tag = "PopupMenusDelay";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否关闭使用最少的文件功能？"), listViewOptimize.Groups["RegOptimizate"]);
            item.Tag = "MinUseFileFunction";
            listViewOptimize.Items.Add(item);

            //其它优化
            item = new ListViewItem(GetLanText("是否开机关闭预链接地址文件？"), listViewOptimize.Groups["OtherOptimizate"]);
            item.Tag = "DisableURLPerlink";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否开机关闭启动盘检查？"), listViewOptimize.Groups["OtherOptimizate"]);
            item.Tag = "DisableBootTimeCheck";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否禁止系统提示“启动磁盘检查”？"), listViewOptimize.Groups["OtherOptimizate"]);
            item.Tag = "DisableBootCheckProm";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否开机关闭Windows登陆操作冗余数据插件？"), listViewOptimize.Groups["OtherOptimizate"]);
            item.Tag = "WindowsAccountIcon";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否阻止左右键驱动程序加载错误软件？"), listViewOptimize.Groups["OtherOptimizate"]);
            item.Tag = "DrivNotCompatible";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否优化硬盘磁盘IO的访问方式，提高对影像读取速度？"), listViewOptimize.Groups["OtherOptimizate"]);
            item.Tag = "DefragHardDiskIO";
            listViewOptimize.Items.Add(item);
            item = new ListViewItem(GetLanText("是否提高wsus安全性？"), listViewOptimize.Groups["OtherOptimizate"]);
            item.Tag = "SafeWsusWindow";
            listViewOptimize.Items.Add(item);
        }
        /// <summary>
        /// 异步调用优化功能
        /// </summary>
        /// <param name="isCancelSet"></param>
        private void OptimizateFuntion(bool isCancelSet)
        {
            // Runs on a worker thread. As in InitOptimizateList, the methods are called on a fresh
            // instance created from the SysOptimizate type.
            SysOptimizate minstinfo = new SysOptimizate();
            Type mdinfo = minstinfo.GetType();
            System.Reflection.MethodInfo methodInfo = null;
            String methodName = null;
            bool isok;
            object objInit= Activator.CreateInstance(mdinfo);
            // The ticked rows are read once, on the list's own thread, before the work starts.
            ListViewItem[] checkedItems = (ListViewItem[])listViewOptimize.Invoke(new Func<ListViewItem[]>(() => listViewOptimize.CheckedItems.Cast<ListViewItem>().ToArray()));
            foreach(ListViewItem item in checkedItems)
            {
                // A row that the list has dropped since (a language switch clears it) is skipped.
                if (item.ListView == listViewOptimize)
                {
                    // Every ticked Tag needs a matching public method taking one bool. It receives
                    // isCancelSet, false to apply and true to revert, and its bool result says
                    // whether it succeeded.
                    methodName = item.Tag.ToString();
                    methodInfo = mdinfo.GetMethod(methodName);
                    isok = (bool)methodInfo.Invoke(objInit, new Object[] { isCancelSet });
                    // isoptimizate is the inverse of isCancelSet, so a success reads "optimized"
                    // after a run and "cancelled" after a revert. The call returns at once because
                    // the update is posted to the UI thread.
                    ListViewItemDisplay(listViewOptimize, item, isok, !isCancelSet);
                    // Adds 50 ms after each item, so ten ticked rows take at least half a second
                    // beyond the work itself.
                    Thread.Sleep(50);
                }
            }                                        
            // The run is over, so another may start.
            listViewOptimize.BeginInvoke((MethodInvoker)delegate { buttonOpe.Enabled = buttonCancelOpe.Enabled = true; });
        }
        /// <summary>
        /// ListView 调用显示列表
        /// </summary>
        /// <param name="lstView">ListView控件</param>
        /// <param name="curItem">当前显示ListViewItem</param>
        /// <param name="isok">处理是否成功</param>
        /// <param name="isoptimizate">是否为优化</param>
        private void ListViewItemDisplay(ListView lstView, ListViewItem curItem, bool isok, bool isoptimizate)
        {
            // When called from the worker, InvokeRequired is true. The method then posts itself to
            // the list's thread with BeginInvoke, which does not wait, and the posted call takes
            // the else branch.
            if (lstView.InvokeRequired)
            {
                lstView.BeginInvoke((MethodInvoker)delegate
                {
                    ListViewItemDisplay(lstView, curItem, isok, isoptimizate);
                });
            }
            else
            {
                // The new status lands in SubItems[1] only because the button handler removed the
                // old one before starting the worker. A failure shows the same "failed" text
                // whether applying or reverting.
                if (isok)
                {
                    if (isoptimizate)
                        lstView.Items[curItem.Index].SubItems.Add(GetLanText("优化成功"));///成功
                    else
                        lstView.Items[curItem.Index].SubItems.Add(GetLanText("已取消优化"));///成功

                    // Scrolls the finished row into view, so the visible part of the list follows
                    // the progress.
                    lstView.Items[curItem.Index].EnsureVisible();

                }
                else
                {
                    lstView.Items[curItem.Index].SubItems.Add(GetLanText("优化失败"));///失败
                    lstView.Items[curItem.Index].EnsureVisible();
                }

            }
        }

        /// <summary>
        /// Ticks every row, including ones without a check method. The buttons process only ticked
        /// rows.
        /// </summary>
        private void LabelSelectAll_Click(object sender, EventArgs e)
        {            
            foreach (ListViewItem item in listViewOptimize.Items)
                item.Checked = true;            
        }

        private void LabelCancelAll_Click(object sender, EventArgs e)
        {            
            foreach (ListViewItem item in listViewOptimize.Items)
                item.Checked = false;            
        }

        /// <summary>
        /// Only the ticked rows lose their old status cell here, which matches the rows the worker
        /// will process. Unticked rows keep the status from loading or from an earlier run.
        /// </summary>
        private void ButtonOptimizate_Click(object sender, EventArgs e)
        {            
            // One run at a time: both buttons come back when the run ends.
            buttonOpe.Enabled = buttonCancelOpe.Enabled = false;
            foreach(ListViewItem item in listViewOptimize.CheckedItems)
            {
                // A count above one means a status is present, since SubItems[0] holds the row's
                // own text.
                if (item.SubItems.Count > 1)
                    item.SubItems.Remove(item.SubItems[1]);
            }

            // The work runs off the UI thread so the list can repaint as results arrive.
            // IsBackground means this thread does not keep the process alive once the foreground
            // threads end.
            Thread OpimizateThread = new Thread(new ThreadStart(Optimizate));
            OpimizateThread.IsBackground = true; 
            OpimizateThread.Start();                                                               
        }

        /// <summary>
        /// Same preparation as ButtonOptimizate_Click, but the worker passes true, so each ticked
        /// tweak is reverted.
        /// </summary>
        private void ButtonCancelOpiamtizate_Click(object sender, EventArgs e)
        {
            buttonOpe.Enabled = buttonCancelOpe.Enabled = false;
            foreach (ListViewItem item in listViewOptimize.CheckedItems)
            {
                if (item.SubItems.Count > 1)
                    item.SubItems.Remove(item.SubItems[1]);
            }

            Thread CancelThread = new Thread(new ThreadStart(Cancelpiamtizate));
            CancelThread.IsBackground = true; 
            CancelThread.Start();
        }

        /// <summary>
        /// Parameterless wrappers that let ThreadStart launch OptimizateFuntion with a fixed flag:
        /// false here to apply, true in Cancelpiamtizate to revert.
        /// </summary>
        private void Optimizate()
        {
           OptimizateFuntion(false);            
        }
        private void Cancelpiamtizate()
        {
           OptimizateFuntion(true);
        }



    }
}
