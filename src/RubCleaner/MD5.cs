using System;
using System.IO;
using System.Text;

namespace RubCleaner
{
    /// <summary>
    /// The duplicate finder's file hash.
    /// </summary>
    public static class MD5
    {
        /// <summary>The MD5, as hex, of the file's first bytesToHash bytes (all of a smaller file).</summary>
        public static string MD5HashFile(string path, long bytesToHash)
        {
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                {
                    // Read in parts, so a large file is not held in memory at once.
                    byte[] buffer = new byte[81920];
                    long left = Math.Min(bytesToHash, stream.Length);
                    int count;
                    while (left > 0 && (count = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, left))) > 0)
                    {
                        md5.TransformBlock(buffer, 0, count, null, 0);
                        left -= count;
                    }
                    md5.TransformFinalBlock(buffer, 0, 0);
                    StringBuilder hex = new StringBuilder();
                    foreach (byte b in md5.Hash)
                        hex.Append(b.ToString("x2"));
                    return hex.ToString();
                }
            }
            catch (IOException)
            {
                // A file that can't be read matches no other.
                return "unreadable:" + path;
            }
            catch (UnauthorizedAccessException)
            {
                return "unreadable:" + path;
            }
        }
    }
}
