/*
 * Writes error and information entries to the Windows Application event log under a single shared
 * source. StartLog must run first: it creates the shared EventLog and registers the source if
 * missing. Before that, each logging method does nothing, and every exception, including write
 * failures, is swallowed.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Manager
{
    internal static class EventLogger
    {
        private static System.Diagnostics.EventLog eventLog1;

        public static void StartLog()
        {
            try
            {
                eventLog1 = new System.Diagnostics.EventLog();

                // Registering a source usually needs administrative rights; if it throws here,
                // eventLog1 stays created without a Source, so later writes fail inside their own
                // catch.
                if (!System.Diagnostics.EventLog.SourceExists("UnattendedService"))
                {
                    System.Diagnostics.EventLog.CreateEventSource("UnattendedService", "Application");
                }

                eventLog1.Source = "UnattendedService";
            }
            catch
            {
                // do nothing
            }
        }

        public static void LogError(Exception ex)
        {
            try
            {
                // Null only while StartLog has not run, so early calls are dropped.
                if (eventLog1 != null)
                {
                    eventLog1.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
            }
            catch
            {
                // do nothing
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
                // do nothing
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
                // do nothing
            }
        }
    }
}
