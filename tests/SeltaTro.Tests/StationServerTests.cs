/*
 * Runs StationManager against a VistaDB configuration database and a site database, both created
 * for each test in its own temporary folder, with one UnattendedStation named "Scale 1". Helpers
 * build sequences of numbered steps and start the server. Tests then drive the running Station by
 * calling it directly, through the SOAP ScaleService proxy, or by touching the screens of the
 * shared TerminalFixture's terminal. Results are checked in site tables, saved files, IOBoard
 * outputs and messages caught by a loopback mail server, while loopback TCP indicators feed
 * weights to ScaleManager. Dispose stops whatever a test started.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AuthorizeNet.Api.Controllers;
using DevExpress.Xpo;
using Devart.Data.Universal;
using ScaleServerService;
using Unattended;
using Unattended.Database;
using Xunit;

namespace SeltaTro.Tests
{
    // The station server on a configuration file, with one station and a site database in the SolleNia schema.
    public class StationServerTests : IDisposable, IClassFixture<TerminalFixture>
    {
        /// <summary>
        /// One statement per table, split on ';' by the constructor. The last statement has no
        /// trailing ';', so every piece is a statement. The tables start empty; the constructor
        /// seeds Product, Customer and SalesTaxes.
        /// </summary>
        const string SiteSchema = @"
CREATE TABLE Ticket (Oid UNIQUEIDENTIFIER, TicketNumber INT, TicketDate DATETIME, TicketTime DATETIME, Inbound UNIQUEIDENTIFIER, AccessCard UNIQUEIDENTIFIER,
 Truck UNIQUEIDENTIFIER, TruckNumber NVARCHAR(20), RailCarOwner UNIQUEIDENTIFIER, Container UNIQUEIDENTIFIER, Customer UNIQUEIDENTIFIER, Product UNIQUEIDENTIFIER,
 LoadPoint UNIQUEIDENTIFIER, SalesOrder UNIQUEIDENTIFIER, Units UNIQUEIDENTIFIER, TaxCode UNIQUEIDENTIFIER, HaulingRate UNIQUEIDENTIFIER, Header UNIQUEIDENTIFIER,
 Payment UNIQUEIDENTIFIER, Signature UNIQUEIDENTIFIER, ScaleOut UNIQUEIDENTIFIER, WeightIn FLOAT, Gross FLOAT, KeyedGross BIT, Tare FLOAT, KeyedTare BIT, StoredTare BIT,
 ExtraTare FLOAT, Net FLOAT, Tons FLOAT, Direction INT, Quantity FLOAT, UnitPrice MONEY, Amount MONEY, Delivery MONEY, SubTotal MONEY, SalesTax MONEY, Total MONEY,
 AmountPaid MONEY, BalanceDue MONEY, GCRecord INT);
CREATE TABLE Inbound (Oid UNIQUEIDENTIFIER, TicketNumber INT, DateIn DATETIME, InTime DATETIME, AccessCard UNIQUEIDENTIFIER, Truck UNIQUEIDENTIFIER, TruckNumber NVARCHAR(20),
 Customer UNIQUEIDENTIFIER, Product UNIQUEIDENTIFIER, Company UNIQUEIDENTIFIER, Payment UNIQUEIDENTIFIER, ScaleIn UNIQUEIDENTIFIER, WeightIn FLOAT, Active BIT, GCRecord INT);
CREATE TABLE Product (Oid UNIQUEIDENTIFIER, UnitOfMeasure UNIQUEIDENTIFIER, UnitPrice MONEY, MinimumCharge MONEY, Inventory FLOAT);
CREATE TABLE Customer (Oid UNIQUEIDENTIFIER, HaulingRate UNIQUEIDENTIFIER, Header UNIQUEIDENTIFIER, TaxCode UNIQUEIDENTIFIER, SendTickets BIT, SendTo NVARCHAR(80));
CREATE TABLE SalesTaxes (Oid UNIQUEIDENTIFIER, TaxRate MONEY, TaxDelivery BIT);
CREATE TABLE SalesOrder (Oid UNIQUEIDENTIFIER, TaxCode UNIQUEIDENTIFIER);
CREATE TABLE SalesOrderItem (SalesOrder UNIQUEIDENTIFIER, Product UNIQUEIDENTIFIER, Units UNIQUEIDENTIFIER, UnitPrice MONEY);
CREATE TABLE CustomerInventory (Active BIT, Customer UNIQUEIDENTIFIER, Product UNIQUEIDENTIFIER, UnitPrice MONEY);
CREATE TABLE HaulingRate (Oid UNIQUEIDENTIFIER, HaulRate MONEY, MinimumCharge MONEY);
CREATE TABLE Scale (Oid UNIQUEIDENTIFIER, ScaleId INT, GCRecord INT);
CREATE TABLE XpoSequencer (Oid UNIQUEIDENTIFIER, SequenceId NVARCHAR(80), Counter INT, OptimisticLockField INT);
CREATE TABLE XpoSiteId (SiteId NVARCHAR(20));
CREATE TABLE Truck (Oid UNIQUEIDENTIFIER, TruckNumber NVARCHAR(20), Tare FLOAT, KeyedTare BIT, LastTicket UNIQUEIDENTIFIER, Tag NVARCHAR(20), Active BIT, GCRecord INT);
CREATE TABLE RailCar (Oid UNIQUEIDENTIFIER, RailCarNumber NVARCHAR(20), Tag NVARCHAR(20));
CREATE TABLE Container (Oid UNIQUEIDENTIFIER, Tare FLOAT, Tag NVARCHAR(20));
CREATE TABLE TicketDocument (Oid UNIQUEIDENTIFIER, Active BIT, DateAdded DATETIME, Description NVARCHAR(80), FileName NVARCHAR(255), Inbound UNIQUEIDENTIFIER, Ticket UNIQUEIDENTIFIER);
CREATE TABLE FileDataEx (Oid UNIQUEIDENTIFIER, Size INT, FileName NVARCHAR(255));
CREATE TABLE Signature (Oid UNIQUEIDENTIFIER, DateModified DATETIME, PictureFile UNIQUEIDENTIFIER);
CREATE TABLE CreditCardPayment (Oid UNIQUEIDENTIFIER);
CREATE TABLE CreditCard (Oid UNIQUEIDENTIFIER, Payment UNIQUEIDENTIFIER, Inbound UNIQUEIDENTIFIER, Ticket UNIQUEIDENTIFIER, AccountHolder NVARCHAR(80), AccountNumber NVARCHAR(30),
 Expiration NVARCHAR(4), Amount MONEY, AuthorizationCode NVARCHAR(20), TransactionId NVARCHAR(20), Message NVARCHAR(255), Status INT, Time DATETIME, IsPreauth BIT);
CREATE TABLE PaymentAuthorizationCredentials (Company UNIQUEIDENTIFIER, UserName NVARCHAR(40), Password NVARCHAR(40), Sandbox INT, AutoCaptureTime INT, GCRecord INT);
CREATE TABLE ProductPricing (Product UNIQUEIDENTIFIER, MinWeight FLOAT, MaxWeight FLOAT, PreAuthAmount MONEY)";

        /// <summary>
        /// Static, so the same keys serve every test in a run. They link the seeded rows: Sand is
        /// the product, Acme the customer, Company its Header and the payment company, Tax its
        /// sales tax code.
        /// </summary>
        static readonly Guid Sand = Guid.NewGuid(), Acme = Guid.NewGuid(), Company = Guid.NewGuid(), Tax = Guid.NewGuid();

        /// <summary>
        /// xUnit builds a new instance per test, so each test gets a fresh folder holding both
        /// databases and the station's PDFs, pictures and signatures, and tests never see each
        /// other's files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly Session session = new Session();
        readonly Unattended.Database.Database site;
        readonly UnattendedStation station;
        readonly TerminalFixture terminal;
        /// <summary>
        /// Set only by tests that start them; Dispose stops whichever are set.
        /// </summary>
        StationManager manager;
        ScaleManager scales;
        TcpListener indicator;

        /// <summary>
        /// The terminal fixture is shared by the whole class, while everything else here is new for
        /// each test.
        /// </summary>
        public StationServerTests(TerminalFixture terminal)
        {
            this.terminal = terminal;
            Directory.CreateDirectory(folder);
            // Provider registration is process-wide, so it happens only once across instances.
            if (ProviderManager.GetProvider("VistaDB5") == null)
                ProviderManager.Register(new MyVistaDBProvider.MyVistaDBProvider());
            // The configuration database holds the XPO objects saved through session: station,
            // sequences, steps, scales and settings.
            session.ConnectionString = "XpoProvider=VistaDB5;Data Source=" + Path.Combine(folder, "config.vdb5");
            site = new Unattended.Database.Database(session) { Name = "Site", Provider = "VistaDB5", FileName = Path.Combine(folder, "site.vdb5"), Schema = Unattended.Database.Database.DbSchema.SolleNia };
            site.Save();
            // Each piece is one CREATE TABLE, run against the site database saved just above.
            foreach (var ddl in SiteSchema.Split(';'))
                Repository.ExecSQL(site, ddl);
            // Sand sells at 12.5 per unit with no minimum charge; the ticket tests price 20 tons
            // of it at 250.
            Repository.ExecSQL(site, "INSERT INTO Product (Oid, UnitPrice, MinimumCharge, Inventory) VALUES (@Oid, 12.5, 0, 0)", Sand);
            // Parameters bind in order: Acme, then Company as Header, then Tax. SendTickets=1 with
            // a SendTo address is why the ticket tests expect a mail to the customer.
            Repository.ExecSQL(site, "INSERT INTO Customer (Oid, Header, TaxCode, SendTickets, SendTo) VALUES (@Oid, @Header, @Tax, 1, 'office@acme.example')", Acme, Company, Tax);
            // A rate of 7: 7% of 250 is the 17.50 tax the ticket tests expect.
            Repository.ExecSQL(site, "INSERT INTO SalesTaxes (Oid, TaxRate, TaxDelivery) VALUES (@Oid, 7, 1)", Tax);
            // DocumentFolder is the test folder, so saved PDFs, camera pictures and signatures are
            // found by searching under it.
            station = new UnattendedStation(session) { Name = "Scale 1", DocumentFolder = folder };
            station.Save();
        }

        /// <summary>
        /// Stops the server, then the scales, then the indicator listener, each only if the test
        /// started it, and only then closes the session they used.
        /// </summary>
        public void Dispose()
        {
            if (manager != null)
                manager.Stop();
            if (scales != null)
                scales.Stop();
            if (indicator != null)
                indicator.Stop();
            session.Dispose();
        }

        /// <summary>
        /// Steps are numbered 10, 20, 30 in the order given. The table, when one is named, is keyed
        /// by Oid, the column the AutoFill [NEWID] steps fill.
        /// </summary>
        UnattendedSequence Sequence(string name, string table, params SequenceStep[] steps)
        {
            var sequence = new UnattendedSequence(session) { Name = name };
            if (table != null)
                sequence.Table = new UnattendedTable(session) { Database = site, Table = table, TableName = table, Keys = "Oid" };
            for (int i = 0; i < steps.Length; i++)
            {
                steps[i].StepNumber = (i + 1) * 10;
                sequence.Steps.Add(steps[i]);
            }
            sequence.Save();
            return sequence;
        }

        SequenceStep Step(PromptType type, string field, FieldDataType fieldType, string defaultValue = null)
        {
            // The prompt shown is the field name itself. The default value is passed on as given:
            // a Guid text, [NEWID], a plain number or an expression in braces.
            return new SequenceStep(session) { PromptType = type, FieldName = field, FieldType = fieldType, DefaultValue = defaultValue, Prompt = field };
        }

        // A ticket for Sand sold to Acme, its weights keyed in.
        UnattendedSequence TicketSequence(params SequenceStep[] more)
        {
            // Oid, Product and Customer are AutoFill steps at indexes 0 to 2, so the first step a
            // caller completes is WeightIn at index 3 and the next is WeightOut. 60000 in and
            // 20000 out give a 40000 net.
            var steps = new List<SequenceStep> {
                Step(PromptType.AutoFill, "Oid", FieldDataType.Guid, "[NEWID]"),
                Step(PromptType.AutoFill, "Product", FieldDataType.Guid, Sand.ToString()),
                Step(PromptType.AutoFill, "Customer", FieldDataType.Guid, Acme.ToString()),
                Step(PromptType.NumberKeyboard, "WeightIn", FieldDataType.Double),
                Step(PromptType.NumberKeyboard, "WeightOut", FieldDataType.Double) };
            // Extra steps, such as a signature, come after the two weights.
            steps.AddRange(more);
            return Sequence("Ticket", "Ticket", steps.ToArray());
        }

        // The server started as Manager starts it; the station reset as a terminal that connects resets it.
        Station Start(UnattendedSequence start, bool reset = true)
        {
            station.StartSeqeunce = start;
            // Saved before the manager starts, because the manager loads the station from the
            // configuration database through its connection string.
            station.Save();
            // Each start gets a free port, which Terminal() uses for its SOAP URL.
            manager = new StationManager { ConnectionString = session.ConnectionString, Port = CameraMonitorTests.FreePort() };
            OutsideTest(manager.Start);
            // Stations is static on StationManager; Single also asserts that exactly one station
            // was loaded.
            var running = StationManager.Stations.Single();
            // Tests that point the station at the fixture's terminal pass false: the connection
            // resets the station, and they wait for the screen instead.
            if (reset)
                running.Reset();
            return running;
        }

        // Started as a service starts them: their background workers are no operations of the test's, which xunit would wait for.
        static void OutsideTest(Action start)
        {
            // With no context captured, work the server starts continues on pool threads. The
            // previous context comes back in finally, even if start throws.
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try { start(); }
            finally { SynchronizationContext.SetSynchronizationContext(context); }
        }

        IScaleService Terminal()
        {
            // A new proxy on each call, aimed at the server's SOAP endpoint on the port chosen in
            // Start.
            var channel = new RemObjects.SDK.IpHttpClientChannel { TargetUrl = "http://127.0.0.1:" + manager.Port + "/soap" };
            return CoScaleService.Create(new RemObjects.SDK.SoapMessage(), channel);
        }

        // The captions of the menu the terminal shows, none while it shows another screen.
        string[] MenuCaptions()
        {
            // Controls[0] is the screen currently shown. Any other screen yields an empty array,
            // so Pump keeps polling.
            if (!(terminal.Form.Controls[0] is SolleNia.ucMain))
                return new string[0];
            return ((SeltaTro.Controls.GalleryControl)terminal.Screen<SolleNia.ucMain>().Controls.Find("galleryControl1", true).First()).Items.Select(i => i.Caption).ToArray();
        }

        DataRow Ticket()
        {
            // Single fails the test unless exactly one ticket was saved.
            return Repository.GetRecords(site, "SELECT * FROM Ticket").Rows.Cast<DataRow>().Single();
        }

        // The centre of cell (column, row) of a control laid out in a grid, touched.
        static string Touch(Control screen, string name, int columns, int rows, int column, int row)
        {
            var grid = screen.Controls.Find(name, true).First();
            // Targets the centre of the cell. On a 5 by 4 keyboard 500 wide and 400 high, column 1
            // row 1 gives x = 3*500/10 = 150 and y = 3*400/8 = 150. Each touch ends with a 0.3 s
            // pause so the screen can react.
            return TerminalFixture.At(grid, (2 * column + 1) * grid.Width / (2 * columns), (2 * row + 1) * grid.Height / (2 * rows)) + "click 1 sleep 0.3 ";
        }

        [Fact]
        public void AStationDrivesItsTerminalThroughATransactionAndSavesTheRecord()
        {
            // The weigh sequence saves into its own Weighing table, through the custom Insert
            // below.
            Repository.ExecSQL(site, "CREATE TABLE Weighing (Oid UNIQUEIDENTIFIER, TruckNumber NVARCHAR(20), Gross FLOAT, Tare FLOAT, Net FLOAT)");
            // Truck T-15 with a tare of 15000 is the row the lookup and scalar steps find.
            Repository.ExecSQL(site, "INSERT INTO Truck (Oid, TruckNumber, Tare, Active) VALUES (@Oid, 'T-15', 15000, 1)", Guid.NewGuid());
            var menu = Step(PromptType.MainMenu, null, FieldDataType.String);
            // [WEIGH] names the WEIGH sequence built below; the first touch waits for the trace of
            // that entry.
            menu.Items.Add(new StepItem(session) { Caption = "Weigh", Entry = "[WEIGH]" });
            menu.Items.Add(new StepItem(session) { Caption = "Cancel", Entry = "[RESET]" });
            // The keyboard opens with T-1 as its entry; one more key makes T-15.
            var truck = Step(PromptType.NumberKeyboard, "TruckNumber", FieldDataType.String, "T-1");
            truck.Confirm = true;
            // Lookup sets TareWt to the Tare of the Truck row whose TruckNumber matches the entry:
            // 15000 for T-15.
            var tare = Step(PromptType.Lookup, "TareWt", FieldDataType.Double);
            tare.LookupTable = new UnattendedTable(session) { Database = site, Table = "Truck", TableName = "Truck" };
            tare.LookupKey = "TruckNumber";
            tare.LookupDisplayField = "TruckNumber";
            tare.LookupValueField = "Tare";
            var stored = Step(PromptType.Scalar, "StoredTare", FieldDataType.Double);
            // Scalar runs its Select with @TruckNumber taken from the entry above; Confirm puts
            // the result on the confirmation list.
            stored.LookupTable = new UnattendedTable(session) { Database = site, Table = "Truck", TableName = "Truck", Select = "SELECT Tare FROM Truck WHERE TruckNumber=@TruckNumber" };
            stored.Confirm = true;
            // With GrossWt 45000 and TareWt 15000, ABS(45000-15000) gives 30000.
            var net = Step(PromptType.AutoFill, "NetWt", FieldDataType.Double, "{ABS(GrossWt-TareWt)}");
            net.Confirm = true;
            // Compares NetWt against the Prompt value 0. Only a net that is not greater than 0
            // would go to the EMPTY sequence and ask for a note, so 30000 skips it.
            var heavy = Step(PromptType.Compare, "NetWt", FieldDataType.Double);
            heavy.Prompt = "0";
            heavy.Comparison = CompareType.GreaterThan;
            heavy.OnFail = Sequence("EMPTY", null, Step(PromptType.AlphaKeyboard, "Note", FieldDataType.String));
            // Run order: Oid, truck, tare, stored tare, gross 45000, net, the compare, then
            // SetOutput 2, which is read back from IOBoard at the end.
            var weigh = Sequence("WEIGH", "Weighing", Step(PromptType.AutoFill, "Oid", FieldDataType.Guid, "[NEWID]"), truck, tare, stored,
                Step(PromptType.AutoFill, "GrossWt", FieldDataType.Double, "45000"), net, heavy, Step(PromptType.SetOutput, null, FieldDataType.String, "2"));
            // Parameter names are the steps' field names, so @GrossWt, @TareWt and @NetWt take
            // 45000, 15000 and 30000.
            weigh.Table.Insert = "INSERT INTO Weighing (Oid, TruckNumber, Gross, Tare, Net) VALUES (@Oid, @TruckNumber, @GrossWt, @TareWt, @NetWt)";
            weigh.Table.Save();
            // Confirm on the sequence makes the terminal show a confirmation before saving,
            // listing only the steps marked Confirm.
            weigh.Confirm = true;
            weigh.Save();
            // Host and Port aim the station at the controller the terminal fixture runs, so the
            // station drives that terminal.
            station.Host = "127.0.0.1";
            station.Port = SolleNia.Controller.Port;
            // No manual reset: the station resets when it connects, which the first Pump waits
            // for.
            Start(Sequence("Start", null, menu), false);

            // The station connects, resets and shows its menu (not the menu another test left); each touch waits for the screen the station asked for.
            Assert.True(terminal.Pump(() => MenuCaptions().SequenceEqual(new[] { "Weigh", "Cancel" })));
            Assert.True(terminal.Touch("Scale 1: [WEIGH]", () => terminal.Screen<SolleNia.ucMain>(), s => Touch(s, "galleryControl1", 2, 1, 0, 0)));
            Assert.True(terminal.Pump(() => terminal.Form.Controls[0] is SolleNia.ucKeyboard && terminal.Screen<SolleNia.ucKeyboard>().Entry == "T-1"));
            // On the 5 by 4 keyboard, cell (1,1) appends 5 to T-1 and cell (3,2) is ENTER, giving
            // the T-15 the trace waits for.
            Assert.True(terminal.Touch("Scale 1: T-15", () => terminal.Screen<SolleNia.ucKeyboard>(), s => Touch(s, "customKeyboard1", 5, 4, 1, 1) + Touch(s, "customKeyboard1", 5, 4, 3, 2)));
            Assert.True(terminal.Touch("Confirm Scale 1", () => terminal.Screen<SolleNia.ucConfirmation>(), s =>
            {
                // Exactly the three Confirm steps are listed, with the values the lookup, scalar
                // and expression produced.
                Assert.Equal(new[] { "TruckNumber: T-15", "StoredTare: 15000", "NetWt: 30000" }, ((System.Windows.Forms.ListBox)s.Controls.Find("ListBox", true).First()).Items.Cast<string>());
                // The first of the two ButtonBar cells is OK.
                return Touch(s, "ButtonBar", 2, 1, 0, 0);
            }));

            DataTable saved = null;
            // The record is saved after the touch returns, so the table is polled until a row
            // appears.
            Assert.True(terminal.Pump(() => (saved = Repository.GetRecords(site, "SELECT * FROM Weighing")).Rows.Count > 0));
            Assert.Equal("T-15", saved.Rows[0]["TruckNumber"]);
            Assert.Equal(45000.0, saved.Rows[0]["Gross"]);
            Assert.Equal(15000.0, saved.Rows[0]["Tare"]);
            Assert.Equal(30000.0, saved.Rows[0]["Net"]);
            // Output 2 was set by the SetOutput step after the net passed the compare.
            Assert.True(IOBoard.Board.ReadOutput("2"));
            // Once saved, the station goes back to its menu.
            Assert.True(terminal.Pump(() => terminal.Form.Controls[0] is SolleNia.ucMain));
        }

        [Fact]
        public void LogEventWritesARow()
        {
            // No Start is needed: LogEvent works from the connection string alone.
            new StationManager { ConnectionString = session.ConnectionString }.LogEvent(ScaleEvent.EventCategory.Scale, ScaleEvent.EventSeverity.High, "Scale 1 offline");

            // A separate Session reads the row, so it must have been written to the database and
            // not merely held in the manager's session.
            var row = new XPCollection<ScaleEvent>(new Session { ConnectionString = session.ConnectionString }).Single();
            Assert.Equal(ScaleEvent.EventCategory.Scale, row.Category);
            Assert.Equal(ScaleEvent.EventSeverity.High, row.Severity);
            Assert.Equal("Scale 1 offline", row.Message);
        }

        [Fact]
        public void TheServerAnswersTerminalsOnItsPort()
        {
            // Start resets the station, so step 0 (Driver) is waiting.
            var running = Start(Sequence("Start", null, Step(PromptType.AlphaKeyboard, "Driver", FieldDataType.String), Step(PromptType.NumberKeyboard, "Axles", FieldDataType.Integer)));

            Assert.True(Terminal().Ping());
            // The call is addressed by station name; the entry goes into the current step, Driver,
            // and the station moves to index 1.
            Terminal().CompleteStep("Scale 1", "SMITH");
            Assert.Equal("SMITH", running.Sequence.Steps[0].Entry);
            Assert.Equal(1, running.Step);
        }

        [Fact]
        public void ATicketIsPricedSavedAsPdfAndMailed()
        {
            // SavePDF makes the station write the ticket as a PDF under the document folder.
            var format = new PrintFormat(session) { Name = "Ticket", Report = "<report/>", SavePDF = true };
            var sequence = TicketSequence();
            sequence.PrintFormat = format;
            sequence.Save();
            var mail = new List<string>();
            // The listener records each message; the MailSettings below point the station's mail
            // at its port.
            var smtp = SmtpListener(mail);
            // From and SendTo are the site's own; the assertions look for the customer's SendTo
            // among the recipients.
            new MailSettings(session) { MailServer = "127.0.0.1", Port = ((IPEndPoint)smtp.LocalEndpoint).Port, From = "scale@site.example", SendTo = "admin@site.example" }.Save();
            var running = Start(sequence);

            // With no printer set, the station previews the ticket until the preview is closed.
            UiThread.Run(() =>
            {
                // Every 500 ms the timer closes all open forms, newest first, so the blocking
                // preview returns. It runs on the UI thread, whose message loop shows the preview.
                var closer = new System.Windows.Forms.Timer { Interval = 500 };
                closer.Tick += (s, e) => { foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Reverse().ToList()) form.Close(); };
                closer.Start();
                // WeightIn 60000, then WeightOut 20000, the last step, so saving, pricing, PDF and
                // mail all happen inside these calls.
                running.CompleteStep("60000");
                running.CompleteStep("20000");
                closer.Dispose();
                return 0;
            });

            var ticket = Ticket();
            // Net 60000-20000 = 40000 is 20 tons at 2000 a ton. 20 * 12.5 = 250, 7% tax is 17.50,
            // and the total is 267.50.
            Assert.Equal(1, Convert.ToInt32(ticket["TicketNumber"]));
            Assert.Equal(40000.0, Convert.ToDouble(ticket["Net"]));
            Assert.Equal(20.0, Convert.ToDouble(ticket["Tons"]));
            Assert.Equal(250.00m, Convert.ToDecimal(ticket["Amount"]));
            Assert.Equal(17.50m, Convert.ToDecimal(ticket["SalesTax"]));
            Assert.Equal(267.50m, Convert.ToDecimal(ticket["Total"]));
            // Single: exactly one PDF anywhere under the test folder.
            var pdf = Directory.GetFiles(folder, "*.pdf", SearchOption.AllDirectories).Single();
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            smtp.Stop();
            // Single: one mail, sent to the customer's address, with the ticket number in its
            // subject and a PDF attached.
            var message = mail.Single();
            Assert.Contains("RCPT TO:<office@acme.example>", message);
            Assert.Contains("Subject: Ticket 1", message);
            Assert.Contains("application/pdf", message);
            // Ready for the next truck: a new transaction waits at its first keyboard step.
            Assert.Equal(3, running.Step);
            // A new transaction: index 3, WeightIn, is current again with an empty entry.
            Assert.Equal(string.Empty, running.Sequence.Steps[3].Entry);
        }

        // As in Manager's diagnostics: the station and its terminal in one process, the terminal's thread waiting on the station's call.
        [Fact]
        public void InManagersDiagnosticsTheConfirmedTicketIsPreviewedThenMailed()
        {
            var sequence = TicketSequence();
            sequence.PrintFormat = new PrintFormat(session) { Name = "Ticket", Report = "<report/>", SavePDF = true };
            // Confirm makes the ticket wait for the terminal's confirmation before it is saved,
            // unlike the test above.
            sequence.Confirm = true;
            sequence.Save();
            var mail = new List<string>();
            var smtp = SmtpListener(mail);
            // No SendTo here; the check below is on the customer's address.
            new MailSettings(session) { MailServer = "127.0.0.1", Port = ((IPEndPoint)smtp.LocalEndpoint).Port, From = "scale@site.example" }.Save();
            station.Host = "127.0.0.1";
            station.Port = SolleNia.Controller.Port;
            // The terminal fixture's connection resets the station, so Pump waits for its keyboard
            // screen.
            var running = Start(sequence, false);
            Assert.True(terminal.Pump(() => terminal.Form.Controls[0] is SolleNia.ucKeyboard));
            // Called on the test thread while the terminal's thread handles the screens.
            running.CompleteStep("60000");
            running.CompleteStep("20000");

            // OK touched on the terminal; with no printer set, the station previews the ticket until the preview's Close is touched.
            Assert.True(terminal.Touch("Confirm Scale 1", () => terminal.Screen<SolleNia.ucConfirmation>(), s => Touch(s, "ButtonBar", 2, 1, 0, 0)
                + "search --sync --onlyvisible --name \"^Print Preview$\" sleep 0.5 mousemove --window %1 20 12 click 1"));
            // Done once the mail has arrived and the terminal is back at the keyboard for the next
            // truck.
            Assert.True(terminal.Pump(() => mail.Count > 0 && terminal.Form.Controls[0] is SolleNia.ucKeyboard));
            smtp.Stop();
            Assert.Contains("RCPT TO:<office@acme.example>", mail.Single());
        }

        // A mail server on loopback: each message's commands and text go into the list.
        static TcpListener SmtpListener(List<string> mail)
        {
            // Port 0 gives a free port, which callers read from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // A background thread, so a listener that is never stopped does not keep the process
            // alive.
            new Thread(() =>
            {
                try
                {
                    // Serves one connection at a time until Stop makes AcceptTcpClient throw,
                    // which the empty catch ends quietly.
                    while (true)
                        using (var client = listener.AcceptTcpClient())
                        using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                        using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                        {
                            var text = new StringBuilder();
                            // The 220 greeting must come first; after it, each command line is
                            // logged and answered.
                            writer.WriteLine("220 localhost");
                            for (string line; (line = reader.ReadLine()) != null;)
                            {
                                text.AppendLine(line);
                                // QUIT gets 221 and ends this connection without a 250.
                                if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                                // After 354, the message text is logged up to the lone '.' line;
                                // the 250 below then accepts it.
                                if (line == "DATA") { writer.WriteLine("354 go on"); while ((line = reader.ReadLine()) != "." && line != null) text.AppendLine(line); }
                                writer.WriteLine("250 ok");
                            }
                            // Locked because the test thread reads the list.
                            lock (mail) mail.Add(text.ToString());
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void AValidationFailurePausesTheStationAndResetGoesOn()
        {
            var trucks = new UnattendedTable(session) { Database = site, Table = "Truck", TableName = "Truck" };
            var truck = Step(PromptType.AlphaKeyboard, "TruckNumber", FieldDataType.String);
            // The entry must match a TruckNumber in Truck: T-12 is inserted and T-99 is not.
            truck.ValidationTable = trucks;
            truck.ValidationKey = "TruckNumber";
            truck.ValidationError = "Unknown truck";
            Repository.ExecSQL(site, "INSERT INTO Truck (Oid, TruckNumber, Active) VALUES (@Oid, 'T-12', 1)", Guid.NewGuid());
            var running = Start(Sequence("Start", null, truck, Step(PromptType.NumberKeyboard, "Axles", FieldDataType.Integer)));

            // Rejected: the station stays at step 0 and keeps T-99.
            running.CompleteStep("T-99");
            Assert.Equal(0, running.Step);
            Assert.Equal("T-99", running.Sequence.Steps[0].Entry);

            // Paused, the dialog's [RESET] clears the rejected entry and asks again instead of resetting the station.
            running.CompleteStep("[RESET]");
            Assert.Equal(0, running.Step);
            Assert.Equal(string.Empty, running.Sequence.Steps[0].Entry);
            // The known truck passes validation, moving to step 1.
            running.CompleteStep("T-12");
            Assert.Equal(1, running.Step);
        }

        [Fact]
        public void ACardIsDeclinedThenApprovedAndCapturedWhenTheTruckLeaves()
        {
            // Sand between 0 and 80000 gets a hold of 300, the preauthorised amount asserted
            // below.
            Repository.ExecSQL(site, "INSERT INTO ProductPricing (Product, MinWeight, MaxWeight, PreAuthAmount) VALUES (@Product, 0, 80000, 300)", Sand);
            // Credentials tied to Company, the value the Inbound sequence's AutoFill step
            // supplies.
            Repository.ExecSQL(site, "INSERT INTO PaymentAuthorizationCredentials (Company, UserName, Password, Sandbox, AutoCaptureTime) VALUES (@Company, 'login', 'key', 1, 0)", Company);
            var inbound = Sequence("Inbound", "Inbound",
                Step(PromptType.AutoFill, "Oid", FieldDataType.Guid, "[NEWID]"),
                Step(PromptType.AutoFill, "Product", FieldDataType.Guid, Sand.ToString()),
                Step(PromptType.AutoFill, "Customer", FieldDataType.Guid, Acme.ToString()),
                Step(PromptType.AutoFill, "Company", FieldDataType.Guid, Company.ToString()),
                Step(PromptType.AlphaKeyboard, "TruckNumber", FieldDataType.String),
                Step(PromptType.NumberKeyboard, "WeightIn", FieldDataType.Double));
            inbound.Confirm = true;
            // CreditCard makes the sequence take a card after its confirmation.
            inbound.CreditCard = true;
            inbound.Save();
            var running = Start(inbound);
            running.CompleteStep("T-12");
            running.CompleteStep("60000");
            // Confirmed from the terminal; the station then waits for a card.
            Terminal().ConfirmSuccess("Scale 1");

            // Approve is still false, so this swipe is declined: no CreditCard row, and the
            // station stays in Inbound.
            Terminal().CreditCard("4111111111111111^DOE/JOHN^3012", "", "", "Scale 1");
            Assert.Equal("Inbound", running.SequenceName);
            Assert.Empty(Repository.GetRecords(site, "SELECT * FROM CreditCard").Rows);

            // A static switch; finally puts it back so later tests see declines again.
            createTransactionController.Approve = true;
            try
            {
                Terminal().CreditCard("4111111111111111^DOE/JOHN^3012", "", "", "Scale 1");
                var card = Repository.GetRecords(site, "SELECT * FROM CreditCard").Rows.Cast<DataRow>().Single();
                // Stored masked, keeping only the first four and last four digits.
                Assert.Equal("4111 xxxx xxxx 1111", card["AccountNumber"]);
                // 300 is the ProductPricing hold, not a ticket total.
                Assert.Equal(300m, Convert.ToDecimal(card["Amount"]));
                Assert.True(Convert.ToBoolean(card["IsPreauth"]));

                // The truck comes back over the scale: its ticket takes the inbound weight and the payment, and the hold is captured for the total.
                running.GotoSequence(Sequence("Outbound", "Ticket",
                    Step(PromptType.AutoFill, "Oid", FieldDataType.Guid, "[NEWID]"),
                    Step(PromptType.AlphaKeyboard, "TruckNumber", FieldDataType.String),
                    Step(PromptType.NumberKeyboard, "WeightOut", FieldDataType.Double)).Name);
                // T-12 matches the inbound truck. WeightOut 20000 against 60000 in prices the
                // ticket at 267.50, as in the mail test.
                running.CompleteStep("T-12");
                running.CompleteStep("20000");
            }
            finally
            {
                createTransactionController.Approve = false;
            }
            Assert.Equal(267.50m, Convert.ToDecimal(Ticket()["Total"]));
            var captured = Repository.GetRecords(site, "SELECT * FROM CreditCard").Rows.Cast<DataRow>().Single();
            // Status 2 with the ticket total and IsPreauth cleared: the 300 hold was captured for
            // 267.50.
            Assert.Equal(2, Convert.ToInt32(captured["Status"]));
            Assert.Equal(267.50m, Convert.ToDecimal(captured["Amount"]));
            Assert.False(Convert.ToBoolean(captured["IsPreauth"]));
        }

        [Fact]
        public void ACameraSnapshotIsSavedWithTheTransaction()
        {
            byte[] frame;
            string url;
            // Camera serves frame at url until it is disposed, so the transaction must finish
            // inside the using.
            using (CameraMonitorTests.Camera(new Size(4, 3), ImageFormat.Jpeg, out frame, out url))
            {
                // The snapshot URL appends snapshot.jpg to the served address.
                station.Cameras.Add(new Camera(session) { Enabled = true, Description = "Front", URL = url + "snapshot.jpg" });
                var running = Start(TicketSequence());
                running.CompleteStep("60000");
                running.CompleteStep("20000");
            }

            // One TicketDocument, linked to the ticket by its Oid.
            var document = Repository.GetRecords(site, "SELECT * FROM TicketDocument").Rows.Cast<DataRow>().Single();
            Assert.Equal(Ticket()["Oid"].ToString(), document["Ticket"].ToString());
            // The name ends with ticket number 1 and the camera's Description, Front.
            Assert.EndsWith("1-Front.jpg", document["FileName"].ToString());
            var file = Directory.GetFiles(folder, "1-Front.jpg", SearchOption.AllDirectories).Single();
            // The saved file holds exactly the served bytes.
            Assert.Equal(frame, File.ReadAllBytes(file));
        }

        [Fact]
        public void ASignatureIsSavedWithTheTicket()
        {
            // The signature step comes after both weights.
            var running = Start(TicketSequence(Step(PromptType.Signature, "Signature", FieldDataType.Image)));
            running.CompleteStep("60000");
            running.CompleteStep("20000");
            using (var signature = new RemObjects.SDK.Types.Binary())
            {
                using (var bitmap = new Bitmap(40, 20))
                    bitmap.Save(signature, ImageFormat.Png);
                // Sent through the SOAP proxy with the station's name. A PNG goes in, and a .jpg
                // is found below.
                Terminal().SaveSignature("Scale 1", signature);
            }

            var row = Repository.GetRecords(site, "SELECT * FROM Signature").Rows.Cast<DataRow>().Single();
            // The ticket's Signature column holds the Signature row's Oid.
            Assert.Equal(row["Oid"], Ticket()["Signature"]);
            // The file is named after the row's PictureFile.
            var file = Directory.GetFiles(folder, row["PictureFile"] + "-signature.jpg", SearchOption.AllDirectories).Single();
            using (var saved = new Bitmap(file))
                Assert.Equal(new Size(40, 20), saved.Size);
        }

        [Fact]
        public void AnAccessCardAndATagStartTheCardSequence()
        {
            Repository.ExecSQL(site, "INSERT INTO Truck (Oid, TruckNumber, Tag, Active) VALUES (@Oid, 'T-12', '7788', 1)", Guid.NewGuid());
            // Steps 0 and 1 take the site code and tag, step 2 the access code, step 3 the truck
            // number.
            station.CardSequence = Sequence("Card", "Inbound",
                Step(PromptType.AutoFill, "SiteCode", FieldDataType.Integer),
                Step(PromptType.AutoFill, "Tag", FieldDataType.Integer),
                Step(PromptType.NumberKeyboard, "AccessCode", FieldDataType.Integer),
                Step(PromptType.AlphaKeyboard, "TruckNumber", FieldDataType.String));
            // The station starts in Start; a card or a tag must switch it to Card.
            var running = Start(Sequence("Start", null, Step(PromptType.AlphaKeyboard, "Driver", FieldDataType.String)));

            // Site code 12 and card 3456 fill steps 0 and 2, leaving TruckNumber at index 3
            // current.
            Terminal().CardScanned(12, 3456, "Scale 1");
            Assert.Equal("Card", running.SequenceName);
            Assert.Equal("12", running.Sequence.Steps[0].Entry);
            Assert.Equal("3456", running.Sequence.Steps[2].Entry);
            Assert.Equal(3, running.Step);

            // Back to Start before the tag.
            running.Reset();
            new ScaleManager();
            // Site 3 and tag 7788 fill steps 0 and 1, and the tag finds truck T-12 for step 3, so
            // the access code at index 2 is current.
            running.ProcessTag(3, "7788");
            Assert.Equal("Card", running.SequenceName);
            Assert.Equal("3", running.Sequence.Steps[0].Entry);
            Assert.Equal("7788", running.Sequence.Steps[1].Entry);
            Assert.Equal("T-12", running.Sequence.Steps[3].Entry);
            Assert.Equal(2, running.Step);
        }

        // A TCP indicator on loopback, sending the frame of weight() five times a second.
        static TcpListener Indicator(Func<int> weight)
        {
            // Port 0: the OS picks a port, which is read from LocalEndpoint.
            var indicator = new TcpListener(IPAddress.Loopback, 0);
            indicator.Start();
            new Thread(() =>
            {
                try
                {
                    // Accepts a single client, then writes until the connection or listener fails,
                    // ending quietly.
                    using (var client = indicator.AcceptTcpClient())
                        while (true)
                        {
                            // weight() is read for every frame, so a test can change the reading
                            // while frames flow; 12340 formats as six digits, 012340.
                            var frame = Encoding.ASCII.GetBytes(string.Format("\x02  {0:000000}LG \r", weight()));
                            client.GetStream().Write(frame, 0, frame.Length);
                            Thread.Sleep(200);
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return indicator;
        }

        [Fact]
        public void ScaleManagerReadsAnIndicatorRebroadcastsItAndTheStationSeesATruck()
        {
            indicator = Indicator(() => 12340);
            int listen = CameraMonitorTests.FreePort();
            // Listen makes ScaleManager rebroadcast readings on ListenPort.
            var scale = new ScaleDefinition(session) { Name = "Scale 1", Enabled = true, Mode = ScaleDefinition.ScaleMode.TCPIP, Host = "127.0.0.1",
                Port = ((IPEndPoint)indicator.LocalEndpoint).Port, StringFormat = ScaleDefinition.StringFormatType.ZENDALIA, Listen = true, ListenPort = listen };
            scale.Save();
            // ScaleId links the station to this scale's Oid.
            station.ScaleId = scale.Oid;
            scales = new ScaleManager { ConnectionString = session.ConnectionString };
            // Started outside the test's context, like the server.
            OutsideTest(scales.Start);
            var running = Start(Sequence("Start", null, Step(PromptType.AlphaKeyboard, "Driver", FieldDataType.String)), false);
            // Polls up to 100 times at 100 ms for the reading to reach the manager.
            for (int i = 0; i < 100 && scales.GetScaleWeight(scale.Oid) != 12340; i++)
                Thread.Sleep(100);
            Assert.Equal(12340, scales.GetScaleWeight(scale.Oid));
            using (var client = new TcpClient("127.0.0.1", listen))
            {
                var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                // The rebroadcast frame has a space where the sent frame had the leading zero, so
                // it is rebuilt from the reading rather than echoed.
                Assert.Equal("\x02   12340LG ", reader.ReadLine().TrimEnd('\r'));
            }
            // Waits up to 5 s for the station to start its Start sequence.
            for (int i = 0; i < 50 && running.Sequence == null; i++)
                Thread.Sleep(100);
            Assert.Equal("Start", running.SequenceName);
        }

        [Fact]
        public void ASiteBuiltByTheDbWizardWeighsATruckInAndOut()
        {
            // Captured by the indicator's closure, so changing it changes the frames sent.
            int weight = 32500;
            indicator = Indicator(() => weight);
            scales = new ScaleManager();
            // Built directly rather than loaded from the database; ScaleID 1 is what
            // station.ScaleId refers to below.
            var scale = new Scale { ScaleID = 1, Host = "127.0.0.1", Port = ((IPEndPoint)indicator.LocalEndpoint).Port,
                StringFormat = ScaleDefinition.StringFormatType.ZENDALIA, Configuration = new ScaleDefinition(session) };
            scales.Scales.Add(scale);
            OutsideTest(scale.Start);
            station.ScaleId = 1;
            // The database wizard builds the site's sequences in site, with the first mode chosen
            // on rgMode.
            WizardTests.RunDatabaseWizard(UiThread.Run(() => new Manager.DbWizard()), session, site, wizard => wizard.Controls.Find("rgMode", true).OfType<DevExpress.XtraEditors.RadioGroup>().Single().SelectedIndex = 0);
            station.Host = "127.0.0.1";
            station.Port = SolleNia.Controller.Port;
            // Site Menu is the sequence the wizard created; the fixture's terminal resets the
            // station on connecting.
            Start(session.FindObject<UnattendedSequence>(new DevExpress.Data.Filtering.BinaryOperator("Name", "Site Menu")), false);

            // Once the station has reset for the truck on the scale, truck 100 weighs in, then out lighter:
            // Weigh Truck, 1 0 0 ENTER on the keyboard, OK on the confirmation.
            Assert.True(terminal.Pump(() => terminal.Traced.Contains("Truck on scale") && MenuCaptions().Contains("Weigh Truck")));
            // The first pass weighs in at 32500, the second out at 12040.
            foreach (int reading in new[] { 32500, 12040 })
            {
                // Set before touching, so the frames carry this reading when the sequence takes
                // it.
                weight = reading;
                Assert.True(terminal.Touch("Scale 1: [Site Start]", () => terminal.Screen<SolleNia.ucMain>(), s => Touch(s, "galleryControl1", 2, 1, 0, 0)));
                // Cells (0,0), (1,3), (1,3) and (3,2) of the 5 by 4 keyboard give truck 100.
                Assert.True(terminal.Touch("Scale 1: 100", () => terminal.Screen<SolleNia.ucKeyboard>(), s =>
                    Touch(s, "customKeyboard1", 5, 4, 0, 0) + Touch(s, "customKeyboard1", 5, 4, 1, 3) + Touch(s, "customKeyboard1", 5, 4, 1, 3) + Touch(s, "customKeyboard1", 5, 4, 3, 2)));
                Assert.True(terminal.Touch("Confirm Scale 1", () => terminal.Screen<SolleNia.ucConfirmation>(), s => Touch(s, "ButtonBar", 2, 1, 0, 0)));
            }

            // The ticket is saved only after the second weighing.
            Assert.True(terminal.Pump(() => Repository.GetRecords(site, "SELECT * FROM Ticket").Rows.Count > 0));
            var ticket = Ticket();
            // The heavier reading is the gross and the lighter the tare: 32500 - 12040 = 20460
            // net.
            Assert.Equal(32500.0, Convert.ToDouble(ticket["Gross"]));
            Assert.Equal(12040.0, Convert.ToDouble(ticket["Tare"]));
            Assert.Equal(20460.0, Convert.ToDouble(ticket["Net"]));
        }
    }
}
