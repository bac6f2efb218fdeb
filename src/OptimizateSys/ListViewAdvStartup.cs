using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;
using LanLib;
using Microsoft.Win32;
using System.IO;

namespace OptimizateSys
{
    public partial class ListViewAdvStartup : SSCO.ControlAdv.UserControl
    {
        public delegate void SelectedItemDelegate(bool keyisdefault);
        public event SelectedItemDelegate SelectedItem;

        ControlPosAdjustor conPosTel = null;

        private bool _bIsLink = false;

        Color backColor = Color.Empty;

        private int _itemIndex = -1;

        public int ItemIndex
        {
            get { return _itemIndex; }
            set { _itemIndex = value; }
        }

        private DataRowView _dv = null;

        public ListViewAdvStartup()
        {
            InitializeComponent();

            // In the designer the labels keep their placeholder text, and no folder is created.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) != null || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            lbName.Text = null;
            lbState.Text = null;
            lbDescription.Text = null;
            lbPath.Text = null;

            //如果注销文件不存在 则创建
            string bakPath = CMM.GetWinDirectory + Resource.logoffHistory;
            // OpenRegUserCurrent moves startup files into this folder, and File.Move throws if the
            // folder does not exist.
            if (!System.IO.Directory.Exists(bakPath))
            {
                System.IO.Directory.CreateDirectory(bakPath);
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            MouseEnter += new EventHandler(ListViewAdvStartup_MouseEnter);
            MouseLeave += new EventHandler(ListViewAdvStartup_MouseLeave);
            pbLogo.MouseEnter += new EventHandler(ListViewAdvStartup_MouseEnter);
            pbLogo.MouseLeave += new EventHandler(ListViewAdvStartup_MouseLeave);
            lbName.MouseEnter += new EventHandler(ListViewAdvStartup_MouseEnter);
            lbName.MouseLeave += new EventHandler(ListViewAdvStartup_MouseLeave);
            lbDescription.MouseEnter += new EventHandler(ListViewAdvStartup_MouseEnter);
            lbDescription.MouseLeave += new EventHandler(ListViewAdvStartup_MouseLeave);
            lbPath.MouseEnter += new EventHandler(ListViewAdvStartup_MouseEnter);
            lbPath.MouseLeave += new EventHandler(ListViewAdvStartup_MouseLeave);
            lbState.MouseEnter += new EventHandler(ListViewAdvStartup_MouseEnter);
            lbState.MouseLeave += new EventHandler(ListViewAdvStartup_MouseLeave);

            btnDispose.MouseEnter += new EventHandler(ListViewAdvStartup_MouseEnter);
            btnDispose.MouseLeave += new EventHandler(ListViewAdvStartup_MouseLeave);

            this.DoubleClick += new EventHandler(UCLsItem_DoubleClick);
            lbDescription.DoubleClick += new EventHandler(UCLsItem_DoubleClick);

            this.MouseClick += new MouseEventHandler(ListViewAdvStartup_MouseClick);
            lbDescription.MouseClick += new MouseEventHandler(ListViewAdvStartup_MouseClick);

            conPosTel = new ControlPosAdjustor();
            conPosTel.AddControlRight(btnDispose, null, 10);

            lbPath.Click += new EventHandler(lbPath_Click);

            // This is captured once at load and used by the timer to undo the hover color.
            backColor = this.BackColor;

            base.OnLoad(e);
        }

        void lbPath_Click(object sender, EventArgs e)
        {
            if (_bIsLink)
            {
                System.Diagnostics.Process.Start("https://search.example/?q=" + lbName.Text);
            }
        }

        void ListViewAdvStartup_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = Color.WhiteSmoke;
            mainPanel.BackColor = Color.White;
        }

        void ListViewAdvStartup_MouseEnter(object sender, EventArgs e)
        {
            Focus();
            this.BackColor = Color.FromArgb(193, 228, 248);
            mainPanel.BackColor = Color.FromArgb(235, 247, 250);
            // Entering through a child also raises this control's own MouseEnter for outside
            // subscribers.
            if (sender != this)
            {
                OnMouseEnter(e);
            }
            // Moving between child controls fires leave and enter in turn, so the timer polls the
            // cursor and only clears the highlight once it is outside the whole row.
            timer1.Enabled = true;
        }

        void UCLsItem_DoubleClick(object sender, EventArgs e)
        {
            // _dv is only set by SetItems, so a double-click before that throws.
            CMM.SelectFile(_dv["ExecPath"].ToString());
        }

        private void SetButtonColorHaveNormal(bool b)
        {
            System.Drawing.Color cl = Color.FromArgb(54, 165, 209);
            if (!b)
            {
                cl = Color.DarkGray;
            }
            lbDescription.ForeColor = cl;
            lbState.ForeColor = cl;
            lbName.ForeColor = cl;
        }

        public void SetBackColor()
        {
            // C# keeps the sign of the dividend, so the default index -1 gives -1 % 2 == -1 and
            // takes the tinted branch. Index 0 or 2 gives white.
            if (_itemIndex % 2 == 0)
            {
                this.BackColor = Color.White;
            }
            else
            {
                this.BackColor = Color.FromArgb(247, 253, 254);
            }
        }

        private void ListViewAdvStartup_MouseClick(object sender, MouseEventArgs e)
        {
        }

        internal void SetItems(DataRowView dv, Image img)
        {
            _dv = dv;
            pbLogo.Image = img;
            lbName.Text = dv["Location"].ToString();
            bool bRegedit = Convert.ToBoolean(dv["TypeBySys"]);
            // Entries not found in the registry get a red name and a translated suffix.
            if (!bRegedit)
            {
                lbName.ForeColor = Color.Red;
                lbName.Text += ComGetTran(Resource.OutRegedit);
            }
            else
            {
                lbName.ForeColor = Color.FromArgb(54, 165, 209);

            }

            lbDescription.Text = dv["Description"].ToString();
            lbPath.Text = ComGetTran(dv["ExecPath"].ToString());
            _bIsLink = false;
            lbPath.Cursor = Cursors.Default;
            // A Text of "N/A" turns the path label into a link that searches the web for the name.
            if (dv["Text"].ToString().Equals("N/A"))
            {
                lbPath.Cursor = Cursors.Hand;
                _bIsLink = true;
            }

            string state = _dv["KeyIsDefault"].ToString();
            lbState.Text = ComGetTran(state);
            bool b = Convert.ToBoolean(_dv["Survive"]);
            // Entries that no longer exist offer Revert. Disabled ones offer Recover in the normal
            // color, and enabled ones offer Disable in gray.
            if (!b)
            {
                btnDispose.Text = ComGetTran(Resource.Revert);
            }
            else
            {
                if (state.Equals(Resource.Off))
                {
                    btnDispose.Text = ComGetTran(Resource.Recover);
                    SetButtonColorHaveNormal(true);
                }
                else
                {
                    btnDispose.Text = ComGetTran(Resource.Disable);
                    SetButtonColorHaveNormal(false);
                }
            }

            toolTip1.SetToolTip(lbDescription, lbDescription.Text);

            lbState.Show();
            lbName.Show();
            pbLogo.Show();
            btnDispose.Show();
            lbDescription.Show();

            // The button text length changes, so the button is repositioned from the right edge.
            conPosTel.ReSet();

        }

        #region 修改注册表项值
        
        /// <summary>
        /// This writes iValue as a DWORD under the row's location. Any exception is reported and
        /// the method returns false.
        /// </summary>
        public bool ModifyRegedit(int iValue)
        {
            bool bFlag = false;
            string location;
            try
            {
                location = Resource.CurrentUserNodePath + _dv["Location"].ToString();
                bFlag = OperateReg.SetValue(OperateReg.RegType.HKEY_LOCAL_MACHINE, location, Resource.KeyNameOfStartup, RegistryValueKind.DWord, iValue);
            }
            catch (Exception e)
            {
                ExceptionAdv.SetException(e, FindForm());
            }

            return bFlag;
        }

        /// <summary>
        /// 删除项
        /// </summary>
        private void DeleteSubItem()
        {
            // The branch is chosen by the root name stored in the row. The row and labels only
            // change when the chosen step reports success.
            bool bFlag = false;
            string regType = _dv["KeyRootName"].ToString();
            if (regType.Equals("HKEY_CURRENT_USER"))
            {
                bFlag = OpenRegLocalMachine();
            }
            else
            {
                bFlag = RemoveRegAndRestoreFile();
            }

            if (bFlag)
            {
                _dv["KeyIsDefault"] = Resource.Off;
                // EndEdit commits the new state to the underlying row so other views bound to it
                // see the change.
                _dv.EndEdit();
                lbState.Text = ComGetTran(Resource.Disable);
                btnDispose.Text = ComGetTran(Resource.Recover);
                SetButtonColorHaveNormal(true);

            }
        }

        private void AddSubItem()
        {
            bool bFlag = false;
            string regType = _dv["KeyRootName"].ToString();
            if (regType.Equals("HKEY_CURRENT_USER"))
            {
                bFlag = RecoverRegUserCurrent(); ;
            }
            else
            {
                bFlag = OpenRegUserCurrent();
            }
            if (bFlag)
            {
                _dv["KeyIsDefault"] = Resource.On;
                _dv.EndEdit();
                lbState.Text = ComGetTran(Resource.Enable);
                btnDispose.Text = ComGetTran(Resource.Disable);
                SetButtonColorHaveNormal(false);

            }
        }

        private bool OpenRegUserCurrent()
        {
            string regPath = _dv["Path"].ToString();
            string subItem = _dv["Location"].ToString();

            // This is the Windows directory plus the backup folder, with the file name and
            // Location joined with no separator. For example, "C:\x\app.lnk" with Location "abc"
            // ends in "app.lnkabc".
            string saveFile = CMM.GetWinDirectory + Resource.logoffHistory + Path.GetFileName(regPath) + subItem;
            RegistryKey regKey = OperateReg.GetRegKey(OperateReg.RegType.HKEY_LOCAL_MACHINE, Resource.RunKeyPath);
            if (regKey == null)
            {
                return false;
            }

            // Replace swaps every case-sensitive occurrence. A name containing backslashes makes
            // CreateSubKey build nested keys.
            string rootOfName = regPath.Replace(Resource.rootKey, "HKEY_LOCAL_MACHINE");

            regKey.CreateSubKey(rootOfName);
            regKey.Close();

            RegistryKey regKeyHistory = OperateReg.GetRegKey(OperateReg.RegType.HKEY_LOCAL_MACHINE, "Software\\MiveRia\\Security\\" + rootOfName);

            Common.LnkFileLib.LnkPara lnkpara = Common.LnkFileLib.GetLnkFileInfo(regPath);
            string Cmdline = regPath;
            if (lnkpara.TargetPath != null)
            {
                // The target and its arguments are joined with a NUL character. Trim only removes
                // surrounding whitespace.
                Cmdline = lnkpara.TargetPath + "\0" + lnkpara.Arguments;
            }

            Cmdline = Cmdline.Trim();

            regKeyHistory.SetValue(Resource.ExecPath, saveFile, RegistryValueKind.String);
            regKeyHistory.SetValue(Resource.CmdLine, Cmdline, RegistryValueKind.String);
            regKeyHistory.SetValue(Resource.savedexepath, System.IO.Path.GetFileNameWithoutExtension(regPath), RegistryValueKind.String);
            regKeyHistory.SetValue(Resource.savedpath, subItem, RegistryValueKind.String);
            //记录注销路径
            regKeyHistory.SetValue(Resource.UserDefinedValue, regPath, RegistryValueKind.String);

            // The move runs last, after all history values are written. It throws if the source is
            // missing or the target already exists, and the values above stay in place.
            File.Move(regPath, saveFile);


            return true;
        }

        /// <summary>
        /// This returns false when a value with that name is still present and true when it is
        /// absent. An empty key also returns true. The match ignores case and uses the current
        /// culture.
        /// </summary>
        private bool CheckUserPaths(OperateReg.RegType regType, string regKeyName, string data)
        {
            OperateReg.RegType rot_Type = regType;
            RegistryKey regParentsKey = OperateReg.GetRegKey(rot_Type, regKeyName);
            string[] userNames = regParentsKey.GetValueNames();
            foreach (string name in userNames)
            {
                if (name.Equals(data, StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }

            }
            return true;

        }

        /// <summary>
        /// This deletes at most one matching subkey. If nothing matches, it does nothing.
        /// </summary>
        private void DeleteUserPathName(OperateReg.RegType regType, string regKeyName, string data)
        {
            OperateReg.RegType rot_Type = regType;
            RegistryKey regParentsKey = OperateReg.GetRegKey(rot_Type, regKeyName);
            string[] userNames = regParentsKey.GetSubKeyNames();
            foreach (string name in userNames)
            {
                if (name.Equals(data, StringComparison.CurrentCultureIgnoreCase))
                {
                    regParentsKey.DeleteSubKey(data);
                    break;
                }

            }
        }

        
        /// <summary>
        /// This strips the folder and the last extension: "C:\a\tool.exe" gives "tool" and
        /// "C:\v1.2\tool" gives "tool". With no backslash, or only one at index 0, the input is
        /// returned as is, so "tool.exe" stays "tool.exe".
        /// </summary>
        private string GetLocationNameFromApath(string apath)
        {
            int firstIndex = apath.LastIndexOf("\\");
            string locationName;
            if (firstIndex > 0)
            {
                int secIndex = apath.LastIndexOf(".");
                if (secIndex > firstIndex)
                {
                    locationName = apath.Substring(firstIndex + 1, secIndex - firstIndex - 1);
                }
                else
                {
                    locationName = apath.Substring(firstIndex + 1);
                }
            }
            else
            {
                locationName = apath;
            }

            return locationName;
        }

        /// <summary>
        /// 打开注册表HKEY_LOCAL_MACHINE
        /// </summary>
        private bool OpenRegLocalMachine()
        {
            string regPath = _dv["Path"].ToString();
            string subItem = _dv["Location"].ToString();
            string filename = _dv["RegistValue"].ToString();

            OperateReg.RegType ort_Type = OperateReg.RegType.HKEY_LOCAL_MACHINE;
            // RunOnce entries are written through the other root type.
            if (regPath.Equals(Resource.runOncePath))
            {
                ort_Type = OperateReg.RegType.HKEY_CLASSES_ROOT;
            }
            RegistryKey regKeyHistory = OperateReg.GetRegKey(OperateReg.RegType.HKEY_LOCAL_MACHINE, Resource.RunKeyPath);
            if (regKeyHistory == null)
            {
                MessageBoxX.ShowQuestionSmall(LanParas.GetOpenRegErrorInfo, FindForm());
                return false;
            }
            else
            {
                try
                {
                    DeleteSubKey(regKeyHistory, subItem);
                }
                catch (Exception er)
                {
                    ExceptionAdv.SetException(er, FindForm());
                    regKeyHistory.Close();
                    return false;
                }
            }

            regKeyHistory.Close();


            RegistryKey regKeySaveInfo = OperateReg.GetRegKey(ort_Type, Resource.RunKeyPath);

            string[] values = regKeySaveInfo.GetValueNames();
            //冲突检查，如果没有再写入
            bool ishadname = CheckInfoValue(values, subItem);
            // The value is only written when no value with that exact name exists, so an existing
            // command line is never overwritten.
            if (!ishadname)
            {
                regKeySaveInfo.SetValue(subItem, filename, RegistryValueKind.String);
            }
        

            regKeySaveInfo.Close();

            return true;
        }

        private bool RemoveRegAndRestoreFile()
        {
            string subItem = _dv["Location"].ToString();
            RegistryKey regKey = OperateReg.GetRegKey(OperateReg.RegType.HKEY_LOCAL_MACHINE, Resource.RunKeyPath);
            if (regKey == null)
            {
                MessageBoxX.ShowQuestionSmall(LanParas.GetOpenRegErrorInfo, FindForm());
                return false;
            }
            else
            {
                try
                {
                    DeleteSubKey(regKey, subItem);
                }
                catch (Exception er)
                {
                    ExceptionAdv.SetException(er, FindForm());
                    regKey.Close();
                    return false;
                }
            }

            regKey.Close();

            string saveFile = _dv["ExecPath"].ToString();
            string regPath = _dv["UserDefinedValue"].ToString();
            // Errors from moving the file back are ignored. Success is reported once the subkey
            // step has passed.
            try
            {
                File.Move(saveFile, regPath);
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// DeleteSubKey throws if the subkey is missing or has subkeys of its own. Errors are
        /// reported here and turned into false.
        /// </summary>
        private bool DeleteSubKey(RegistryKey key, string subKeyName)
        {
            bool bFlag = false;
            try
            {
                key.DeleteSubKey(subKeyName);
                bFlag = true;
            }
            catch (Exception e)
            {
                ExceptionAdv.SetException(e, FindForm());
            }

            return bFlag;
        }

        private bool RecoverRegUserCurrent()
        {
            string saveFile = _dv["ExecPath"].ToString();
            string regEntryName = _dv["savedexepath"].ToString();
            string subRegPath = _dv["savedpath"].ToString();
            //获取原始路径
            string regPath = _dv["UserDefinedValue"].ToString();

            OperateReg.RegType ort_Type = OperateReg.RegType.HKEY_LOCAL_MACHINE;
            if (regPath.Equals(Resource.runOncePath))
            {
                ort_Type = OperateReg.RegType.HKEY_CLASSES_ROOT;
            }

            RegistryKey regKeyHistory = OperateReg.GetRegKey(ort_Type, Resource.RunKeyPath);

            if (regKeyHistory == null)
            {
                MessageBoxX.ShowQuestionSmall(LanParas.GetOpenRegErrorInfo, FindForm());
                return false;
            }

            // This only acts when the saved entry still exists as a value. Otherwise it returns
            // true without touching the registry.
            if (regKeyHistory.GetValue(regEntryName) != null)
            {
                regKeyHistory.DeleteValue(regEntryName, false);
                // This checks that the value was really removed. If it is still there, the rebuild
                // below is skipped.
                bool bFlag = CheckUserPaths(ort_Type, Resource.RunKeyPath, regEntryName);
                if (!bFlag)
                {
                    regKeyHistory.Close();
                    return false;
                }
                regKeyHistory.Close();

                RegistryKey regKey = OperateReg.GetRegKey(OperateReg.RegType.HKEY_LOCAL_MACHINE, Resource.RunKeyPath);

                if (regKey == null)
                {
                    return false;
                }
                DeleteUserPathName(OperateReg.RegType.HKEY_LOCAL_MACHINE, Resource.libKeyUserDefinedPath, regEntryName);
                regKey.CreateSubKey(regEntryName);
                regKey.Close();

                // OpenSubKey returns null when the key does not exist, so this relies on the key
                // path being present.
                RegistryKey entryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Resource.HKEYClasses + regEntryName, true);
                entryKey.SetValue(Resource.CmdLine, subRegPath, RegistryValueKind.String);
                entryKey.SetValue(Resource.ExecPath, regPath, RegistryValueKind.String);
                entryKey.SetValue(Resource.Source, Resource.UserDefined, RegistryValueKind.String);

                string locationName = GetLocationNameFromApath(subRegPath);

                entryKey.SetValue(Resource.Location, locationName, RegistryValueKind.String);
                entryKey.SetValue(Resource.SavedFile, saveFile, RegistryValueKind.String);
                entryKey.Close();
            }

            return true;
        }

        /// <summary>
        /// This match is ordinal and case-sensitive, unlike CheckUserPaths.
        /// </summary>
        private bool CheckInfoValue(string[] values, string regkey)
        {
            foreach (string vlaue in values)
            {
                if (vlaue.Equals(regkey))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// conPosTel is only created in OnLoad, so this method, and SetItems, DeleteSubItem and
        /// AddSubItem through it, need the control to be loaded first.
        /// </summary>
        private string ComGetTran(string word)
        {
            string transRestult = null;
            Languager.GetLanText(ref transRestult, Resource.transToCS, word);
            conPosTel.ReSet();
            return transRestult;
        }

        private void btnRecover_Click(object sender, EventArgs e)
        {
            // Convert.ToBoolean accepts only "True" or "False" (any case, trimmed) from a string
            // and throws FormatException on anything else, so KeyIsDefault must hold one of those
            // here.
            bool isDefault = Convert.ToBoolean(_dv["KeyIsDefault"]);
            if (isDefault)
            {
                string state = _dv["Survive"].ToString();
                if (state.Equals(Resource.Alive))
                {
                    DeleteSubItem();
                }
                else
                {
                    AddSubItem();
                }
            }
            else
            {
                // This removes the entry for good: its registry data is cleaned up, then the row
                // is deleted. If cleanup throws, the row is kept.
                string state = _dv["Survive"].ToString();
                if (state.Equals(Resource.Alive))
                {
                    string filename = _dv["Location"].ToString();
                    string type = _dv["KeyRootName"].ToString();
                    if (type.Equals("HKEY_CURRENT_USER"))
                    {
                        DeleteUserPathName(OperateReg.RegType.HKEY_LOCAL_MACHINE, Resource.RunKeyPath, filename);
                    }
                    else
                    {
                        string savename = _dv["Path"].ToString();
                        OperateReg.RegType tp = OperateReg.RegType.HKEY_LOCAL_MACHINE;
                        if (savename.Equals(Resource.runOncePath))
                        {
                            tp = OperateReg.RegType.HKEY_CLASSES_ROOT;
                        }
                        RegistryKey regkey = OperateReg.GetRegKey(tp, Resource.RunKeyPath);
                        // DeleteValue without the flag throws if the value is missing.
                        regkey.DeleteValue(filename);
                    }

                }
                else
                {
                    string regkeyname = _dv["Location"].ToString();
                    string location = _dv["ExecPath"].ToString();
                    string type = _dv["KeyRootName"].ToString();
                    string savename = _dv["Path"].ToString();
                    if (type.Equals("HKEY_CURRENT_USER"))
                    {
                        DeleteUserPathName(OperateReg.RegType.HKEY_LOCAL_MACHINE, Resource.libKeyUserDefinedPath, location);
                    }
                    else
                    {
                      File.Delete(savename);                        
                    }

                }

                _dv.Delete();
            }
        }

        #region 事件处理

        void beginFlick_Tick(object sender, EventArgs e)
        {
            Point p = CMM.GetControlAbsolutePos(this);
            int lfX = p.X;
            int rfX = p.X + this.Width;
            int tinY = p.Y;
            int buY = p.Y + this.Height;
            // Bounds are in screen coordinates and inclusive on all four edges.
            if (Control.MousePosition.X >= lfX && Control.MousePosition.X <= rfX && Control.MousePosition.Y >= tinY
                        && Control.MousePosition.Y <= buY)
            {

            }
            else
            {
                // This restores the color captured in OnLoad, not the one SetBackColor may set
                // later.
                this.BackColor = backColor;
                timer1.Enabled = false;
            }
            GC.Collect();
        }
        #endregion


    }
}
