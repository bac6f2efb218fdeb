namespace WindowEnumeration
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using NativeApi;

    /// <summary>
    /// One node of the shell folder tree. The root object is static and shared by every node. Each
    /// node owns its own handle and bound object.
    /// </summary>
    internal class WindowWrapper
    {
        /// <summary>
        /// This is set only by the first parameterless construction. Until then, the three-argument
        /// constructor leaves every field at its default.
        /// </summary>
        private static bool initialized;
        private static NativeMethods.IAccessibleObject rootObject;
        private string displayName = "";
        private int iconIndex = -1;
        private NativeMethods.IAccessibleObject accessibleObject = null;
        private IntPtr handle = IntPtr.Zero;
        private bool isContainer = false;
        private bool hasChildren = false;
        private string path = "";
        private int level = 0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static WindowWrapper()
        {
            initialized = false;
            rootObject = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WindowWrapper()
        {
            int num;
            NativeMethods.NativeHandleInfo info;
            // Only the first parameterless instance is filled in. Any later one keeps an empty
            // name, icon -1 and no container flag.
            if (!initialized)
            {
                num = NativeMethods.Pv0r5DrE9(ref rootObject);
                if (num != 0)
                {
                    // A nonzero HRESULT becomes an exception. Because initialized is still false,
                    // the next construction tries again.
                    Marshal.ThrowExceptionForHR(num);
                }
                // The returned handle is released with FreeCoTaskMem in the finalizer.
                num = NativeMethods.q6xLQlTSB(IntPtr.Zero, NativeMethods.CreateFlags.CSIDL_DESKTOP, ref this.handle);
                if (num != 0)
                {
                    Marshal.ThrowExceptionForHR(num);
                }
                info = new NativeMethods.NativeHandleInfo();
                // With SHGFI_PIDL, the first argument is taken as an item handle rather than a
                // path string.
                NativeMethods.ONVltF40G(this.handle, 0, out info, (uint) Marshal.SizeOf(info), NativeMethods.AccessFlags.SHGFI_SYSICONINDEX | NativeMethods.AccessFlags.SHGFI_DISPLAYNAME | NativeMethods.AccessFlags.SHGFI_PIDL | NativeMethods.AccessFlags.SHGFI_SMALLICON);
                this.SetDisplayName(info.ONVltF40G);
                this.SetIconIndex(info.Pv0r5DrE9);
                // The desktop is marked as a container with subfolders without asking for its
                // attributes.
                this.SetIsContainer(true);
                this.SetHasChildren(true);
                // ReadText reads from this.handle, so this call must come after the handle is set.
                this.SetPath(this.ReadText());
                this.accessibleObject = this.GetRootObject();
                // This is set last, so a throw above leaves the static state retryable.
                initialized = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WindowWrapper(NativeMethods.IAccessibleObject parentObject, IntPtr childHandle, WindowWrapper parent)
        {
            NativeMethods.WindowFlags flags;
            NativeMethods.NativeHandleInfo info;
            NativeMethods.AccessFlags infoFlags;
            uint num;
            if (initialized)
            {
                this.handle = NativeMethods.vvjQbqB6L(parent.GetHandle(), childHandle);
                flags = NativeMethods.WindowFlags.SFGAO_FOLDER | NativeMethods.WindowFlags.SFGAO_HASSUBFOLDER;
                parentObject.jiP69wgCVE(1, out this.handle, out flags);
                // Any nonzero masked bit gives true.
                this.SetIsContainer(Convert.ToBoolean((int) (flags & NativeMethods.WindowFlags.SFGAO_FOLDER)));
                this.SetHasChildren(Convert.ToBoolean((int) (flags & NativeMethods.WindowFlags.SFGAO_HASSUBFOLDER)));
                info = new NativeMethods.NativeHandleInfo();
                infoFlags = NativeMethods.AccessFlags.SHGFI_SYSICONINDEX | NativeMethods.AccessFlags.SHGFI_DISPLAYNAME | NativeMethods.AccessFlags.SHGFI_PIDL | NativeMethods.AccessFlags.SHGFI_SMALLICON;
                NativeMethods.ONVltF40G(this.handle, 0, out info, (uint) Marshal.SizeOf(info), infoFlags);
                this.SetDisplayName(info.ONVltF40G);
                this.SetIconIndex(info.Pv0r5DrE9);
                this.SetPath(this.ReadText());
                // Only containers get a bound object. Other nodes keep null, which GetChildren
                // never reaches because it returns first.
                if (this.IsContainer())
                {
                    // childHandle is bound through the parent's object, so the parent must itself
                    // be a container.
                    num = parent.GetAccessibleObject().GDF6tm6n1l(childHandle, IntPtr.Zero, ref NativeMethods.ca, out this.accessibleObject);
                    if (num != 0)
                    {
                        Marshal.ThrowExceptionForHR((int) num);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~WindowWrapper()
        {
            // The first node's object is the shared root, which the other nodes still use.
            if (this.accessibleObject != null && this.accessibleObject != rootObject)
            {
                Marshal.ReleaseComObject(this.accessibleObject);
            }
            if (!this.handle.Equals(IntPtr.Zero))
            {
                // The handle must come from the COM task allocator for this call to be valid.
                Marshal.FreeCoTaskMem(this.handle);
            }
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadText()
        {
            // The buffer holds 256 characters (0x100).
            StringBuilder buffer = new StringBuilder(0x100);
            NativeMethods.dwYadaijw(this.handle, buffer);
            string str = buffer.ToString();
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayList GetChildren()
        {
            NativeMethods.IChildEnumerator enumerator = null;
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
                num = this.GetAccessibleObject().HRv6p29DUY(IntPtr.Zero, NativeMethods.GuagRruDbyYNM2i6I1.SHCONTF_FOLDERS, out enumerator);
                if (num != 0)
                {
                    Marshal.ThrowExceptionForHR((int) num);
                }
                ptr = IntPtr.Zero;
                fetched = 0;
                enumerator.mep6RJonxx(1, out ptr, out fetched);
                while (!ptr.Equals(IntPtr.Zero) && (fetched == 1))
                {
                    // The node is built before ptr is freed, because the constructor reads the
                    // pointer.
                    list.Add(new WindowWrapper(rootObject, ptr, this));
                    Marshal.FreeCoTaskMem(ptr);
                    // This reset means a fetch that returns nothing ends the loop instead of
                    // reusing the freed pointer.
                    ptr = IntPtr.Zero;
                    fetched = 0;
                    enumerator.mep6RJonxx(1, out ptr, out fetched);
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

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public string GetDisplayName()
        {
            return this.displayName;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public void SetDisplayName(string value)
        {
            this.displayName = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public int GetIconIndex() => 
            this.iconIndex;

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public void SetIconIndex(int value)
        {
            this.iconIndex = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public NativeMethods.IAccessibleObject GetRootObject() => 
            rootObject;

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public NativeMethods.IAccessibleObject GetAccessibleObject() => 
            this.accessibleObject;

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public IntPtr GetHandle() => 
            this.handle;

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public bool IsContainer() => 
            this.isContainer;

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public void SetIsContainer(bool value)
        {
            this.isContainer = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public bool HasChildren() => 
            this.hasChildren;

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public void SetHasChildren(bool value)
        {
            this.hasChildren = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public string GetPath() => 
            this.path;

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public void SetPath(string value)
        {
            this.path = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public int GetLevel() => 
            this.level;

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public void SetLevel(int value)
        {
            this.level = value;
        }
    }
}
