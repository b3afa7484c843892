/*
 * Windows service host. OnStart registers the VistaDB5 provider with the Devart ProviderManager
 * when it is missing, creates the data folder under the common application data folder, and builds
 * one connection string to the Unattended.vdb4 file there. It then starts the ScaleManager and the
 * StationManager on that connection string, and OnStop stops them in reverse order.
 */
using System;
using System.IO;
using System.ServiceProcess;
using Devart.Data.Universal;

namespace Unattended
{
    /// <summary>
    /// The service: the scale server and the station server on the local configuration database, the
    /// file Manager opens, with the stations' call-backs on port 8182.
    /// </summary>
    public class UnattendedService : ServiceBase
    {
        public const string Name = "UnattendedService";

        ScaleServerService.ScaleManager scalemanager;
        StationManager manager;

        public UnattendedService()
        {
            ServiceName = Name;
        }

        protected override void OnStart(string[] args)
        {
            // The check keeps the provider from being registered a second time.
            if (ProviderManager.GetProvider("VistaDB5") is null)
                ProviderManager.Register(new MyVistaDBProvider.MyVistaDBProvider());
            string data_directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZENDALIA Scales LLC", "SolleNia Unattended");
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(data_directory);
            string connectionString = string.Format("XpoProvider=VistaDB5;Data Source={0};Pooling=True;Transaction Mode=Ignore", Path.Combine(data_directory, "Unattended.vdb4"));

            scalemanager = new ScaleServerService.ScaleManager();
            scalemanager.ConnectionString = connectionString;
            scalemanager.Start();

            manager = new StationManager();
            manager.ConnectionString = connectionString;
            // Sets the same 8182 that StationManager's constructor already uses.
            manager.Port = 8182;
            manager.Start();
        }

        protected override void OnStop()
        {
            manager.Stop();
            scalemanager.Stop();
        }
    }
}
