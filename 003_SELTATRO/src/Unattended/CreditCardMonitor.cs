/*
 * Periodically captures credit card preauthorizations through Authorize.Net. Start launches a
 * background loop that connects the shared XPO session on each pass, loads up to 1000 Database
 * records and scans those with a positive CardTimer. For each company credential row in a scanned
 * database, the shared processor is given that company's login, key and environment. Every
 * preauthorization for that company older than its AutoCaptureTime minutes is then passed to
 * Capture, which updates the CreditCard row. Errors at each level are logged and the loop carries
 * on.
 */
using System;
using System.Collections.Generic;
using AuthorizeNet;
using System.Diagnostics;
using System.ComponentModel;
using System.Threading;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Data;
using DevExpress.Xpo;
using Unattended.Database;

namespace Unattended
{
    public class CreditCardMonitor : Component
    {
        private IContainer components = null;
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// One session is reused for every pass. Scan sets its connection string, connects at the
        /// start and disconnects in finally, so ConnectionString must be set before Start, and a
        /// change takes effect on the next pass.
        /// </summary>
        Session session = new DevExpress.Xpo.Session();
        public string ConnectionString { get; set; }
        /// <summary>
        /// Shared by all companies: ScanDatabase overwrites its credentials and environment before
        /// each company's captures, so those captures must run right after that company's
        /// credentials are set.
        /// </summary>
        AuthorizeNETProcessor processor = new AuthorizeNETProcessor();

        public CreditCardMonitor()
        {
            InitializeComponent();
        }

        public CreditCardMonitor(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// RunWorkerAsync throws if the worker is already running, so a second Start without a Stop
        /// only logs a High severity event.
        /// </summary>
        public void Start()
        {
            try
            {
                backgroundWorker1.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                LogEvent(Database.ScaleEvent.EventSeverity.High, ex.ToString());
            }
        }

        /// <summary>
        /// Always writes to Trace; the station event log receives the message only when
        /// StationManager.Instance is not null.
        /// </summary>
        static void LogEvent(Database.ScaleEvent.EventSeverity Severity, string Message)
        {
            Trace.WriteLine(Message);
            var manager = StationManager.Instance;
            if (manager != null)
            {
                manager.LogEvent(ScaleEvent.EventCategory.Station, Severity,
                    Message);
            }
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending; a pass already inside Scan finishes before
        /// the loop exits.
        /// </summary>
        public void Stop()
        {
            try
            {
                backgroundWorker1.CancelAsync();
            }
            catch (Exception ex)
            {
                LogEvent(Database.ScaleEvent.EventSeverity.High, ex.ToString());
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // A pass runs every 30 seconds. The pause between passes ends within 100 ms of Stop,
            // so a stopped monitor gives its thread pool thread back instead of holding it 30 s.
            while (!backgroundWorker1.CancellationPending)
            {
                Scan();
                for (int i = 0; i < 300 && !backgroundWorker1.CancellationPending; i++)
                    Thread.Sleep(100);
            }
        }

        void Scan()
        {
            try
            {
                session.ConnectionString = ConnectionString;
                session.Connect();
                var classInfo = session.Dictionary.GetClassInfo(typeof(Unattended.Database.Database));
                // At most 1000 Database records are read per pass, and any with a CardTimer of
                // zero or less are skipped.
                var databases = session.GetObjects(classInfo, null, null, 1000, false, true);
                foreach (Database.Database item in databases)
                {
                    if (item.CardTimer > 0)
                        ScanDatabase(item);
                }
            }
            catch (Exception ex)
            {
                LogEvent(Database.ScaleEvent.EventSeverity.High, ex.ToString());
            }
            finally
            {
                // Disconnecting even after a failure lets the next pass reconnect with the current
                // ConnectionString.
                session.Disconnect();
            }
        }

        void ScanDatabase(Database.Database db)
        {
            try
            {
                // The query demands a Company, so each credential row limits its captures to one
                // company. Rows missing UserName, Password or Sandbox are skipped below.
                var Result = Repository.GetRecords(db, "SELECT * FROM [PaymentAuthorizationCredentials] WHERE [AutoCaptureTime]>0 AND NOT [Company] IS NULL");
                foreach (DataRow dr in Result.Rows)
                {
                    var AutoCaptureTime = Convert.ToInt32(dr["AutoCaptureTime"]);
                    if (dr.IsNull("UserName") || dr.IsNull("Password") || dr.IsNull("Sandbox"))
                        continue;
                    processor.ApiLoginID = dr["UserName"].ToString();
                    processor.ApiTransactionKey = dr["Password"].ToString();
                    // A Sandbox value of 1 selects the sandbox environment; any other value
                    // selects production.
                    if (Convert.ToInt32(dr["Sandbox"]) == 1)
                        processor.Environment = AuthorizeNet.Environment.SANDBOX;
                    else
                        processor.Environment = AuthorizeNet.Environment.PRODUCTION;
                    var Company = dr["Company"].ToString();

                    // With AutoCaptureTime 60 and the clock at 10:30, @CutOff is 9:30, so only
                    // this company's preauthorizations with Time at or before 9:30 are returned.
                    var preauthorizations = Repository.GetRecords(db, "SELECT [CreditCard].[Oid],[TransactionId],[Amount],[Inbound].[Company] FROM [CreditCard] " +
                    "INNER JOIN [Inbound] ON [CreditCard].[Inbound]=[Inbound].[Oid] WHERE " +
                    "[CreditCard].[IsPreauth]=1 AND [Time] <= @CutOff AND [Inbound].[Company]=@Company",
                    DateTime.Now.AddMinutes(0 - AutoCaptureTime), Company);

                    // An exception here ends the remaining credential rows of this database but
                    // not the other databases. Capture catches its own errors, so one failed
                    // capture does not stop the rest.
                    foreach (DataRow item in preauthorizations.Rows)
                    {
                        Capture(db, item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogEvent(Database.ScaleEvent.EventSeverity.High, ex.ToString());
            }
        }

        void Capture(Database.Database db, DataRow CreditCard)
        {
            try
            {
                // A row with no transaction id, or with a missing, zero or negative amount, is
                // left unchanged. It keeps IsPreauth=1 and is selected again on every pass.
                if (CreditCard.IsNull("TransactionId") || CreditCard.IsNull("Amount"))
                    return;

                var TransactionId = CreditCard["TransactionId"].ToString();
                var Amount = Convert.ToDecimal(CreditCard["Amount"]);

                if (string.IsNullOrEmpty(TransactionId) || Amount <= 0)
                    return;

                // Both outcomes clear IsPreAuth so the row drops out of the next pass's query.
                // Success stores Status 2 with the processor's code and description; failure
                // stores Status 5 with its error message.
                if (processor.Capture(Amount, TransactionId))
                {
                    var Message = String.Format("{0}: {1}", processor.MessageCode, processor.Description);
                    //Approved
                    Repository.ExecSQL(db, "UPDATE [CreditCard] SET [Status]=2,[IsPreAuth]=0,[Message]=@Message WHERE [Oid]=@Oid", Message, CreditCard["Oid"]);
                }
                else
                {
                    Repository.ExecSQL(db, "UPDATE [CreditCard] SET [Status]=5,[IsPreAuth]=0,[Message]=@Message WHERE [Oid]=@Oid", processor.ErrorMessage, CreditCard["Oid"]);
                }

            }
            catch (Exception ex)
            {
                LogEvent(Database.ScaleEvent.EventSeverity.High, ex.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WorkerSupportsCancellation must be true for the CancelAsync call in Stop to be accepted.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
        }
    }
}
