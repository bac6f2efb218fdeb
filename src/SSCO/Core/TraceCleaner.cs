using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common;
using Microsoft.Win32;

namespace SSCO.Core
{
    /// <summary>
    /// The usage-trace engine: finds the files and registry values that Windows, Internet
    /// Explorer, Office and WPS keep as traces of their use, under the user's folders and
    /// HKEY_CURRENT_USER, and counts them.
    /// </summary>
    public class TraceCleaner
    {
        public enum TraceTypeBase
        {
            IE,
            QuickLaunch,
            Office,
            View
        }

        public enum TraceType
        {
            IE9_History,
            IE9_Index,
            IE9_Cache,
            IEQuick,
            HotKeysA3d,
            OfficeONLT1,
            OfficeONLT2,
            OfficeInstallCache,
            WPSEcCloudBackup,
            WPSEcIconCache,
            WPSEcStatisticsCache,
            WPSEcSuryInfoCache,
            WPSEcTmepCommoncloud,
            RecycleBin,
            RegLocation,
            RecentDocuments,
            RunHistory
        }

        public delegate void FoundFileDelegate(string product, FileInfo file, TraceType type);
        public delegate void FoundRegDelegate(RegistryKey key, string product, string subPath, TraceType type);
        public delegate void RecycleReaderDelegate(TraceCleaner tc);

        /// <summary>A trace file: its full path, the file, the trace.</summary>
        public event FoundFileDelegate FoundFile;
        /// <summary>A trace value: its key (open for writing), the value's name, the text shown for it, the trace.</summary>
        public event FoundRegDelegate FoundReg;
        /// <summary>Raised when the recycle bin has been read.</summary>
        public event RecycleReaderDelegate RecycleReader;

        private TraceType curTraceType;
        private long fileNumCur, fileSizeCur, fileNumTotal;

        public TraceType GetCurTraceType { get { return curTraceType; } }
        public long GetFileNumCur { get { return fileNumCur; } }
        public long GetFileSizeCur { get { return fileSizeCur; } }
        public long GetFileNumTotal { get { return fileNumTotal; } }

        private const string Explorer = @"Software\Microsoft\Windows\CurrentVersion\Explorer\";

        public void ComputeRubbish(TraceType type)
        {
            curTraceType = type;
            fileNumCur = 0L;
            fileSizeCur = 0L;
            string roaming = CMM.GetUserApplicationDataPath;
            string local = CMM.GetUserLocalApplicationDataPath;
            string wps = roaming + @"\kingsoft\office6\";
            switch (type)
            {
                case TraceType.IE9_History:
                    Values(type, @"Software\Microsoft\Internet Explorer\TypedURLs");
                    break;
                case TraceType.IE9_Index:
                    Files(type, local + @"\Microsoft\Windows\History", "*", true);
                    break;
                case TraceType.IE9_Cache:
                    Files(type, local + @"\Microsoft\Windows\INetCache", "*", true);
                    Files(type, local + @"\Microsoft\Windows\Temporary Internet Files", "*", true);
                    break;
                case TraceType.IEQuick:
                    Values(type, Explorer + "TypedPaths");
                    break;
                case TraceType.HotKeysA3d:
                    Files(type, roaming + @"\Microsoft\Internet Explorer\Quick Launch", "*.lnk", true);
                    break;
                case TraceType.OfficeONLT1:
                    foreach (string version in SubKeys(@"Software\Microsoft\Office"))
                        foreach (string app in SubKeys(@"Software\Microsoft\Office\" + version))
                            Values(type, @"Software\Microsoft\Office\" + version + "\\" + app + @"\File MRU");
                    break;
                case TraceType.OfficeONLT2:
                    Files(type, roaming + @"\Microsoft\Office\Recent", "*", false);
                    break;
                case TraceType.OfficeInstallCache:
                    foreach (string version in SubKeys(@"Software\Microsoft\Office"))
                        Values(type, @"Software\Microsoft\Office\" + version + @"\Common\Internet\Server Cache");
                    break;
                case TraceType.WPSEcCloudBackup:
                    Files(type, wps + "backup", "*", true);
                    break;
                case TraceType.WPSEcIconCache:
                    Files(type, wps + "iconcache", "*", true);
                    break;
                case TraceType.WPSEcStatisticsCache:
                    Files(type, wps + "stat", "*", true);
                    break;
                case TraceType.WPSEcSuryInfoCache:
                    Files(type, wps + "surveyinfo", "*", true);
                    break;
                case TraceType.WPSEcTmepCommoncloud:
                    Files(type, wps + @"temp\commoncloud", "*", true);
                    break;
                case TraceType.RecycleBin:
                    long size = 0L, count = 0L;
                    new RecycleBinInfo().QuerySizeRecycleBin(ref size, ref count);
                    Count(count, size);
                    if (RecycleReader != null)
                        RecycleReader(this);
                    break;
                case TraceType.RegLocation:
                    Values(type, @"Software\Microsoft\Windows\CurrentVersion\Applets\Regedit", "LastKey");
                    break;
                case TraceType.RecentDocuments:
                    Files(type, roaming + @"\Microsoft\Windows\Recent", "*", false);
                    break;
                case TraceType.RunHistory:
                    Values(type, Explorer + "RunMRU");
                    break;
            }
        }

        private void Count(long count, long size)
        {
            fileNumCur += count;
            fileSizeCur += size;
            fileNumTotal += count;
        }

        private void Files(TraceType type, string folder, string pattern, bool deep)
        {
            if (!Directory.Exists(folder))
                return;
            foreach (string path in Directory.GetFiles(folder, pattern, deep ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                FileInfo file = new FileInfo(path);
                Count(1L, file.Length);
                if (FoundFile != null)
                    FoundFile(file.FullName, file, type);
            }
        }

        private static string[] SubKeys(string path)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
                return key == null ? new string[0] : key.GetSubKeyNames();
        }

        /// <summary>The values of the key (all but the MRU order lists, or only the one named).</summary>
        private void Values(TraceType type, string path, string only = null)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(path, true);
            if (key == null)
                return;
            foreach (string name in key.GetValueNames().Where(n => only == null ? !n.StartsWith("MRUList") : n == only))
            {
                Count(1L, 0L);
                if (FoundReg != null)
                    FoundReg(key, name, name + " = " + key.GetValue(name), type);
            }
        }
    }
}
