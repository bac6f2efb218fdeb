// Stand-in for the obfuscator's string decoder (Patching.ProcessMemoryPatcher). Its encoded table is not
// among the sources, so it decodes nothing: each offset gives a placeholder made from it, never plain text.
namespace Patching
{
    public static class ProcessMemoryPatcher
    {
        public static string DecryptStringAt(int offset)
        {
            return "#PM" + offset;
        }
    }
}
