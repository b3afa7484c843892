/*
 * Keeps the running Scale objects in step with the ScaleDefinition rows in the database and
 * publishes their weights to ScaleService.Scales. A background worker calls Refresh about once a
 * second. Each pass reads every definition through the shared static XPO session, stops and
 * removes deleted or disabled scales, creates or updates the rest and calls Start on them, then
 * sorts ScaleService.Scales by each scale's Index. After each pass, the worker copies every
 * scale's formatted weight into its ScaleData entry. Start and Stop switch the worker on and off,
 * Stop also shuts down every scale, and both write a log file of their steps and collected errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.ComponentModel;
using DevExpress.Xpo;
using Unattended;
using Unattended.Database;
using System.Diagnostics;
using System.Threading;
using System.IO;
using RemObjects.SDK.Server;
using RemObjects.SDK;

namespace ScaleServerService
{
    public partial class ScaleManager : System.ComponentModel.Component
    {
        private IpHttpServerChannel fServerChannel;
        private RemObjects.SDK.Message soapServerMessage;
        private JsonMessage jsonServerMessage;

        /// <summary>
        /// Set for the span of Refresh and cleared in its finally block.
        /// </summary>
        private bool Refreshing = false;
        /// <summary>
        /// Keeps the worker loop alive until Stop clears it, even after cancellation is requested.
        /// </summary>
        private bool Running = false;
        /// <summary>
        /// Connection errors gathered by SetUpConnection. Start and Stop clear the list and append
        /// its entries to their log.
        /// </summary>
        List<string> errors = new List<string>();

        /// <summary>
        /// Set by each constructor, so Instance is the most recently constructed manager.
        /// </summary>
        private static ScaleManager _Instance;

        public static ScaleManager Instance
        {
            get
            {
                return _Instance;
            }
        }

        public string ConnectionString { get; set; }

        private List<Scale> _Scales = new List<Scale>();
        public List<Scale> Scales
        {
            get { return _Scales; }
            private set { _Scales = value; }
        }

        /// <summary>
        /// One static session shared by every manager. Refresh sets its connection string and
        /// disconnects it at the end of each pass.
        /// </summary>
        private static Session session1 = new Session();

        public ScaleManager()
        {
            InitializeComponent();
            _Instance = this;
        }

        public ScaleManager(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            _Instance = this;
        }

        /// <summary>
        /// Each scale is removed from the list before it is stopped and disposed, so a failing Stop
        /// or Dispose still shrinks the list and the loop ends.
        /// </summary>
        private void ShutdownScales()
        {
            while (Scales.Count > 0)
            {
                try
                {
                    Scale s = Scales[0];
                    Scales.Remove(s);
                    s.Stop();
                    s.Dispose();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Finds a scale by id; when none matches, it adds a new blank Scale to Scales and returns
        /// that, so the result is never null. Refresh relies on this and then fills in ScaleID.
        /// </summary>
        public Scale GetScale(int scaleId)
        {
            foreach (Scale s in Scales)
            {
                if (scaleId == s.ScaleID)
                {
                    return s;
                }
            }

            Scale s1 = new Scale();
            Scales.Add(s1);
            return s1;
        }

        /// <summary>
        /// Same as the id lookup but matched by name; a newly added scale gets only its name set.
        /// </summary>
        public Scale GetScale(string ScaleName)
        {
            foreach (Scale s in Scales)
            {
                if (ScaleName == s.ScaleName)
                {
                    return s;
                }
            }

            Scale s1 = new Scale();
            s1.ScaleName = ScaleName;
            Scales.Add(s1);
            return s1;
        }

        public bool IsValidScale(string ScaleName)
        {
            foreach (Scale s in Scales)
            {
                if (ScaleName == s.ScaleName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the ScaleData whose Oid equals the definition's, or adds an empty one to
        /// ScaleService.Scales for Refresh to fill in.
        /// </summary>
        private ScaleData GetScaleData(ScaleDefinition scale)
        {
            foreach (ScaleData s in ScaleService.Scales)
            {
                if (scale.Oid == s.Oid)
                {
                    return s;
                }
            }

            ScaleData s1 = new ScaleData();
            ScaleService.Scales.Add(s1);
            return s1;
        }

        /// <summary>
        /// Stops and removes every running scale with the id, then removes every ScaleData with the
        /// same Oid. Failures in either list are ignored.
        /// </summary>
        private void RemoveScale(int scaleId)
        {
            try
            {
                // Walking backwards keeps the remaining indexes valid after RemoveAt.
                for (int i = Scales.Count - 1; i >= 0; i--)
                {
                    if (Scales[i].ScaleID == scaleId)
                    {
                        try
                        {
                            Scales[i].Stop();
                        }
                        catch { }
                        Scales.RemoveAt(i);
                    }
                }
            }
            catch { }

            try
            {
                for (int i = ScaleService.Scales.Count - 1; i >= 0; i--)
                {
                    if (ScaleService.Scales[i].Oid == scaleId)
                    {
                        ScaleService.Scales.RemoveAt(i);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Refresh the list of scales.
        /// </summary>
        public void Refresh()
        {
            try
            {
                Refreshing = true;
                // The connection string is assigned on every pass, so a change to ConnectionString
                // takes effect on the next refresh.
                SetUpConnection();

                using (XPCollection<ScaleDefinition> tmpScales = new XPCollection<ScaleDefinition>(session1))
                {
                    // Disabled and deleted rows are read as well so their running scales can be
                    // stopped and dropped in this pass.
                    tmpScales.SelectDeleted = true; // Read deleted items so we know which ones to close and remove from the list

                    // Sorted by Index so that new scales are created in database order.
                    tmpScales.Sorting = new SortingCollection(new SortProperty("Index", DevExpress.Xpo.DB.SortingDirection.Ascending));
                    tmpScales.Load();
                    foreach (ScaleDefinition scale in tmpScales)
                    {
                        // RemoveScale also runs on every pass for rows that stay disabled; once
                        // nothing is left to match, it changes nothing.
                        if (scale.IsDeleted || !scale.Enabled) // No longer exists or disabled
                        {
                            RemoveScale(scale.Oid);
                            continue;
                        }
                        // Fields are copied on every pass, but a scale that is already active
                        // keeps its open connection, since Start does nothing while active.
                        Scale s = GetScale(scale.Oid);
                        s.Configuration = scale;
                        s.Host = scale.Host;
                        s.Index = scale.Index;
                        s.Interval = scale.Interval;
                        s.Port = scale.Port;
                        s.Protocol = scale.Protocol;
                        s.ScaleID = scale.Oid;
                        s.ScaleName = scale.ScaleName;
                        s.StringFormat = scale.StringFormat;
                        s.Mode = scale.Mode;
                        s.ListenPort = scale.ListenPort;
                        s.Listen = scale.Listen;

                        // Name and Oid are refreshed in the published entry; the worker fills in
                        // its weight after the pass.
                        ScaleData sd = GetScaleData(scale);
                        sd.Name = scale.Name;
                        sd.Oid = scale.Oid;
                        try
                        {
                            // Starting an already-running scale returns at once, so only new or
                            // stopped scales open a connection here.
                            s.Start();

                        }
                        catch { }
                    }
                }

                // Sort the scales to match the order set in the database
                for (int i = 0; i < ScaleService.Scales.Count - 1; i++)
                {
                    // Adjacent-swap sort by Scale.Index over Count - 1 passes. Example: indexes 3,
                    // 1, 2 become 1, 3, 2 after swapping the first pair, then 1, 2, 3 after
                    // swapping the second, all within the first pass.
                    for (int j = 0; j < ScaleService.Scales.Count - 1; j++)
                    {
                        Scale current = GetScale(ScaleService.Scales[j].Oid);
                        Scale next = GetScale(ScaleService.Scales[j + 1].Oid);
                        if (current != null && next != null)
                        {
                            // Compare scales
                            if (current.Index > next.Index)
                            {
                                // Move the scales in the wrong order
                                ScaleData tmp = ScaleService.Scales[j + 1];
                                // Removing the later item and inserting it at j swaps the two
                                // neighbours.
                                ScaleService.Scales.RemoveAt(j + 1);
                                ScaleService.Scales.Insert(j, tmp);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                LogEvent(ex.ToString());
            }
            finally
            {
                Refreshing = false;
                // The session is disconnected after every pass, whether or not the pass succeeded.
                session1.Disconnect();
            }
        }

        /// <summary>
        /// Merges a freshly built list into Scales. Matched scales keep their running object with
        /// updated Host, Port and Interval, unmatched new ones are started, and old ones with no
        /// match are stopped and disposed.
        /// </summary>
        private void UpdateScaleList(List<Scale> NewScales)
        {
            // Update the scales in the list to save time on startup
            for (int i = 0; i < NewScales.Count; i++)
            {
                bool found = false;
                for (int j = 0; j < Scales.Count; j++)
                {
                    if (Scales[j].ScaleID == NewScales[i].ScaleID)
                    {
                        Scales[j].Host = NewScales[i].Host;
                        Scales[j].Port = NewScales[i].Port;
                        Scales[j].Interval = NewScales[i].Interval;
                        // The running instance replaces the new one in NewScales and leaves the
                        // old list, so ShutdownScales below does not stop it.
                        NewScales[i] = Scales[j];
                        found = true;
                        Scales.RemoveAt(j);
                        break;
                    }
                }
                if (!found)
                {
                    // Only start new scales
                    NewScales[i].Start();
                }
            }
            // Everything left in the Scales list is garbage
            ShutdownScales();

            // Use the new list from this point forward
            Scales = NewScales;
        }

        /// <summary>
        /// Failures are traced and collected in errors instead of thrown, so Refresh carries on.
        /// </summary>
        private void SetUpConnection()
        {
            try
            {
                session1.ConnectionString = ConnectionString;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                errors.Add(ex.ToString());
            }

        }

        /// <summary>
        /// Writes a log file in every case, listing the steps, any exception and the entries in
        /// errors.
        /// </summary>
        public void Start()
        {
            StringBuilder log = new StringBuilder();

            try
            {
                errors.Clear();
                log.AppendLine("Starting service");

                // Refreshes run on the worker about once a second, so scales appear only after the
                // first pass. A worker still running from an earlier Stop carries on, since
                // CancelAsync only requests a stop and the loop also checks Running.
                Running = true;
                if (!backgroundWorker1.IsBusy)
                {
                    backgroundWorker1.RunWorkerAsync();
                }

                log.AppendLine("Started");

            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                log.AppendLine(ex.ToString());
            }
            finally
            {
                foreach (string msg in errors)
                {
                    log.AppendLine(msg);
                }

                LogEvent(log.ToString());
            }
        }

        /// <summary>
        /// Stops the refresh loop and then every scale. Each phase has its own try block, and the
        /// log file is written in every case.
        /// </summary>
        public void Stop()
        {
            StringBuilder log = new StringBuilder();

            try
            {
                errors.Clear();
                log.AppendLine("Cancel background workders");

                // Cleared before CancelAsync, because the worker loop keeps running while Running
                // is true.
                Running = false;
                backgroundWorker1.CancelAsync();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                log.AppendLine(ex.ToString());
            }

            try
            {
                log.AppendLine("Shut down the scales");
                // Empties Scales, stopping and disposing each one.
                ShutdownScales();
                log.AppendLine("Stopped");
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                log.AppendLine(ex.ToString());
            }
            finally
            {
                foreach (string msg in errors)
                {
                    log.AppendLine(msg);
                }

                LogEvent(log.ToString());
            }
        }

        /// <summary>
        /// Returns the matching scale's text, such as "1250 lb", or "-1" when no scale has the id.
        /// </summary>
        public string GetWeight(int ScaleID)
        {
            foreach (Scale s in Scales)
            {
                if (s.ScaleID == ScaleID)
                {
                    return s.GetWeight();
                }
            }

            return "-1";
        }

        public string GetScaleName(int ScaleID)
        {
            foreach (Scale s in Scales)
            {
                if (s.ScaleID == ScaleID)
                {
                    return s.ScaleName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the numeric weight, or 0 when no scale has the id, so a missing scale reads like
        /// an empty one; GetWeight uses "-1" instead.
        /// </summary>
        public double GetScaleWeight(int ScaleID)
        {
            foreach (Scale s in Scales)
            {
                if (s.ScaleID == ScaleID)
                {
                    return s.Weight;
                }
            }

            return 0;
        }

        public double GetScaleWeight(string ScaleName)
        {
            foreach (Scale s in Scales)
            {
                if (s.ScaleName == ScaleName)
                {
                    return s.Weight;
                }
            }

            return 0;
        }

        /// <summary>
        /// Refresh loop that runs until cancellation is pending and Running is false at the same
        /// time, pausing one second between passes.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!backgroundWorker1.CancellationPending || Running)
            {
                try
                {
                    Refresh();
                    // Refreshing is cleared in Refresh's finally block, so the weights are copied
                    // after every pass that returns.
                    if (!Refreshing)
                    {
                        foreach(ScaleData s in ScaleService.Scales)
                        {
                            // Each entry gets the text from GetWeight for its Oid, for example
                            // "1250 lb", or "-1" when no running scale matches.
                            s.Weight = GetWeight(s.Oid);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Unlike the Scale version, this always writes: each call creates a new file in the same
        /// folder, named by the time down to milliseconds.
        /// </summary>
        private void LogEvent(string msg)
        {
            string LogDir = string.Format(@"{0}\B-TEK Scales, LLC\Pay To Weigh\", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            string LogFile = string.Format(@"{0}\{1:yyyyMMdd-hhmmss-fff}.txt", LogDir, DateTime.Now);

            if (!Directory.Exists(LogDir))
            {
                Directory.CreateDirectory(LogDir);
            }

            File.WriteAllText(LogFile, msg);
        }
    }
}
