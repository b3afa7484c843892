using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;

namespace Unattended
{
    /// <summary>
    /// Unattended.exe: the station server as a service. Manager's service menu runs it with -start, -stop,
    /// -restart, -install or -uninstall; with no switch the service host runs it.
    /// </summary>
    static class Program
    {
        static string LockFile
        {
            get { return Path.Combine(Path.GetTempPath(), UnattendedService.Name + ".lock"); }
        }

        static int Main(string[] args)
        {
            string exe = Assembly.GetEntryAssembly().Location;
            switch (args.Length > 0 ? args[0].ToLowerInvariant() : string.Empty)
            {
                case "-start":
                    return Start(exe);
                case "-stop":
                    return Stop();
                case "-restart":
                    Stop();
                    return Start(exe);
                case "-install":
                    return WindowsServiceManager.ServiceManager.Install(UnattendedService.Name, exe);
                case "-uninstall":
                    return WindowsServiceManager.ServiceManager.Uninstall(UnattendedService.Name);
                default:
                    ServiceBase.Run(new UnattendedService());
                    return 0;
            }
        }

        /// <summary>Runs this program under Mono's service host, which keeps its process id in the lock file
        /// and does not start a second copy while the first holds it.</summary>
        static int Start(string exe)
        {
            if (File.Exists(LockFile) && !Running())
                File.Delete(LockFile);
            Process.Start(new ProcessStartInfo("mono-service", $"-l:\"{LockFile}\" -d:\"{Path.GetDirectoryName(exe)}\" \"{exe}\"") { UseShellExecute = false }).WaitForExit();
            return 0;
        }

        /// <summary>Whether the process the lock file names still runs; one that ended without stopping leaves the file.</summary>
        static bool Running()
        {
            try
            {
                return !Process.GetProcessById(int.Parse(File.ReadAllText(LockFile).Trim())).HasExited;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Asks the service host to end the service and waits until it has.</summary>
        static int Stop()
        {
            if (!File.Exists(LockFile))
                return 0;
            Process.Start(new ProcessStartInfo("kill", File.ReadAllText(LockFile).Trim()) { UseShellExecute = false }).WaitForExit();
            for (int i = 0; i < 100 && File.Exists(LockFile); i++)
                Thread.Sleep(100);
            return 0;
        }
    }
}
