using LanLib;

namespace Common
{
    /// <summary>
    /// Texts shared by several screens, from the language file's LanParas section.
    /// </summary>
    public static class LanParas
    {
        private static string Get(string key)
        {
            string text = null;
            Languager.GetLanText(ref text, "LanParas", key);
            return text;
        }

        public static string GetOpenRegErrorInfo { get { return Get("OpenRegErrorInfo"); } }
        public static string GetYes { get { return Get("Yes"); } }
        public static string GetNo { get { return Get("No"); } }
        public static string GetOK { get { return Get("OK"); } }
    }
}
