// Stand-in for the Task Scheduler 2.0 COM library (taskschd.dll), which Mono doesn't have. The tasks are
// the task XML files (the Task Scheduler's own format) in the folders under windir\System32\Tasks: a
// folder path such as "\" or "\Microsoft\Windows" names a folder there, and a task's name is its file
// name. A task is disabled when its Settings/Enabled is false; setting Enabled writes that element back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace TaskScheduler
{
    public enum _TASK_STATE
    {
        TASK_STATE_UNKNOWN = 0,
        TASK_STATE_DISABLED = 1,
        TASK_STATE_QUEUED = 2,
        TASK_STATE_READY = 3,
        TASK_STATE_RUNNING = 4
    }

    public interface IRegisteredTask
    {
        string Name { get; }
        _TASK_STATE State { get; }
        bool Enabled { get; set; }
    }

    public interface IRegisteredTaskCollection : IEnumerable
    {
        int Count { get; }
    }

    public interface ITaskFolder
    {
        IRegisteredTaskCollection GetTasks(int flags);
        IRegisteredTask GetTask(string path);
    }

    public class TaskSchedulerClass
    {
        private bool connected;

        /// <summary>Connects to the local machine; the arguments (server, user, domain, password) are not used.</summary>
        public void Connect(object serverName, object user, object domain, object password)
        {
            connected = true;
        }

        public ITaskFolder GetFolder(string path)
        {
            if (!connected)
                throw new InvalidOperationException("The Task Scheduler is not connected.");
            string windir = (Environment.GetEnvironmentVariable("windir") ?? "").TrimEnd('\\', '/');
            string folder = Path.Combine(Path.Combine(Path.Combine(windir, "System32"), "Tasks"), (path ?? "").Replace('\\', '/').Trim('/'));
            if (!Directory.Exists(folder))
                throw new FileNotFoundException("The system cannot find the file specified. (" + path + ")", folder);
            return new TaskFolder(folder);
        }
    }

    internal class TaskFolder : ITaskFolder
    {
        private const int TASK_ENUM_HIDDEN = 1;
        private readonly string folder;

        public TaskFolder(string folder)
        {
            this.folder = folder;
        }

        public IRegisteredTaskCollection GetTasks(int flags)
        {
            List<IRegisteredTask> tasks = new List<IRegisteredTask>();
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                RegisteredTask task = new RegisteredTask(file);
                if ((flags & TASK_ENUM_HIDDEN) != 0 || !task.Hidden)
                    tasks.Add(task);
            }
            return new TaskCollection(tasks);
        }

        public IRegisteredTask GetTask(string path)
        {
            string file = Path.Combine(folder, path);
            if (!File.Exists(file))
                throw new FileNotFoundException("The system cannot find the file specified. (" + path + ")", file);
            return new RegisteredTask(file);
        }
    }

    internal class TaskCollection : IRegisteredTaskCollection
    {
        private readonly List<IRegisteredTask> tasks;

        public TaskCollection(List<IRegisteredTask> tasks)
        {
            this.tasks = tasks;
        }

        public int Count
        {
            get { return tasks.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return tasks.GetEnumerator();
        }
    }

    internal class RegisteredTask : IRegisteredTask
    {
        private const string Ns = "http://schemas.microsoft.com/windows/2004/02/mit/task";
        private readonly string file;

        public RegisteredTask(string file)
        {
            this.file = file;
        }

        public string Name
        {
            get { return Path.GetFileName(file); }
        }

        public _TASK_STATE State
        {
            get { return Enabled ? _TASK_STATE.TASK_STATE_READY : _TASK_STATE.TASK_STATE_DISABLED; }
        }

        public bool Hidden
        {
            get { return Setting(Load(), "Hidden", "false") == "true"; }
        }

        public bool Enabled
        {
            get { return Setting(Load(), "Enabled", "true") != "false"; }
            set
            {
                XmlDocument doc = Load();
                XmlElement settings = Child(doc.DocumentElement, "Settings");
                Child(settings, "Enabled").InnerText = value ? "true" : "false";
                doc.Save(file);
            }
        }

        private XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc;
        }

        private static string Setting(XmlDocument doc, string name, string missing)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("t", doc.DocumentElement.NamespaceURI);
            string prefix = doc.DocumentElement.NamespaceURI.Length > 0 ? "t:" : "";
            XmlNode node = doc.DocumentElement.SelectSingleNode(prefix + "Settings/" + prefix + name, ns);
            return node == null ? missing : node.InnerText.Trim().ToLowerInvariant();
        }

        private static XmlElement Child(XmlElement parent, string name)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node is XmlElement && node.LocalName == name)
                    return (XmlElement)node;
            }
            XmlElement added = parent.OwnerDocument.CreateElement(name, parent.NamespaceURI.Length > 0 ? parent.NamespaceURI : Ns);
            parent.AppendChild(added);
            return added;
        }
    }
}
