using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Common;
using Microsoft.Win32;
using RubCleaner;

namespace RegScanner
{
    /// <summary>
    /// The registry scanner: finds, section by section, the entries that point at something no
    /// longer there, and deletes chosen entries after writing them to a .reg backup, which
    /// StarRestore imports again.
    /// </summary>
    public class Scanner
    {
        public enum ScannerSectionType
        {
            ActiveX,
            AppPaths,
            AppEvents,
            ApplicationSettings,
            Explorer,
            DeviceDrivers,
            TypeLibrary,
            SoftwareUpdate,
            HelpFiles,
            Fonts,
            InstallerPatchCodes,
            InstallerComponentsPatches,
            Uninstall
        }

        public enum ScannerState
        {
            Finished
        }

        public delegate void StartNewSectionHandler(string section);
        public delegate void UpdatePathHandler(string path);
        public delegate void InvalidKeyHandler(Scanner sc, string actionField, string keyInfo, string valueName, string value, string desc);
        public delegate void FinishedScanHandler(Scanner sc, ScannerState state);

        public event StartNewSectionHandler StartNewSection;
        public event UpdatePathHandler UpdatePath;
        public event InvalidKeyHandler InvalidKey;
        public event FinishedScanHandler FinishedScan;

        /// <summary>The action of an entry whose whole key goes.</summary>
        public const string DeleteKey = "Key";
        /// <summary>The action of an entry of which one value goes.</summary>
        public const string DeleteValue = "Value";

        private const string Uninstall = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string InstallerData = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18";

        private int itemNum;
        private int itemNumTotal;

        /// <summary>Entries found in the section scanned last.</summary>
        public int GetItemNum { get { return itemNum; } }

        /// <summary>Entries found in all the sections this scanner scanned.</summary>
        public int GetItemNumTotal { get { return itemNumTotal; } }

        #region 扫描

        public void Start(ScannerSectionType section, DirectoryTreeNode node)
        {
            itemNum = 0;
            if (StartNewSection != null)
                StartNewSection(section.ToString());
            switch (section)
            {
                case ScannerSectionType.ActiveX:
                    foreach (string id in SubKeys(@"HKEY_CLASSES_ROOT\CLSID"))
                        foreach (string server in new[] { "InprocServer32", "LocalServer32" })
                            CheckFile(@"HKEY_CLASSES_ROOT\CLSID\" + id + "\\" + server, "", @"HKEY_CLASSES_ROOT\CLSID\" + id, null, "ActiveX");
                    break;
                case ScannerSectionType.AppPaths:
                    foreach (string exe in SubKeys(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths"))
                        CheckFile(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + exe, "", null, null, exe);
                    break;
                case ScannerSectionType.AppEvents:
                    foreach (string app in SubKeys(@"HKEY_CURRENT_USER\AppEvents\Schemes\Apps"))
                        foreach (string ev in SubKeys(@"HKEY_CURRENT_USER\AppEvents\Schemes\Apps\" + app))
                            foreach (string scheme in SubKeys(@"HKEY_CURRENT_USER\AppEvents\Schemes\Apps\" + app + "\\" + ev))
                                CheckFile(@"HKEY_CURRENT_USER\AppEvents\Schemes\Apps\" + app + "\\" + ev + "\\" + scheme, "", null, "", ev);
                    break;
                case ScannerSectionType.ApplicationSettings:
                    foreach (string root in new[] { @"HKEY_CURRENT_USER\Software", @"HKEY_LOCAL_MACHINE\SOFTWARE" })
                        foreach (string vendor in SubKeys(root))
                            foreach (string app in SubKeys(root + "\\" + vendor))
                                foreach (string name in new[] { "InstallDir", "InstallPath", "InstallLocation" })
                                    CheckFolder(root + "\\" + vendor + "\\" + app, name, vendor + " " + app);
                    break;
                case ScannerSectionType.Explorer:
                    string exts = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts";
                    foreach (string ext in SubKeys(exts))
                    {
                        string list = exts + "\\" + ext + @"\OpenWithList";
                        foreach (string name in ValueNames(list).Where(n => n != "MRUList"))
                        {
                            string app = Convert.ToString(GetValue(list, name));
                            if (app.Length > 0 && !KeyExists(@"HKEY_CLASSES_ROOT\Applications\" + app))
                                Found(DeleteValue, list, name, app, ext);
                        }
                    }
                    break;
                case ScannerSectionType.DeviceDrivers:
                    foreach (string service in SubKeys(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services"))
                    {
                        string key = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\" + service;
                        int type = Convert.ToInt32(GetValue(key, "Type") ?? 0);
                        if (type == 1 || type == 2)
                            CheckFile(key, "ImagePath", null, null, service);
                    }
                    break;
                case ScannerSectionType.TypeLibrary:
                    foreach (string id in SubKeys(@"HKEY_CLASSES_ROOT\TypeLib"))
                        foreach (string version in SubKeys(@"HKEY_CLASSES_ROOT\TypeLib\" + id))
                            foreach (string lcid in SubKeys(@"HKEY_CLASSES_ROOT\TypeLib\" + id + "\\" + version))
                                foreach (string platform in new[] { "win32", "win64" })
                                    CheckFile(@"HKEY_CLASSES_ROOT\TypeLib\" + id + "\\" + version + "\\" + lcid + "\\" + platform, "", @"HKEY_CLASSES_ROOT\TypeLib\" + id, null, id);
                    break;
                case ScannerSectionType.SoftwareUpdate:
                    foreach (string update in SubKeys(Uninstall))
                    {
                        string parent = Convert.ToString(GetValue(Uninstall + "\\" + update, "ParentKeyName"));
                        ReportPath(Uninstall + "\\" + update);
                        if (parent.Length > 0 && !KeyExists(Uninstall + "\\" + parent))
                            Found(DeleteKey, Uninstall + "\\" + update, "", parent, update);
                    }
                    break;
                case ScannerSectionType.HelpFiles:
                    foreach (string key in new[] { @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\Help", @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\HTML Help" })
                        foreach (string name in ValueNames(key).Where(n => n.Length > 0))
                        {
                            string file = Path.Combine(ResolvePath(Convert.ToString(GetValue(key, name))), name);
                            if (!File.Exists(file))
                                Found(DeleteValue, key, name, file, name);
                        }
                    break;
                case ScannerSectionType.Fonts:
                    string fonts = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";
                    foreach (string name in ValueNames(fonts).Where(n => n.Length > 0))
                    {
                        string file = Convert.ToString(GetValue(fonts, name));
                        if (!Path.IsPathRooted(file) && file.IndexOf(':') < 0)
                            file = CMM.GetWinDirectory + "\\Fonts\\" + file;
                        if (!File.Exists(ResolvePath(file)))
                            Found(DeleteValue, fonts, name, file, name);
                    }
                    break;
                case ScannerSectionType.InstallerPatchCodes:
                    foreach (string patch in SubKeys(InstallerData + @"\Patches"))
                        CheckFile(InstallerData + @"\Patches\" + patch, "LocalPackage", null, null, patch);
                    break;
                case ScannerSectionType.InstallerComponentsPatches:
                    foreach (string component in SubKeys(InstallerData + @"\Components"))
                    {
                        string key = InstallerData + @"\Components\" + component;
                        foreach (string name in ValueNames(key).Where(n => n.Length > 0))
                        {
                            string file = Convert.ToString(GetValue(key, name));
                            // Values that name a registry key (they start with two digits and a colon) are left alone.
                            if (file.Length > 3 && file[2] == ':' && char.IsDigit(file[0]))
                                continue;
                            if (file.Length > 0 && !File.Exists(ResolvePath(file)) && !Directory.Exists(ResolvePath(file)))
                                Found(DeleteValue, key, name, file, component);
                        }
                    }
                    break;
                case ScannerSectionType.Uninstall:
                    foreach (string product in SubKeys(Uninstall))
                    {
                        string key = Uninstall + "\\" + product;
                        string location = Convert.ToString(GetValue(key, "InstallLocation"));
                        if (location.Length > 0 && Directory.Exists(ResolvePath(location)))
                            continue;
                        CheckFile(key, "UninstallString", null, null, Convert.ToString(GetValue(key, "DisplayName") ?? product));
                    }
                    break;
            }
            if (FinishedScan != null)
                FinishedScan(this, ScannerState.Finished);
        }

        /// <summary>
        /// An entry whose value names a file that doesn't exist is found: the whole of deleteKey
        /// (the checked key when null) goes, or the value when valueToDelete isn't null.
        /// </summary>
        private void CheckFile(string key, string valueName, string deleteKey, string valueToDelete, string desc)
        {
            ReportPath(key);
            object value = GetValue(key, valueName);
            if (value == null || value.ToString().Trim().Length == 0)
                return;
            string file = ResolvePath(CommandFile(value.ToString()));
            // A bare file name is found where Windows loads it from: System32, then the Windows folder.
            if (File.Exists(file) || (file.IndexOfAny(new[] { '\\', '/' }) < 0 && (File.Exists(CMM.GetSystem32Path + file) || File.Exists(CMM.GetWinDirectory + "\\" + file))))
                return;
            if (valueToDelete != null)
                Found(DeleteValue, key, valueToDelete, value.ToString(), desc);
            else
                Found(DeleteKey, deleteKey ?? key, "", value.ToString(), desc);
        }

        private void CheckFolder(string key, string valueName, string desc)
        {
            object value = GetValue(key, valueName);
            if (value == null || value.ToString().Trim().Length == 0)
                return;
            ReportPath(key);
            if (!Directory.Exists(ResolvePath(value.ToString().Trim())))
                Found(DeleteKey, key, "", value.ToString(), desc);
        }

        private void ReportPath(string key)
        {
            if (UpdatePath != null)
                UpdatePath(key);
        }

        private void Found(string action, string key, string valueName, string value, string desc)
        {
            itemNum++;
            itemNumTotal++;
            if (InvalidKey != null)
                InvalidKey(this, action, key, valueName, value, desc);
        }

        /// <summary>The file a command line starts: a quoted path, or the text up to its file extension.</summary>
        public static string CommandFile(string command)
        {
            command = command.Trim();
            if (command.StartsWith("\""))
            {
                int end = command.IndexOf('"', 1);
                return end > 0 ? command.Substring(1, end - 1) : command.Substring(1);
            }
            if (File.Exists(ResolvePath(command)))
                return command;
            foreach (string ext in new[] { ".exe", ".dll", ".ocx", ".sys", ".cpl", ".tlb", ".olb" })
            {
                int index = command.IndexOf(ext + " ", StringComparison.OrdinalIgnoreCase);
                if (index > 0)
                    return command.Substring(0, index + ext.Length);
            }
            int comma = command.IndexOf(',');
            return comma > 0 ? command.Substring(0, comma) : command;
        }

        /// <summary>Resolves the Windows directory's names (%SystemRoot%, %windir%, \SystemRoot\) to windir.</summary>
        private static string ResolvePath(string path)
        {
            string win = CMM.GetWinDirectory;
            path = path.Replace("%SystemRoot%", win).Replace("%systemroot%", win).Replace("%windir%", win);
            if (path.StartsWith(@"\SystemRoot\", StringComparison.OrdinalIgnoreCase))
                path = win + path.Substring(11);
            else if (path.StartsWith(@"System32\", StringComparison.OrdinalIgnoreCase))
                path = win + "\\" + path;
            return Environment.ExpandEnvironmentVariables(path);
        }

        #endregion

        #region 注册表访问

        internal static RegistryKey Root(string fullKey, out string subKey)
        {
            int slash = fullKey.IndexOf('\\');
            string root = slash < 0 ? fullKey : fullKey.Substring(0, slash);
            subKey = slash < 0 ? "" : fullKey.Substring(slash + 1);
            switch (root.ToUpperInvariant())
            {
                case "HKEY_CLASSES_ROOT": return Registry.ClassesRoot;
                case "HKEY_CURRENT_USER": return Registry.CurrentUser;
                case "HKEY_USERS": return Registry.Users;
                case "HKEY_LOCAL_MACHINE": return Registry.LocalMachine;
                default: throw new ArgumentException("Unknown registry root: " + root);
            }
        }

        private static RegistryKey Open(string fullKey, bool writable)
        {
            string sub;
            RegistryKey root = Root(fullKey, out sub);
            return sub.Length == 0 ? root : root.OpenSubKey(sub, writable);
        }

        private static bool KeyExists(string fullKey)
        {
            using (RegistryKey key = Open(fullKey, false))
                return key != null;
        }

        private static string[] SubKeys(string fullKey)
        {
            using (RegistryKey key = Open(fullKey, false))
                return key == null ? new string[0] : key.GetSubKeyNames();
        }

        private static string[] ValueNames(string fullKey)
        {
            using (RegistryKey key = Open(fullKey, false))
                return key == null ? new string[0] : key.GetValueNames();
        }

        private static object GetValue(string fullKey, string name)
        {
            using (RegistryKey key = Open(fullKey, false))
                return key == null ? null : key.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
        }

        #endregion

        #region 清理与还原

        /// <summary>Writes the entries to the backup file (.reg text), then deletes them from the registry.</summary>
        public void StarFixProblem(List<BadRegistryKey> keys, string backupFilePath)
        {
            List<BadRegistryKey.Entry> entries = keys.SelectMany(k => k.Entries).ToList();
            StringBuilder reg = new StringBuilder("Windows Registry Editor Version 5.00\r\n");
            foreach (BadRegistryKey.Entry entry in entries)
            {
                if (entry.Action == DeleteKey)
                    ExportKey(reg, entry.Key);
                else
                    ExportValue(reg, entry.Key, entry.ValueName);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(backupFilePath));
            File.WriteAllText(backupFilePath, reg.ToString(), Encoding.Unicode);
            foreach (BadRegistryKey.Entry entry in entries)
            {
                string sub;
                RegistryKey root = Root(entry.Key, out sub);
                if (entry.Action == DeleteKey)
                {
                    root.DeleteSubKeyTree(sub, false);
                    continue;
                }
                using (RegistryKey key = root.OpenSubKey(sub, true))
                {
                    if (key != null)
                        key.DeleteValue(entry.ValueName, false);
                }
            }
        }

        private static void ExportKey(StringBuilder reg, string fullKey)
        {
            using (RegistryKey key = Open(fullKey, false))
            {
                if (key == null)
                    return;
                reg.Append("\r\n[").Append(fullKey).Append("]\r\n");
                foreach (string name in key.GetValueNames())
                    AppendValue(reg, key, name);
                foreach (string sub in key.GetSubKeyNames())
                    ExportKey(reg, fullKey + "\\" + sub);
            }
        }

        private static void ExportValue(StringBuilder reg, string fullKey, string name)
        {
            using (RegistryKey key = Open(fullKey, false))
            {
                if (key == null || key.GetValue(name) == null)
                    return;
                reg.Append("\r\n[").Append(fullKey).Append("]\r\n");
                AppendValue(reg, key, name);
            }
        }

        private static string Quote(string text)
        {
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        private static void AppendValue(StringBuilder reg, RegistryKey key, string name)
        {
            reg.Append(name.Length == 0 ? "@" : Quote(name)).Append('=');
            object value = key.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
            switch (key.GetValueKind(name))
            {
                case RegistryValueKind.DWord:
                    reg.Append("dword:").Append(((uint)(int)value).ToString("x8"));
                    break;
                case RegistryValueKind.QWord:
                    reg.Append(Hex("hex(b):", BitConverter.GetBytes((long)value)));
                    break;
                case RegistryValueKind.Binary:
                    reg.Append(Hex("hex:", (byte[])value));
                    break;
                case RegistryValueKind.ExpandString:
                    reg.Append(Hex("hex(2):", Encoding.Unicode.GetBytes(value + "\0")));
                    break;
                case RegistryValueKind.MultiString:
                    reg.Append(Hex("hex(7):", Encoding.Unicode.GetBytes(string.Join("\0", (string[])value) + "\0\0")));
                    break;
                default:
                    reg.Append(Quote(Convert.ToString(value)));
                    break;
            }
            reg.Append("\r\n");
        }

        private static string Hex(string prefix, byte[] bytes)
        {
            return prefix + string.Join(",", bytes.Select(b => b.ToString("x2")));
        }

        /// <summary>Imports a .reg file written by StarFixProblem; false when it can't be read.</summary>
        public bool StarRestore(string backupFilePath)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(backupFilePath);
            }
            catch (Exception)
            {
                return false;
            }
            if (lines.Length == 0 || !lines[0].Trim().StartsWith("Windows Registry Editor"))
                return false;
            RegistryKey current = null;
            try
            {
                for (int i = 1; i < lines.Length; i++)
                {
                    string line = lines[i].Trim();
                    while (line.EndsWith("\\") && i + 1 < lines.Length)
                        line = line.Substring(0, line.Length - 1) + lines[++i].Trim();
                    if (line.Length == 0 || line.StartsWith(";"))
                        continue;
                    if (line.StartsWith("["))
                    {
                        if (current != null)
                            current.Close();
                        string sub;
                        RegistryKey root = Root(line.Substring(1, line.LastIndexOf(']') - 1), out sub);
                        current = root.CreateSubKey(sub);
                        continue;
                    }
                    ImportValue(current, line);
                }
            }
            finally
            {
                if (current != null)
                    current.Close();
            }
            return true;
        }

        private static void ImportValue(RegistryKey key, string line)
        {
            string name;
            int pos;
            if (line.StartsWith("@"))
            {
                name = "";
                pos = 0;
            }
            else
            {
                name = ReadQuoted(line, 0, out pos);
            }
            // The data follows the '=' after the name.
            string data = line.Substring(pos + 2);
            if (data.StartsWith("\""))
            {
                int end;
                key.SetValue(name, ReadQuoted(data, 0, out end), RegistryValueKind.String);
            }
            else if (data.StartsWith("dword:"))
            {
                key.SetValue(name, unchecked((int)Convert.ToUInt32(data.Substring(6), 16)), RegistryValueKind.DWord);
            }
            else if (data.StartsWith("hex"))
            {
                string kind = data.Substring(0, data.IndexOf(':'));
                string hex = data.Substring(kind.Length + 1);
                byte[] bytes = hex.Length == 0 ? new byte[0] : hex.Split(',').Select(h => Convert.ToByte(h.Trim(), 16)).ToArray();
                switch (kind)
                {
                    case "hex(2)":
                        key.SetValue(name, Encoding.Unicode.GetString(bytes).TrimEnd('\0'), RegistryValueKind.ExpandString);
                        break;
                    case "hex(7)":
                        key.SetValue(name, Encoding.Unicode.GetString(bytes).TrimEnd('\0').Split('\0'), RegistryValueKind.MultiString);
                        break;
                    case "hex(b)":
                        key.SetValue(name, BitConverter.ToInt64(bytes, 0), RegistryValueKind.QWord);
                        break;
                    default:
                        key.SetValue(name, bytes, RegistryValueKind.Binary);
                        break;
                }
            }
        }

        /// <summary>Reads a .reg quoted string starting at start; end is the index of its closing quote.</summary>
        private static string ReadQuoted(string line, int start, out int end)
        {
            StringBuilder text = new StringBuilder();
            int i = start + 1;
            for (; i < line.Length && line[i] != '"'; i++)
            {
                if (line[i] == '\\' && i + 1 < line.Length)
                    i++;
                text.Append(line[i]);
            }
            end = i;
            return text.ToString();
        }

        #endregion
    }
}
