using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Common;

namespace App.Scheduling
{
    internal class ScheduledTaskManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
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
                    TaskScheduler.IRegisteredTaskCollection task_c = tf.GetTasks(1);
                    if (task_c.Count > 0)
                    {
                        list = new List<TaskRecords.FileTarget>();
                        foreach (object o in task_c)
                        {
                            TaskScheduler.IRegisteredTask task = (TaskScheduler.IRegisteredTask)o;
                            TaskRecords.FileTarget folder = new TaskRecords.FileTarget();
                            folder.FilePath = task.Name;
                            // IsSystemTarget carries whether the task is disabled, not whether it
                            // belongs to the system.
                            folder.IsSystemTarget = (task.State == TaskScheduler._TASK_STATE.TASK_STATE_DISABLED);
                            list.Add(folder);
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

        [MethodImpl(MethodImplOptions.NoInlining)]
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
