using System;
using System.IO;
using Common;

namespace App.Paths
{
    /// <summary>
    /// Where the program keeps its own data: a folder under the user's application-data folder.
    /// </summary>
    public static class AppPathSettings
    {
        /// <summary>The program's data folder, created if missing, without a trailing separator.</summary>
        public static string ProductDataPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SSCO");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The duplicate finder's own file-type list (patterns separated by ';'), kept in the user options.</summary>
        public static string OptionValue
        {
            get { return CMM.ReadOptionUser("FileDiffer", "UserFileTypes") ?? "*.*"; }
            set { CMM.WriteOptionUser("FileDiffer", "UserFileTypes", value); }
        }

        /// <summary>The folder of the registry cleaner's backups, created if missing, with a trailing separator.</summary>
        public static string ScannerFolder
        {
            get
            {
                string path = Path.Combine(ProductDataPath, "RegBackup");
                Directory.CreateDirectory(path);
                return path + Path.DirectorySeparatorChar;
            }
        }
    }
}
