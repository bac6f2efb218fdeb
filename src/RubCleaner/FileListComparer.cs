using System;

namespace RubCleaner
{
    /// <summary>
    /// Orders the finder's rows (name, size, type, hash, folder, length): by hash, so copies stay
    /// together; within a hash the files under the start path first, then by full path.
    /// </summary>
    public class FileListComparer
    {
        private readonly string startPath;

        public FileListComparer(string startPath)
        {
            this.startPath = startPath ?? "";
        }

        public int FileNameComparer(string[] x, string[] y)
        {
            int result = string.CompareOrdinal(x[3], y[3]);
            if (result != 0)
                return result;
            bool xStart = x[4].StartsWith(startPath, StringComparison.OrdinalIgnoreCase);
            bool yStart = y[4].StartsWith(startPath, StringComparison.OrdinalIgnoreCase);
            if (xStart != yStart)
                return xStart ? -1 : 1;
            return string.Compare(x[4] + "\\" + x[0], y[4] + "\\" + y[0], StringComparison.OrdinalIgnoreCase);
        }
    }
}
