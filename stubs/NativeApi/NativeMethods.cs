// Stand-in for the Windows shell namespace that WindowWrapper walks (SHGetDesktopFolder,
// SHGetSpecialFolderLocation, SHGetFileInfo, ILCombine, SHGetPathFromIDList, IShellFolder,
// IEnumIDList). The namespace is the file system below a root folder: the SHELL_NAMESPACE_ROOT
// setting (environment variable), the user's home by default; the desktop is that folder. An item-id
// list is a CoTaskMem block holding the item's path below the root as UTF-16 text. The folder and
// enumerator objects are COM objects (a vtable of managed callbacks), so WindowWrapper can release
// them with Marshal.ReleaseComObject as it would on Windows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace NativeApi
{
    public static class NativeMethods
    {
        [Flags]
        public enum SHGFI : uint
        {
            SHGFI_SMALLICON = 0x1,
            SHGFI_PIDL = 0x8,
            SHGFI_DISPLAYNAME = 0x200,
            SHGFI_SYSICONINDEX = 0x4000
        }

        public enum CSIDL
        {
            CSIDL_DESKTOP = 0
        }

        public enum SHCONTF
        {
            SHCONTF_FOLDERS = 0x20
        }

        [Flags]
        public enum SFGAO : uint
        {
            SFGAO_FOLDER = 0x20000000,
            SFGAO_HASSUBFOLDER = 0x80000000
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        public static Guid IID_IShellFolder = new Guid("000214E6-0000-0000-C000-000000000046");

        [ComImport, Guid("000214E6-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IShellFolder
        {
            /// <summary>Enumerates the folder's subfolders.</summary>
            [PreserveSig]
            uint EnumObjects(IntPtr owner, SHCONTF flags, out IEnumIDList enumerator);

            /// <summary>Binds to a subfolder, by its item id relative to this folder.</summary>
            [PreserveSig]
            uint BindToObject(IntPtr pidl, IntPtr bindContext, ref Guid riid, out IShellFolder folder);

            /// <summary>The attributes of the item whose id list was combined last.</summary>
            [PreserveSig]
            uint GetAttributesOf(uint count, out IntPtr item, out SFGAO attributes);
        }

        [ComImport, Guid("000214F2-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IEnumIDList
        {
            [PreserveSig]
            uint Next(uint count, out IntPtr item, out int fetched);
        }

        #region shell functions

        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("SHELL_NAMESPACE_ROOT");
                if (string.IsNullOrEmpty(root))
                    root = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                return Path.GetFullPath(root);
            }
        }

        [ThreadStatic]
        private static IntPtr lastCombined;

        public static int SHGetDesktopFolder(ref IShellFolder desktop)
        {
            desktop = (IShellFolder)Marshal.GetObjectForIUnknown(ComObjects.NewFolder(Root));
            return 0;
        }

        /// <summary>SHGetSpecialFolderLocation: the desktop's (empty) item-id list.</summary>
        public static int SHGetSpecialFolderLocation(IntPtr owner, CSIDL folder, ref IntPtr pidl)
        {
            pidl = NewPidl("");
            return 0;
        }

        /// <summary>SHGetFileInfo with SHGFI_PIDL: the item's display name and icon index.</summary>
        public static IntPtr SHGetFileInfo(IntPtr pidl, uint attributes, out SHFILEINFO info, uint size, SHGFI flags)
        {
            string relative = ReadPidl(pidl);
            info = new SHFILEINFO();
            info.szDisplayName = relative.Length == 0 ? Path.GetFileName(Root.TrimEnd('/')) : Path.GetFileName(relative);
            info.iIcon = 0;
            return new IntPtr(1);
        }

        public static IntPtr ILCombine(IntPtr parent, IntPtr child)
        {
            string first = ReadPidl(parent);
            string second = ReadPidl(child);
            lastCombined = NewPidl(first.Length == 0 ? second : first + "/" + second);
            return lastCombined;
        }

        public static bool SHGetPathFromIDList(IntPtr pidl, StringBuilder path)
        {
            string relative = ReadPidl(pidl);
            path.Append(relative.Length == 0 ? Root : Path.Combine(Root, relative));
            return true;
        }

        internal static IntPtr NewPidl(string relative)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(relative + "\0");
            IntPtr block = Marshal.AllocCoTaskMem(bytes.Length);
            Marshal.Copy(bytes, 0, block, bytes.Length);
            return block;
        }

        internal static string ReadPidl(IntPtr pidl)
        {
            return pidl == IntPtr.Zero ? "" : Marshal.PtrToStringUni(pidl);
        }

        internal static IntPtr LastCombined
        {
            get { return lastCombined; }
        }

        #endregion
    }

    /// <summary>The folder and enumerator objects: unmanaged objects whose vtables call back into managed code.</summary>
    internal static class ComObjects
    {
        private delegate int QueryInterfaceFn(IntPtr self, ref Guid iid, out IntPtr result);
        private delegate uint RefFn(IntPtr self);
        private delegate uint EnumObjectsFn(IntPtr self, IntPtr owner, int flags, out IntPtr enumerator);
        private delegate uint BindToObjectFn(IntPtr self, IntPtr pidl, IntPtr bindContext, ref Guid riid, out IntPtr folder);
        private delegate uint GetAttributesOfFn(IntPtr self, uint count, out IntPtr item, out uint attributes);
        private delegate uint NextFn(IntPtr self, uint count, out IntPtr item, out int fetched);

        private static readonly object sync = new object();
        private static readonly List<Delegate> callbacks = new List<Delegate>();
        private static readonly Dictionary<IntPtr, string> folders = new Dictionary<IntPtr, string>();
        private static readonly Dictionary<IntPtr, Queue<string>> enumerators = new Dictionary<IntPtr, Queue<string>>();
        private static IntPtr folderTable, enumeratorTable;

        private static IntPtr Table(params Delegate[] methods)
        {
            Delegate[] all = new Delegate[] { (QueryInterfaceFn)QueryInterface, (RefFn)(self => 1), (RefFn)(self => 1) }.Concat(methods).ToArray();
            callbacks.AddRange(all);
            IntPtr table = Marshal.AllocHGlobal(IntPtr.Size * all.Length);
            for (int i = 0; i < all.Length; i++)
                Marshal.WriteIntPtr(table, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(all[i]));
            return table;
        }

        private static IntPtr NewObject(IntPtr table)
        {
            IntPtr self = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(self, table);
            return self;
        }

        public static IntPtr NewFolder(string path)
        {
            lock (sync)
            {
                if (folderTable == IntPtr.Zero)
                    folderTable = Table((EnumObjectsFn)EnumObjects, (BindToObjectFn)BindToObject, (GetAttributesOfFn)GetAttributesOf);
                IntPtr self = NewObject(folderTable);
                folders[self] = path;
                return self;
            }
        }

        private static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr result)
        {
            result = self;
            return 0;
        }

        private static string FolderOf(IntPtr self)
        {
            lock (sync)
                return folders[self];
        }

        private static string[] SubFolders(string path)
        {
            try
            {
                return Directory.GetDirectories(path).Select(Path.GetFileName).Where(n => !n.StartsWith(".")).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        private static uint EnumObjects(IntPtr self, IntPtr owner, int flags, out IntPtr enumerator)
        {
            lock (sync)
            {
                if (enumeratorTable == IntPtr.Zero)
                    enumeratorTable = Table((NextFn)Next);
                enumerator = NewObject(enumeratorTable);
                enumerators[enumerator] = new Queue<string>(SubFolders(folders[self]));
            }
            return 0;
        }

        private static uint BindToObject(IntPtr self, IntPtr pidl, IntPtr bindContext, ref Guid riid, out IntPtr folder)
        {
            folder = NewFolder(Path.Combine(FolderOf(self), NativeMethods.ReadPidl(pidl)));
            return 0;
        }

        private static uint GetAttributesOf(IntPtr self, uint count, out IntPtr item, out uint attributes)
        {
            item = NativeMethods.LastCombined;
            string path = Path.Combine(NativeMethods.Root, NativeMethods.ReadPidl(item));
            attributes = 0;
            if (Directory.Exists(path))
            {
                attributes |= (uint)NativeMethods.SFGAO.SFGAO_FOLDER;
                if (SubFolders(path).Length > 0)
                    attributes |= (uint)NativeMethods.SFGAO.SFGAO_HASSUBFOLDER;
            }
            return 0;
        }

        private static uint Next(IntPtr self, uint count, out IntPtr item, out int fetched)
        {
            lock (sync)
            {
                Queue<string> names = enumerators[self];
                if (names.Count == 0)
                {
                    item = IntPtr.Zero;
                    fetched = 0;
                    return 1;
                }
                item = NativeMethods.NewPidl(names.Dequeue());
                fetched = 1;
                return 0;
            }
        }
    }
}
