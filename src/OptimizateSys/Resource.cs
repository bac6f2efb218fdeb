using System.Resources;

namespace OptimizateSys
{
    /// <summary>
    /// The strings of the startup-items rows (Resource.resx): registry paths and value names of the
    /// startup entries and their backups, the state words, and language keys.
    /// </summary>
    internal static class Resource
    {
        private static readonly ResourceManager manager = new ResourceManager("OptimizateSys.Resource", typeof(Resource).Assembly);

        internal static string logoffHistory
        {
            get { return manager.GetString("logoffHistory"); }
        }

        internal static string OutRegedit
        {
            get { return manager.GetString("OutRegedit"); }
        }

        internal static string Revert
        {
            get { return manager.GetString("Revert"); }
        }

        internal static string Recover
        {
            get { return manager.GetString("Recover"); }
        }

        internal static string Disable
        {
            get { return manager.GetString("Disable"); }
        }

        internal static string Enable
        {
            get { return manager.GetString("Enable"); }
        }

        internal static string On
        {
            get { return manager.GetString("On"); }
        }

        internal static string Off
        {
            get { return manager.GetString("Off"); }
        }

        internal static string Alive
        {
            get { return manager.GetString("Alive"); }
        }

        internal static string CurrentUserNodePath
        {
            get { return manager.GetString("CurrentUserNodePath"); }
        }

        internal static string KeyNameOfStartup
        {
            get { return manager.GetString("KeyNameOfStartup"); }
        }

        internal static string RunKeyPath
        {
            get { return manager.GetString("RunKeyPath"); }
        }

        internal static string rootKey
        {
            get { return manager.GetString("rootKey"); }
        }

        internal static string ExecPath
        {
            get { return manager.GetString("ExecPath"); }
        }

        internal static string CmdLine
        {
            get { return manager.GetString("CmdLine"); }
        }

        internal static string savedexepath
        {
            get { return manager.GetString("savedexepath"); }
        }

        internal static string savedpath
        {
            get { return manager.GetString("savedpath"); }
        }

        internal static string UserDefinedValue
        {
            get { return manager.GetString("UserDefinedValue"); }
        }

        internal static string runOncePath
        {
            get { return manager.GetString("runOncePath"); }
        }

        internal static string libKeyUserDefinedPath
        {
            get { return manager.GetString("libKeyUserDefinedPath"); }
        }

        internal static string HKEYClasses
        {
            get { return manager.GetString("HKEYClasses"); }
        }

        internal static string SavedFile
        {
            get { return manager.GetString("SavedFile"); }
        }

        internal static string Source
        {
            get { return manager.GetString("Source"); }
        }

        internal static string Location
        {
            get { return manager.GetString("Location"); }
        }

        internal static string UserDefined
        {
            get { return manager.GetString("UserDefined"); }
        }

        internal static string transToCS
        {
            get { return manager.GetString("transToCS"); }
        }
    }
}
