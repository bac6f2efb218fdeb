using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace LanLib
{
    /// <summary>
    /// Reads the program's language file, lan\Language.xml beside the executable:
    /// &lt;Language&gt;&lt;Section name="Owner"&gt;&lt;Text key="Key"&gt;text&lt;/Text&gt;...
    /// An entry is found by the owner's name and its key; a key with no entry stands for itself.
    /// </summary>
    public static class Languager
    {
        private static Dictionary<string, Dictionary<string, string>> sections;
        private static readonly object sync = new object();

        private static string LanguageFile
        {
            get { return Path.Combine(Path.Combine(Common.CMM.GetAppStartPath, "lan"), "Language.xml"); }
        }

        private static Dictionary<string, Dictionary<string, string>> Sections
        {
            get
            {
                lock (sync)
                {
                    if (sections == null)
                        sections = Load(LanguageFile);
                    return sections;
                }
            }
        }

        private static Dictionary<string, Dictionary<string, string>> Load(string file)
        {
            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
            if (!File.Exists(file))
                return result;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement section in doc.DocumentElement.SelectNodes("Section"))
            {
                Dictionary<string, string> entries;
                string name = section.GetAttribute("name");
                if (!result.TryGetValue(name, out entries))
                    result[name] = entries = new Dictionary<string, string>();
                foreach (XmlElement text in section.SelectNodes("Text"))
                    entries[text.GetAttribute("key")] = text.InnerText;
            }
            return result;
        }

        private static bool TryGet(string ownerName, string key, out string text)
        {
            Dictionary<string, string> entries;
            text = null;
            return key != null && Sections.TryGetValue(ownerName ?? "", out entries) && entries.TryGetValue(key, out text);
        }

        public static void GetLanText(ref string text, string ownerName, string key)
        {
            string found;
            text = TryGet(ownerName, key, out found) ? found : key;
        }

        public static void GetLanText(ref string text, Control owner, string key)
        {
            GetLanText(ref text, owner.Name, key);
        }

        /// <summary>Sets the Text of the control and its children from the control's section, by their names.</summary>
        public static void GetLanTexts(Control owner)
        {
            SetTexts(owner.Name, owner);
        }

        private static void SetTexts(string ownerName, Control control)
        {
            string found;
            if (!string.IsNullOrEmpty(control.Name) && TryGet(ownerName, control.Name, out found))
                control.Text = found;
            foreach (Control child in control.Controls)
                SetTexts(ownerName, child);
        }
    }
}
