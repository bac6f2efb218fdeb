using Microsoft.Win32;

namespace Common
{
    /// <summary>
    /// Opens and writes registry keys by the root's name.
    /// </summary>
    public static class OperateReg
    {
        public enum RegType
        {
            LocalMachine,
            HKEY_LOCAL_MACHINE,
            HKEY_CLASSES_ROOT,
            HKEY_LOCAL_MACHINE_SYSTEM
        }

        private static RegistryKey GetRoot(RegType type)
        {
            return type == RegType.HKEY_CLASSES_ROOT ? Registry.ClassesRoot : Registry.LocalMachine;
        }

        /// <summary>The key opened for writing, or null when it doesn't exist.</summary>
        public static RegistryKey GetRegKey(RegType type, string subKeyPath)
        {
            return GetRoot(type).OpenSubKey(subKeyPath, true);
        }

        /// <summary>The key opened for reading, or null when it doesn't exist.</summary>
        public static RegistryKey GetRegKeyReadOnly(RegType type, string subKeyPath)
        {
            return GetRoot(type).OpenSubKey(subKeyPath, false);
        }

        /// <summary>Writes the value into an existing key; false when the key doesn't exist.</summary>
        public static bool SetValue(RegType type, string keyPath, string valueName, RegistryValueKind kind, object value)
        {
            using (RegistryKey key = GetRegKey(type, keyPath))
            {
                if (key == null)
                    return false;
                key.SetValue(valueName, value, kind);
                return true;
            }
        }
    }
}
