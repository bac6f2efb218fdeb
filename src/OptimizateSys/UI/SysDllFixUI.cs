/*
 * Lists the DLL files found directly in the folder given by CMM.GetSystem32Path as nodes of
 * treeViewDlls, and the fix button hands their quoted paths to a RunDosCommand on a background
 * thread. OnLoad creates the ControlPosAdjustor before calling InitControlLan, which uses it and
 * then fills the tree and creates dosCommand, so buttonFix_Click relies on OnLoad having run
 * first. While the command runs, the button is disabled and the spinner is active; the Finished
 * handler turns both back and shows the finished text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using LanLib;
using System.Threading;
using System.ServiceProcess;
using System.IO;

namespace OptimizateSys.UI
{
    public partial class SysDllFixUI : SSCO.ControlAdv.UserControl
    {
        /// <summary>
        /// Created in LoadDllList; RunFix calls Execute on it from fixThread.
        /// </summary>
        RunDosCommand dosCommand;
        Thread fixThread;

        public SysDllFixUI()
        {
            // Turns off the check that throws when a control is touched from a thread other than
            // its own; the tree read and the finished updates are still marshalled explicitly.
            CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }

        ControlPosAdjustor controlPosAdjustor = null;
        protected override void OnLoad(EventArgs e)
        {

            #region 布局控件

            controlPosAdjustor = new ControlPosAdjustor();
            controlPosAdjustor.AddControlRightWithAuto(this.buttonFix);

            #endregion

            InitControlLan();



            base.OnLoad(e);
        }


        public void InitControlLan()
        {
            Languager.GetLanTexts(this);
            
            controlPosAdjustor.ReSet();


            LoadDllList();
        }

        /// <summary>
        /// Each call appends a full set of nodes without clearing the tree, and replaces dosCommand
        /// with a new instance that has its own Finished handler.
        /// </summary>
        private void LoadDllList()
        {

            List<string> paths = new List<string>();

            string exePath = CMM.GetSystem32Path;

            // Directory.GetFiles with this pattern searches only the folder itself, not its
            // subfolders.
            paths = GetPaths(exePath, "*.dll");

            foreach (string path in paths)
            {
                TreeNode treeNode = new TreeNode();
                treeNode.Text = path;
                this.treeViewDlls.ResumeLayout();
                this.treeViewDlls.Nodes.Add(treeNode);
                this.treeViewDlls.SuspendLayout();
            }


            dosCommand = new RunDosCommand();
            // Finished is raised on the fix thread; the controls are set on the panel's own thread.
            dosCommand.Finished += () => this.BeginInvoke(new MethodInvoker(() =>
            {
                string txt = base.GetStringLanText("SysDllFixFinished");
                this.labelStatus.Text = txt;
                this.loadingCircle.Active = false;
                this.buttonFix.Enabled = true;
            }));


        }

        /// <summary>
        /// 读取文件路径
        /// </summary>
        /// <param name="path">需要读取的文件夹路径</param>
        /// <param name="param">要查找的文件格式</param>
        /// <returns>返回提取后的列表</returns>
        private List<string> GetPaths(string path, string param)
        {
            List<string> resultPaths = new List<string>();

            string[] currentDirPaths = Directory.GetFiles(path, param);

            foreach (var item in currentDirPaths)
            {
                resultPaths.Add(item);
            }

            return resultPaths;
        }


        private void buttonFix_Click(object sender, EventArgs e)
        {
            string txt2 = base.GetStringLanText("jMGJH0Va");
            this.labelStatus.Text = txt2;
            this.loadingCircle.Active = true;
            this.buttonFix.Enabled = false;


            fixThread = new Thread(RunFix);
            // As a background thread it does not keep the process alive if the panel's application
            // exits while the command is still running.
            fixThread.IsBackground = true;
            fixThread.Start();
        }

        private void RunFix()
        {
            // The tree is read on the panel's own thread.
            string[] chks = (string[])this.Invoke(new Func<string[]>(GetDllArguments));

            if (chks.Length != 0)
            {
                dosCommand.Execute(chks);

            }
        }


        private string[] GetDllArguments()
        {
            string[] resultValues = new string[0];

            string checkNames = string.Empty;

            // Two nodes a.dll and b.dll build the string "a.dll" #"b.dll" #, which splits into
            // three elements: each path keeps its quotes and trailing space, and the last element
            // is empty.
            foreach (System.Windows.Forms.TreeNode itemChk in this.treeViewDlls.Nodes)
            {

                checkNames = checkNames + @"""" + itemChk.Text.Trim() + @""" " + "#";
            }

            resultValues = checkNames.Split('#');

            return resultValues;
        }
    }
}
