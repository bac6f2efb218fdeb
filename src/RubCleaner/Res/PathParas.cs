namespace RubCleaner.Res
{
    /// <summary>
    /// File names and patterns of the RubCleaner part.
    /// </summary>
    public static class PathParas
    {
        /// <summary>The search pattern of the registry backups (.reg files).</summary>
        public static string RegBackupFileExt
        {
            get { return "*.reg"; }
        }
    }

    /// <summary>
    /// Language keys of the RubCleaner part.
    /// </summary>
    public static class LanStrings
    {
        public static class ConstLan
        {
            public const string RestoreOK = "RestoreOK";
        }
    }
}
