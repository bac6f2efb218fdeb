namespace TaskRecords
{
    /// <summary>
    /// A scheduled task as the task list reads it: its name, and whether it is disabled.
    /// </summary>
    public class FileTarget
    {
        public string TaskName { get; set; }

        public bool IsDisabled { get; set; }
    }
}
