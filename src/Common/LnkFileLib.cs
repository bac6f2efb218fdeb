using System;
using System.IO;
using System.Text;

namespace Common
{
    /// <summary>
    /// Reads Windows shortcut (.lnk) files, the Shell Link binary format: the target path from the
    /// link info, the arguments from the string data.
    /// </summary>
    public static class LnkFileLib
    {
        private const int HasLinkTargetIDList = 0x1;
        private const int HasLinkInfo = 0x2;
        private const int HasName = 0x4;
        private const int HasRelativePath = 0x8;
        private const int HasWorkingDir = 0x10;
        private const int HasArguments = 0x20;
        private const int IsUnicode = 0x80;

        public class LnkPara
        {
            /// <summary>The target's path; null when the file isn't a shortcut or holds no local path.</summary>
            public string TargetPath;

            public string Arguments = "";
        }

        public static string GetLnkFileInfoTargetPath(string lnkPath)
        {
            return GetLnkFileInfo(lnkPath).TargetPath;
        }

        public static LnkPara GetLnkFileInfo(string lnkPath)
        {
            LnkPara para = new LnkPara();
            byte[] data;
            try
            {
                data = File.ReadAllBytes(lnkPath);
            }
            catch (IOException)
            {
                return para;
            }
            catch (UnauthorizedAccessException)
            {
                return para;
            }
            if (data.Length < 0x4C || BitConverter.ToInt32(data, 0) != 0x4C)
                return para;
            try
            {
                int flags = BitConverter.ToInt32(data, 0x14);
                int pos = 0x4C;
                if ((flags & HasLinkTargetIDList) != 0)
                    pos += 2 + BitConverter.ToUInt16(data, pos);
                if ((flags & HasLinkInfo) != 0)
                {
                    int infoSize = BitConverter.ToInt32(data, pos);
                    int headerSize = BitConverter.ToInt32(data, pos + 4);
                    int infoFlags = BitConverter.ToInt32(data, pos + 8);
                    if ((infoFlags & 1) != 0)
                    {
                        string basePath, suffix;
                        if (headerSize >= 0x24)
                        {
                            basePath = ReadZ(data, pos + BitConverter.ToInt32(data, pos + 0x1C), true);
                            suffix = ReadZ(data, pos + BitConverter.ToInt32(data, pos + 0x20), true);
                        }
                        else
                        {
                            basePath = ReadZ(data, pos + BitConverter.ToInt32(data, pos + 0x10), false);
                            suffix = ReadZ(data, pos + BitConverter.ToInt32(data, pos + 0x18), false);
                        }
                        para.TargetPath = basePath + suffix;
                    }
                    pos += infoSize;
                }
                bool unicode = (flags & IsUnicode) != 0;
                foreach (int flag in new[] { HasName, HasRelativePath, HasWorkingDir, HasArguments })
                {
                    if ((flags & flag) == 0)
                        continue;
                    int count = BitConverter.ToUInt16(data, pos);
                    int bytes = unicode ? count * 2 : count;
                    if (flag == HasArguments)
                        para.Arguments = (unicode ? Encoding.Unicode : Encoding.Default).GetString(data, pos + 2, bytes);
                    pos += 2 + bytes;
                }
            }
            catch (ArgumentException)
            {
                // A damaged shortcut gives what could be read before the damage.
            }
            return para;
        }

        private static string ReadZ(byte[] data, int offset, bool unicode)
        {
            int step = unicode ? 2 : 1;
            int end = offset;
            while (end + step <= data.Length && (data[end] != 0 || (unicode && data[end + 1] != 0)))
                end += step;
            return (unicode ? Encoding.Unicode : Encoding.Default).GetString(data, offset, end - offset);
        }
    }
}
