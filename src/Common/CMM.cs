using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using App.Paths;

namespace Common
{
    /// <summary>
    /// Common paths, icons, the user options store, tips, file moves and deletes, sizes.
    /// </summary>
    public static class CMM
    {
        public enum DataColumnType
        {
            String
        }

        private static readonly object optionLock = new object();

        /// <summary>The program's folder, without a trailing separator.</summary>
        public static string GetAppStartPath
        {
            get { return Path.GetDirectoryName(typeof(CMM).Assembly.Location); }
        }

        /// <summary>The Windows directory, from the windir variable as on Windows, without a trailing separator.</summary>
        public static string GetWinDirectory
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("windir");
                if (string.IsNullOrEmpty(dir))
                    dir = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                return dir.TrimEnd('\\', '/');
            }
        }

        /// <summary>The Windows directory plus \System32\, with the trailing backslash.</summary>
        public static string GetSystem32Path
        {
            get { return GetWinDirectory + "\\System32\\"; }
        }

        /// <summary>The system folder, windir\System32, without a trailing separator.</summary>
        public static string GetOptimizeSysFolder
        {
            get { return GetWinDirectory + "\\System32"; }
        }

        /// <summary>Windows Vista or later. Any system that isn't Windows NT counts as a current one.</summary>
        public static bool IsVista
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                return os.Platform != PlatformID.Win32NT || os.Version.Major >= 6;
            }
        }

        public static string GetUserApplicationDataPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }
        }

        public static string GetUserLocalApplicationDataPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData); }
        }

        /// <summary>The program's data folder, with a trailing separator.</summary>
        public static string GetProductApplicationDataPath
        {
            get { return AppPathSettings.ProductDataPath + Path.DirectorySeparatorChar; }
        }

        private static string OptionFile
        {
            get { return GetProductApplicationDataPath + "UserOption.xml"; }
        }

        /// <summary>Reads a value of the user options (an XML file in the program's data folder); null when unset.</summary>
        public static string ReadOptionUser(string section, string key)
        {
            lock (optionLock)
            {
                XmlDocument doc = LoadOptions();
                XmlElement item = FindOption(doc, section, key, false);
                return item == null ? null : item.InnerText;
            }
        }

        public static void WriteOptionUser(string section, string key, object value)
        {
            lock (optionLock)
            {
                XmlDocument doc = LoadOptions();
                FindOption(doc, section, key, true).InnerText = Convert.ToString(value);
                doc.Save(OptionFile);
            }
        }

        private static XmlDocument LoadOptions()
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(OptionFile))
                doc.Load(OptionFile);
            else
                doc.AppendChild(doc.CreateElement("Options"));
            return doc;
        }

        private static XmlElement FindOption(XmlDocument doc, string section, string key, bool create)
        {
            foreach (XmlElement item in doc.DocumentElement.ChildNodes)
            {
                if (item.GetAttribute("section") == section && item.GetAttribute("key") == key)
                    return item;
            }
            if (!create)
                return null;
            XmlElement added = doc.CreateElement("Option");
            added.SetAttribute("section", section);
            added.SetAttribute("key", key);
            doc.DocumentElement.AppendChild(added);
            return added;
        }

        public static string ConvertFileSizeToString(long size)
        {
            return ByteFormatter.ToString(size);
        }

        public static void CreateDataColumn(DataTable table, string columnName, DataColumnType type)
        {
            table.Columns.Add(columnName, typeof(string));
        }

        /// <summary>
        /// The file's icon; a default icon when the file doesn't exist; null for no path. The icon is
        /// the caller's own, to dispose.
        /// </summary>
        public static Icon GetFileIcon(string path, bool smallIcon)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            Icon icon = null;
            try
            {
                if (File.Exists(path))
                    icon = Icon.ExtractAssociatedIcon(path);
            }
            catch (Exception)
            {
            }
            if (icon == null)
                icon = (Icon)SystemIcons.Application.Clone();
            return smallIcon ? new Icon(icon, 16, 16) : icon;
        }

        /// <summary>Shows the file in the file manager, selected.</summary>
        public static void SelectFile(string path)
        {
            Process.Start(new ProcessStartInfo("explorer", "/select,\"" + path + "\"") { UseShellExecute = false });
        }

        /// <summary>The control's position on the screen.</summary>
        public static Point GetControlAbsolutePos(Control control)
        {
            return control.PointToScreen(Point.Empty);
        }

        /// <summary>Shows a short tip over the owner; may be called from any thread.</summary>
        public static void ShowTip(string caption, string text, bool info, Control owner)
        {
            if (owner.InvokeRequired)
            {
                owner.BeginInvoke(new MethodInvoker(() => ShowTip(caption, text, info, owner)));
                return;
            }
            ToolTip tip = new ToolTip();
            tip.ToolTipTitle = caption;
            tip.ToolTipIcon = info ? ToolTipIcon.Info : ToolTipIcon.None;
            tip.Show(text, owner, 10, Math.Max(0, owner.Height - 80), 5000);
        }

        public static bool MoveFile(string from, string to)
        {
            try
            {
                string dir = Path.GetDirectoryName(to);
                if (!string.IsNullOrEmpty(dir))
                    Directory.CreateDirectory(dir);
                File.Move(from, to);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool DeleteFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                }
                // A folder of that name is no file that could be deleted.
                return !File.Exists(path) && !Directory.Exists(path);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
