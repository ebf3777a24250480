// Stand-in for the Windows service manager (System.ServiceProcess), which Mono does not implement
// on Linux. A service is a file in the folder named by the environment variable SERVICE_MANAGER_DIR:
// its name is the service name and its text is the shell command that runs the service. Start runs
// that command in the background in a process group of its own and keeps its process id under
// .run/; Stop ends the group; Status is Running while that process lives.
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController
    {
        readonly string commandFile;

        ServiceController(string commandFile)
        {
            this.commandFile = commandFile;
        }

        static string Folder
        {
            get { return Environment.GetEnvironmentVariable("SERVICE_MANAGER_DIR"); }
        }

        public static ServiceController[] GetServices()
        {
            if (string.IsNullOrEmpty(Folder) || !Directory.Exists(Folder))
                return new ServiceController[0];
            string[] files = Directory.GetFiles(Folder);
            ServiceController[] services = new ServiceController[files.Length];
            for (int i = 0; i < files.Length; i++)
                services[i] = new ServiceController(files[i]);
            return services;
        }

        public string ServiceName
        {
            get { return Path.GetFileName(commandFile); }
        }

        string PidFile
        {
            get { return Path.Combine(Path.Combine(Folder, ".run"), ServiceName); }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                int pid;
                if (!File.Exists(PidFile) || !int.TryParse(File.ReadAllText(PidFile).Trim(), out pid))
                    return ServiceControllerStatus.Stopped;
                string stat = "/proc/" + pid + "/stat";
                if (!File.Exists(stat))
                    return ServiceControllerStatus.Stopped;
                // The third field of /proc/<pid>/stat is the state; Z is a process that has ended.
                string text = File.ReadAllText(stat);
                return text[text.LastIndexOf(')') + 2] == 'Z' ? ServiceControllerStatus.Stopped : ServiceControllerStatus.Running;
            }
        }

        /// <summary>
        /// Status is read afresh on every call, so there is nothing kept to refresh.
        /// </summary>
        public void Refresh()
        {
        }

        public void Start()
        {
            if (Status == ServiceControllerStatus.Running)
                throw new InvalidOperationException("Service " + ServiceName + " is already running.");
            ProcessStartInfo start = new ProcessStartInfo("setsid", "/bin/sh \"" + commandFile + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            Process process = Process.Start(start);
            Directory.CreateDirectory(Path.GetDirectoryName(PidFile));
            File.WriteAllText(PidFile, process.Id.ToString());
        }

        public void Stop()
        {
            if (Status != ServiceControllerStatus.Running)
                throw new InvalidOperationException("Service " + ServiceName + " is not running.");
            Process.Start("kill", "-TERM -- -" + File.ReadAllText(PidFile).Trim()).WaitForExit();
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("Service " + ServiceName + " did not reach " + desiredStatus + ".");
                Thread.Sleep(100);
            }
        }
    }
}
