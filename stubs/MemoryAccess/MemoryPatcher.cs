// Stand-in for the obfuscator's string decoder (MemoryAccess.MemoryPatcher). Its encoded table is not
// among the sources, so it decodes nothing: each id gives a placeholder made from the id, never plain text.
namespace MemoryAccess
{
    public static class MemoryPatcher
    {
        public static string DecryptResourceString(int id)
        {
            return "#MP" + id;
        }
    }
}
