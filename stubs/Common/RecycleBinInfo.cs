// Stand-in for the Windows recycle bin (SHQueryRecycleBin, SHEmptyRecycleBin): the user's freedesktop
// Trash folder, ~/.local/share/Trash, plays the bin. Its items are the entries of Trash/files; emptying
// deletes them with their Trash/info records.
using System;
using System.IO;

namespace Common
{
    public class RecycleBinInfo
    {
        private static string Trash
        {
            get
            {
                string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
                if (string.IsNullOrEmpty(data))
                    data = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".local"), "share");
                return Path.Combine(data, "Trash");
            }
        }

        /// <summary>The bin's size in bytes and its number of items.</summary>
        public void QuerySizeRecycleBin(ref long size, ref long count)
        {
            size = 0L;
            count = 0L;
            string files = Path.Combine(Trash, "files");
            if (!Directory.Exists(files))
                return;
            foreach (string entry in Directory.GetFileSystemEntries(files))
            {
                count++;
                if (File.Exists(entry))
                    size += new FileInfo(entry).Length;
                else
                    foreach (string file in Directory.GetFiles(entry, "*", SearchOption.AllDirectories))
                        size += new FileInfo(file).Length;
            }
        }

        public void EmptyRecycleBin()
        {
            foreach (string folder in new[] { "files", "info" })
            {
                string path = Path.Combine(Trash, folder);
                if (!Directory.Exists(path))
                    continue;
                foreach (string file in Directory.GetFiles(path))
                    File.Delete(file);
                foreach (string dir in Directory.GetDirectories(path))
                    Directory.Delete(dir, true);
            }
        }
    }
}
