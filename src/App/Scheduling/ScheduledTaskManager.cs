using System.Collections.Generic;
using Common;

namespace App.Scheduling
{
    internal class ScheduledTaskManager
    {
        internal List<TaskRecords.FileTarget> ListTasks()
        {
            List<TaskRecords.FileTarget> result;
            if (!CMM.IsVista)
            {
                result = null;
            }
            else
            {
                TaskScheduler.TaskSchedulerClass tsc = new TaskScheduler.TaskSchedulerClass();
                // Null arguments connect to the local machine as the current user.
                tsc.Connect(null, null, null, null);
                TaskScheduler.ITaskFolder tf = tsc.GetFolder(MemoryAccess.MemoryPatcher.DecryptResourceString(6904));
                List<TaskRecords.FileTarget> list = null;
                try
                {
                    // Flag 1 is TASK_ENUM_HIDDEN, so hidden tasks are listed too.
                    TaskScheduler.IRegisteredTaskCollection tasks = tf.GetTasks(1);
                    if (tasks.Count > 0)
                    {
                        list = new List<TaskRecords.FileTarget>();
                        foreach (TaskScheduler.IRegisteredTask task in tasks)
                        {
                            TaskRecords.FileTarget target = new TaskRecords.FileTarget();
                            target.TaskName = task.Name;
                            target.IsDisabled = (task.State == TaskScheduler._TASK_STATE.TASK_STATE_DISABLED);
                            list.Add(target);
                        }
                    }
                }
                catch
                {
                }
                // Null when the folder is empty, and null or a partial list if enumeration throws.
                // Connect and GetFolder errors still reach the caller.
                result = list;
            }
            return result;
        }

        internal bool SetTaskEnabled(string taskname, bool enable)
        {
            bool result = false;
            TaskScheduler.TaskSchedulerClass tsc = new TaskScheduler.TaskSchedulerClass();
            tsc.Connect(null, null, null, null);
            TaskScheduler.ITaskFolder tf = tsc.GetFolder(MemoryAccess.MemoryPatcher.DecryptResourceString(6910));
            // False if the task is missing or cannot be changed.
            try
            {
                TaskScheduler.IRegisteredTask task = tf.GetTask(taskname);
                task.Enabled = enable;
                result = true;
            }
            catch
            {
            }
            return result;
        }
    }
}
