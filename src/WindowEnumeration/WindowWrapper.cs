namespace WindowEnumeration
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Text;
    using NativeApi;

    /// <summary>
    /// One node of the shell folder tree. The desktop folder is static and shared by every node.
    /// Each node owns its own item-id list and bound folder.
    /// </summary>
    internal class WindowWrapper
    {
        /// <summary>
        /// This is set only by the first parameterless construction. Until then, the three-argument
        /// constructor leaves every field at its default.
        /// </summary>
        private static bool initialized;
        private static NativeMethods.IShellFolder desktopFolder;
        private string displayName = "";
        private int iconIndex = -1;
        private NativeMethods.IShellFolder shellFolder = null;
        private IntPtr handle = IntPtr.Zero;
        private bool isContainer = false;
        private bool hasChildren = false;
        private string path = "";
        private int level = 0;

        public WindowWrapper()
        {
            int num;
            NativeMethods.SHFILEINFO info;
            // Only the first parameterless instance is filled in. Any later one keeps an empty
            // name, icon -1 and no container flag.
            if (!initialized)
            {
                num = NativeMethods.SHGetDesktopFolder(ref desktopFolder);
                if (num != 0)
                {
                    // A nonzero HRESULT becomes an exception. Because initialized is still false,
                    // the next construction tries again.
                    Marshal.ThrowExceptionForHR(num);
                }
                // The returned item-id list is released with FreeCoTaskMem in the finalizer.
                num = NativeMethods.SHGetSpecialFolderLocation(IntPtr.Zero, NativeMethods.CSIDL.CSIDL_DESKTOP, ref this.handle);
                if (num != 0)
                {
                    Marshal.ThrowExceptionForHR(num);
                }
                info = new NativeMethods.SHFILEINFO();
                // With SHGFI_PIDL, the first argument is taken as an item-id list rather than a
                // path string.
                NativeMethods.SHGetFileInfo(this.handle, 0, out info, (uint) Marshal.SizeOf(info), NativeMethods.SHGFI.SHGFI_SYSICONINDEX | NativeMethods.SHGFI.SHGFI_DISPLAYNAME | NativeMethods.SHGFI.SHGFI_PIDL | NativeMethods.SHGFI.SHGFI_SMALLICON);
                this.SetDisplayName(info.szDisplayName);
                this.SetIconIndex(info.iIcon);
                // The desktop is marked as a container with subfolders without asking for its
                // attributes.
                this.SetIsContainer(true);
                this.SetHasChildren(true);
                // ReadPath reads from this.handle, so this call must come after the handle is set.
                this.SetPath(this.ReadPath());
                this.shellFolder = this.GetDesktopFolder();
                // This is set last, so a throw above leaves the static state retryable.
                initialized = true;
            }
        }

        public WindowWrapper(NativeMethods.IShellFolder parentFolder, IntPtr childHandle, WindowWrapper parent)
        {
            NativeMethods.SFGAO flags;
            NativeMethods.SHFILEINFO info;
            NativeMethods.SHGFI infoFlags;
            uint num;
            if (initialized)
            {
                this.handle = NativeMethods.ILCombine(parent.GetHandle(), childHandle);
                flags = NativeMethods.SFGAO.SFGAO_FOLDER | NativeMethods.SFGAO.SFGAO_HASSUBFOLDER;
                parentFolder.GetAttributesOf(1, out this.handle, out flags);
                // Any nonzero masked bit gives true.
                this.SetIsContainer(Convert.ToBoolean((int) (flags & NativeMethods.SFGAO.SFGAO_FOLDER)));
                this.SetHasChildren(Convert.ToBoolean((int) (flags & NativeMethods.SFGAO.SFGAO_HASSUBFOLDER)));
                info = new NativeMethods.SHFILEINFO();
                infoFlags = NativeMethods.SHGFI.SHGFI_SYSICONINDEX | NativeMethods.SHGFI.SHGFI_DISPLAYNAME | NativeMethods.SHGFI.SHGFI_PIDL | NativeMethods.SHGFI.SHGFI_SMALLICON;
                NativeMethods.SHGetFileInfo(this.handle, 0, out info, (uint) Marshal.SizeOf(info), infoFlags);
                this.SetDisplayName(info.szDisplayName);
                this.SetIconIndex(info.iIcon);
                this.SetPath(this.ReadPath());
                // Only containers get a bound folder. Other nodes keep null, which GetChildren
                // never reaches because it returns first.
                if (this.IsContainer())
                {
                    // childHandle is bound through the parent's folder, so the parent must itself
                    // be a container.
                    num = parent.GetShellFolder().BindToObject(childHandle, IntPtr.Zero, ref NativeMethods.IID_IShellFolder, out this.shellFolder);
                    if (num != 0)
                    {
                        Marshal.ThrowExceptionForHR((int) num);
                    }
                }
            }
        }

        ~WindowWrapper()
        {
            // The first node's folder is the shared desktop folder, which the other nodes still use.
            if (this.shellFolder != null && this.shellFolder != desktopFolder)
            {
                Marshal.ReleaseComObject(this.shellFolder);
            }
            if (!this.handle.Equals(IntPtr.Zero))
            {
                // The item-id list must come from the COM task allocator for this call to be valid.
                Marshal.FreeCoTaskMem(this.handle);
            }
            GC.SuppressFinalize(this);
        }

        public string ReadPath()
        {
            // The buffer holds 256 characters (0x100).
            StringBuilder buffer = new StringBuilder(0x100);
            NativeMethods.SHGetPathFromIDList(this.handle, buffer);
            return buffer.ToString();
        }

        public ArrayList GetChildren()
        {
            NativeMethods.IEnumIDList enumerator = null;
            uint num;
            IntPtr ptr = IntPtr.Zero;
            int fetched;
            // Callers must tell null (not a container) apart from an empty list (a container with
            // no subfolders).
            if (!this.IsContainer())
            {
                return null;
            }
            ArrayList list = new ArrayList();
            // Any exception is swallowed. The nodes collected before it are still returned, and the
            // item and the enumerator in hand are released.
            try
            {
                enumerator = null;
                // SHCONTF_FOLDERS limits the listing to folders; files are never added.
                num = this.GetShellFolder().EnumObjects(IntPtr.Zero, NativeMethods.SHCONTF.SHCONTF_FOLDERS, out enumerator);
                if (num != 0)
                {
                    Marshal.ThrowExceptionForHR((int) num);
                }
                ptr = IntPtr.Zero;
                fetched = 0;
                enumerator.Next(1, out ptr, out fetched);
                while (!ptr.Equals(IntPtr.Zero) && (fetched == 1))
                {
                    // The node is built before ptr is freed, because the constructor reads the
                    // pointer.
                    list.Add(new WindowWrapper(desktopFolder, ptr, this));
                    Marshal.FreeCoTaskMem(ptr);
                    // This reset means a fetch that returns nothing ends the loop instead of
                    // reusing the freed pointer.
                    ptr = IntPtr.Zero;
                    fetched = 0;
                    enumerator.Next(1, out ptr, out fetched);
                }
                if (enumerator != null)
                {
                    Marshal.ReleaseComObject(enumerator);
                }
            }
            catch
            {
                if (!ptr.Equals(IntPtr.Zero))
                {
                    Marshal.FreeCoTaskMem(ptr);
                }
                if (enumerator != null)
                {
                    Marshal.ReleaseComObject(enumerator);
                }
            }
            return list;
        }

        public string GetDisplayName()
        {
            return this.displayName;
        }

        public void SetDisplayName(string value)
        {
            this.displayName = value;
        }

        public int GetIconIndex() => 
            this.iconIndex;

        public void SetIconIndex(int value)
        {
            this.iconIndex = value;
        }

        public NativeMethods.IShellFolder GetDesktopFolder() => 
            desktopFolder;

        public NativeMethods.IShellFolder GetShellFolder() => 
            this.shellFolder;

        public IntPtr GetHandle() => 
            this.handle;

        public bool IsContainer() => 
            this.isContainer;

        public void SetIsContainer(bool value)
        {
            this.isContainer = value;
        }

        public bool HasChildren() => 
            this.hasChildren;

        public void SetHasChildren(bool value)
        {
            this.hasChildren = value;
        }

        public string GetPath() => 
            this.path;

        public void SetPath(string value)
        {
            this.path = value;
        }

        public int GetLevel() => 
            this.level;

        public void SetLevel(int value)
        {
            this.level = value;
        }
    }
}
