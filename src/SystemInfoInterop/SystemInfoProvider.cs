namespace SystemInfoInterop
{
    using System;
    using System.Runtime.InteropServices;

    internal class SystemInfoProvider
    {
        private static SystemInfo cachedInfo;

        public SystemInfoProvider()
        {
            // Static field: every new provider re-queries and overwrites the value all instances
            // share.
            cachedInfo = new SystemInfo();
            GetSystemInfo(ref cachedInfo);
        }

        [DllImport("kernel32.dll", EntryPoint = "GetSystemInfo")]
        private static extern void GetSystemInfo(ref SystemInfo info);

        public SystemInfo GetCachedInfo()
        {
            // Struct copy, so caller edits never touch the cached value.
            return cachedInfo;
        }

        /// <summary>
        /// The native call fills fields by position, so their order must not change. The two
        /// addresses and the processor mask are pointer-sized, the level and revision 16-bit.
        /// </summary>
        public struct SystemInfo
        {
            public uint OemId;
            public uint PageSize;
            public UIntPtr MinimumApplicationAddress;
            public UIntPtr MaximumApplicationAddress;
            public UIntPtr ActiveProcessorMask;
            public uint ProcessorCount;
            public uint ProcessorType;
            public uint AllocationGranularity;
            public ushort ProcessorLevel;
            public ushort ProcessorRevision;
        }
    }
}
