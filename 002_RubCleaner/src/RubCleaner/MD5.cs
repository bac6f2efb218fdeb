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
        public static string MD5HashFile(string path, int bytesToHash)
        {
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                {
                    byte[] buffer = new byte[(int)Math.Min(bytesToHash, stream.Length)];
                    int read = 0, count;
                    while (read < buffer.Length && (count = stream.Read(buffer, read, buffer.Length - read)) > 0)
                        read += count;
                    StringBuilder hex = new StringBuilder();
                    foreach (byte b in md5.ComputeHash(buffer, 0, read))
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
