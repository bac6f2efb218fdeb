// Stand-in for the Windows Service Control Manager (System.ServiceProcess.ServiceController), which
// Mono does not implement on Linux. The services are the keys under
// HKLM\SYSTEM\CurrentControlSet\Services that have an ImagePath and are Win32 services (a Type with
// the bit 0x10 or 0x20, or no Type; drivers are left out, as Windows' GetServices does). Each
// service's state is kept for the life of the process: it starts as Running when its Start value is
// 0, 1 or 2 (boot, system, automatic) and Stopped otherwise. Start and Stop throw
// InvalidOperationException, as Windows does, when the service is missing, disabled (Start 4) or
// already in the wanted state.
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController : IDisposable
    {
        private const string ServicesKey = @"SYSTEM\CurrentControlSet\Services";
        private static readonly Dictionary<string, ServiceControllerStatus> states = new Dictionary<string, ServiceControllerStatus>(StringComparer.OrdinalIgnoreCase);

        private readonly string serviceName;

        public ServiceController(string name)
        {
            serviceName = name;
        }

        public string ServiceName
        {
            get { return serviceName; }
        }

        public string DisplayName
        {
            get
            {
                using (RegistryKey key = OpenKey())
                {
                    object value = key.GetValue("DisplayName");
                    return value == null ? serviceName : value.ToString();
                }
            }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                lock (states)
                {
                    ServiceControllerStatus status;
                    if (!states.TryGetValue(serviceName, out status))
                    {
                        using (RegistryKey key = OpenKey())
                        {
                            status = Convert.ToInt32(key.GetValue("Start", 3)) <= 2 ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
                        }
                        states[serviceName] = status;
                    }
                    return status;
                }
            }
        }

        public static ServiceController[] GetServices()
        {
            List<ServiceController> result = new List<ServiceController>();
            using (RegistryKey services = Registry.LocalMachine.OpenSubKey(ServicesKey))
            {
                if (services == null)
                    return result.ToArray();
                foreach (string name in services.GetSubKeyNames())
                {
                    using (RegistryKey key = services.OpenSubKey(name))
                    {
                        // Win32 services only (Type bits 0x10, 0x20): drivers (1, 2) are not services.
                        if (key != null && key.GetValue("ImagePath") != null && (Convert.ToInt32(key.GetValue("Type", 0x10)) & 0x30) != 0)
                            result.Add(new ServiceController(name));
                    }
                }
            }
            return result.ToArray();
        }

        public void Start()
        {
            lock (states)
            {
                if (Status == ServiceControllerStatus.Running)
                    throw new InvalidOperationException("An instance of the service " + serviceName + " is already running.");
                using (RegistryKey key = OpenKey())
                {
                    if (Convert.ToInt32(key.GetValue("Start", 3)) == 4)
                        throw new InvalidOperationException("Cannot start service " + serviceName + " on computer '.'. The service cannot be started because it is disabled.");
                }
                states[serviceName] = ServiceControllerStatus.Running;
            }
        }

        public void Stop()
        {
            lock (states)
            {
                if (Status == ServiceControllerStatus.Stopped)
                    throw new InvalidOperationException("Cannot stop " + serviceName + " service on computer '.'. The service has not been started.");
                states[serviceName] = ServiceControllerStatus.Stopped;
            }
        }

        public void Dispose()
        {
        }

        private RegistryKey OpenKey()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(ServicesKey + "\\" + serviceName);
            if (key == null || key.GetValue("ImagePath") == null)
                throw new InvalidOperationException("Service " + serviceName + " was not found on computer '.'.");
            return key;
        }
    }
}
