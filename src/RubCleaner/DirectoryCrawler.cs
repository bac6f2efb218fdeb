using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace RubCleaner
{
    /// <summary>
    /// Walks the folders to scan and collects the files that match the search patterns.
    /// Input: paths is a list of folders separated by '|'; a folder marked with a leading '!' is
    /// skipped, with everything below it. searchPatterns is a list of file patterns ('*' and '?'
    /// wildcards, any case) separated by ';' or '|'; an empty list matches every file.
    /// </summary>
    public class DirectoryCrawler
    {
        public delegate void StartScanFolderDelegate(long minSize);

        /// <summary>Raised when the crawl starts, with the smallest file size it takes.</summary>
        public event StartScanFolderDelegate StartScanFolder;
        /// <summary>Raised as each folder is entered.</summary>
        public event EventHandler FolderChaged;
        /// <summary>Raised when every folder has been walked.</summary>
        public event EventHandler FoldersDone;

        private readonly List<string> scanFolders = new List<string>();
        private readonly List<string> skipFolders = new List<string>();
        private readonly List<Regex> patterns = new List<Regex>();
        private readonly List<FileInfo> found = new List<FileInfo>();

        public DirectoryCrawler(string paths, string searchPatterns)
        {
            foreach (string entry in (paths ?? "").Split('|').Select(p => p.Trim()).Where(p => p.Length > 0))
            {
                if (entry.StartsWith("!"))
                    skipFolders.Add(Normalize(entry.Substring(1)));
                else
                    scanFolders.Add(Normalize(entry));
            }
            foreach (string pattern in (searchPatterns ?? "").Split(';', '|').Select(p => p.Trim()).Where(p => p.Length > 0))
                patterns.Add(new Regex("^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase));
        }

        /// <summary>The first folder to scan.</summary>
        public string PathOne
        {
            get { return scanFolders.Count > 0 ? scanFolders[0] : ""; }
        }

        /// <summary>Where the finder moves duplicates; the crawl skips it.</summary>
        public string DeleteToFolder { get; set; }

        public FileInfo[] FileInfos
        {
            get { return found.ToArray(); }
        }

        public int FilesFound
        {
            get { return found.Count; }
        }

        private static string Normalize(string path)
        {
            return Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar)).TrimEnd(Path.DirectorySeparatorChar);
        }

        private static bool IsUnder(string path, string folder)
        {
            return path.Equals(folder, StringComparison.OrdinalIgnoreCase) || path.StartsWith(folder + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        private bool Matches(string name)
        {
            return patterns.Count == 0 || patterns.Any(p => p.IsMatch(name));
        }

        /// <summary>Collects the matching files whose size lies from minSize to maxSize.</summary>
        public void Crawl(long minSize, long maxSize)
        {
            found.Clear();
            if (StartScanFolder != null)
                StartScanFolder(minSize);
            List<string> skip = new List<string>(skipFolders);
            if (!string.IsNullOrEmpty(DeleteToFolder))
                skip.Add(Normalize(DeleteToFolder));
            HashSet<string> walked = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            Stack<string> folders = new Stack<string>(scanFolders.AsEnumerable().Reverse());
            while (folders.Count > 0)
            {
                string folder = folders.Pop();
                if (!walked.Add(folder) || skip.Any(s => IsUnder(folder, s)) || !Directory.Exists(folder))
                    continue;
                if (FolderChaged != null)
                    FolderChaged(this, EventArgs.Empty);
                try
                {
                    foreach (string file in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                    {
                        FileInfo info = new FileInfo(file);
                        if (Matches(info.Name) && info.Length >= minSize && info.Length <= maxSize)
                            found.Add(info);
                    }
                    foreach (string sub in Directory.GetDirectories(folder).OrderByDescending(d => d, StringComparer.OrdinalIgnoreCase))
                        folders.Push(sub);
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (IOException)
                {
                }
            }
            if (FoldersDone != null)
                FoldersDone(this, EventArgs.Empty);
        }
    }
}
