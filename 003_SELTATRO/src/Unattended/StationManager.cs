/*
 * Startup runs in order. Start publishes the manager as Instance, starts the event log, opens the
 * HTTP server channel with a SOAP dispatcher, reads every UnattendedStation row in one session,
 * builds a Station per row with a started CameraMonitor per enabled camera, and finally starts the
 * CreditCardMonitor. Stop tears down stations and cameras, then the card monitor, then the
 * channel. The station list is static and guarded by locking the list itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.Xpo;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using Unattended.Database;

namespace Unattended
{
    /// <summary>
    /// The station server: serves ScaleService at /soap on Port for the terminals' calls, runs a
    /// Station for each UnattendedStation row of the configuration database, with its cameras,
    /// and one CreditCardMonitor.
    /// </summary>
    public class StationManager
    {
        /// <summary>
        /// Static, so it is shared by every StationManager object; each access locks the list.
        /// </summary>
        private static readonly List<Station> stations = new List<Station>();
        private IpHttpServerChannel serverChannel;
        private CreditCardMonitor creditCardMonitor;

        public StationManager()
        {
            // Default port; callers may set Port, but only before Start reads it.
            Port = 8182;
        }

        public static StationManager Instance { get; private set; }

        public static IEnumerable<Station> Stations
        {
            get
            {
                // Returns a copy, so callers can iterate while Start or Stop change the list.
                lock (stations)
                    return stations.ToArray();
            }
        }

        public string ConnectionString { get; set; }

        public int Port { get; set; }

        public void Start()
        {
            // Instance is set before anything else starts, and Stop never clears it.
            Instance = this;
            EventLogger.StartLog();

            serverChannel = new IpHttpServerChannel();
            // Port is copied into the channel here, so changing Port after Start does not move the
            // channel.
            serverChannel.Port = Port;
            serverChannel.Dispatchers.Add("soap", new SoapMessage());
            serverChannel.Active = true;

            // All row values are copied into Station and CameraMonitor inside this block, since
            // the session is disposed when it ends.
            using (var session = new Session())
            {
                session.ConnectionString = ConnectionString;
                foreach (UnattendedStation item in new XPCollection<UnattendedStation>(session))
                {
                    var station = new Station(item.Host, item.Name, item.Port, item.ScaleId, item.AutoCommit);
                    station.AlwaysOn = item.AlwaysOn;
                    station.CamerasRequired = item.CamerasRequired;
                    station.PrinterName = item.PrinterName;
                    station.AuxPrinter = item.AuxPrinter;
                    station.RequireTruckExit = item.RequireTruckExit;
                    station.ShowConfirmation = item.ShowConfirmation;
                    foreach (Camera camera in item.Cameras)
                    {
                        // Disabled cameras get no monitor, so station.Cameras only holds enabled
                        // ones, each already started.
                        if (!camera.Enabled)
                            continue;
                        var monitor = new CameraMonitor();
                        monitor.Name = camera.Description;
                        monitor.URL = camera.URL;
                        monitor.Start();
                        station.Cameras.Add(monitor);
                    }
                    lock (stations)
                        stations.Add(station);
                }
            }

            creditCardMonitor = new CreditCardMonitor();
            creditCardMonitor.ConnectionString = ConnectionString;
            creditCardMonitor.Start();
        }

        public void Stop()
        {
            // Iterates the copy from Stations, then clears the list; each station is stopped
            // before its cameras.
            foreach (var station in Stations)
            {
                station.Stop();
                foreach (var camera in station.Cameras)
                    camera.Stop();
            }
            lock (stations)
                stations.Clear();

            // The null checks let Stop run after a Start that failed partway, or run twice.
            if (creditCardMonitor != null)
                creditCardMonitor.Stop();
            creditCardMonitor = null;

            if (serverChannel != null)
                serverChannel.Active = false;
            serverChannel = null;
        }

        /// <summary>
        /// Writes a row of the event log.
        /// </summary>
        public void LogEvent(ScaleEvent.EventCategory Category, ScaleEvent.EventSeverity Severity, string Message)
        {
            try
            {
                // lock(this) serializes log writes on this manager, each using its own new
                // session; any failure is only traced, so the caller never sees it.
                lock (this)
                    using (var session = new Session())
                    {
                        session.ConnectionString = ConnectionString;
                        var item = new ScaleEvent(session);
                        item.Time = DateTime.Now;
                        item.Category = Category;
                        item.Severity = Severity;
                        item.Message = Message;
                        item.Save();
                    }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }
    }
}
