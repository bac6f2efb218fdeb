using System.Collections.Generic;

namespace RegScanner
{
    /// <summary>
    /// The entries of one section that the user chose to clean.
    /// </summary>
    public class BadRegistryKey
    {
        public class Entry
        {
            /// <summary>Scanner.DeleteKey or Scanner.DeleteValue.</summary>
            public string Action;
            /// <summary>The key's full path, root name first.</summary>
            public string Key;
            public string ValueName;
            public string Value;
            public string Description;
        }

        public readonly List<Entry> Entries = new List<Entry>();

        public void Add(string action, string key, string valueName, string value, string description)
        {
            Entries.Add(new Entry { Action = action, Key = key, ValueName = valueName, Value = value, Description = description });
        }
    }
}
