using System;
using System.Globalization;
using System.IO;

namespace RubCleaner
{
    public delegate void FileInfoEventHandler(object sender, FileInfoEventArgs e);

    public class FileInfoEventArgs : EventArgs
    {
        public FileInfoEventArgs(string currentFile, string[] items)
        {
            CurrentFile = currentFile;
            Items = items;
        }

        public string CurrentFile { get; private set; }

        /// <summary>The file's row: name, size, type, hash, folder, length.</summary>
        public string[] Items { get; private set; }
    }

    /// <summary>
    /// Builds the finder's rows for a list of files, one event per file.
    /// </summary>
    public class FileInfoProvider
    {
        public event FileInfoEventHandler FileProgressed;
        public event FileInfoEventHandler FileDone;
        public event FileInfoEventHandler AllFilesRead;

        public void PopulateInfos(FileInfo[] files)
        {
            foreach (FileInfo file in files)
            {
                if (FileProgressed != null)
                    FileProgressed(this, new FileInfoEventArgs(file.FullName, null));
                string hash = MD5.MD5HashFile(file.FullName, (int)Math.Max(7 * 1024 * 1024, file.Length / 50));
                string[] items = { file.Name, file.Length.ToString("N0", CultureInfo.InvariantCulture), file.Extension.Replace(".", string.Empty).ToUpper(), hash, file.DirectoryName, file.Length.ToString() };
                if (FileDone != null)
                    FileDone(this, new FileInfoEventArgs(file.FullName, items));
            }
            if (AllFilesRead != null)
                AllFilesRead(this, new FileInfoEventArgs(null, null));
        }
    }
}
