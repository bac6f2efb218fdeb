using System;
using System.Diagnostics;

namespace OptimizateSys
{
    /// <summary>
    /// Registers DLLs again: runs "regsvr32 /s" for each quoted path, one after another, then raises Finished.
    /// </summary>
    public class RunDosCommand
    {
        public event Action Finished;

        public void Execute(string[] args)
        {
            foreach (string arg in args)
            {
                if (arg.Trim().Length == 0)
                    continue;
                try
                {
                    ProcessStartInfo info = new ProcessStartInfo("regsvr32", "/s " + arg.Trim());
                    info.UseShellExecute = false;
                    info.CreateNoWindow = true;
                    using (Process process = Process.Start(info))
                    {
                        process.WaitForExit();
                    }
                }
                catch (Exception)
                {
                    // A DLL that can't be registered doesn't stop the others.
                }
            }
            if (Finished != null)
                Finished();
        }
    }
}
