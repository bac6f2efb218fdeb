using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Common;

namespace SSCO.Core
{
    /// <summary>
    /// The junk-file engine: finds the files of a junk category (the folders and patterns where
    /// Windows keeps that junk, under windir and the user's folders), counts them, and deletes
    /// what it found. The recycle bin goes through RecycleBinInfo.
    /// </summary>
    public class RubbishCleaner
    {
        public enum RubType
        {
            TempFiles,
            InternetCache,
            RecycleBin,
            SystemLog,
            RecentFiles,
            Thumbnails,
            UpdateCache,
            RoamingAppCache,
            LocalAppCache
        }

        public delegate void DeleteFileSuccessDelegate(RubType type);

        public delegate void RecycleReaderDelegate(RubbishCleaner sender);

        /// <summary>Raised for each file deleted.</summary>
        public event DeleteFileSuccessDelegate DeleteFileSuccess;

        /// <summary>Raised every half second between StartTimer and StopTimer, while a scan runs.</summary>
        public event RecycleReaderDelegate RecycleReader;

        private readonly Dictionary<RubType, List<string>> found = new Dictionary<RubType, List<string>>();
        private Timer timer;
        private long fileNumCur, fileSizeCur, fileNumTotal, fileSizeTotal;

        public long GetFileNumCur { get { return Interlocked.Read(ref fileNumCur); } }
        public long GetFileSizeCur { get { return Interlocked.Read(ref fileSizeCur); } }
        public long GetFileNumTotal { get { return Interlocked.Read(ref fileNumTotal); } }
        public long GetFileSizeTotal { get { return Interlocked.Read(ref fileSizeTotal); } }

        private struct Place
        {
            public string Folder;
            public string Pattern;
            public bool Deep;

            public Place(string folder, string pattern, bool deep)
            {
                Folder = folder;
                Pattern = pattern;
                Deep = deep;
            }
        }

        /// <summary>Where each category's junk lies.</summary>
        private static Place[] Places(RubType type)
        {
            string win = CMM.GetWinDirectory;
            string local = CMM.GetUserLocalApplicationDataPath;
            string roaming = CMM.GetUserApplicationDataPath;
            switch (type)
            {
                case RubType.TempFiles:
                    return new[] { new Place(Path.GetTempPath(), "*", true), new Place(win + "\\Temp", "*", true) };
                case RubType.InternetCache:
                    return new[] { new Place(local + "\\Microsoft\\Windows\\INetCache", "*", true), new Place(local + "\\Microsoft\\Windows\\Temporary Internet Files", "*", true) };
                case RubType.SystemLog:
                    return new[] { new Place(win, "*.log", false), new Place(win + "\\Logs", "*.log", true), new Place(win + "\\Debug", "*.log", true), new Place(win + "\\System32\\LogFiles", "*", true) };
                case RubType.RecentFiles:
                    return new[] { new Place(roaming + "\\Microsoft\\Windows\\Recent", "*.lnk", false) };
                case RubType.Thumbnails:
                    return new[] { new Place(local + "\\Microsoft\\Windows\\Explorer", "thumbcache_*.db", false) };
                case RubType.UpdateCache:
                    return new[] { new Place(win + "\\SoftwareDistribution\\Download", "*", true) };
                case RubType.RoamingAppCache:
                    return new[] { new Place(roaming, "*.tmp", true) };
                case RubType.LocalAppCache:
                    return new[] { new Place(local, "*.tmp", true) };
                default:
                    return new Place[0];
            }
        }

        /// <summary>Counts the junk of the category; the current counts start again from zero.</summary>
        public void ComputeRubbish(RubType type)
        {
            Interlocked.Exchange(ref fileNumCur, 0L);
            Interlocked.Exchange(ref fileSizeCur, 0L);
            List<string> files = new List<string>();
            found[type] = files;
            if (type == RubType.RecycleBin)
            {
                long size = 0L, count = 0L;
                new RecycleBinInfo().QuerySizeRecycleBin(ref size, ref count);
                Add(count, size);
                return;
            }
            foreach (Place place in Places(type))
            {
                if (!Directory.Exists(place.Folder))
                    continue;
                string[] paths;
                try
                {
                    paths = Directory.GetFiles(place.Folder, place.Pattern, place.Deep ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
                }
                catch (Exception)
                {
                    // A folder that can't be read holds no junk that could be cleaned.
                    continue;
                }
                foreach (string path in paths)
                {
                    if (files.Contains(path))
                        continue;
                    try
                    {
                        long length = new FileInfo(path).Length;
                        files.Add(path);
                        Add(1L, length);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void Add(long count, long size)
        {
            Interlocked.Add(ref fileNumCur, count);
            Interlocked.Add(ref fileSizeCur, size);
            Interlocked.Add(ref fileNumTotal, count);
            Interlocked.Add(ref fileSizeTotal, size);
        }

        /// <summary>Deletes the files the last count of the category found; a file that can't be deleted stays.</summary>
        public void DeleteRubbish(RubType type)
        {
            if (type == RubType.RecycleBin)
            {
                new RecycleBinInfo().EmptyRecycleBin();
                if (DeleteFileSuccess != null)
                    DeleteFileSuccess(type);
                return;
            }
            List<string> files;
            if (!found.TryGetValue(type, out files))
                return;
            foreach (string file in files.ToArray())
            {
                if (CMM.DeleteFile(file))
                {
                    files.Remove(file);
                    if (DeleteFileSuccess != null)
                        DeleteFileSuccess(type);
                }
            }
        }

        public void StartTimer()
        {
            StopTimer();
            timer = new Timer(state =>
            {
                if (RecycleReader != null)
                    RecycleReader(this);
            }, null, 500, 500);
        }

        public void StopTimer()
        {
            Timer current = timer;
            timer = null;
            if (current != null)
                current.Dispose();
        }
    }
}
