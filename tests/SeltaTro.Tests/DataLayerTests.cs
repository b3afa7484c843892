/*
 * Drives the library's data layer against the in-process TdsServer held in a static field, so
 * every test talks TDS over loopback to SQLite-backed catalogs. Each test opens its own catalog
 * names (Scales, Drivers, Yard, Errors, SiteA and OfficeA, and so on), so tests do not see each
 * other's rows. Sessions come from Open or from the Scales repository, which reads the same
 * connection values from a settings file. The sync tests build two catalogs with LoadCatalog, run
 * one DataSync pass through OnePass, and compare both sides with Loads; the dialog test drives a
 * real window with xdotool.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SeltaTro.Forms;
using SeltaTro.Data;
using SeltaTro.Utility;
using Xunit;

namespace SeltaTro.Tests
{
    /// <summary>
    /// Its Id is filled by the database: in a new catalog the first two saves get 1 and 2, as the
    /// first test asserts.
    /// </summary>
    public class Truck : SimpleObject
    {
        public Truck(Session session) : base(session) { }
        public Truck(Session session, DataRow row) : base(session, row) { }
        [PrimaryKey, AutoIncrement] public int Id { get; set; }
        [Size(20)] public string Plate { get; set; }
        public double Tare { get; set; }
    }

    /// <summary>
    /// Declares no key of its own; the tests read an Oid from it and LoadCatalog writes a Guid Oid
    /// for each row.
    /// </summary>
    public class Load : BaseObject
    {
        public Load(Session session) : base(session) { }
        public Load(Session session, DataRow row) : base(session, row) { }
        /// <summary>
        /// Holds a Truck's Id, not an object reference; GetCollection&lt;Load&gt;("Truck", n)
        /// filters on this value.
        /// </summary>
        public int Truck { get; set; }
        public DateTime Weighed { get; set; }
        public decimal Price { get; set; }
        public bool Paid { get; set; }
    }

    /// <summary>The library's data layer on the SQL Server replacement (stubs/SqlServer), one catalog per test.</summary>
    public class DataLayerTests
    {
        /// <summary>
        /// Port 0 makes the listener take a free port, read back through Server.Port. The Guid in
        /// the folder name keeps each run's catalogs apart. The user and password here must match
        /// the ones Open and Scales send, or login fails with error 18456.
        /// </summary>
        internal static readonly SqlServer.TdsServer Server = new SqlServer.TdsServer(0, Path.Combine(Path.GetTempPath(), "sqlserver-" + Guid.NewGuid()), "scale", "secret");

        internal static Session Open(string catalog)
        {
            // Logs in to the named catalog; the server's login step opens that catalog and replies
            // with its name.
            Session session = new Session { DataSource = "127.0.0.1", Port = Server.Port, Catalog = catalog, UserID = "scale", Password = "secret" };
            session.Open();
            return session;
        }

        /// <summary>The repository of the README's example: it takes its connection from the local settings.</summary>
        internal class Scales : DataRepository
        {
            public Scales(string catalog)
            {
                // Points LocalSettings at a new file under a fresh Guid before writing, so each
                // repository reads only the values written here.
                LocalSettings.FileName = Path.Combine(Path.GetTempPath(), "scales-" + Guid.NewGuid() + ".config");
                LocalSettings.WriteString("Database", "DataSource", "127.0.0.1");
                LocalSettings.WriteInt("Database", "Port", Server.Port);
                LocalSettings.WriteString("Database", "Catalog", catalog);
                LocalSettings.WriteString("Database", "User", "scale");
                LocalSettings.WriteString("Database", "Password", "secret");
                // The provider is stored as the enum's integer value.
                LocalSettings.WriteInt("Database", "Provider", (int)Session.Providers.SQL);
                BusinessObjects.Add(typeof(Truck));
                BusinessObjects.Add(typeof(Load));
            }
        }

        [Fact]
        public void ARepositoryCreatesItsCatalogThenStoresFindsListsUpdatesAndDeletesObjects()
        {
            Scales scales = new Scales("Scales");
            Truck first = scales.CreateObject<Truck>();
            first.Plate = "AB-123";
            first.Tare = 12040;
            first.Save();
            Truck second = scales.CreateObject<Truck>();
            second.Plate = "CD-456";
            second.Tare = 9800;
            second.Save();
            // Both Ids come from AutoIncrement in a fresh catalog, so they are 1 and 2 in save
            // order.
            Assert.Equal(new[] { 1, 2 }, new[] { first.Id, second.Id });
            Load load = scales.CreateObject<Load>();
            load.Truck = second.Id;
            load.Weighed = new DateTime(2026, 12, 15, 8, 30, 0);
            load.Price = 136.83m;
            load.Save();

            Truck found = scales.FindObject<Truck>("Id", 2);
            Assert.Equal("CD-456", found.Plate);
            Assert.Equal(9800, found.Tare);
            // Sorted, because the test does not rely on the order GetObjects returns.
            Assert.Equal(new[] { "AB-123", "CD-456" }, scales.GetObjects<Truck>().Select(t => t.Plate).OrderBy(p => p).ToArray());
            Load stored = (Load)scales.GetCollection<Load>("Truck", 2).Items.Single();
            Assert.Equal(load.Oid, stored.Oid);
            Assert.Equal(new DateTime(2026, 12, 15, 8, 30, 0), stored.Weighed);
            Assert.Equal(136.83m, stored.Price);
            Assert.Empty(scales.GetCollection<Load>("Truck", 1).Items);

            found.Tare = 9950;
            found.Save();
            first.Delete();
            // Reads through a second session, so the asserted Tare comes from the stored row and
            // not from the object in memory.
            Assert.Equal(9950, Open("Scales").FindObject<Truck>("Id", 2).Tare);
            Assert.Equal(new[] { 2 }, scales.GetObjects<Truck>().Select(t => t.Id).ToArray());
            Truck third = scales.CreateObject<Truck>();
            third.Plate = "EF-789";
            third.Save();
            // With Id 1 deleted and 2 left, the next Id handed out is 3.
            Assert.Equal(3, third.Id);
        }

        /// <summary>
        /// Driver and LicensedDriver both map to the table Driver, so moving from one to the other
        /// is a schema update that adds License.
        /// </summary>
        [Persistent("Driver")]
        public class Driver : SimpleObject
        {
            public Driver(Session session) : base(session) { }
            /// <summary>
            /// A Guid key with no AutoIncrement: the caller supplies it, as the append below does.
            /// </summary>
            [PrimaryKey] public Guid Oid { get; set; }
            [Size(30)] public string Name { get; set; }
            public short Axles { get; set; }
            public long Card { get; set; }
            public bool Active { get; set; }
            public float Rate { get; set; }
        }

        [Persistent("Driver")]
        public class LicensedDriver : Driver
        {
            public LicensedDriver(Session session) : base(session) { }
            public string License { get; set; }
        }

        [Fact]
        public void ASchemaUpdateAddsTheNewColumnKeepsTheRowsAndGetSchemaReadsTypesAndKeys()
        {
            Session session = Open("Drivers");
            session.CreateUpdateSchema(new Version(1, 0), new[] { typeof(Driver), typeof(Truck) });
            Guid oid = Guid.NewGuid();
            // Card is 4000000000, beyond the int range, and Axles is passed as a short so it
            // matches the Int16 column.
            session.AppendRecord("Driver", new[] { "Oid", "Name", "Axles", "Card", "Active", "Rate" }, oid, "Ann", (short)5, 4000000000L, true, 1.5);
            session.Close();

            session = Open("Drivers");
            session.CreateUpdateSchema(new Version(1, 1), new[] { typeof(LicensedDriver), typeof(Truck) });
            DataSet schema = session.GetSchema();
            Assert.Equal(new[] { "Driver", "Truck" }, schema.Tables.Cast<DataTable>().Select(t => t.TableName).OrderBy(n => n).ToArray());
            DataTable driver = schema.Tables["Driver"];
            // Columns keep their declared order, and the column added by the 1.1 update comes
            // last.
            Assert.Equal(new[] { "Oid:Guid", "Name:String", "Axles:Int16", "Card:Int64", "Active:Boolean", "Rate:Double", "License:String" },
                driver.Columns.Cast<DataColumn>().Select(c => c.ColumnName + ":" + c.DataType.Name).ToArray());
            Assert.Equal(30, driver.Columns["Name"].MaxLength);
            // License has no Size attribute, and the test expects a maximum length of 50 for it.
            Assert.Equal(50, driver.Columns["License"].MaxLength);
            Assert.Equal(new[] { "Oid" }, driver.PrimaryKey.Select(c => c.ColumnName).ToArray());
            DataTable truck = schema.Tables["Truck"];
            Assert.Equal(new[] { "Id:Int32", "Plate:String", "Tare:Double" }, truck.Columns.Cast<DataColumn>().Select(c => c.ColumnName + ":" + c.DataType.Name).ToArray());
            Assert.Equal(new[] { "Id" }, truck.PrimaryKey.Select(c => c.ColumnName).ToArray());

            DataRow row = session.FindRecord("Driver", "Oid", oid);
            Assert.Equal("Ann", row["Name"]);
            Assert.Equal(4000000000L, row["Card"]);
            // The test expects Rate back from FindRecord as the decimal 1.5, not as a double.
            Assert.Equal(1.5m, row["Rate"]);
            Assert.True(row.IsNull("License"));
        }

        [Fact]
        public void ApplyUpdatesWritesAChangedTableBack()
        {
            Session session = Open("Yard");
            session.CreateUpdateSchema(new Version(1, 0), new[] { typeof(Truck) });
            session.AppendRecord("Truck", new[] { "Plate", "Tare" }, "AB-123", 12040.0);
            session.AppendRecord("Truck", new[] { "Plate", "Tare" }, "CD-456", 9800.0);
            DataTable trucks = new DataTable("Truck");
            session.GetAllRecords(trucks);
            // Changes row 0, deletes row 1 and adds one row, so ApplyUpdates has an update, a
            // delete and an insert to send.
            trucks.Rows[0]["Tare"] = 12100m;
            trucks.Rows[1].Delete();
            DataRow added = trucks.NewRow();
            added["Plate"] = "EF-789";
            added["Tare"] = 7000m;
            trucks.Rows.Add(added);
            session.ApplyUpdates(trucks);

            List<string> stored = session.GetRecords("SELECT * FROM [Truck] ORDER BY [Id]").Rows.Cast<DataRow>()
                .Select(r => string.Format("{0} {1} {2:0}", r["Id"], r["Plate"], r["Tare"])).ToList();
            // The added row gets Id 3 because 2 was already taken. The {2:0} format prints Tare
            // with no decimals.
            Assert.Equal(new[] { "1 AB-123 12100", "3 EF-789 7000" }, stored);
        }
    
        [Fact]
        public void AWrongPasswordIsRefusedAndFailedCallsGiveTheirErrorValues()
        {
            Session refused = new Session { DataSource = "127.0.0.1", Port = Server.Port, Catalog = "Errors", UserID = "scale", Password = "wrong" };
            // The server answers a password mismatch with error 18456, whose message includes the
            // user name.
            Assert.Contains("Login failed for user 'scale'", Assert.ThrowsAny<Exception>(() => refused.Open()).Message);

            Session session = Open("Errors");
            session.CreateUpdateSchema(new Version(1, 0), new[] { typeof(Truck) });
            session.AppendRecord("Truck", new[] { "Plate", "Tare" }, "AB-123", 1.0);
            session.AppendRecord("Truck", new[] { "Plate", "Tare" }, "AB-123", 2.0);
            // Two rows share the plate, and the test expects FindRecord to return null in that
            // case.
            Assert.Null(session.FindRecord("Truck", "Plate", "AB-123"));
            // A missing table makes DeleteRecords return -1 instead of throwing.
            Assert.Equal(-1, session.DeleteRecords("Missing", "Id", 1));
            // "x" is bound to @Param1. The missing table must surface as a DBException.
            Assert.Throws<DBException>(() => session.ExecSQL("UPDATE [Missing] SET [Plate]=@Param1", "x"));
        }

        /// <summary>Two catalogs holding the Load table, each row given as "truck price" with its Guid key.</summary>
        static Session LoadCatalog(string catalog, params object[] trucksAndPrices)
        {
            // Opens a new session on the catalog and creates Load at version 1.0. The arguments
            // come in pairs of truck and price, so an odd count reads past the end of the array.
            Session session = Open(catalog);
            session.CreateUpdateSchema(new Version(1, 0), new[] { typeof(Load) });
            for (int i = 0; i < trucksAndPrices.Length; i += 2)
            {
                session.AppendRecord("Load", new[] { "Oid", "Truck", "Price" }, Guid.NewGuid(), trucksAndPrices[i], trucksAndPrices[i + 1]);
            }
            return session;
        }

        static string[] Loads(Session session)
        {
            // Prints each row as truck and two-decimal price, then sorts, so comparisons ignore
            // both row order and Oid.
            return session.GetAllRecords("Load").Rows.Cast<DataRow>().Select(r => string.Format("{0} {1:0.00}", r["Truck"], r["Price"])).OrderBy(l => l).ToArray();
        }

        /// <summary>Starts the sync, lets it run its jobs once, and stops it; the events of that pass are returned.</summary>
        static List<string> OnePass(DataSync sync)
        {
            List<string> events = new List<string>();
            using (ManualResetEvent passed = new ManualResetEvent(false))
            {
                // Short interval, so the first pass starts soon after Start.
                sync.Interval = 0.1;
                // The handlers run off the test thread, so events is locked. The last job ends the
                // wait whether it succeeds or fails.
                sync.AfterJob += a => { lock (events) events.Add("done " + a.Job); if (a.Job == sync.Jobs.Last()) passed.Set(); };
                sync.OnJobError += a => { lock (events) events.Add("error " + a.Job); if (a.Job == sync.Jobs.Last()) passed.Set(); };
                sync.Start();
                // If the last job does not finish within 30 seconds, the test fails.
                Assert.True(passed.WaitOne(TimeSpan.FromSeconds(30)));
                sync.Stop();
                // Waits at most 100 × 100 ms for the sync to report it has stopped.
                for (int i = 0; i < 100 && sync.Started; i++)
                {
                    Thread.Sleep(100);
                }
            }
            // A job may run more than once before Stop takes effect; Distinct keeps only the first
            // occurrence of each event, in order.
            return events.Distinct().ToList();
        }

        [Fact]
        public void ALocalToRemoteJobCopiesNewAndChangedRowsRemovesRowsGoneLocallyAndAMissingTableIsAJobError()
        {
            Session site = LoadCatalog("SiteA", 1, 10m, 2, 20m), office = LoadCatalog("OfficeA", 9, 90m);
            // Only the site gets a Driver table, so the Driver job finds no table on the office
            // side and reports an error.
            site.CreateUpdateSchema(new Version(1, 1), new[] { typeof(Load), typeof(Driver) });
            DataRow changed = site.GetAllRecords("Load").Select("Truck = 2").Single();
            // Gives the office the same Oid as the site's truck-2 row but a price of 25, so the
            // job sees a changed row.
            office.AppendRecord("Load", new[] { "Oid", "Truck", "Price" }, changed["Oid"], 2, 25m);
            DataSync sync = new DataSync { Local = site, Remote = office };
            sync.Jobs.Add(new DataSyncJob("Driver") { Direction = DataSyncDirection.LocalToRemote });
            sync.Jobs.Add(new DataSyncJob("Load") { Direction = DataSyncDirection.LocalToRemote });

            // The first two events are expected to be the Driver error, then the Load job's
            // success.
            Assert.Equal(new[] { "error Driver", "done Load" }, OnePass(sync).Take(2).ToArray());
            // Truck 9 is gone because the site lacks it, truck 2 has the site's price of 20, and
            // truck 1 was copied over.
            Assert.Equal(new[] { "1 10.00", "2 20.00" }, Loads(office));
            Assert.Equal(new[] { "1 10.00", "2 20.00" }, Loads(site));
        }

        [Fact]
        public void ARemoteToLocalJobWithDeleteAfterCopyRemovesTheCopiedRowsFromTheSource()
        {
            Session site = LoadCatalog("SiteB", 1, 10m), office = LoadCatalog("OfficeB", 7, 70m, 8, 80m);
            DataSync sync = new DataSync { Local = site, Remote = office };
            sync.Jobs.Add(new DataSyncJob("Load") { Direction = DataSyncDirection.RemoteToLocal, DeleteAfterCopy = true });

            OnePass(sync);
            // Trucks 7 and 8 are copied in, and DeleteAfterCopy then empties the office table.
            Assert.Equal(new[] { "1 10.00", "7 70.00", "8 80.00" }, Loads(site));
            Assert.Empty(Loads(office));

            // A row that BeforeRow skips is not copied, so it stays in the source.
            site = LoadCatalog("SiteD", 1, 10m);
            office = LoadCatalog("OfficeD", 7, 70m, 8, 80m);
            sync = new DataSync { Local = site, Remote = office };
            sync.Jobs.Add(new DataSyncJob("Load") { Direction = DataSyncDirection.RemoteToLocal, DeleteAfterCopy = true });
            // Skips the truck-8 row, so the expected result is 7 copied and deleted while 8 stays
            // in the office.
            sync.BeforeRow += a => a.Skip = Convert.ToInt32(a.Source["Truck"]) == 8;
            OnePass(sync);
            Assert.Equal(new[] { "1 10.00", "7 70.00" }, Loads(site));
            Assert.Equal(new[] { "8 80.00" }, Loads(office));
        }

        [Fact]
        public void ABothWaysJobMergesEachSidesNewRows()
        {
            Session site = LoadCatalog("SiteC", 1, 10m), office = LoadCatalog("OfficeC", 7, 70m);
            DataSync sync = new DataSync { Local = site, Remote = office };
            // With RemoveDeletedRecords off, a row missing on one side is copied across rather
            // than deleted, so both sides end with trucks 1 and 7.
            sync.Jobs.Add(new DataSyncJob("Load") { Direction = DataSyncDirection.Both, RemoveDeletedRecords = false });

            OnePass(sync);
            Assert.Equal(new[] { "1 10.00", "7 70.00" }, Loads(site));
            Assert.Equal(new[] { "1 10.00", "7 70.00" }, Loads(office));
        }

        [Fact]
        public void SelectionDialogListsARepositorysObjectsNarrowsAsTheUserTypesAndReturnsTheTouchedOne()
        {
            // Creates the schema through a plain session before the repository saves any trucks.
            Open("Picks").CreateUpdateSchema(new Version(1, 0), new[] { typeof(Truck), typeof(Load) });
            Scales scales = new Scales("Picks");
            // Saved in this order, these get Ids 1 to 4, so CX-900 is Id 4.
            foreach (string plate in new[] { "CD-456", "AB-123", "EF-789", "CX-900" })
            {
                Truck truck = scales.CreateObject<Truck>();
                truck.Plate = plate;
                truck.Save();
            }
            string[] listed = null, narrowed = null;
            Func<ListBox> list = () => (ListBox)Application.OpenForms.OfType<SelectionDialog>().Single().Controls.Find("listBox1", true).Single();
            Func<string[]> plates = () => list().Items.Cast<object>().Select(list().GetItemText).ToArray();
            // Choose blocks while the dialog is open, so the scheduled callbacks read the list and
            // send input from inside that run, and Run returns the chosen object.
            Truck picked = (Truck)UiThread.Run(() =>
            {
                UiThread.After(1000, () =>
                {
                    listed = plates();
                    // Types "C" into the focused dialog; the list is expected to narrow to CD-456
                    // and CX-900.
                    Process.Start(new ProcessStartInfo("xdotool", "type C") { UseShellExecute = false });
                    UiThread.After(1500, () =>
                    {
                        narrowed = plates();
                        // Item 1 of the narrowed list is CX-900, and the test clicks the center of
                        // that item.
                        Rectangle row = list().GetItemRectangle(1);
                        Point touch = list().PointToScreen(new Point(row.X + row.Width / 2, row.Y + row.Height / 2));
                        Control bar = Application.OpenForms.OfType<SelectionDialog>().Single().Controls.Find("buttonBar1", true).Single();
                        Point ok = bar.PointToScreen(new Point(bar.Width / 4, bar.Height / 2));
                        // Clicks the item, waits half a second, then clicks a quarter of the way
                        // across buttonBar1, the point named ok.
                        Process.Start(new ProcessStartInfo("xdotool", string.Format("mousemove {0} {1} click 1 sleep 0.5 mousemove {2} {3} click 1", touch.X, touch.Y, ok.X, ok.Y)) { UseShellExecute = false });
                    });
                });
                return SelectionDialog.Choose(scales, typeof(Truck), "Plate", "Trucks", true);
            });
            // The dialog is expected to list the plates sorted, not in save order.
            Assert.Equal(new[] { "AB-123", "CD-456", "CX-900", "EF-789" }, listed);
            Assert.Equal(new[] { "CD-456", "CX-900" }, narrowed);
            Assert.Equal("CX-900", picked.Plate);
            Assert.Equal(4, picked.Id);
        }

        [Fact]
        public void ACsvExportUnderADecimalCommaCultureKeepsEachValueInItsColumn()
        {
            DataTable table = new DataTable("Truck");
            table.Columns.Add("Plate", typeof(string));
            table.Columns.Add("Tare", typeof(double));
            table.Columns.Add("Axles", typeof(int));
            table.Rows.Add("AB-123", 12040.5, 5);
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 12040.5 as "12040,5", so the exported value holds a comma that the
            // export must keep from splitting the field.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                MemoryStream stream = new MemoryStream();
                new CSVExport { IncludeHeader = false }.ExportData(table, stream);
                // The text values, including the number with its comma, are expected quoted, and
                // the integer 5 bare.
                Assert.Equal("\"AB-123\",\"12040,5\",5", System.Text.Encoding.UTF8.GetString(stream.ToArray()).Trim());
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }
}
}
