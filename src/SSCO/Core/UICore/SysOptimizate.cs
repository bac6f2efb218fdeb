using System;
using System.IO;
using System.ServiceProcess;
using Common;
using Microsoft.Win32;

namespace SSCO.Core.UICore
{
    /// <summary>
    /// Every tweak of the system optimization panel. The panel finds them by reflection through
    /// the rows' tags: Loaded_&lt;Tag&gt;() tells whether the tweak is in place, &lt;Tag&gt;(isCancel)
    /// applies it (false) or undoes it (true).
    /// Service rows set the service's Start value to 4 (disabled) and stop it; undoing restores the
    /// start type it had before, kept in the user options. Folder rows delete the files in their
    /// folder and are in place when it holds none. Registry rows write their value; undoing puts
    /// back the value Windows has by default (or removes the value when Windows has none).
    /// </summary>
    public class SysOptimizate
    {
        private const string ServicesKey = @"SYSTEM\CurrentControlSet\Services\";
        private const string OptionSection = "SysOptimizate";
        private const string MemoryKey = @"SYSTEM\CurrentControlSet\Control\Session Manager\Memory Management";

        #region 服务优化

        public bool Loaded_ErrorReportService() { return ServiceLoaded("WerSvc", "ERSvc"); }
        public bool ErrorReportService(bool isCancel) { return Service(isCancel, "WerSvc", "ERSvc"); }
        public bool Loaded_RemoteRegistService() { return ServiceLoaded("RemoteRegistry"); }
        public bool RemoteRegistService(bool isCancel) { return Service(isCancel, "RemoteRegistry"); }
        public bool Loaded_RemoteManagerService() { return ServiceLoaded("TermService"); }
        public bool RemoteManagerService(bool isCancel) { return Service(isCancel, "TermService"); }
        public bool Loaded_ShellHardwareService() { return ServiceLoaded("ShellHWDetection"); }
        public bool ShellHardwareService(bool isCancel) { return Service(isCancel, "ShellHWDetection"); }
        public bool Loaded_PerformanceCounterService() { return ServiceLoaded("pla", "SysmonLog"); }
        public bool PerformanceCounterService(bool isCancel) { return Service(isCancel, "pla", "SysmonLog"); }
        public bool Loaded_HelpAndSupportService() { return ServiceLoaded("helpsvc"); }
        public bool HelpAndSupportService(bool isCancel) { return Service(isCancel, "helpsvc"); }
        public bool Loaded_WirelessConfigService() { return ServiceLoaded("WZCSVC"); }
        public bool WirelessConfigService(bool isCancel) { return Service(isCancel, "WZCSVC"); }
        public bool Loaded_FaxService() { return ServiceLoaded("Fax"); }
        public bool FaxService(bool isCancel) { return Service(isCancel, "Fax"); }
        public bool Loaded_UninterruptiblePowerService() { return ServiceLoaded("UPS"); }
        public bool UninterruptiblePowerService(bool isCancel) { return Service(isCancel, "UPS"); }

        #endregion

        #region 文件夹优化

        private static string WinDir(string sub) { return CMM.GetWinDirectory + "\\" + sub; }
        private static string Profile(string sub) { return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\" + sub; }

        public bool Loaded_DownLoadedFilesDir() { return FolderLoaded(WinDir("Downloaded Program Files")); }
        public bool DownLoadedFilesDir(bool isCancel) { return Folder(isCancel, WinDir("Downloaded Program Files")); }
        public bool Loaded_SystemTempDir() { return FolderLoaded(WinDir("System32\\With Temp")); }
        public bool SystemTempDir(bool isCancel) { return Folder(isCancel, WinDir("System32\\With Temp")); }
        public bool Loaded_SeriveFilesDir() { return FolderLoaded(WinDir("ServicePackFiles")); }
        public bool SeriveFilesDir(bool isCancel) { return Folder(isCancel, WinDir("ServicePackFiles")); }
        public bool Loaded_LogFilesDir() { return FolderLoaded(WinDir("System32\\LogFiles")); }
        public bool LogFilesDir(bool isCancel) { return Folder(isCancel, WinDir("System32\\LogFiles")); }
        public bool Loaded_PrefetchDir() { return FolderLoaded(WinDir("Prefetch")); }
        public bool PrefetchDir(bool isCancel) { return Folder(isCancel, WinDir("Prefetch")); }
        public bool Loaded_SystemTemp() { return FolderLoaded(WinDir("TEMP")); }
        public bool SystemTemp(bool isCancel) { return Folder(isCancel, WinDir("TEMP")); }
        public bool Loaded_IECacheDir() { return FolderLoaded(Profile("Local Settings\\Temporary Internet Files\\Content.IE5")); }
        public bool IECacheDir(bool isCancel) { return Folder(isCancel, Profile("Local Settings\\Temporary Internet Files\\Content.IE5")); }
        public bool Loaded_IECacheContentDir() { return FolderLoaded(IECache); }
        public bool IECacheContentDir(bool isCancel) { return Folder(isCancel, IECache); }
        public bool Loaded_IECookiesDir() { return FolderLoaded(Profile("Cookies")); }
        public bool IECookiesDir(bool isCancel) { return Folder(isCancel, Profile("Cookies")); }

        private static string IECache
        {
            get { return CMM.GetUserLocalApplicationDataPath + "\\Microsoft\\Windows\\INetCache"; }
        }

        #endregion

        #region 注册表优化

        private static readonly RegistryKey LM = Registry.LocalMachine;
        private static readonly RegistryKey CU = Registry.CurrentUser;

        public bool Loaded_DisableVerticalSynch() { return RegLoaded(LM, @"SOFTWARE\Microsoft\Direct3D", "FlipNoVsync", 1); }
        public bool DisableVerticalSynch(bool isCancel) { return Reg(isCancel, LM, @"SOFTWARE\Microsoft\Direct3D", "FlipNoVsync", 1, null); }
        public bool Loaded_BackEndFunction() { return RegLoaded(LM, @"SOFTWARE\Policies\Microsoft\Windows\System", "DisableLogonBackgroundImage", 1); }
        public bool BackEndFunction(bool isCancel) { return Reg(isCancel, LM, @"SOFTWARE\Policies\Microsoft\Windows\System", "DisableLogonBackgroundImage", 1, null); }
        public bool Loaded_GraphProcSpeed() { return RegLoaded(LM, @"SYSTEM\CurrentControlSet\Control\PriorityControl", "Win32PrioritySeparation", 38); }
        public bool GraphProcSpeed(bool isCancel) { return Reg(isCancel, LM, @"SYSTEM\CurrentControlSet\Control\PriorityControl", "Win32PrioritySeparation", 38, 2); }
        public bool Loaded_HttpFingSpeed() { return RegLoaded(LM, @"SYSTEM\CurrentControlSet\Control\ContentIndex", "FilterFilesWithUnknownExtensions", 0); }
        public bool HttpFingSpeed(bool isCancel) { return Reg(isCancel, LM, @"SYSTEM\CurrentControlSet\Control\ContentIndex", "FilterFilesWithUnknownExtensions", 0, 1); }
        public bool Loaded_IoPageLockLimit() { return RegLoaded(LM, MemoryKey, "IoPageLockLimit", 0x8000000); }
        public bool IoPageLockLimit(bool isCancel) { return Reg(isCancel, LM, MemoryKey, "IoPageLockLimit", 0x8000000, null); }
        public bool Loaded_DisablePageFile() { return RegLoaded(LM, MemoryKey + @"\PrefetchParameters", "EnablePrefetcher", 0); }
        public bool DisablePageFile(bool isCancel) { return Reg(isCancel, LM, MemoryKey + @"\PrefetchParameters", "EnablePrefetcher", 0, 3); }
        public bool Loaded_CleanDesktopHotKey() { return RegLoaded(CU, @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoInstrumentation", 1); }
        public bool CleanDesktopHotKey(bool isCancel) { return Reg(isCancel, CU, @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoInstrumentation", 1, null); }
        public bool Loaded_PrefetcherCapability() { return RegLoaded(LM, MemoryKey, "DisablePagingExecutive", 1); }
        public bool PrefetcherCapability(bool isCancel) { return Reg(isCancel, LM, MemoryKey, "DisablePagingExecutive", 1, 0); }
        public bool Loaded_KeyboardResponse() { return RegLoaded(CU, @"Control Panel\Accessibility\StickyKeys", "Flags", "506"); }
        public bool KeyboardResponse(bool isCancel) { return Reg(isCancel, CU, @"Control Panel\Accessibility\StickyKeys", "Flags", "506", "510"); }
        public bool Loaded_BugPauseFunction() { return RegLoaded(LM, @"SYSTEM\CurrentControlSet\Control\CrashControl", "AutoReboot", 0); }
        public bool BugPauseFunction(bool isCancel) { return Reg(isCancel, LM, @"SYSTEM\CurrentControlSet\Control\CrashControl", "AutoReboot", 0, 1); }
        public bool Loaded_FileMaintFunction() { return RegLoaded(LM, @"SYSTEM\CurrentControlSet\Control\Session Manager\Configuration Manager", "EnablePeriodicBackup", 0); }
        public bool FileMaintFunction(bool isCancel) { return Reg(isCancel, LM, @"SYSTEM\CurrentControlSet\Control\Session Manager\Configuration Manager", "EnablePeriodicBackup", 0, 1); }
        public bool Loaded_PopupMenusDelay() { return RegLoaded(CU, @"Control Panel\Desktop", "MenuShowDelay", "0"); }
        public bool PopupMenusDelay(bool isCancel) { return Reg(isCancel, CU, @"Control Panel\Desktop", "MenuShowDelay", "0", "400"); }
        public bool Loaded_MinUseFileFunction() { return RegLoaded(LM, @"SYSTEM\CurrentControlSet\Control\FileSystem", "NtfsDisableLastAccessUpdate", 1); }
        public bool MinUseFileFunction(bool isCancel) { return Reg(isCancel, LM, @"SYSTEM\CurrentControlSet\Control\FileSystem", "NtfsDisableLastAccessUpdate", 1, 0); }

        #endregion

        #region 其它优化

        public bool Loaded_DisableURLPerlink() { return RegLoaded(CU, @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoResolveTrack", 1); }
        public bool DisableURLPerlink(bool isCancel) { return Reg(isCancel, CU, @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoResolveTrack", 1, null); }
        public bool Loaded_DisableBootTimeCheck() { return RegLoaded(LM, @"SYSTEM\CurrentControlSet\Control\Session Manager", "BootExecute", new[] { "autocheck autochk /k:C *" }); }
        public bool DisableBootTimeCheck(bool isCancel) { return Reg(isCancel, LM, @"SYSTEM\CurrentControlSet\Control\Session Manager", "BootExecute", new[] { "autocheck autochk /k:C *" }, new[] { "autocheck autochk *" }); }
        public bool Loaded_DisableBootCheckProm() { return RegLoaded(LM, @"SYSTEM\CurrentControlSet\Control\Session Manager", "AutoChkTimeout", 0); }
        public bool DisableBootCheckProm(bool isCancel) { return Reg(isCancel, LM, @"SYSTEM\CurrentControlSet\Control\Session Manager", "AutoChkTimeout", 0, null); }
        public bool Loaded_WindowsAccountIcon() { return RegLoaded(LM, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon", "LogonType", 0); }
        public bool WindowsAccountIcon(bool isCancel) { return Reg(isCancel, LM, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon", "LogonType", 0, 1); }
        public bool Loaded_DrivNotCompatible() { return RegLoaded(LM, @"SOFTWARE\Policies\Microsoft\Windows NT\Driver Signing", "BehaviorOnFailedVerify", 2); }
        public bool DrivNotCompatible(bool isCancel) { return Reg(isCancel, LM, @"SOFTWARE\Policies\Microsoft\Windows NT\Driver Signing", "BehaviorOnFailedVerify", 2, null); }
        public bool Loaded_DefragHardDiskIO() { return RegLoaded(LM, @"SOFTWARE\Microsoft\Dfrg\BootOptimizeFunction", "Enable", "Y"); }
        public bool DefragHardDiskIO(bool isCancel) { return Reg(isCancel, LM, @"SOFTWARE\Microsoft\Dfrg\BootOptimizeFunction", "Enable", "Y", "N"); }
        public bool Loaded_SafeWsusWindow() { return RegLoaded(LM, @"SOFTWARE\Policies\Microsoft\Windows\WindowsUpdate\AU", "NoAutoRebootWithLoggedOnUsers", 1); }
        public bool SafeWsusWindow(bool isCancel) { return Reg(isCancel, LM, @"SOFTWARE\Policies\Microsoft\Windows\WindowsUpdate\AU", "NoAutoRebootWithLoggedOnUsers", 1, null); }

        #endregion

        #region 实现

        /// <summary>The first of the names that has a service key, or null.</summary>
        private static string FindService(string[] names)
        {
            foreach (string name in names)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServicesKey + name))
                {
                    if (key != null)
                        return name;
                }
            }
            return null;
        }

        private static bool ServiceLoaded(params string[] names)
        {
            string name = FindService(names);
            if (name == null)
                return false;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServicesKey + name))
            {
                return Convert.ToInt32(key.GetValue("Start", 3)) == 4;
            }
        }

        private static bool Service(bool isCancel, params string[] names)
        {
            string name = FindService(names);
            if (name == null)
                return false;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServicesKey + name, true))
                {
                    int start = Convert.ToInt32(key.GetValue("Start", 3));
                    if (isCancel)
                    {
                        string saved = CMM.ReadOptionUser(OptionSection, name);
                        key.SetValue("Start", saved == null ? 3 : int.Parse(saved), RegistryValueKind.DWord);
                        return true;
                    }
                    if (start != 4)
                        CMM.WriteOptionUser(OptionSection, name, start);
                    key.SetValue("Start", 4, RegistryValueKind.DWord);
                }
                StopService(name);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void StopService(string name)
        {
            try
            {
                ServiceController controller = new ServiceController(name);
                if (controller.Status != ServiceControllerStatus.Stopped)
                    controller.Stop();
            }
            catch (InvalidOperationException)
            {
                // A service without an image path can't be stopped; its start type is set all the same.
            }
        }

        private static bool FolderLoaded(string folder)
        {
            return !Directory.Exists(folder) || Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Length == 0;
        }

        /// <summary>Deletes the files in the folder; true when none is left. Deleted files can't be put back, so undoing leaves the folder as it is.</summary>
        private static bool Folder(bool isCancel, string folder)
        {
            if (isCancel || !Directory.Exists(folder))
                return true;
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                CMM.DeleteFile(file);
            return FolderLoaded(folder);
        }

        private static string AsText(object value)
        {
            string[] lines = value as string[];
            return lines != null ? string.Join("\n", lines) : Convert.ToString(value);
        }

        private static bool RegLoaded(RegistryKey root, string path, string name, object optimized)
        {
            using (RegistryKey key = root.OpenSubKey(path))
            {
                object value = key == null ? null : key.GetValue(name);
                return value != null && AsText(value) == AsText(optimized);
            }
        }

        private static bool Reg(bool isCancel, RegistryKey root, string path, string name, object optimized, object windowsDefault)
        {
            try
            {
                using (RegistryKey key = root.CreateSubKey(path))
                {
                    object value = isCancel ? windowsDefault : optimized;
                    if (value == null)
                        key.DeleteValue(name, false);
                    else
                        key.SetValue(name, value, value is int ? RegistryValueKind.DWord : value is string[] ? RegistryValueKind.MultiString : RegistryValueKind.String);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
