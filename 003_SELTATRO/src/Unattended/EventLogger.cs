/*
 * Writes service errors and information messages to the Windows Application event log under the
 * UnattendedService source. StartLog creates the shared EventLog and registers the source if it is
 * absent. Each logging method does nothing until StartLog has set eventLog1, and each one swallows
 * its own exceptions, so logging never throws to the caller.
 */
using System;
using System.ServiceProcess;
using System.Diagnostics;
using Unattended.Database;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.Net.Sockets;
using System.ComponentModel.Design;

namespace Unattended
{
    public static class EventLogger
    {
        static System.Diagnostics.EventLog eventLog1;
        public static void StartLog()
        {
            try
            {
                eventLog1 = new System.Diagnostics.EventLog();
                // Checking for or creating an event source can fail without administrative rights.
                // Such a failure is swallowed, and logging may then stay silent.
                if (!System.Diagnostics.EventLog.SourceExists("UnattendedService"))
                {
                    System.Diagnostics.EventLog.CreateEventSource(
                        "UnattendedService", "Application");
                }
                eventLog1.Source = "UnattendedService";
            }
            catch
            {
            }
        }

        /// <summary>
        /// ex.ToString() is logged so the entry includes the exception type, message and stack
        /// trace.
        /// </summary>
        public static void LogError(Exception ex)
        {
            try
            {
                if (eventLog1 != null)
                {
                    eventLog1.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
            }
            catch
            {
            }
        }

        public static void LogError(string message)
        {
            try
            {
                if (eventLog1 != null)
                {
                    eventLog1.WriteEntry(message, EventLogEntryType.Error);
                }
            }
            catch
            {
            }
        }

        public static void LogInfo(string message)
        {
            try
            {
                if (eventLog1 != null)
                {
                    eventLog1.WriteEntry(message, EventLogEntryType.Information);
                }
            }
            catch
            {
            }
        }
    }
}
