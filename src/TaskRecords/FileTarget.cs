namespace TaskRecords
{
    /// <summary>
    /// A scheduled task as the task list reads it: its path or name, and a flag (for the Task
    /// Scheduler's tasks: whether the task is disabled).
    /// </summary>
    public class FileTarget
    {
        public string FilePath { get; set; }

        public bool IsSystemTarget { get; set; }
    }
}
