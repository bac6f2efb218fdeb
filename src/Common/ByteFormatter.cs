using System.Globalization;

namespace Common
{
    /// <summary>
    /// Sizes in bytes as text: "512 B", "1.5 KB", "12.34 MB".
    /// </summary>
    public static class ByteFormatter
    {
        private static readonly string[] units = { "B", "KB", "MB", "GB", "TB" };

        public static string ToString(long bytes)
        {
            double size = bytes;
            int unit = 0;
            while (System.Math.Abs(size) >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return unit == 0 ? bytes + " B" : size.ToString("0.##", CultureInfo.InvariantCulture) + " " + units[unit];
        }
    }
}
