// Stand-in for the native window call the duplicate finder makes on its folder tree's handle (on
// Windows it gives the tree the system's look). Mono draws the tree itself, so there is nothing to do.
using System;

namespace App.NativeInterop
{
    public static class NativeHandleGuard
    {
        public static int ApplyOperation(IntPtr handle)
        {
            return 0;
        }
    }
}
