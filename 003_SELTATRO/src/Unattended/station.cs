/*
 * Runs one unattended scale kiosk. A watchdog thread pings the host, opens a RemObjects SOAP
 * channel to the kiosk display and watches the scale weight, resetting the station whenever a
 * truck arrives or leaves. Reset loads the station's start sequence from the XPO session.
 * StartSequence prepares the steps, and StartStep dispatches each step by prompt type, either to a
 * kiosk screen or to an automatic action such as a lookup, an I/O read or write, or a generated
 * value. Kiosk replies return through CompleteStep, which validates them, handles bracketed
 * commands and braced expressions, and advances through NextStep until CompleteSequence saves,
 * prints, emails and moves on. Card swipes, access cards and tag reads enter through CreditCard,
 * CardScanned and ProcessTag, and nearly every method shares the current Sequence, _Step and flags
 * such as Paused, Resetting and WaitingForConfirmation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;

using AuthorizeNet;

using ScaleServerService;

using SELTATRO;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using Mime = nsoftware.IPWorks.Mime;
using Mail = nsoftware.IPWorks.Smtp;

using Environment = System.Environment;

using Unattended.Database;

namespace Unattended
{
    /// <summary>
    /// Holds the connection, scale-watching and sequence-running state for one named station. A
    /// constructed Station starts its own watchdog thread at once and keeps it running until Stop
    /// clears Started.
    /// </summary>
    public class Station
    {
        /// <summary>
        /// One Ping instance is reused for every reachability check of Host made by the watchdog
        /// loop.
        /// </summary>
        private System.Net.NetworkInformation.Ping pinger = new Ping();
        /// <summary>
        /// Channel to the kiosk. Connected reports true exactly while this is non-null; Connect
        /// creates it, and both Disconnect and a failed Connect set it back to null.
        /// </summary>
        private RemObjects.SDK.IpHttpClientChannel lClientChannel;
        /// <summary>
        /// SOAP message shared by both service proxies created in Connect. Disconnect disposes it,
        /// and the next Connect replaces it.
        /// </summary>
        private RemObjects.SDK.SoapMessage lMessage;
        /// <summary>
        /// Proxy for the kiosk display. Screen calls go through it only after Ping() has returned
        /// true, so a missing kiosk makes those calls do nothing.
        /// </summary>
        private SolleNia.IUnattendedService lService;

        /// <summary>
        /// Proxy used by ReadInputState and SetOutputState for digital inputs and outputs. It is
        /// created on the same channel and message as the display proxy and cleared alongside it.
        /// </summary>
        private SELTATRO.IScaleService lScaleService;

        /// <summary>
        /// Thread running CheckScale. It keeps looping for as long as Started is true.
        /// </summary>
        private Thread watchdog;
        /// <summary>
        /// A single IPWorks Http component is reused for every camera snapshot. GetImage overwrites
        /// its auth scheme, user, password and LocalFile on each use, so no settings from one
        /// camera carry over to the next.
        /// </summary>
        private nsoftware.IPWorks.Http http;
        /// <summary>
        /// Payment processor whose credentials and environment are filled in by ConfigureProcessor
        /// just before each authorize or charge in CreditCard.
        /// </summary>
        private AuthorizeNETProcessor processor = new AuthorizeNETProcessor();
        /// <summary>
        /// Expression context bound to this station. CompleteStep evaluates a braced entry such as
        /// {...} against it.
        /// </summary>
        private SimpleExpressionEngine.UnattendedContext context;
        /// <summary>
        /// XPO session connected in the constructor. It serves every station, sequence, status code
        /// and mail settings lookup in this class and is disconnected by Stop.
        /// </summary>
        private DevExpress.Xpo.Session Session;
        /// <summary>
        /// Set by Pause while a validation message is on screen. The next CompleteStep clears it
        /// and restarts the current step instead of accepting the reply.
        /// </summary>
        private bool Paused = false;
        /// <summary>
        /// Reused only by StartMenu, which clears its rows before filling it with one row per menu
        /// item.
        /// </summary>
        private System.Data.DataTable Items;                            // For sending lists to Unattended
        /// <summary>
        /// Zero-based index of the current step in Sequence.Steps. NextStep, StartStep, CardScanned
        /// and Reset change it.
        /// </summary>
        private int _Step = 0;
        /// <summary>
        /// Set and cleared inside Reset's try/finally. Any second call made while a reset is still
        /// running returns at once.
        /// </summary>
        private bool Resetting = false;                                 // To prevent race condition
        private List<Tag> _Tags = new List<Tag>();
        /// <summary>
        /// Limits non-halting printer alerts to one email. CheckPrinter clears it again when the
        /// printer reports state 0.
        /// </summary>
        private bool PrinterWarningGiven = false;
        /// <summary>
        /// True while the scale is treated as empty. It starts true, so the first reading of 500 or
        /// more counts as a truck arriving, and each crossing of the threshold flips it once.
        /// </summary>
        private bool IsReset = true;
        /// <summary>
        /// Set when CompleteSequence asks the kiosk for confirmation and cleared by Reset and
        /// SaveTransaction. While it is set, an emptying scale with AutoCommit on saves the
        /// transaction unconfirmed.
        /// </summary>
        private bool WaitingForConfirmation = false;
        /// <summary>
        /// Bitmaps released by ClearImages, which runs on every reset and before camera capture.
        /// </summary>
        private List<Bitmap> images = new List<Bitmap>();

        /// <summary>
        /// True while CheckCameras finds an inactive camera. When all cameras are active again the
        /// flag clears and the current step is restarted.
        /// </summary>
        private bool ScaleSuspended = false;

        /* Setup parameters */
        public UnattendedSequence Sequence { get; private set; }
        /// <summary>
        /// When false, the watchdog also switches the kiosk to idle mode after the reset that
        /// follows an empty scale.
        /// </summary>
        public bool AlwaysOn { get; set; }                              // Keep truck active on scale when scale empty.
        /// <summary>
        /// When true, a sequence still awaiting confirmation is saved as the truck leaves the
        /// scale.
        /// </summary>
        public bool AutoCommit { get; set; }
        public string AuxPrinter { get; set; }                          // Optional printer where reports can be output.
        public bool CamerasRequired { get; set; }                       // All cameras must be online to start a sequence.
        public string Caption { get; set; }
        /// <summary>
        /// Reflects only whether a channel object exists; Ping is what actually tests the link.
        /// </summary>
        public bool Connected => lClientChannel != null;
        public string Host { get; set; }
        /// <summary>
        /// Follows the watchdog's ping results. Connect refuses to open a channel while this is
        /// false.
        /// </summary>
        public bool IsOnline { get; protected set; } = false;
        /// <summary>
        /// Last entry accepted by CompleteStep after command and expression handling. Reset clears
        /// it.
        /// </summary>
        public string LastEntry { get; set; }
        public string Name { get; set; }
        public List<CameraMonitor> Cameras { get; protected set; } = new List<CameraMonitor>();
        public int Port { get; set; }
        public string PrinterName { get; set; }
        /// <summary>
        /// When true, CompleteSequence and ConfirmSuccess finish by showing an idle "Please pull
        /// off" message after moving on.
        /// </summary>
        public bool RequireTruckExit { get; set; }                      // Presents "Idle" message when last step is complete.
        public int ScaleId { get; set; }
        /// <summary>
        /// Tags scanned since the last Reset. ApplyTags re-applies them to every sequence started.
        /// </summary>
        public List<Tag> Tags => _Tags;
        /// <summary>
        /// Returns an empty string rather than null when no sequence is active.
        /// </summary>
        public string SequenceName
        {
            get
            {
                if (Sequence == null)
                    return string.Empty;

                return Sequence.Name;
            }
        }
        /// <summary>
        /// CheckPrinter sets this to false after its first failure, so every later sequence start
        /// on this station skips the printer query.
        /// </summary>
        private bool CheckPrinterStatus { get; set; } = true;

        private bool _ShowConfirmation = true;
        public bool ShowConfirmation
        {
            get => _ShowConfirmation;
            set => _ShowConfirmation = value;
        }
        /// <summary>
        /// True from construction until Stop. The watchdog loop runs only while it holds.
        /// </summary>
        public bool Started { get; protected set; }
        public int Step => _Step;

        /// <summary>
        /// Walks the cameras in order and stops at the first inactive one, whose name becomes the
        /// idle message. For example, with camera A active and camera B offline, the kiosk shows
        /// "Camera 'B' offline". The idle message is sent again on every watchdog pass while a
        /// camera stays down. The current step is restarted only on the pass where all cameras are
        /// back after a suspension.
        /// </summary>
        private void CheckCameras()
        {
            try
            {
                var Active = true;
                var ErrorMsg = string.Empty;

                foreach (var c in Cameras)
                {
                    if (c.IsActive == false)
                    {
                        Active = false;
                        ErrorMsg = string.Format("Camera '{0}' offline", c.Name);
                        break;
                    }
                }

                // Resuming needs both conditions: when all cameras are active and nothing was
                // suspended, nothing is restarted, so an ordinary healthy pass leaves the kiosk
                // screen alone.
                if ((Active) &&
                    (ScaleSuspended))
                {
                    ScaleSuspended = false;
                    StartStep(Step);                            // Resume current step
                }
                else if (!Active)
                {
                    // The flag is set before the message so that the next pass with all cameras
                    // active knows to restart the step.
                    ScaleSuspended = true;
                    SetIdleMessage(ErrorMsg);
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Watchdog loop, run about once a second on its own thread. Each pass checks cameras,
        /// checks the host's reachability, reconnects if needed, then reads the scale. Each part
        /// has its own try block, so a failure in one part does not skip the others.
        /// </summary>
        public void CheckScale()
        {
            try
            {
                // Keeps the host machine awake for as long as the loop runs; AllowSleep after the
                // loop undoes this.
                Sleeper.PreventSleep();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }

            while (Started)
            {
                /* Check Network Status */
                try
                {
                    // Camera health is checked only when cameras are required and at least one is
                    // configured.
                    if (CamerasRequired &&
                        (Cameras.Count > 0))
                    {
                        CheckCameras();
                    }

                    if (!string.IsNullOrEmpty(Host))
                    {
                        // A successful ping after a period offline marks the host online and
                        // resets, so the start sequence is shown again. An online host is declared
                        // offline only when a second ping also fails, and then the channel is
                        // closed.
                        if (pinger.Send(Host, 1000).Status == IPStatus.Success)
                        {
                            if (!IsOnline)
                            {
                                IsOnline = true;
                                Reset();
                            }
                        }
                        else if ((IsOnline) && (pinger.Send(Host, 1000).Status != IPStatus.Success))
                        {
                            IsOnline = false;
                            Disconnect();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }

                try
                {
                    // Connect also requires IsOnline, so this reconnect attempt does nothing until
                    // a ping has succeeded.
                    if ((lClientChannel == null) &&
                        (Port > 0) &&
                        (!string.IsNullOrEmpty(Host)))
                    {
                        Connect();

                        if (Connected)
                        {
                            // After a fresh connection the reset pushes the start sequence to the
                            // kiosk. The reconnect is logged at high severity, which goes to the
                            // error log.
                            Reset();
                            LogEvent(ScaleEvent.EventSeverity.High, string.Format("Host {0} reset", Host));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }

                try
                {
                    var I = ScaleManager.Instance;
                    // With no scale manager yet, the scale is checked again on the next pass.
                    if (I == null)
                    {
                        // The sleep is needed here because continue skips the Sleep at the end of
                        // the loop.
                        Thread.Sleep(1000);
                        continue;
                    }

                    // The reading is compared against a fixed threshold of 500, in whatever unit
                    // GetScaleWeight returns.
                    double Weight = I.GetScaleWeight(ScaleId);

                    // Departure is handled once: IsReset is set here, and later empty readings
                    // skip this block. For example, readings of 12000, 8000 and 300 run this block
                    // on the third pass only.
                    if ((Weight < 500) && (!IsReset))
                    {
                        Trace.WriteLine("Scale empty");
                        IsReset = true;

                        // A transaction still awaiting confirmation is saved before the reset
                        // below clears the sequence. Without AutoCommit it is dropped.
                        if ((WaitingForConfirmation) &&
                            (AutoCommit))
                            SaveTransaction();

                        // Registers this machine's IPv4 address, the manager's port and the
                        // station name with the kiosk again before the reset.
                        if (lService != null)
                            lService.ConfigureClient(GetLocalIP(), StationManager.Instance.Port, Name);

                        Reset();
                        // With AlwaysOn set, the start sequence that Reset showed stays on screen;
                        // otherwise the kiosk is put into idle mode.
                        if (!AlwaysOn)
                            Idle();
                    }

                    // Arrival is handled once per truck: IsReset is cleared, and the reset starts
                    // a fresh sequence for the new weighing.
                    if ((Weight >= 500) && (IsReset))
                    {
                        Trace.WriteLine("Truck on scale");
                        IsReset = false;
                        Reset();
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }

                // Fixes the polling interval at about one second plus the time the pass itself
                // took, including ping timeouts of up to one second each.
                Thread.Sleep(1000);
            }

            try
            {
                Sleeper.AllowSleep();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// The three try blocks are independent. For example, the watchdog thread is still started
        /// when the database session fails to connect. StationManager.Instance must already exist,
        /// because both the connection string here and the port used later come from it.
        /// </summary>
        public Station(string Host, string Name, int Port, int ScaleId, bool AutoCommit)
        {
            try
            {
                TraceMsg(string.Format("Creating station '{0}'", Name));
                IsOnline = false;
                // Http component reused by GetImage for every camera.
                http = new nsoftware.IPWorks.Http();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }

            try
            {
                // The expression context is created before any sequence runs, so braced entries
                // can be evaluated from the first step.
                context = new SimpleExpressionEngine.UnattendedContext(this);

                // Columns Caption and Value match the field names StartMenu passes to AddItems.
                Items = new DataTable("Items");
                Items.Columns.Add("Caption", typeof(string));
                Items.Columns.Add("Value", typeof(string));

                this.AutoCommit = AutoCommit;
                this.Host = Host;
                this.Name = Name;
                this.Port = Port;
                this.ScaleId = ScaleId;

                this.Session = new DevExpress.Xpo.Session();

                // The session must connect before the watchdog starts, because Reset looks up the
                // station through it.
                this.Session.ConnectionString = StationManager.Instance.ConnectionString;
                this.Session.Connect();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }

            try
            {
                // Started must be true before the thread starts; otherwise CheckScale's loop would
                // exit at once.
                this.Started = true;
                watchdog = new Thread(CheckScale);
                watchdog.Start();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Clearing Started ends the watchdog after its current pass. The idle message goes out
        /// before Disconnect, because SetIdleMessage needs the channel to be open.
        /// </summary>
        public void Stop()
        {
            this.Started = false;

            SetIdleMessage("Server stopped");

            Session.Disconnect();
            Disconnect();
        }

        public override string ToString()
        {
            // Lists and logs show stations by name.
            return this.Name;
        }

        /// <summary>
        /// Returns the first IPv4 address in this host name's DNS entry. When there is none it
        /// throws; Connect's catch and the watchdog's weight block catch that exception.
        /// </summary>
        private string GetLocalIP()
        {
            var HostEntry = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            foreach (IPAddress IP in HostEntry.AddressList)
            {
                if (IP.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return IP.ToString();
                }
            }

            throw new Exception("Doh!");
        }

        /// <summary>
        /// Prefixes the message with the local time on a 12-hour clock, such as "02:15:07 PM
        /// Starting 'Scale1'".
        /// </summary>
        private void TraceMsg(string Msg)
        {
            Trace.WriteLine(string.Format("{0:hh:mm:ss tt} {1}",
                DateTime.Now, Msg));
        }

        public void Connect()
        {
            try
            {
                if ((lClientChannel == null) &&
                    (Port > 0) &&
                    (!string.IsNullOrEmpty(Host)) &&
                    (IsOnline))
                {
                    TraceMsg(string.Format("Starting '{0}'", Name));

                    this.lClientChannel = new RemObjects.SDK.IpHttpClientChannel();
                    this.lMessage = new RemObjects.SDK.SoapMessage();
                    this.lClientChannel.Timeout = 1000;
                    this.lClientChannel.TargetUrl = string.Format("http://{0}:{1}/soap", Host, Port);
                    TraceMsg(string.Format("Connecting to '{0}'", this.lClientChannel.TargetUrl));

                    this.lService = SolleNia.CoUnattendedService.Create(this.lMessage, this.lClientChannel);

                    TraceMsg("Connected to " + Name);
                    // Tells the kiosk the address, port and station name to use when it calls back
                    // into this service.
                    lService.ConfigureClient(GetLocalIP(), StationManager.Instance.Port, Name);

                    TraceMsg("Creating scale service");

                    lScaleService = SELTATRO.CoScaleService.Create(lMessage, lClientChannel);

                    TraceMsg("Connected");
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves the channel null, so Connected is false and the watchdog
                // tries again on a later pass.
                this.lClientChannel = null;
                TraceMsg(ex.Message);
            }
        }

        /// <summary>
        /// The channel field and proxies are cleared before disposing, so Connected is already
        /// false while the old channel is torn down. The message is disposed but keeps its
        /// reference until the next Connect replaces it.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (this.lClientChannel == null)
                    return;

                TraceMsg(string.Format("Disconnecting from '{0}'", this.lClientChannel.TargetUrl));

                var T = this.lClientChannel;
                this.lClientChannel = null;
                lService = null;
                lScaleService = null;

                if (T != null)
                {
                    T.Dispose();
                    T = null;
                }

                if (this.lMessage != null)
                    this.lMessage.Dispose();
            }
            catch (Exception ex)
            {
                TraceMsg(ex.Message);
            }
        }

        /// <summary>
        /// When connected, returns the kiosk's own answer to Ping. Otherwise it tries Connect once
        /// and, if that produced a channel, recurses; the recursion goes at most one level deep
        /// because the second call takes the connected branch. Any exception, including a timeout,
        /// returns false. Almost every kiosk screen update is guarded by this call, so each update
        /// costs an extra round trip.
        /// </summary>
        public bool Ping()
        {
            try
            {
                if (Connected)
                {
                    return this.lService.Ping();
                }
                else
                {
                    Connect();

                    if (Connected)
                        return Ping();
                }

                return false;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                return false;
            }
        }

        private bool ReadInputState(string Id)
        {
            // When the station's name matches this machine's name (the name is upper-cased first),
            // inputs always read as false without contacting the kiosk.
            if (Name.ToUpper() == Environment.MachineName)
                return false;

            if (Ping())
            {
                return lScaleService.ReadInput(Id);
            }

            // An unreachable kiosk raises an exception here. ReadInput does not catch it, so the
            // caller's handler shows it.
            throw new Exception("Error reading input");
        }

        private void SetOutputState(string Id, bool State)
        {
            // Uses the same local-machine check as ReadInputState: outputs are silently skipped.
            if (Name.ToUpper() == Environment.MachineName)
                return;

            if (Ping())
            {
                lScaleService.SetOutput(Id, State);
                return;
            }

            throw new Exception("Error setting output");
        }

        /// <summary>
        /// For each source step that has a field name, copies its entry onto every destination step
        /// with exactly the same field name (case-sensitive). For example, a source TruckNumber of
        /// "T12" prefills TruckNumber in the next sequence, and StartStep then skips that prompt
        /// because it already has an entry. After a Reset the source is null, so nothing is copied.
        /// </summary>
        private void CarryOver(UnattendedSequence Source, UnattendedSequence Destination)
        {
            if (Source == null)
            {
                Trace.WriteLine("Empty source");
                return;
            }

            if (Destination == null)
            {
                Trace.WriteLine("Empty destination");
                return;
            }

            Trace.WriteLine(string.Format("Copy values from '{0}' to '{1}'", Source.Name, Destination.Name));

            foreach (SequenceStep s in Source.Steps)
            {
                if (!string.IsNullOrEmpty(s.FieldName))
                {
                    foreach (SequenceStep d in Destination.Steps)
                    {
                        if (d.FieldName == s.FieldName)
                        {
                            Trace.WriteLine(string.Format("Copy {0} from {1} to {2}", d.FieldName, Source.Name, Destination.Name));
                            d.Entry = s.Entry;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes each bitmap from the front before disposing it. A failing Dispose is traced and
        /// the loop still ends, because the item is already gone from the list.
        /// </summary>
        private void ClearImages()
        {
            while (images.Count > 0)
            {
                try
                {
                    var B = images[0];
                    images.RemoveAt(0);
                    B.Dispose();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }
            images.Clear();
        }

        /// <summary>
        /// Disposes the signature bitmaps held on the current sequence's steps and nulls them, so a
        /// later save cannot use a disposed image. Errors are shown on the kiosk rather than
        /// thrown.
        /// </summary>
        private void ClearSignatures()
        {
            try
            {
                if (Sequence != null)
                {
                    foreach (SequenceStep s in Sequence.Steps)
                    {
                        if (s.Image != null)
                        {
                            s.Image.Dispose();
                            s.Image = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Clears every per-transaction value (confirmation flag, signatures, images, caption, last
        /// entry, sequence, step index and tags), then looks up this station by name and starts its
        /// start sequence if one is set. Without a start sequence, Sequence stays null and no
        /// screen is sent.
        /// </summary>
        public void Reset()
        {
            // Re-entry guard: a nested or concurrent call returns without doing anything while a
            // reset is in progress.
            if (Resetting)
            {
                Trace.WriteLine("Race condition");
                return;
            }

            try
            {
                Resetting = true;
                WaitingForConfirmation = false;

                Trace.WriteLine("Reset " + Name);

                ClearSignatures();
                ClearImages();

                this.Caption = string.Empty;
                this.LastEntry = string.Empty;
                this.Sequence = null;
                this._Step = 0;

                Trace.WriteLine("Clear tags");

                // Tags are cleared so tags scanned for the previous truck are not applied to the
                // next one.
                this.Tags.Clear();

                // Station is defined on the server, so get values from server.
                var Station = this.Session.FindObject<UnattendedStation>(
                    new DevExpress.Data.Filtering.BinaryOperator("Name", this.Name));

                // Reset does not validate the start sequence itself; StartSequence reports a
                // missing or empty sequence on the kiosk.
                if ((Station != null) &&
                    (Station.StartSeqeunce != null))
                {
                    Trace.WriteLine("Start " + Station.StartSeqeunce.Name);
                    StartSequence(Station.StartSeqeunce);
                }

                Trace.WriteLine(this.Name + " is reset");
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            finally
            {
                // The flag is released in finally so that an exception during the reset cannot
                // block every later reset.
                Resetting = false;
            }
        }

        /// <summary>
        /// An empty name means "no jump" and just advances to the next step. A non-deleted sequence
        /// found by name goes through the saving overload below; otherwise an error is shown.
        /// </summary>
        public void GotoSequence(string Name)
        {
            if (string.IsNullOrEmpty(Name))
            {
                NextStep();
                return;
            }

            Trace.WriteLine(string.Format("Load sequence '{0}'", Name));

            var S = this.Session.FindObject<UnattendedSequence>(
                new BinaryOperator("Name", Name));

            if ((S != null) &&
                (!S.IsDeleted))
            {
                Trace.WriteLine(string.Format("Sequence '{0}' found", Name));
                GotoSequence(S);
                return;
            }

            ShowError(string.Format("Sequence '{0}' not found", Name));
        }

        /// <summary>
        /// Before switching sequences, saves the current transaction when the current sequence is
        /// bound to a table other than "Inbound" or "Ticket" and the next sequence has no table or
        /// a different one. For example, leaving a sequence on table X for one with no table saves
        /// X's record first. Save errors are shown, but the next sequence still starts.
        /// </summary>
        private void GotoSequence(UnattendedSequence NextSequence)
        {
            try
            {
                if (Sequence != null)
                {
                    if ((Sequence.Table != null) &&
                        (Sequence.Table.TableName != "Inbound") &&
                        (Sequence.Table.TableName != "Ticket"))
                    {
                        if ((NextSequence.Table == null) ||
                            (NextSequence.Table.Oid != Sequence.Table.Oid))
                        {
                            SaveTransaction();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }

            StartSequence(NextSequence);
        }

        /// <summary>
        /// Same lookup as GotoSequence by name, but with no empty-name shortcut and no save of the
        /// current transaction.
        /// </summary>
        public void StartSequence(string Name)
        {
            Trace.WriteLine(string.Format("Load sequence '{0}'", Name));

            var S = this.Session.FindObject<UnattendedSequence>(
                new BinaryOperator("Name", Name));

            if ((S != null) &&
                (!S.IsDeleted))
            {
                Trace.WriteLine(string.Format("Sequence '{0}' found", Name));
                StartSequence(S);
                return;
            }

            ShowError(string.Format("Sequence '{0}' not found", Name));
        }

        /// <summary>
        /// The order matters. The printer is checked first, then the definition is reloaded and
        /// rejected if it has no steps. Its entries are cleared, values are carried over from the
        /// outgoing sequence, the new sequence becomes current, tags are applied so they override
        /// carried values, and step 0 starts.
        /// </summary>
        private void StartSequence(UnattendedSequence NextSequence)
        {
            try
            {
                if (NextSequence == null)
                {
                    ShowError("Next sequence is null");
                    return;
                }

                // A printer problem found here is logged and disables later checks, but the
                // sequence still starts.
                CheckPrinter();

                // Reload fetches the sequence and its steps from the database so that definition
                // edits take effect on the next run.
                Session.Reload(NextSequence, true);

                if (NextSequence.Steps.Count < 1)
                {
                    ShowError(
                        string.Format("Sequence '{0}' has no steps defined",
                        NextSequence.Name));
                    return;
                }

                Trace.WriteLine(
                    string.Format("Starting Sequence '{0}' on Station '{1}'", NextSequence.Name, NextSequence.Name));

                // A sequence already flagged Dirty from an earlier run is reloaded before use; the
                // flag is then set again for this run.
                if (NextSequence.Dirty)
                {
                    NextSequence.Reload();
                }

                NextSequence.Dirty = true;

                // Entries and images left over from a previous run of this same sequence are
                // cleared. Without this, StartStep would treat those steps as already answered and
                // skip them.
                foreach (SequenceStep S in NextSequence.Steps)
                {
                    S.Entry = string.Empty;

                    if (S.Image != null)
                    {
                        S.Image.Dispose();
                        S.Image = null;
                    }
                }

                CarryOver(Sequence, NextSequence);  // For fields with the same name

                // Replaced only after CarryOver has read the previous sequence's entries.
                this.Sequence = NextSequence;

                // Tags scanned earlier in this transaction fill site, tag and lookup fields on the
                // new sequence.
                ApplyTags();

                Trace.WriteLine("------------------------------");

                Trace.WriteLine(
                    string.Format("Starting Sequence '{0}'", NextSequence.Name));

                StartStep(0);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// DefaultValue names the input to read. The result is stored as "True" or "False" and the
        /// step is typed Boolean, so later comparisons treat it as a boolean. A true reading
        /// branches to OnSuccess and a false one to OnFail when that target is set; otherwise the
        /// sequence moves to the next step.
        /// </summary>
        private void ReadInput(SequenceStep Step)
        {
            if (string.IsNullOrEmpty(Step.DefaultValue))
            {
                ShowError("You must specify an input");
                return;
            }

            var S = ReadInputState(Step.DefaultValue);

            Step.Entry = S.ToString();
            Step.FieldType = FieldDataType.Boolean;

            if (S)
            {
                if (Step.OnSuccess != null)
                {
                    GotoSequence(Step.OnSuccess);
                    return;
                }
            }
            else
            {
                if (Step.OnFail != null)
                {
                    GotoSequence(Step.OnFail);
                    return;
                }
            }

            NextStep();
        }

        /// <summary>
        /// DefaultValue names the output; StartStep passes true for SetOutput and false for
        /// ClearOutput. The step completes immediately without any kiosk interaction.
        /// </summary>
        private void SetOutput(SequenceStep Step, bool State)
        {
            if (string.IsNullOrEmpty(Step.DefaultValue))
            {
                ShowError("You must specify an output");
                return;
            }

            SetOutputState(Step.DefaultValue, State);
            NextStep();
        }

        /// <summary>
        /// Makes the step current, skips it if it already has an entry (unless it is a Message),
        /// sets Caption, and dispatches on the prompt type. Screen prompts return and wait for
        /// CompleteStep. Automatic steps call NextStep or GotoSequence directly, so a run of
        /// automatic steps recurses through NextStep and StartStep until a screen prompt or the end
        /// of the sequence.
        /// </summary>
        public void StartStep(int Step)
        {
            // With no active sequence, StartStep falls back to a full reset, which starts the
            // station's start sequence.
            if (Sequence == null)
            {
                Reset();
                return;
            }

            if ((Sequence.Steps.Count < 0) &&
                (Step >= Sequence.Steps.Count))
            {
                ShowError(string.Format("Index {0} out of range", Step));
                return;
            }

            _Step = Step;

            var I = Sequence.Steps[Step];

            Trace.WriteLine(
                string.Format("Starting '{0}' step {1}", I.Sequence.Name, I.StepNumber));

            // Entries from carry-over, tags or a matching field cause the step to be skipped.
            // Message steps are always shown, because they exist to display values.
            if ((!string.IsNullOrEmpty(I.Entry)) &&
                (I.PromptType != PromptType.Message))
            {
                NextStep();
                return;
            }

            // Caption keeps the prompt of the most recently started step.
            this.Caption = I.Prompt;

            switch (I.PromptType)
            {
                case PromptType.AutoFill:
                    {
                        if (string.IsNullOrEmpty(I.Entry))
                        {
                            // AutoFill computes the value and finishes the step through
                            // CompleteStep.
                            AutoFill(I);
                            return;
                        }

                        NextStep();
                        break;
                    }
                case PromptType.AlphaKeyboard:
                case PromptType.NumberKeyboard:
                    {
                        // StartPrompt picks alpha or numeric mode from the prompt type.
                        StartPrompt(I);
                        break;
                    }
                case PromptType.Gallery:
                    {
                        StartGallery(I);
                        break;
                    }
                case PromptType.List:
                    {
                        StartPickList(I);
                        break;
                    }
                case PromptType.MainMenu:
                    {
                        StartMenu(I);
                        break;
                    }
                case PromptType.Dialog:
                case PromptType.Message:
                    {
                        // Dialog and Message steps both show text with buttons. The button the
                        // user presses comes back as an entry to CompleteStep.
                        ShowMessage(I);
                        break;
                    }
                case PromptType.GetInput:
                    {
                        ReadInput(I);
                        break;
                    }
                case PromptType.SetOutput:
                    {
                        SetOutput(I, true);
                        break;
                    }
                case PromptType.ClearOutput:
                    {
                        SetOutput(I, false);
                        break;
                    }
                case PromptType.Signature:
                    {
                        // The kiosk's signature reply comes back through SaveSignature, which
                        // stores the bitmap on this step and advances.
                        StartSignature();
                        break;
                    }
                case PromptType.Compare:
                    {
                        DoCompare(I);
                        break;
                    }
                case PromptType.Scales:
                    {
                        ShowScales(I);
                        break;
                    }
                case PromptType.Scalar:
                    {
                        // The scalar query result becomes the entry and the sequence continues
                        // without showing anything.
                        I.Entry = Repository.GetScalarValue(I);
                        Trace.WriteLine(string.Format("{0}:='{1}'", I.FieldName, I.Entry));
                        NextStep();
                        break;
                    }
                case PromptType.Lookup:
                    {
                        // DoLookup fills the step's entry. An entry in square brackets names a
                        // sequence to jump to; for example, "[WeighOut]" calls
                        // GotoSequence("WeighOut"). Otherwise the step branches to OnSuccess or
                        // OnFail when set, or simply advances.
                        if (Repository.DoLookup(I))
                        {
                            if ((I.Entry.StartsWith("[")) &&
                                (I.Entry.EndsWith("]")))
                            {
                                GotoSequence(I.Entry.Trim(new char[] { '[', ']' }));
                                return;
                            }

                            Trace.WriteLine("Lookup Success");
                            if (I.OnSuccess == null)
                            {
                                NextStep();
                            }
                            else
                            {
                                Trace.WriteLine("Success: " + I.OnSuccess.Name);
                                GotoSequence(I.OnSuccess);
                            }
                        }
                        else
                        {
                            Trace.WriteLine("Lookup Fail");
                            if (I.OnFail == null)
                            {
                                NextStep();
                            }
                            else
                            {
                                Trace.WriteLine("Fail: " + I.OnFail.Name);
                                GotoSequence(I.OnFail);
                            }
                        }

                        break;
                    }
                default:
                    {
                        // An unknown prompt type propagates to the caller's exception handler,
                        // which usually shows it on the kiosk as an error.
                        throw new Exception("Unsupported prompt");
                    }
            }
        }

        /// <summary>
        /// Switches the kiosk to its scale display with the step's prompt as caption. The step is
        /// completed later through CompleteStep.
        /// </summary>
        private void ShowScales(SequenceStep Item)
        {
            if (Ping())
            {
                lService.SetMode((int)SolleNia.UnattendedForm.OperatingMode.Scales);
                lService.SetCaption(Item.Prompt);
            }
        }

        /// <summary>
        /// Only the first pause is shown until CompleteStep clears Paused. The message text passes
        /// through PerformSubstitutions. The single OK button sends "[RESET]", but because Paused
        /// is checked first in CompleteStep, that press restarts the current step instead of
        /// resetting the station.
        /// </summary>
        private void Pause(string Caption, string PauseMessage)
        {
            if (Paused)
                return;

            Paused = true;

            if (Ping())
            {
                lService.ShowMessage(Caption, PerformSubstitutions(PauseMessage));

                using (var I = new DataTable("Items"))
                {
                    I.Columns.Add("Caption", typeof(string));
                    I.Columns.Add("Entry", typeof(string));

                    I.Rows.Add(new object[] { "OK", "[RESET]" }); // Let them continue at their own risk

                    using (var Binder = new RemObjects.SDK.Types.Binary())
                    {
                        I.WriteXml(Binder, XmlWriteMode.WriteSchema);
                        lService.AddItems("Caption", "Entry", Binder);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each "[FieldName]" token with that step's entry, or "??" when the entry is
        /// empty. For example, "Weight [WeightIn]" with WeightIn "41000" becomes "Weight 41000",
        /// and with no entry becomes "Weight ??". Steps without a field name produce a "[]" token.
        /// </summary>
        private string PerformSubstitutions(string Source)
        {
            var result = Source;
            if (Sequence != null)
            {
                foreach (SequenceStep s in Sequence.Steps)
                {
                    var k = string.Format("[{0}]", s.FieldName);
                    if (string.IsNullOrEmpty(s.Entry))
                    {
                        result = result.Replace(k, "??");
                    }
                    else
                    {
                        result = result.Replace(k, s.Entry);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Shows the step's prompt as title and its help text, after substitution, as the body.
        /// Each step item becomes a button whose entry is sent back. With no items a single Cancel
        /// button sends "[RESET]".
        /// </summary>
        private void ShowMessage(SequenceStep Step)
        {
            if (Ping())
            {
                lService.ShowMessage(Step.Prompt, PerformSubstitutions(Step.HelpText));

                using (var Items = new DataTable("Items"))
                {
                    Items.Columns.Add("Caption", typeof(string));
                    Items.Columns.Add("Entry", typeof(string));

                    if (Step.Items.Count > 0)
                    {
                        foreach (StepItem I in Step.Items)
                        {
                            // For a Message step, CompleteStep passes the pressed button's entry
                            // to GotoSequence; an empty entry just advances.
                            Items.Rows.Add(new object[] { I.Caption, I.Entry });
                        }
                    }
                    else
                    {
                        Items.Rows.Add(new object[] { "Cancel", "[RESET]" });
                    }

                    using (var Binder = new RemObjects.SDK.Types.Binary())
                    {
                        Items.WriteXml(Binder, XmlWriteMode.WriteSchema);
                        lService.AddItems("Caption", "Entry", Binder);
                    }
                }
            }
        }

        /// <summary>
        /// Prefixes the message with the station name and, when the step index is valid, with the
        /// sequence name and step number. For example, "Sequence 'Inbound' Step 3:\r\nStation
        /// Scale1\r\nPick list cannot be empty". The alert email is attempted first, and the kiosk
        /// shows the error only when it answers a ping.
        /// </summary>
        private void ShowError(string ErrorMessage)
        {
            var Msg = string.Format("Station {0}\r\n{1}", Name, ErrorMessage);
            if (Sequence != null)
            {
                if (Sequence.Steps.Count > Step)
                {
                    Msg = string.Format("Sequence '{0}' Step {1}:\r\n{2}",
                        Sequence.Name, Sequence.Steps[Step].StepNumber, Msg);
                }
            }

            SendAlert("Kiosk Error", Msg);

            if (Ping())
            {
                lService.ShowMessage("Error", Msg);

                using (var Items = new DataTable("Items"))
                {
                    Items.Columns.Add("Caption", typeof(string));
                    Items.Columns.Add("Entry", typeof(string));

                    // The OK button's "[RESET]" resets the station through CompleteStep unless a
                    // pause is active, in which case it restarts the step instead.
                    Items.Rows.Add(new object[] { "OK", "[RESET]" });   // Let them continue at their own risk

                    using (var Binder = new RemObjects.SDK.Types.Binary())
                    {
                        Items.WriteXml(Binder, XmlWriteMode.WriteSchema);
                        lService.AddItems("Caption", "Entry", Binder);
                    }
                }
            }
        }

        private void ShowException(Exception ex)
        {
            // Only the exception message reaches the kiosk and the alert email; the stack trace is
            // dropped.
            ShowError(ex.Message);
        }

        /// <summary>
        /// The default value is trimmed and upper-cased, then read three ways: "&lt;Column&gt;"
        /// copies a column from the sequence's ticket record, a known "[TOKEN]" generates a value,
        /// and anything else is used literally as the entry. A null step is reported rather than
        /// thrown.
        /// </summary>
        public void AutoFill(SequenceStep Step)
        {
            if (Step == null)
            {
                ShowError("Step cannot be null");
                return;
            }

            if (string.IsNullOrEmpty(Step.DefaultValue))
            {
                // Can't autofill without a value, skip it, and go to the next step.
                NextStep();
                return;
            }

            // Look for special commands
            var V = Step.DefaultValue.Trim().ToUpper();
            // An angle-bracket value applies only to sequences on the "Ticket" table; on other
            // tables the step is skipped. The record is generated on first use. For example,
            // "<TruckNumber>" matches column TRUCKNUMBER case-insensitively, and a null value in
            // that column skips the step.
            if (V.StartsWith("<") &&
                V.EndsWith(">"))
            {
                // From ticket
                if ((Step.Sequence == null) ||
                    (Step.Sequence.Table == null) ||
                    (Step.Sequence.Table.TableName.ToUpper() != "TICKET"))
                {
                    NextStep();
                    return;
                }

                if (Step.Sequence.Record == null)
                {
                    Step.Sequence.Record = Repository.GenerateTicket(Step.Sequence);
                }

                if (Step.Sequence.Record != null)
                {
                    // When no column matches, control falls past the bracket checks and the
                    // original default text becomes the entry.
                    var k = V.Trim(new char[] { '<', '>', ' ' }).ToUpper();

                    foreach (DataColumn c in Step.Sequence.Record.Table.Columns)
                    {
                        if (c.ColumnName.ToUpper() == k)
                        {
                            if (Step.Sequence.Record.IsNull(c))
                            {
                                NextStep();
                                return;
                            }

                            CompleteStep(Step.Sequence.Record[c].ToString());
                            return;
                        }
                    }
                }
            }

            // Known tokens are matched exactly after upper-casing, so "[now]" and "[NOW]" behave
            // the same.
            if (V.StartsWith("["))
            {
                if (V == "[NEWID]")
                {
                    // [NEWID] produces a fresh GUID as text.
                    CompleteStep(Guid.NewGuid().ToString());
                    return;
                }

                // [NOW] gives month/day/year with a 12-hour time and AM/PM; [DATE] and [TIME] give
                // the date part and the time part alone.
                if (V == "[NOW]")
                {
                    CompleteStep(string.Format("{0:MM/dd/yyyy hh:mm tt}", DateTime.Now));
                    return;
                }

                if (V == "[DATE]")
                {
                    CompleteStep(string.Format("{0:MM/dd/yyyy}", DateTime.Now));
                    return;
                }

                // A ticket number needs the sequence's table to belong to a database; otherwise
                // the exception goes to the caller's handler.
                if (V == "[TICKETNO]")
                {
                    if ((Step.Sequence.Table != null) &&
                        (Step.Sequence.Table.Database != null))
                    {
                        CompleteStep(Repository.GetNextTicketNumber(Step.Sequence.Table.Database).ToString());
                        return;
                    }
                    
                    throw new Exception("Sequence requires a database table to generate a ticket number");
                }

                if (V == "[TIME]")
                {
                    CompleteStep(string.Format("{0:hh:mm tt}", DateTime.Now));
                    return;
                }

                // [SCALEID] is the configured scale number, not a reading.
                if (V == "[SCALEID]")
                {
                    CompleteStep(ScaleId.ToString());
                    return;
                }

                // [SCALENAME] yields an empty entry when no scale manager exists.
                if (V == "[SCALENAME]")
                {
                    if (ScaleManager.Instance == null)
                    {
                        CompleteStep(string.Empty);
                    }
                    else
                    {
                        CompleteStep(ScaleManager.Instance.GetScaleName(ScaleId));
                    }
                    return;
                }

                // [SCALE] uses "00" as a placeholder reading when there is no scale manager;
                // otherwise it uses the current weight as text.
                if (V == "[SCALE]")
                {
                    if (ScaleManager.Instance == null)
                    {
                        CompleteStep("00");
                    }
                    else
                    {
                        double S = ScaleManager.Instance.GetScaleWeight(ScaleId);
                        CompleteStep(S.ToString());
                    }
                    return;
                }

                /*  [PREAUTH] returns the expected amount to charge to the customer's credit card.
                * */
                if (V == "[PREAUTH]")
                {
                    // The pre-authorization amount is "0" when there is no database, no Product
                    // entry, or a weight of zero or below. Otherwise the Product entry must be
                    // GUID text, because Guid.Parse throws on anything else, and the repository
                    // prices that product at the live scale weight.
                    if ((Sequence == null) ||
                        (Sequence.Table == null) ||
                        (Sequence.Table.Database == null))
                    {
                        CompleteStep("0");
                        return;
                    }

                    var Product = GetValue("Product");
                    double Weight = ScaleManager.Instance.GetScaleWeight(ScaleId);

                    if ((string.IsNullOrEmpty(Product)) ||
                        (Weight <= 0))
                    {
                        CompleteStep("0");
                        return;
                    }

                    var Amount = Repository.GetPreauthAmount(Sequence.Table.Database, Guid.Parse(Product), Weight);
                    CompleteStep(Amount.ToString());
                    return;
                }
            }

            // Unrecognised bracket tokens also land here. The original text, such as "[Foo]", then
            // reaches CompleteStep, which treats any bracketed entry as a command and jumps to
            // sequence "FOO".
            CompleteStep(Step.DefaultValue);
        }

        /// <summary>
        /// The left side is the typed value of FieldName, and the right side is the typed value of
        /// LookupValueField, or the step's Prompt text when that field is empty. Both are converted
        /// by the step's FieldType and compared, and Comparison turns the sign into a result, with
        /// equality as the default. For example, Double, WeightIn 41000, Prompt "40000" and
        /// GreaterThan give compare 1, which is true and leads to OnSuccess.
        /// </summary>
        private void DoCompare(SequenceStep Step)
        {
            if (string.IsNullOrEmpty(Step.FieldName))
                throw new Exception("Field name not specified");

            if ((string.IsNullOrEmpty(Step.LookupValueField)) &&
                (string.IsNullOrEmpty(Step.Prompt)))
            {
                throw new Exception("Value field not specified");
            }

            // GetObject returns null when no step with that field has an entry, and that case is
            // rejected as "Field is empty" below.
            var A = this.GetObject(Step.FieldName);
            object B;

            if (string.IsNullOrEmpty(Step.LookupValueField))
            {
                B = Step.Prompt;
            }
            else
            {
                B = this.GetObject(Step.LookupValueField);
            }

            if (A == null)
                throw new Exception("Field is empty");

            if (B == null)
                throw new Exception("Value is empty");

            // The step records the left-hand value so it appears among the sequence's entries.
            Step.Entry = A.ToString();

            int compare = 0;
            bool result = false;

            switch (Step.FieldType)
            {
                case FieldDataType.Boolean:
                    {
                        compare = System.Collections.Generic.Comparer<Boolean>.Default.Compare(Convert.ToBoolean(A), Convert.ToBoolean(B));
                        break;
                    }
                case FieldDataType.DateTime:
                    {
                        compare = System.Collections.Generic.Comparer<DateTime>.Default.Compare(DateTime.Parse(A.ToString()), DateTime.Parse(B.ToString()));
                        break;
                    }
                case FieldDataType.Double:
                    {
                        compare = System.Collections.Generic.Comparer<Double>.Default.Compare(Convert.ToDouble(A), Convert.ToDouble(B));
                        break;
                    }
                case FieldDataType.Integer:
                    {
                        compare = System.Collections.Generic.Comparer<Int32>.Default.Compare(Convert.ToInt32(A), Convert.ToInt32(B));
                        break;
                    }
                case FieldDataType.String:
                    {
                        compare = System.Collections.Generic.Comparer<String>.Default.Compare(A.ToString(), B.ToString());
                        break;
                    }
                case FieldDataType.Guid:
                    {
                        // The Guid case casts directly, so both sides must already be Guid
                        // objects, as GetObject returns for Guid-typed fields.
                        compare = System.Collections.Generic.Comparer<Guid>.Default.Compare((Guid)A, (Guid)B);
                        break;
                    }
                default:
                    throw new Exception("Unsupported field type");
            }

            switch (Step.Comparison)
            {
                case CompareType.GreaterThan:
                    result = (compare > 0);
                    break;
                case CompareType.GreaterThanOrEqualTo:
                    result = (compare >= 0);
                    break;
                case CompareType.LessThan:
                    result = (compare < 0);
                    break;
                case CompareType.LessThanOrEqualTo:
                    result = (compare <= 0);
                    break;
                case CompareType.NotEqual:
                    result = (compare != 0);
                    break;
                default:
                    // Any comparison not listed, including Equal, tests for equality.
                    result = (compare == 0);
                    break;
            }

            if (result)
            {
                if (Step.OnSuccess != null)
                {
                    GotoSequence(Step.OnSuccess);
                    return;
                }
            }
            else
            {
                if (Step.OnFail != null)
                {
                    GotoSequence(Step.OnFail);
                    return;
                }
            }

            // The sequence advances only when this is not the last step. A final compare without a
            // branch target ends here without completing the sequence.
            if (this.Step < Sequence.Steps.Count - 1)
            {
                NextStep();
            }
        }

        /// <summary>
        /// Sends a main-menu screen whose buttons carry each item's Caption and Value. The kiosk's
        /// item list and the reused Items table are both cleared first, so old entries never
        /// remain. A menu with no items is reported as an error instead.
        /// </summary>
        public void StartMenu(SequenceStep Step)
        {
            if (Ping())
            {
                if (Step.Items.Count < 1)
                {
                    ShowError(string.Format("Sequence '{0}', step {1}: Menu has no items",
                        Step.Sequence.Name, Step.StepNumber));
                    return;
                }

                lService.SetMode((int)SolleNia.UnattendedForm.OperatingMode.MainMenu);

                lService.ClearItems();

                this.Items.Rows.Clear();

                foreach (StepItem I in Step.Items)
                {
                    Trace.WriteLine(string.Format("Add '{0}'='{1}'",
                        I.Caption, I.Entry));

                    var R = Items.NewRow();
                    R["Caption"] = I.Caption;
                    R["Value"] = I.Entry;
                    this.Items.Rows.Add(R);
                }

                using (var Binder = new RemObjects.SDK.Types.Binary())
                {
                    Items.WriteXml(Binder, XmlWriteMode.WriteSchema);
                    lService.AddItems("Caption", "Value", Binder);
                }
            }
        }

        /// <summary>
        /// When any step with the same field name already holds a value, that value is taken and
        /// the keyboard is skipped. Otherwise the kiosk opens an alpha or numeric keyboard with the
        /// prompt as caption and the default value, or a blank, as the starting text.
        /// </summary>
        public void StartPrompt(SequenceStep Step)
        {
            var v = GetValue(Step.FieldName);
            if (!string.IsNullOrEmpty(v))
            {
                Step.Entry = v;
                NextStep();
                return;
            }

            if (Ping())
            {
                if (Step.PromptType == PromptType.AlphaKeyboard)
                {
                    lService.SetMode((int)SolleNia.UnattendedForm.OperatingMode.AlphaKeyboard);
                }
                else
                {
                    lService.SetMode((int)SolleNia.UnattendedForm.OperatingMode.NumberKeyboard);
                }

                lService.SetCaption(Step.Prompt);

                if (!string.IsNullOrEmpty(Step.DefaultValue))
                {
                    lService.SetEntry(Step.DefaultValue);
                }
                else
                {
                    lService.SetEntry(string.Empty);
                }
            }
        }

        /// <summary>
        /// Puts the kiosk into card-swipe mode; the swipe returns through CreditCard.
        /// </summary>
        private void StartCreditCard()
        {
            if (Ping())
            {
                lService.SetMode((int)SolleNia.UnattendedForm.OperatingMode.CreditCard);
            }
        }

        private void SetCaption(string Caption)
        {
            if (Ping())
            {
                lService.SetCaption(Caption);
            }
        }

        /// <summary>
        /// Idle mode with a caption is used for camera outages, server stop and the pull-off
        /// message.
        /// </summary>
        private void SetIdleMessage(string Caption)
        {
            if (Ping())
            {
                lService.SetMode((int)SolleNia.UnattendedForm.OperatingMode.Idle);
                lService.SetCaption(Caption);
            }
        }

        public void StartSignature()
        {
            if (Ping())
            {
                lService.SetMode((int)SolleNia.UnattendedForm.OperatingMode.Signature);
            }
        }

        /// <summary>
        /// A value already present for the field completes the step without showing anything,
        /// following OnSuccess when set. Fixed step items become the gallery. Otherwise the items
        /// come from the repository: no rows branch to OnFail or skip the step, exactly one row is
        /// chosen automatically, and several rows are sent using the step's display and value
        /// columns.
        /// </summary>
        public void StartGallery(SequenceStep Step)
        {
            var v = GetValue(Step.FieldName);
            if (!string.IsNullOrEmpty(v))
            {
                Step.Entry = v;

                if (Step.OnSuccess != null)
                {
                    GotoSequence(Step.OnSuccess);
                    return;
                }

                NextStep();
                return;
            }

            if (Ping())
            {
                lService.SetMode((int)SolleNia.UnattendedForm.OperatingMode.Gallery);

                lService.SetCaption(Step.Prompt);

                lService.ClearItems();

                if (Step.Items.Count > 0)
                {
                    using (var Items = new DataTable("Items"))
                    {
                        Items.Columns.Add("Caption", typeof(string));
                        Items.Columns.Add("Entry", typeof(string));

                        foreach (StepItem I in Step.Items)
                        {
                            Items.Rows.Add(new object[] { I.Caption, I.Entry });
                        }

                        using (var Binder = new RemObjects.SDK.Types.Binary())
                        {
                            Items.WriteXml(Binder, XmlWriteMode.WriteSchema);
                            lService.AddItems("Caption", "Entry", Binder);
                        }
                    }
                }
                else
                {
                    using (var Items = Repository.GetItems(Step))
                    {
                        if ((Items == null) ||
                            (Items.Rows.Count < 1))
                        {
                            if (Step.OnFail != null)
                            {
                                GotoSequence(Step.OnFail);
                                return;
                            }

                            NextStep();     // Skip this gallery if empty
                            return;
                        }

                        if (Items.Rows.Count == 1)
                        {
                            var R = Items.Rows[0][Step.LookupValueField];
                            if (R == null)
                                return;

                            // A single row is chosen without asking. CompleteStep then follows the
                            // Gallery rule, going to OnSuccess if set or else advancing.
                            CompleteStep(R.ToString());
                        }
                        else
                        {

                            using (var Binder = new RemObjects.SDK.Types.Binary())
                            {
                                Items.WriteXml(Binder, XmlWriteMode.WriteSchema);
                                lService.AddItems(Step.LookupDisplayField, Step.LookupValueField, Binder);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like StartGallery, except that an empty repository list is an error and a single
        /// row is still shown for the user to pick.
        /// </summary>
        public void StartPickList(SequenceStep Step)
        {
            var v = GetValue(Step.FieldName);
            if (!string.IsNullOrEmpty(v))
            {
                Step.Entry = v;

                if (Step.OnSuccess != null)
                {
                    GotoSequence(Step.OnSuccess);
                    return;
                }

                NextStep();
                return;
            }

            if (Ping())
            {
                lService.SetMode((int)SolleNia.UnattendedForm.OperatingMode.List);

                lService.SetCaption(Step.Prompt);

                lService.ClearItems();

                if (Step.Items.Count > 0)
                {
                    using (var Items = new DataTable("Items"))
                    {
                        Items.Columns.Add("Caption", typeof(string));
                        Items.Columns.Add("Entry", typeof(string));

                        foreach (StepItem I in Step.Items)
                        {
                            Items.Rows.Add(new object[] { I.Caption, I.Entry });
                        }

                        using (var Binder = new RemObjects.SDK.Types.Binary())
                        {
                            Items.WriteXml(Binder, XmlWriteMode.WriteSchema);
                            lService.AddItems("Caption", "Entry", Binder);
                        }
                    }
                }
                else
                {
                    using (var Items = Repository.GetItems(Step))
                    {
                        if ((Items == null) ||
                            (Items.Rows.Count < 1))
                        {
                            // No items to show in list, show error message
                            ShowError("Pick list cannot be empty");
                            return;
                        }

                        using (var Binder = new RemObjects.SDK.Types.Binary())
                        {
                            Items.WriteXml(Binder, XmlWriteMode.WriteSchema);
                            lService.AddItems(Step.LookupDisplayField, Step.LookupValueField, Binder);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the bitmap on the current step. The step then owns it until ClearSignatures or a
        /// restart of the sequence disposes it. The sequence advances even when there is no
        /// sequence, no image or a failure, and NextStep itself does nothing without a sequence.
        /// </summary>
        public void SaveSignature(Bitmap Signature)
        {
            try
            {
                if ((Sequence == null) || (Signature == null))
                    return;

                Sequence.Steps[Step].Image = Signature;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }

            NextStep();
        }

        private void SaveSignatures()
        {
            try
            {
                if ((Sequence == null) ||
                    (Sequence.Table == null) ||
                    (Sequence.Table.Database == null) ||
                    (Sequence.Table.Database.Schema != Unattended.Database.Database.DbSchema.SolleNia))
                    return;

                var Station = this.Session.FindObject<UnattendedStation>(
                    new BinaryOperator("Name", Name));

                if ((Station == null) ||
                    (string.IsNullOrEmpty(Station.DocumentFolder)))
                    return;

                foreach (SequenceStep Step in Sequence.Steps)
                {
                    if ((Step.PromptType == PromptType.Signature) &&
                        (Step.Image != null))
                    {
                        var recOid = (Guid)Sequence.Record["Oid"];
                        var attOid = Guid.NewGuid();
                        var sig = Guid.NewGuid();

                        // Attachments and documents
                        Repository.ExecSQL(Sequence.Table.Database, "INSERT INTO \"FileDataEx\"(\"Oid\",\"Size\",\"FileName\") VALUES(@Oid,0,'signature.jpg')", attOid);
                        // The three inserts and updates are chained by the new GUIDs: the file
                        // record, then the signature that refers to it, then the ticket that
                        // refers to the signature.
                        Repository.ExecSQL(Sequence.Table.Database, "INSERT INTO \"Signature\"(\"Oid\",\"DateModified\",\"PictureFile\") VALUES(@Oid,@DateModified,@Signature)", sig, DateTime.Now, attOid);
                        Repository.ExecSQL(Sequence.Table.Database, "UPDATE \"Ticket\" SET \"Signature\"=@Signature WHERE \"Oid\"=@Oid", sig, recOid);

                        // Save a copy of the image file
                        var f = Path.Combine(Station.DocumentFolder,
                            string.Format("{0}-signature.jpg", attOid));

                        Trace.WriteLine(string.Format("{0} is {1}x{2}", f, Step.Image.Width, Step.Image.Height));

                        // A copy of the step's bitmap is saved, leaving the stored image untouched
                        // for later disposal.
                        using (var B = new Bitmap(Step.Image))
                        {
                            B.Save(f, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Checks run in a fixed order: no sequence resets the station, a blank keyboard reply
        /// re-prompts, a pause restarts the step, "[X]" is a reset or a jump, and "{...}" is
        /// evaluated. The entry is then stored and validated. A valid entry advances according to
        /// the prompt type, and an invalid one pauses with the step's validation message. Any
        /// exception is shown on the kiosk.
        /// </summary>
        public void CompleteStep(string Entry)
        {
            try
            {
                if (Sequence == null)
                {
                    Reset();
                    return;
                }

                var Step = Sequence.Steps[this.Step];

                // Tablets don't send the [KEYB], so assume that that's what they intended.
                if (string.IsNullOrEmpty(Entry) &&
                    string.IsNullOrEmpty(Step.DefaultValue))
                {
                    // Only keyboard prompts with no default value are re-prompted on an empty
                    // reply; other prompt types accept an empty entry.
                    if ((Step.PromptType == PromptType.AlphaKeyboard) ||
                        (Step.PromptType == PromptType.NumberKeyboard))
                    {
                        StartStep(this.Step);
                        return;
                    }
                }

                // Pause handling runs before command handling, so the pause screen's "[RESET]"
                // button restarts the step rather than resetting. The stored entry is cleared, so
                // StartStep does not skip the step.
                if (Paused)
                {
                    Trace.WriteLine(string.Format("Resuming '{0}' step {1}",
                        Name, Sequence.Steps[this._Step].StepNumber));

                    Paused = false;
                    Sequence.Steps[this._Step].Entry = string.Empty;
                    StartStep(this._Step);
                    return;
                }

                // Square brackets mark a command. For example, "[weighout]" becomes "WEIGHOUT" and
                // jumps to that sequence, while "[reset]" resets the station.
                if (Entry.StartsWith("[") &&
                    Entry.EndsWith("]"))
                {
                    Entry = Entry.ToUpper().Trim(new char[] { '[', ']' });

                    if (Entry == "RESET")
                    {
                        Reset();
                    }
                    else
                    {
                        GotoSequence(Entry);
                    }

                    return;
                }

                if (Entry.StartsWith("{") &&
                    Entry.EndsWith("}"))
                {
                    // Braces mark an expression. The text is upper-cased, parsed and evaluated
                    // against this station's context, and the result's text replaces the entry
                    // before validation.
                    Entry = Entry.ToUpper().Trim(new char[] { '{', '}' });
                    Entry = SimpleExpressionEngine.Parser.Parse(Entry).Eval(context).ToString();
                }

                LastEntry = Entry;

                Step.Entry = Entry;

                // The entry is stored on the step before validation, so a failing value remains
                // until the pause restarts the step.
                if (Repository.ValidateStep(Step))
                {
                    Trace.WriteLine(string.Format("Sequence '{0}' Step {1} Entry: {2}",
                        Step.Sequence.Name, Step.StepNumber, Entry));

                    // Some prompts just provide substitutions, so we should move to the next step instead of moving
                    // to a new sequence.
                    switch (Sequence.Steps[_Step].PromptType)
                    {
                        case PromptType.Message:                // Message used to show values when running on the PC
                            {
                                GotoSequence(Entry);
                                break;
                            }
                        case PromptType.Gallery:
                            {
                                // Gallery steps follow their OnSuccess target when one is set and
                                // otherwise advance.
                                if (Sequence.Steps[_Step].OnSuccess != null)
                                {
                                    GotoSequence(Sequence.Steps[_Step].OnSuccess);
                                    break;
                                }
                                
                                NextStep();
                                break;
                            }
                        default:
                            {
                                NextStep();
                                break;
                            }
                    }
                }
                else
                {
                    Trace.WriteLine(string.Format(
                        "Step {0} Entry: {1} failed validation",
                        Sequence.Steps[_Step].StepNumber, Entry));

                    // The step's ValidationError text becomes the pause message, with any [Field]
                    // tokens substituted.
                    Pause("Validation Error", Sequence.Steps[_Step].ValidationError);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                ShowException(ex);
            }
        }

        /// <summary>
        /// Advances the index; moving past the last step completes the sequence. For example, with
        /// 4 steps, finishing index 3 makes _Step 4 and triggers CompleteSequence.
        /// </summary>
        private void NextStep()
        {
            if (Sequence == null)
                return;

            _Step++;

            if (_Step >= Sequence.Steps.Count)
            {
                CompleteSequence();
                return;
            }

            StartStep(_Step);
        }

        /// <summary>
        /// Sequences that need confirmation send the rows to the kiosk and stop; ConfirmSuccess, or
        /// AutoCommit when the scale empties, finishes them later. Otherwise the transaction is
        /// saved, the report printed, and the next sequence or a reset follows. With
        /// RequireTruckExit set, the pull-off idle message then replaces whatever screen the next
        /// sequence showed.
        /// </summary>
        private void CompleteSequence()
        {
            if (Sequence.Confirm)
            {
                Trace.WriteLine("Requesting confirmation");
                // Marks the confirmation as pending so the watchdog can auto-save if the truck
                // leaves first.
                WaitingForConfirmation = true;

                using (var Items = new DataTable("Items"))
                {
                    Items.Columns.Add("Caption", typeof(string));
                    Items.Columns.Add("Entry", typeof(string));

                    foreach (SequenceStep step in Sequence.Steps)
                    {
                        if ((step.Confirm) &&
                            (!string.IsNullOrEmpty(step.Entry)))
                        {
                            var Value = Repository.GetValue(step);
                            Trace.WriteLine(string.Format("'{0}' => '{1}'", step.FieldName, Value));
                            // Each confirm-flagged step that has an entry contributes its prompt
                            // and the repository's display value, so the user sees readable values
                            // rather than raw entries.
                            Items.Rows.Add(new[] { step.Prompt, Value });
                        }
                    }

                    using (var Binder = new RemObjects.SDK.Types.Binary())
                    {
                        Items.WriteXml(Binder, XmlWriteMode.WriteSchema);

                        if (Ping())
                        {
                            lService.ConfirmEntries(Binder);
                        }

                        // Printing and moving on are skipped here; ConfirmSuccess handles them
                        // after the user confirms.
                        return;
                    }
                }
            }
            else
            {
                // If no confirmation, skip waiting.
                SaveTransaction();
            }

            // Show report, if enabled
            PrintReport();

            // OnComplete chains straight into the next sequence. Without it the station resets to
            // its start sequence.
            if (Sequence.OnComplete != null)
            {
                StartSequence(Sequence.OnComplete);
            }
            else
            {
                Reset();
            }

            if (RequireTruckExit)
            {
                SetIdleMessage("Please pull off");
            }
        }

        /// <summary>
        /// Clears the pending-confirmation flag first, then saves the sequence's record. After a
        /// successful save, camera images and signatures are captured and linked. A failed save or
        /// an exception resets the station and shows an error. Because Reset runs before ShowError,
        /// the error prefix names the sequence Reset started, not the one that failed.
        /// </summary>
        public void SaveTransaction()
        {
            try
            {
                WaitingForConfirmation = false;
                Trace.WriteLine(string.Format("++ Save transaction on '{0}' ++", Name));

                if (Repository.SaveRecord(Sequence))
                {
                    GetImages();
                    SaveSignatures();
                    Trace.WriteLine("******************************");
                }
                else
                {
                    Reset();
                    ShowError("Database Error: Record did not save, please contact administrator.");
                }
            }
            catch (Exception ex)
            {
                Reset();
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// For a report parameter whose name equals a step's field name, sets the value from that
        /// step's entry for String, DateTime and Double parameters. A conversion failure is traced
        /// and the other steps are still checked.
        /// </summary>
        private void GetParameterValue(DevExpress.XtraReports.Parameters.Parameter parameter)
        {
            if ((parameter == null) ||
                (string.IsNullOrEmpty(parameter.Name)))
                return;

            foreach (SequenceStep sequenceStep in Sequence.Steps)
            {
                try
                {
                    if (parameter.Name == sequenceStep.FieldName)
                    {
                        if (parameter.ParameterType == ParameterType.String)
                            parameter.Value = sequenceStep.Entry;

                        if (parameter.ParameterType == ParameterType.DateTime)
                            parameter.Value = DateTime.Parse(sequenceStep.Entry);

                        if (parameter.ParameterType == ParameterType.Double)
                            parameter.Value = Convert.ToDouble(sequenceStep.Entry);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Exports the report to DocumentFolder\yyyy\MM\dd\HHmmss.pdf, creating the day folder when
        /// needed. For example, a report exported at 14:05:09 is written as 140509.pdf in that
        /// day's folder. Problems go to the event log and never interrupt printing.
        /// </summary>
        private void SavePDF(XtraReport report)
        {
            try
            {
                var Station = this.Session.FindObject<UnattendedStation>(
                    new BinaryOperator("Name", Name));

                if ((Station == null) ||
                    (string.IsNullOrEmpty(Station.DocumentFolder)))
                {
                    EventLogger.LogError("Document folder must be set to save a PDF report");
                    return;
                }

                var folder = string.Format("{0}\\{1:0000}\\{2:00}\\{3:00}",
                    Station.DocumentFolder, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                var filename = string.Format("{0}\\{1:HHmmss}.pdf", folder, DateTime.Now);

                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);

                report.ExportToPdf(filename);
            }
            catch (Exception ex)
            {
                EventLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Queries WMI on this machine for the printer named PrinterName. A non-zero PrinterState
        /// is looked up in StatusCode: a halting code raises, and a non-halting one sends a single
        /// alert until the state returns to 0. WorkOffline also raises. Any exception is logged and
        /// disables further checks, and StartSequence still carries on.
        /// </summary>
        private void CheckPrinter()
        {
            ManagementObjectCollection objMOC = null;
            ManagementObjectSearcher objMOS = null;

            try
            {
                if (!CheckPrinterStatus)        // Don't check status if we need to skip it, allow to attempt to print.
                    return;

                int status;

                ConnectionOptions objCo = new ConnectionOptions();
                // Uses the CIMV2 namespace on the local machine name with default connection
                // options.
                ManagementScope objMS = new ManagementScope(string.Format(@"\\{0}\root\CIMV2", Environment.MachineName), objCo);

                objMS.Connect();
                // Backslashes and quotes are escaped for the WQL string literal. For example, a
                // printer name \\srv\Label becomes \\\\srv\\Label inside the query.
                ObjectQuery objOQ = new ObjectQuery(string.Format("select * from Win32_Printer where Name = \"{0}\"",
                    (PrinterName ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"")));
                objMOS = new ManagementObjectSearcher(objMS, objOQ);
                objMOC = objMOS.Get();

                foreach (ManagementObject objMO in objMOC)
                {
                    status = Convert.ToInt32(objMO["PrinterState"]);

                    if (status > 0)
                    {
                        EventLogger.LogInfo("Printer status: " + status.ToString());
                        var c = this.Session.FindObject<StatusCode>(new BinaryOperator("Code", status));

                        if (c != null)
                        {
                            if (c.Halt)
                            {
                                // The raised description is logged by the catch below; it is not
                                // shown on the kiosk.
                                throw new Exception(c.Description);
                            }
                            else
                            {
                                if (!PrinterWarningGiven)
                                {
                                    PrinterWarningGiven = true;

                                    if (string.IsNullOrEmpty(c.Description))
                                    {
                                        SendAlert("Printer Warning", string.Format("Printer error on kiosk {0}", this.Name));
                                    }
                                    else
                                    {
                                        SendAlert("Printer Warning", string.Format("Printer error on kiosk {0}: {1} {2}",
                                            this.Name, c.Code, c.Description));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A healthy state re-arms the one-time warning for the next problem.
                        PrinterWarningGiven = false;
                    }

                    // WorkOffline is compared as text, so only a property value whose text is
                    // "true" (any case) counts as offline.
                    if (objMO["WorkOffline"].ToString().ToLower().Equals("true"))
                    {
                        throw new Exception("Printer offline");
                    }
                }
            }
            catch (Exception ex)
            {
                CheckPrinterStatus = false;
                Trace.WriteLine(ex.Message);
                EventLogger.LogError(ex);
            }
            finally
            {
                if (objMOC != null)
                    objMOC.Dispose();

                if (objMOS != null)
                    objMOS.Dispose();
            }
        }

        /// <summary>
        /// Uses the first MailSettings row and returns silently when there are no settings or no
        /// mail server. The body is a quoted-printable plain-text part. An optional stream is
        /// attached as a PDF named after the subject; for example, "Ticket 1234" becomes "Ticket
        /// 1234.pdf". Errors are traced and logged and never thrown to the caller.
        /// </summary>
        private void SendAlert(string Subject, string Body, string SendTo = null, MemoryStream Attachment = null)
        {
            try
            {
                var settings = new XPCollection<MailSettings>(Session);
                // Reload fetches the settings fresh on every alert, so changes apply without a
                // restart.
                settings.Reload();
                if ((settings == null) ||
                    (settings.Count < 1) ||
                    (string.IsNullOrEmpty(settings[0].MailServer)))
                    return;

                using (var mailer = new Mail())
                using (var packer = new Mime())
                {
                    mailer.RuntimeLicense =
                        "YOUR_IPWORKS_RUNTIME_LICENSE";
                    packer.RuntimeLicense =
                        "YOUR_IPWORKS_RUNTIME_LICENSE";

                    mailer.OnSSLServerAuthentication +=
                        new nsoftware.IPWorks.Smtp.OnSSLServerAuthenticationHandler(Mailer_OnSSLServerAuthentication);

                    mailer.OnConnectionStatus +=
                        new nsoftware.IPWorks.Smtp.OnConnectionStatusHandler(mailer_OnConnectionStatus);
                    mailer.OnError += new nsoftware.IPWorks.Smtp.OnErrorHandler(mailer_OnError);
                    mailer.OnPITrail += new nsoftware.IPWorks.Smtp.OnPITrailHandler(mailer_OnPITrail);
                    mailer.OnEndTransfer +=
                        new nsoftware.IPWorks.Smtp.OnEndTransferHandler(mailer_OnEndTransfer);

                    mailer.ResetHeaders();
                    mailer.MailServer = settings[0].MailServer;
                    mailer.User = settings[0].UserName;
                    mailer.Password = settings[0].Password;
                    mailer.Subject = Subject;

                    // An explicit recipient, such as a customer address from EmailTicket,
                    // overrides the settings' default recipient.
                    if (string.IsNullOrEmpty(SendTo))
                    {
                        mailer.SendTo = settings[0].SendTo;
                    }
                    else
                    {
                        mailer.SendTo = SendTo;
                    }

                    mailer.From = mailer.User;            // Assume that the user name is a valid email account
                    mailer.MailPort = settings[0].Port;

                    // A configured From address replaces the user-name fallback set just above.
                    if (!string.IsNullOrEmpty(settings[0].From))
                    {
                        mailer.From = settings[0].From;
                    }
                    else
                    {
                        mailer.From = mailer.User;
                    }

                    // Secure settings let the component choose the TLS start mode automatically;
                    // otherwise the connection stays plain.
                    if (settings[0].Secure)
                    {
                        mailer.SSLStartMode = nsoftware.IPWorks.SmtpSSLStartModes.sslAutomatic;
                    }
                    else
                    {
                        mailer.SSLStartMode = nsoftware.IPWorks.SmtpSSLStartModes.sslNone;
                    }

                    // Create the message body part
                    packer.ResetData();
                    packer.Parts.Add(new nsoftware.IPWorks.MIMEPart());
                    packer.Parts[0].DecodedString = Body;
                    packer.Parts[0].Encoding = nsoftware.IPWorks.MIMEPartEncodings.peQuotedPrintable;
                    packer.Parts[0].ContentType = "text/plain";

                    if (Attachment != null)
                    {
                        // Attach a secondary part, if there is one.
                        packer.Parts.Add(new nsoftware.IPWorks.MIMEPart());
                        packer.Parts[1].PartInputStream = Attachment;
                        packer.Parts[1].Name = Path.ChangeExtension(Subject, ".pdf");
                        packer.Parts[1].Filename = packer.Parts[1].Name;
                        packer.Parts[1].ContentType = "application/pdf";
                    }

                    // Encoding produces the MIME headers and body. The headers go into
                    // OtherHeaders so the multipart content type reaches the message.
                    packer.EncodeToString();
                    mailer.OtherHeaders = packer.MessageHeadersString;
                    mailer.MessageText = packer.Message;
                    mailer.Send();         // Send the mail
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                EventLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Only logs a rejected server certificate; Accept is left as the component set it.
        /// </summary>
        private void Mailer_OnSSLServerAuthentication(object sender, nsoftware.IPWorks.SmtpSSLServerAuthenticationEventArgs e)
        {
            if (!e.Accept)
                System.Diagnostics.Trace.TraceWarning("Mail server certificate rejected: {0}", e.Status);
        }

        /// <summary>
        /// Connection progress is traced for diagnosing mail delivery.
        /// </summary>
        private void mailer_OnConnectionStatus(object sender, nsoftware.IPWorks.SmtpConnectionStatusEventArgs e)
        {
            System.Diagnostics.Trace.TraceInformation("{0}: {1}", e.StatusCode, e.Description);
        }

        private void mailer_OnEndTransfer(object sender, nsoftware.IPWorks.SmtpEndTransferEventArgs e)
        {
            System.Diagnostics.Trace.TraceInformation("Transfer complete");
        }

        private void mailer_OnPITrail(object sender, nsoftware.IPWorks.SmtpPITrailEventArgs e)
        {
            System.Diagnostics.Trace.TraceInformation("{0}", e.Message);
        }

        private void mailer_OnError(object sender, nsoftware.IPWorks.SmtpErrorEventArgs e)
        {
            System.Diagnostics.Trace.TraceError("{0}: {1}", e.ErrorCode, e.Description);
        }

        /// <summary>
        /// Returns true when there is nothing to print. The printer is chosen in rising priority:
        /// station PrinterName, then the sequence's printer, then the report layout's own printer.
        /// Parameters are filled from same-named step entries. Copies come from PrintCopies (at
        /// least 1), overridden by a numeric TicketCopies entry. With no printer a preview is shown
        /// instead. Any failure is logged, shown on the kiosk, and returns false.
        /// </summary>
        private bool PrintReport()
        {
            try
            {
                if ((Sequence == null) ||
                    (Sequence.PrintFormat == null) ||
                    (Sequence.PrintFormat.IsDeleted) ||
                    (string.IsNullOrEmpty(Sequence.PrintFormat.Report)))
                    return true;

                var Printer = PrinterName;
                if (!string.IsNullOrEmpty(Sequence.PrinterName))
                    Printer = Sequence.PrinterName;

                EventLogger.LogInfo(string.Format("Printing to '{0}'", Printer));

                using (var Report = new XtraReport())
                {
                    Trace.WriteLine(string.Format("Print: '{0}'", Sequence.PrintFormat.Name));
                    // The stored layout text is turned back into bytes with the system default
                    // encoding before loading.
                    using (var ms = new MemoryStream(Encoding.Default.GetBytes(Sequence.PrintFormat.Report)))
                    {
                        Report.LoadLayout(ms);
                    }

                    // Printer can be overridden on report
                    if (!string.IsNullOrEmpty(Report.PrinterName))
                        Printer = Report.PrinterName;

                    Report.ShowPrintMarginsWarning = false;
                    Report.ShowPrintStatusDialog = false;

                    // Look for report parameters
                    foreach (DevExpress.XtraReports.Parameters.Parameter p in Report.Parameters)
                    {
                        // Each parameter is converted from its matching entry with
                        // Convert.ChangeType. A conversion error skips only that parameter, and an
                        // empty entry keeps the layout's value.
                        try
                        {
                            var v = GetValue(p.Name);
                            if (string.IsNullOrEmpty(v))
                                continue;

                            p.Value = Convert.ChangeType(v, p.Type);
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex.ToString());
                        }
                    }

                    using (var reportData = Repository.GetReportData(Sequence))
                    {
                        Report.DataSource = reportData;

                        // For example, PrintCopies 0 becomes 1, and a TicketCopies entry of "3"
                        // raises it to 3. A non-numeric TicketCopies is ignored.
                        int Num = Sequence.PrintCopies;
                        if (Num < 1)
                            Num = 1;

                        if (!string.IsNullOrEmpty(GetValue("TicketCopies")))
                        {
                            try
                            {
                                Num = Convert.ToInt32(GetValue("TicketCopies"));
                            }
                            catch
                            {
                            }
                        }

                        // The PDF is exported before printing, so it exists even when the print
                        // fails.
                        if (Sequence.PrintFormat.SavePDF)
                        {
                            SavePDF(Report);
                        }

                        if (!string.IsNullOrEmpty(Printer))
                        {
                            EventLogger.LogInfo(string.Format("{0} copies", Num));
                            for (int x = 0; x < Num; x++)
                            {
                                Report.Print(Printer);
                                // With more than one copy the code waits nine seconds after every
                                // copy, including the last.
                                if (Num > 1)
                                    System.Threading.Thread.Sleep(9000);
                            }

                            EventLogger.LogInfo("Printing successful");
                        }
                        else
                        {
                            try
                            {
                                EventLogger.LogInfo("Preview report");
                                Report.ShowPreviewDialog();
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(ex.ToString());
                            }
                        }

                        // Print a 2nd copy to the outbound printer
                        if (!string.IsNullOrEmpty(AuxPrinter))
                        {
                            // The auxiliary printer always gets one extra copy, whatever the copy
                            // count.
                            Report.Print(this.AuxPrinter);
                        }

                        // Email the ticket
                        if ((Sequence.Table != null) &&
                            (Sequence.Table.Database != null) &&
                            (Sequence.Table.Database.Schema == Unattended.Database.Database.DbSchema.SolleNia))
                        {
                            // Ticket emailing applies only to databases using the schema compared
                            // against above.
                            EmailTicket(Report, reportData, Sequence.Table.Database);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogEvent(ScaleEvent.EventSeverity.Medium, ex.ToString());
                ShowError("Printing failed. Please contact administrator");
                return false;
            }
        }

        /// <summary>
        /// Takes the first row of the "Ticket" table in the report data and follows its Customer to
        /// the customer record. It emails the report as a PDF only when SendTickets is true and
        /// SendTo is not empty. The subject is "Ticket &lt;number&gt;", which also names the
        /// attachment. Any problem is logged rather than thrown.
        /// </summary>
        private void EmailTicket(XtraReport Report, DataSet Data, Unattended.Database.Database Database)
        {
            try
            {
                if ((Report == null) ||
                    (Data == null) ||
                    (Data.Tables.Count < 1))
                    return;

                var T = Data.Tables["Ticket"];
                if ((T == null) ||
                    (T.Rows.Count < 1))
                    return;

                var R = T.Rows[0];
                if (R.IsNull("Customer"))
                    return;

                var C = Repository.GetRecord(Database,
                    "SELECT * FROM \"Customer\" WHERE \"oid\"=@Oid",
                    R["Customer"]);
                
                if (C == null
                    || C.IsNull("SendTickets") || C.IsNull("SendTo"))
                    return;

                var SendTickets = Convert.ToBoolean(C["SendTickets"]);
                var SendTo = C["SendTo"].ToString();

                if (string.IsNullOrEmpty(SendTo) || !SendTickets)
                    return;

                using (var Stream = new MemoryStream())
                {
                    Report.ExportToPdf(Stream);
                    // The stream is rewound after the export so the attachment is read from its
                    // start.
                    Stream.Seek(0, SeekOrigin.Begin);
                    var Msg = string.Format("Ticket {0}", R["TicketNumber"]);
                    SendAlert(Msg, "See attached", SendTo, Stream);
                }
            }
            catch (Exception ex)
            {
                LogEvent(ScaleEvent.EventSeverity.Medium, ex.ToString());
            }
        }

        /// <summary>
        /// High severity goes to the error log and everything else to the info log; every message
        /// is also traced.
        /// </summary>
        private static void LogEvent(ScaleEvent.EventSeverity Severity, string Message)
        {
            Trace.WriteLine(Message);

            if (Severity == ScaleEvent.EventSeverity.High)
                EventLogger.LogError(Message);
            else
                EventLogger.LogInfo(Message);
        }

        /// <summary>
        /// Clears the image list, then takes one snapshot from each enabled camera configured on
        /// this station. Each snapshot goes to a file named by GetImageFileName from the camera's
        /// naming rule and the station's document folder.
        /// </summary>
        private void GetImages()
        {
            try
            {
                ClearImages();

                var station = Session.FindObject<UnattendedStation>
                (new DevExpress.Data.Filtering.BinaryOperator("Name", Name));

                if (station != null)
                {
                    foreach (Camera camera in station.Cameras)
                    {
                        if (camera.Enabled)
                        {
                            Trace.WriteLine(@"Camera: " + camera.Description);
                            var F = GetImageFileName(camera.Naming, station.DocumentFolder, camera.Description);
                            GetImage(camera, F);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                LogEvent(ScaleEvent.EventSeverity.Medium, ex.Message);
            }
        }

        /// <summary>
        /// Links the file name to the current record before downloading, then sets the HTTP auth
        /// scheme from the camera's setting, with Negotiate for any other value. Any existing file
        /// of that name is deleted, and the GET writes the response body to that file. Failures are
        /// logged at high severity.
        /// </summary>
        private void GetImage(Camera camera, string filename)
        {
            try
            {
                if ((Sequence != null) &&
                    (Sequence.Table != null))
                {
                    Repository.LinkImage(Sequence.Table.Database, Sequence.Record, filename);
                }

                switch (camera.Authorization)
                {
                    case CameraAuthorization.Basic:
                        {
                            http.AuthScheme = nsoftware.IPWorks.HttpAuthSchemes.authBasic;
                            break;
                        }
                    case CameraAuthorization.Digest:
                        {
                            http.AuthScheme = nsoftware.IPWorks.HttpAuthSchemes.authDigest;
                            break;
                        }
                    case CameraAuthorization.None:
                        {
                            http.AuthScheme = nsoftware.IPWorks.HttpAuthSchemes.authNone;
                            break;
                        }
                    case CameraAuthorization.Ntlm:
                        {
                            http.AuthScheme = nsoftware.IPWorks.HttpAuthSchemes.authNtlm;
                            break;
                        }
                    case CameraAuthorization.Proprietary:
                        {
                            http.AuthScheme = nsoftware.IPWorks.HttpAuthSchemes.authProprietary;
                            break;
                        }
                    default:
                        {
                            http.AuthScheme = nsoftware.IPWorks.HttpAuthSchemes.authNegotiate;
                            break;
                        }
                }

                // Empty credentials are set to empty strings so a previous camera's user or
                // password is not reused.
                if (string.IsNullOrEmpty(camera.UserName))
                {
                    http.User = "";
                }
                else
                {
                    http.User = camera.UserName;
                }

                if (string.IsNullOrEmpty(camera.Password))
                {
                    http.Password = "";
                }
                else
                {
                    http.Password = camera.Password;
                }

                http.LocalFile = filename;

                if (File.Exists(http.LocalFile))
                    File.Delete(http.LocalFile);

                Trace.WriteLine("Save: " + http.LocalFile);
                http.Get(camera.URL);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                LogEvent(ScaleEvent.EventSeverity.High, ex.Message);
            }
        }

        /// <summary>
        /// Without a naming rule, "Inbound" records give "&lt;Oid&gt;-&lt;Description&gt;.jpg" and
        /// "Ticket" records give "&lt;TicketNumber&gt;-&lt;Description&gt;.jpg", while other tables
        /// give no name. With a rule, each "[Field]" is replaced by that field's entry and other
        /// characters are copied. For example, "[TruckNumber]_front.jpg" with TruckNumber "T12"
        /// gives "T12_front.jpg".
        /// </summary>
        private string GetImageFileName(string NamingConvention, string Root, string Description)
        {
            // Build file name/path
            var F = string.Empty;

            if (string.IsNullOrEmpty(NamingConvention))
            {
                // Default name
                if (Sequence.Record == null)
                {
                    // Without a record there is nothing to name the image after, so an empty path
                    // is returned.
                    return string.Empty;
                }

                if (Sequence.Table.TableName == "Inbound")
                {
                    F = string.Format("{0}-{1}.jpg", Sequence.Record["Oid"], Description);
                }

                if (Sequence.Table.TableName == "Ticket")
                {
                    F = string.Format("{0}-{1}.jpg", Sequence.Record["TicketNumber"], Description);
                }
            }
            else
            {
                while (NamingConvention.Length > 0)
                {
                    // An opening bracket starts a field token, which is read up to the next
                    // closing bracket.
                    if (NamingConvention[0] == '[')
                    {
                        NamingConvention = NamingConvention.Remove(0, 1);

                        var Close = NamingConvention.IndexOf(']');
                        // A missing closing bracket, or an empty "[]" token, makes the whole name
                        // empty.
                        if (Close < 1)
                            return string.Empty;

                        var Value = NamingConvention.Substring(0, Close);
                        NamingConvention = NamingConvention.Remove(0, Close + 1);

                        // An unknown or empty field contributes nothing, because GetValue returns
                        // an empty string.
                        F += GetValue(Value);
                    }
                    else
                    {
                        F += NamingConvention[0];
                        NamingConvention = NamingConvention.Remove(0, 1);
                    }
                }
            }

            // Make sure the default directory exists
            var Directory = System.IO.Path.GetDirectoryName(F);
            // A name without a folder is placed under Root\year\month\day, with no zero padding.
            // Root defaults to the public Pictures folder. For example, "T12_front.jpg" with Root
            // "D:\Img" in March lands in "D:\Img\<year>\3\<day>\T12_front.jpg".
            if (string.IsNullOrEmpty(Directory))
            {
                if (string.IsNullOrEmpty(Root))
                    Root = @"C:\Users\Public\Pictures\";

                Directory = string.Format(
                    "{0}\\{1}\\{2}\\{3}", 
                    Root, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                F = Directory + "\\" + F;
            }

            // The target folder is created when missing, whether it came from the rule or from the
            // default layout.
            if (!System.IO.Directory.Exists(Directory))
                System.IO.Directory.CreateDirectory(Directory);

            return F;
        }

        /// <summary>
        /// Returns the entry of the first step whose field name matches case-insensitively and
        /// whose entry is not empty. It returns an empty string when nothing matches or no sequence
        /// is active.
        /// </summary>
        private string GetValue(string FieldName)
        {
            if (Sequence != null)
            {
                foreach (SequenceStep S in Sequence.Steps)
                {
                    try
                    {
                        if ((string.IsNullOrEmpty(S.Entry)) ||
                            (string.IsNullOrEmpty(S.FieldName)))
                            continue;

                        if ((FieldName.ToUpper() == S.FieldName.ToUpper()))
                        {
                            return S.Entry;
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.ToString());
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the entry of the first matching step that has one, converted by that step's
        /// FieldType. Boolean accepts "TRUE" or "FALSE" in any case and otherwise any integer,
        /// where non-zero means true; for example, "1" gives true. A failed conversion is traced
        /// and the search continues, and null means no usable match.
        /// </summary>
        private object GetObject(string FieldName)
        {
            foreach (SequenceStep S in Sequence.Steps)
            {
                try
                {
                    if (string.IsNullOrEmpty(S.Entry))
                        continue;

                    if (FieldName.ToUpper() == S.FieldName.ToUpper())
                    {
                        if (S.FieldType == FieldDataType.Double)
                            return Convert.ToDouble(S.Entry);

                        if (S.FieldType == FieldDataType.DateTime)
                            return DateTime.Parse(S.Entry);

                        if (S.FieldType == FieldDataType.Boolean)
                        {
                            if (S.Entry.ToUpper() == "FALSE")
                                return false;

                            if (S.Entry.ToUpper() == "TRUE")
                                return true;

                            return (Convert.ToInt32(S.Entry) != 0);
                        }

                        if (S.FieldType == FieldDataType.Integer)
                            return Convert.ToInt32(S.Entry);

                        if (S.FieldType == FieldDataType.Guid)
                            return Guid.Parse(S.Entry);

                        if (S.FieldType == FieldDataType.Image)
                            return S.Image;

                        // String and any other field types are returned as the raw entry text.
                        return S.Entry;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }

            return null;
        }

        /// <summary>
        /// Switches the kiosk to idle whenever a proxy exists, without the ping that other screen
        /// calls use.
        /// </summary>
        private void Idle()
        {
            try
            {
                if (this.lService != null)
                {
                    lService.SetMode((int)SolleNia.UnattendedForm.OperatingMode.Idle);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Reads gateway credentials from the sequence's database. Without a company it takes the
        /// first row whose GCRecord is null; with one, the row for that company. UserName, Password
        /// and Sandbox must all be non-null, and Sandbox 1 selects the sandbox environment. On any
        /// shortfall the processor keeps its previous settings.
        /// </summary>
        private void ConfigureProcessor(string Company)
        {
            try
            {
                if ((Sequence == null) ||
                    (Sequence.Table == null) ||
                    (Sequence.Table.Database == null))
                    return;

                DataTable Source;

                if (string.IsNullOrEmpty(Company))
                {
                    Source = Repository.GetRecords(Sequence.Table.Database,
                        "SELECT TOP 1 * FROM [PaymentAuthorizationCredentials] WHERE [GCRecord] IS NULL");
                }
                else
                {
                    Source = Repository.GetRecords(Sequence.Table.Database,
                        "SELECT * FROM [PaymentAuthorizationCredentials] WHERE [Company]=@Company",
                        Company);
                }

                if ((Source == null) ||
                    (Source.Rows.Count < 1))
                    return;

                var R = Source.Rows[0];

                if ((R.IsNull("UserName")) ||
                    (R.IsNull("Password")) ||
                    (R.IsNull("Sandbox")))
                    return;

                Trace.WriteLine(string.Format("Company: {0} ({1})", R["Company"], Company));

                processor.ApiLoginID = R["UserName"].ToString();
                processor.ApiTransactionKey = R["Password"].ToString();

                if (Convert.ToInt32(R["Sandbox"]) == 1)
                {
                    processor.Environment = global::AuthorizeNet.Environment.SANDBOX;
                }
                else
                {
                    processor.Environment = global::AuthorizeNet.Environment.PRODUCTION;
                }
            }
            catch (Exception ex)
            {
                LogEvent(ScaleEvent.EventSeverity.High, ex.ToString());
            }
        }

        /// <summary>
        /// Returns the GUID held by the step whose field name is "Oid" (any case), generating and
        /// storing one when the entry is empty. When no such step exists, a hidden AutoFill step
        /// numbered -1 is appended with a new GUID, so later calls return the same value.
        /// </summary>
        private Guid GetOid()
        {
            foreach (SequenceStep s in Sequence.Steps)
            {
                if (s.FieldName != null && s.FieldName.ToUpper() == "OID")
                {
                    if (string.IsNullOrEmpty(s.Entry))
                    {
                        s.Entry = Guid.NewGuid().ToString();
                    }

                    return Guid.Parse(s.Entry);
                }
            }

            var oid = Guid.NewGuid();
            var I = new SequenceStep(Session);

            I.StepNumber = -1;
            I.FieldName = "Oid";
            I.Entry = oid.ToString();
            I.PromptType = PromptType.AutoFill;
            Sequence.Steps.Add(I);
            return oid;
        }

        /// <summary>
        /// A track 1 starting with "N" carries an access code in track 2, which is passed to
        /// CardScanned with site 0. Otherwise track 1 is split on '^' into number, holder and
        /// expiry, and a Product entry is required. Inbound sequences pre-authorize an amount based
        /// on WeightIn. Ticket sequences save first, then charge the ticket's Total. Both paths
        /// write payment rows, print and move on.
        /// </summary>
        public void CreditCard(string Track1, string Track2, string Track3)
        {
            if (Track1.StartsWith("N"))
            {
                // Alternate EVS access code
                if (string.IsNullOrEmpty(Track2))
                    return;

                int accessCode = Convert.ToInt32(Track2);
                CardScanned(0, accessCode);
                return;
            }

            var T1 = Track1.Split(new char[] { '^' });
            if (T1.Length < 3)
            {
                // Fewer than three '^'-separated fields means an unreadable swipe. The user is
                // asked to try again and the current screen stays.
                SetCaption("CARD ERROR. TRY AGAIN.");
                return;
            }

            string cardNumber = T1[0];
            string cardHolder = T1[1];
            string expiration = string.Empty;

            // The expiry field starts with two year digits and then two month digits, and they are
            // swapped: "AABB..." becomes "BBAA".
            if (T1[2].Length >= 4)
                expiration = T1[2].Substring(2, 2) + T1[2].Substring(0, 2);

            var P = GetValue("Product");
            if (string.IsNullOrEmpty(P))
            {
                Reset();
                ShowError("Product must be specified to pre-authorize credit card.");
                return;
            }

            var Product = Guid.Parse(P);

            // The sequence must have a table here, because the branch is chosen by its upper-cased
            // table name.
            if (Sequence.Table.TableName.ToUpper() == "INBOUND")
            {
                // Compute pre-auth amount
                var T = GetValue("WeightIn");
                if (string.IsNullOrEmpty(T))
                {
                    LogEvent(ScaleEvent.EventSeverity.High, "Missing WeightIn");
                }

                var WeightIn = double.Parse(T);
                var CompanyOid = GetValue("Company");

                if (string.IsNullOrEmpty(CompanyOid))
                {
                    LogEvent(ScaleEvent.EventSeverity.High, "You must specify a company for credit card authorization");
                }

                // Prices the selected product at the weight recorded on entry. A zero or negative
                // amount skips the card and just saves and resets.
                var Amount = Repository.GetPreauthAmount(Sequence.Table.Database, Product, WeightIn);
                if (Amount > decimal.Zero)
                {
                    ConfigureProcessor(CompanyOid);

                    // Pre-Authorize charge to card
                    if (processor.Authorize(Amount, cardNumber, expiration))
                    {
                        var Database = Sequence.Table.Database;

                        // The Oid is fixed among the steps before saving and is reused as the link
                        // key in the SQL below.
                        var InboundOid = GetOid();

                        SaveTransaction();  // Save Inbound Record to database.
                        var paymentOid = Guid.NewGuid();

                        // Create Payment record and link it to the Inbound
                        Repository.ExecSQL(Database, "INSERT INTO [CreditCardPayment](Oid) VALUES(@PaymentOid)", paymentOid, InboundOid);
                        // The Inbound record is pointed at the new payment row.
                        Repository.ExecSQL(Database, "UPDATE [Inbound] SET [Payment]=@PaymentOid WHERE [Oid]=@TicketOid", paymentOid, InboundOid);

                        // Create CreditCard record and link it to the Payment.
                        var ccSQL = "INSERT INTO [CreditCard](Oid,Payment,Inbound,AccountHolder,AccountNumber,Expiration,Amount," +
                                    "AuthorizationCode,TransactionId,Message,Status,Time,IsPreauth)" +
                                    " VALUES(@Oid,@PaymentOid,@Inbound,@AccountHolder,@AccountNumber,@Expiration,@Amount," +
                                    "@AuthorizationCode,@TransactionId,@Message,@Status,@Time,1)";

                        // Only a masked card number is stored. The authorization code, transaction
                        // ID and description come from the processor's last authorization, and the
                        // row is flagged as a pre-authorization.
                        Repository.ExecSQL(Database, ccSQL,
                            Guid.NewGuid(), paymentOid, InboundOid, cardHolder, FormatAccount(cardNumber), expiration, Amount,
                            processor.AuthCode, processor.TransID, processor.Description, 1, DateTime.Now);

                        // Create Gate pass and print tickets, move to next sequence, or reset.
                        PrintReport();

                        if (Sequence.OnComplete != null)
                        {
                            StartSequence(Sequence.OnComplete);
                        }
                        else
                        {
                            Reset();
                        }
                    }
                    else
                    {
                        // After a decline the user sees the processor's message on the swipe
                        // screen and can swipe again; nothing is saved.
                        SetCaption(string.Format("Card Declined: {0}", processor.ErrorMessage));
                    }
                }
                else
                {
                    SaveTransaction();
                    Reset();
                }
            }
            else if (Sequence.Table.TableName.ToUpper() == "TICKET")
            {
                if ((Sequence == null) ||
                    (Sequence.Table == null) ||
                    (Sequence.Table.Database == null))
                {
                    Reset();
                    ShowError("Missing Sequence, Table, or Database");
                    return;
                }

                var TicketOid = GetOid();
                var Database = Sequence.Table.Database;
                SaveTransaction();  // Save Ticket record to database.

                // The saved ticket is read back to obtain its company (Header) and Total.
                var Ticket = Repository.GetRecord(Database, "SELECT * FROM [Ticket] WHERE [Oid]=@Param1", TicketOid);
                if (Ticket == null)
                {
                    Reset();
                    ShowError("Ticket not found");
                    return;
                }

                if (Ticket.IsNull("Header"))
                {
                    Reset();
                    ShowError("Company must be specified");
                    return;
                }

                // Header must hold a Guid, because the value is cast directly.
                var CompanyOid = (Guid)Ticket["Header"];

                if (Ticket.IsNull("Total"))
                {
                    Reset();
                    ShowError("Total must be specified");
                    return;
                }

                var Amount = Convert.ToDecimal(Ticket["Total"]);

                if (Debugger.IsAttached)
                {
                    Amount = 3.19m;
                }
                
                // A zero or negative total is rejected before any charge is attempted.
                if (Amount <= decimal.Zero)
                {
                    Reset();
                    ShowError("Total must be specified");
                    return;
                }

                ConfigureProcessor(CompanyOid.ToString());
                // Because the Oid step now exists, GetOid returns the same value as TicketOid
                // above, and it is used as the ticket key in the payment SQL.
                var PaymentOid = GetOid();
                if (processor.Charge(Amount, cardNumber, expiration))
                {
                    // The ticket is saved a second time after a successful charge.
                    SaveTransaction();  // Save Ticket record to database.
                    var paymentOid = Guid.NewGuid();

                    // Create Payment record and link it to the Ticket
                    Repository.ExecSQL(Database, "INSERT INTO [CreditCardPayment](Oid) VALUES(@PaymentOid)", paymentOid, PaymentOid);
                    Repository.ExecSQL(Database, "UPDATE [Ticket] SET [Payment]=@PaymentOid WHERE [Oid]=@TicketOid", paymentOid, PaymentOid);

                    // Create CreditCard record and link it to the Payment.
                    var ccSQL =
                        "INSERT INTO [CreditCard](Oid,Payment,Ticket,AccountHolder,AccountNumber,Expiration,Amount," +
                        "AuthorizationCode,TransactionId,Message,Status,Time,IsPreauth)" +
                        " VALUES(@Oid,@PaymentOid,@Inbound,@AccountHolder,@AccountNumber,@Expiration,@Amount," +
                        "@AuthorizationCode,@TransactionId,@Message,@Status,@Time,0)";

                    // The charged row is flagged as not a pre-authorization and records the
                    // processor's codes and description.
                    Repository.ExecSQL(Database, ccSQL,
                        Guid.NewGuid(), paymentOid, PaymentOid, cardHolder, FormatAccount(cardNumber), expiration, Amount,
                        processor.AuthCode, processor.TransID, processor.Description, 1, DateTime.Now);
                }
                else
                {
                    // A declined charge is still recorded: a payment row with blank codes and the
                    // error message. The sequence then prints and moves on just as after a
                    // success.
                    SetCaption(string.Format("Card Declined: {0}", processor.ErrorMessage));

                    var paymentOid = Guid.NewGuid();

                    // Create Payment record and link it to the Ticket
                    Repository.ExecSQL(Database, "INSERT INTO [CreditCardPayment](Oid) VALUES(@PaymentOid)", paymentOid, PaymentOid);
                    Repository.ExecSQL(Database, "UPDATE [Ticket] SET [Payment]=@PaymentOid WHERE [Oid]=@TicketOid", paymentOid, PaymentOid);

                    // Create CreditCard record and link it to the Payment.
                    var ccSQL =
                        "INSERT INTO [CreditCard](Oid,Payment,Ticket,AccountHolder,AccountNumber,Expiration,Amount," +
                        "AuthorizationCode,TransactionId,Message,Status,Time,IsPreauth)" +
                        " VALUES(@Oid,@PaymentOid,@Inbound,@AccountHolder,@AccountNumber,@Expiration,@Amount," +
                        "@AuthorizationCode,@TransactionId,@Message,@Status,@Time,0)";

                    Repository.ExecSQL(Database, ccSQL,
                        Guid.NewGuid(), paymentOid, PaymentOid, cardHolder, FormatAccount(cardNumber), expiration, Amount,
                        "", "", processor.ErrorMessage, 1, DateTime.Now);
                }

                PrintReport();

                if (Sequence.OnComplete != null)
                {
                    StartSequence(Sequence.OnComplete);
                }
                else
                {
                    Reset();
                }
            }
            else
            {
                Reset();
                ShowError("Credit card can be accepted on INBOUND or TICKET tables only.");
            }
        }

        /// <summary>
        /// Keeps the first and last four characters; for example, "1234567890123456" becomes "1234
        /// xxxx xxxx 3456". Values of four characters or fewer are returned unchanged.
        /// </summary>
        private string FormatAccount(string Account)
        {
            if (string.IsNullOrEmpty(Account))
                return string.Empty;

            if (Account.Length > 4)
                return string.Format("{0} xxxx xxxx {1}", Account.Substring(0, 4), Account.Substring(Account.Length - 4, 4));

            return Account;
        }

        /// <summary>
        /// Without a card sequence on the station, the access code simply answers the current step.
        /// Otherwise the card sequence is loaded, its field entries are cleared, SITECODE is
        /// prefilled, and it becomes current without going through StartSequence. The step index
        /// then jumps to the ACCESSCODE step, which is completed with the code. If no such step
        /// exists, the sequence is set but no screen is started.
        /// </summary>
        public void CardScanned(int SiteCode, int AccessCode)
        {
            try
            {
                var S = this.Session.FindObject<UnattendedStation>(new BinaryOperator("Name", Name));
                if (S == null)
                {
                    ShowError("Card Sequence not found");
                    return;
                }

                if (S.CardSequence == null)
                {
                    CompleteStep(AccessCode.ToString());
                    return;
                }

                Trace.WriteLine(string.Format("Load sequence '{0}'", S.CardSequence.Name));

                var NextSequence = Session.FindObject<UnattendedSequence>(
                    new BinaryOperator("Name", S.CardSequence.Name));

                if ((NextSequence == null) ||
                    (NextSequence.IsDeleted))
                {
                    ShowError(string.Format("Sequence '{0}' not found", S.CardSequence.Name));
                    return;
                }

                if (NextSequence.Steps.Count < 1)
                {
                    ShowError(
                        string.Format("Sequence '{0}' has no steps defined",
                        NextSequence.Name));
                    return;
                }

                // Only steps with field names are cleared, and the site code is prefilled so a
                // later SITECODE prompt is skipped.
                foreach (SequenceStep Step in NextSequence.Steps)
                {
                    if (!string.IsNullOrEmpty(Step.FieldName))
                    {
                        Step.Entry = string.Empty;

                        // pre-fill known values
                        if (Step.FieldName.ToUpper() == "SITECODE")
                            Step.Entry = SiteCode.ToString();
                    }
                }

                // Setting Sequence directly bypasses StartSequence's printer check, reload,
                // carry-over and tag application.
                this.Sequence = NextSequence;

                for (int x = 0; x < NextSequence.Steps.Count; x++)
                {
                    var S1 = NextSequence.Steps[x];

                    if (!string.IsNullOrEmpty(S1.FieldName))
                    {
                        if (S1.FieldName.ToUpper() == "ACCESSCODE")
                        {
                            // Processing resumes at the access-code step. The steps before it are
                            // not shown, and CompleteStep continues from there.
                            _Step = x;
                            CompleteStep(AccessCode.ToString());
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// Called after the user confirms the entries. Card-paying sequences switch to swipe mode
        /// and leave saving and printing to CreditCard. Others save, print and move to OnComplete
        /// or reset, then show the pull-off message when RequireTruckExit is set.
        /// </summary>
        public void ConfirmSuccess()
        {
            if (Sequence == null)
            {
                Reset();
                return;
            }

            if (Sequence.CreditCard)
            {
                StartCreditCard();
                return;
            }

            // No CC required, just confirm the successful entry and move on.
            SaveTransaction();

            PrintReport();

            // This check is repeated because SaveTransaction may already have reset the station
            // and left Sequence null.
            if ((Sequence != null) &&
                (Sequence.OnComplete != null))
            {
                StartSequence(Sequence.OnComplete);
            }
            else
            {
                Reset();
            }

            if (RequireTruckExit)
            {
                SetIdleMessage("Please pull off");
            }
        }

        /// <summary>
        /// Re-applies every tag scanned since the last Reset to the current sequence, in scan
        /// order.
        /// </summary>
        private void ApplyTags()
        {
            if ((Tags != null) &&
                (Tags.Count > 0))
            {
                Trace.WriteLine("Scanning tags");

                foreach (var T in Tags)
                {
                    ApplyTag(T.Site, T.Number);
                }
            }
            else
            {
                Trace.WriteLine("No tags have been scanned");
            }
        }

        /// <summary>
        /// Fills SITECODE and TAG on any sequence. On databases using the schema compared below it
        /// also looks the tag up as a container, rail car and truck, filling CONTAINER, RAILCAR,
        /// TRUCK and TRUCKNUMBER from the matches. Each lookup has its own try, so one failure does
        /// not block the others. Existing entries are overwritten, so tags win over carried-over
        /// values.
        /// </summary>
        private void ApplyTag(int Site, string Number)
        {
            try
            {
                if (Sequence == null)
                    return;

                DataRow truck = null;
                DataRow container = null;
                DataRow railCar = null;

                // Container, rail car and truck lookups need the SolleNia schema tables. On other
                // databases only SiteCode and Tag are filled.
                var SupportsContainers = ((Sequence.Table != null) &&
                    (Sequence.Table.Database != null) &&
                    (Sequence.Table.Database.Schema == Unattended.Database.Database.DbSchema.SolleNia));

                if (SupportsContainers)
                {
                    Trace.WriteLine(string.Format("Site {0} Tag {1}", Site, Number));

                    // Is this a container tag?
                    try
                    {
                        // Every lookup uses the same tag number, so one tag can match several
                        // kinds of record.
                        container = Repository.GetRecord(Sequence.Table.Database, "SELECT * FROM [Container] WHERE [Tag]=@Tag", Number);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.ToString());
                    }

                    // Is this a rail car tag?
                    try
                    {
                        railCar = Repository.GetRecord(Sequence.Table.Database, "SELECT * FROM [RailCar] WHERE [Tag]=@Tag", Number);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.ToString());
                    }

                    // Is this a truck tag? Fill in TruckNumber if so.
                    try
                    {
                        truck = Repository.GetRecord(Sequence.Table.Database, "SELECT * FROM [Truck] WHERE [Tag]=@Tag", Number);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.ToString());
                    }
                }

                foreach (var S in Sequence.Steps)
                {
                    if (!string.IsNullOrEmpty(S.FieldName))
                    {
                        var FieldName = S.FieldName.ToUpper();

                        if (FieldName == "SITECODE")
                        {
                            S.Entry = Site.ToString();
                            S.FieldType = FieldDataType.Integer;
                        }

                        if (FieldName == "TAG")
                        {
                            // The tag keeps its text form but the step is typed Integer, so a
                            // later typed read converts it to an integer.
                            S.Entry = Number;
                            S.FieldType = FieldDataType.Integer;
                        }

                        if (SupportsContainers)
                        {
                            try
                            { 
                                if ((container != null) &&
                                    (FieldName == "CONTAINER"))
                                {
                                    S.Entry = container["Oid"].ToString();
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(ex.ToString());
                            }

                            try
                            {
                                if ((railCar != null) &&
                                    (FieldName == "RAILCAR"))
                                {
                                    S.Entry = railCar["Oid"].ToString();
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(ex.ToString());
                            }

                            try
                            {
                                if (truck != null)
                                {
                                    Trace.WriteLine("Filling in truck " + truck["TruckNumber"].ToString());

                                    if (FieldName == "TRUCK")
                                    {
                                        S.Entry = truck["Oid"].ToString();
                                    }

                                    // TRUCKNUMBER is filled only when the truck record has a
                                    // number, so an existing entry is not replaced with an empty
                                    // value.
                                    if ((FieldName == "TRUCKNUMBER") &&
                                        (!truck.IsNull("TruckNumber")))
                                    {
                                        S.Entry = truck["TruckNumber"].ToString();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(ex.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Ignores empty tag numbers, calls made without a scale manager, and repeats of a site and
        /// number already scanned since the last Reset; a repeat does not restart the card
        /// sequence. A new tag is recorded and applied to the current sequence. The station's card
        /// sequence is then started by name, and StartSequence re-applies all recorded tags to it.
        /// </summary>
        public void ProcessTag(int Site, string Number)
        {
            try
            {
                if ((string.IsNullOrEmpty(Number)) ||
                    (ScaleManager.Instance == null))
                    return;

                foreach (var T in Tags)
                {
                    if ((T.Site == Site) &&
                        (T.Number == Number))
                        return;
                }

                Tags.Add(new Tag(Site, Number));
                // The tag is applied at once, so the fields of the current sequence are filled
                // even when no card sequence follows.
                ApplyTag(Site, Number);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                LogEvent(ScaleEvent.EventSeverity.High, ex.ToString());
            }

            try
            {
                var Station = this.Session.FindObject<UnattendedStation>(new BinaryOperator("Name", Name));
                if (Station == null)
                {
                    ShowError("Card Sequence not found");
                    return;
                }

                if ((Station == null) ||
                    (Station.CardSequence == null))
                    return;

                // Starting by name reloads the sequence and runs it from step 0, with carried-over
                // values and all scanned tags applied.
                StartSequence(Station.CardSequence.Name);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                LogEvent(ScaleEvent.EventSeverity.High, ex.ToString());
            }
        }
    }
}
