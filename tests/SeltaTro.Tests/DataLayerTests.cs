using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using SeltaTro.Data;
using SeltaTro.Utility;
using Xunit;

namespace SeltaTro.Tests
{
    public class Truck : SimpleObject
    {
        public Truck(Session session) : base(session) { }
        public Truck(Session session, DataRow row) : base(session, row) { }
        [PrimaryKey, AutoIncrement] public int Id { get; set; }
        [Size(20)] public string Plate { get; set; }
        public double Tare { get; set; }
    }

    public class Load : BaseObject
    {
        public Load(Session session) : base(session) { }
        public Load(Session session, DataRow row) : base(session, row) { }
        public int Truck { get; set; }
        public DateTime Weighed { get; set; }
        public decimal Price { get; set; }
        public bool Paid { get; set; }
    }

    /// <summary>The library's data layer on the SQL Server replacement (stubs/SqlServer), one catalog per test.</summary>
    public class DataLayerTests
    {
        internal static readonly SqlServer.TdsServer Server = new SqlServer.TdsServer(0, Path.Combine(Path.GetTempPath(), "sqlserver-" + Guid.NewGuid()), "scale", "secret");

        internal static Session Open(string catalog)
        {
            Session session = new Session { DataSource = "127.0.0.1", Port = Server.Port, Catalog = catalog, UserID = "scale", Password = "secret" };
            session.Open();
            return session;
        }

        /// <summary>The repository of the README's example: it takes its connection from the local settings.</summary>
        internal class Scales : DataRepository
        {
            public Scales(string catalog)
            {
                LocalSettings.FileName = Path.Combine(Path.GetTempPath(), "scales-" + Guid.NewGuid() + ".config");
                LocalSettings.WriteString("Database", "DataSource", "127.0.0.1");
                LocalSettings.WriteInt("Database", "Port", Server.Port);
                LocalSettings.WriteString("Database", "Catalog", catalog);
                LocalSettings.WriteString("Database", "User", "scale");
                LocalSettings.WriteString("Database", "Password", "secret");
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
            Assert.Equal(new[] { 1, 2 }, new[] { first.Id, second.Id });
            Load load = scales.CreateObject<Load>();
            load.Truck = second.Id;
            load.Weighed = new DateTime(2026, 12, 15, 8, 30, 0);
            load.Price = 136.83m;
            load.Save();

            Truck found = scales.FindObject<Truck>("Id", 2);
            Assert.Equal("CD-456", found.Plate);
            Assert.Equal(9800, found.Tare);
            Assert.Equal(new[] { "AB-123", "CD-456" }, scales.GetObjects<Truck>().Select(t => t.Plate).OrderBy(p => p).ToArray());
            Load stored = (Load)scales.GetCollection<Load>("Truck", 2).Items.Single();
            Assert.Equal(load.Oid, stored.Oid);
            Assert.Equal(new DateTime(2026, 12, 15, 8, 30, 0), stored.Weighed);
            Assert.Equal(136.83m, stored.Price);
            Assert.Empty(scales.GetCollection<Load>("Truck", 1).Items);

            found.Tare = 9950;
            found.Save();
            first.Delete();
            Assert.Equal(9950, Open("Scales").FindObject<Truck>("Id", 2).Tare);
            Assert.Equal(new[] { 2 }, scales.GetObjects<Truck>().Select(t => t.Id).ToArray());
            Truck third = scales.CreateObject<Truck>();
            third.Plate = "EF-789";
            third.Save();
            Assert.Equal(3, third.Id);
        }

        [Persistent("Driver")]
        public class Driver : SimpleObject
        {
            public Driver(Session session) : base(session) { }
            [PrimaryKey] public Guid Oid { get; set; }
            [Size(30)] public string Name { get; set; }
            public short Axles { get; set; }
            public long Card { get; set; }
            public bool Active { get; set; }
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
            session.AppendRecord("Driver", new[] { "Oid", "Name", "Axles", "Card", "Active" }, oid, "Ann", (short)5, 4000000000L, true);
            session.Close();

            session = Open("Drivers");
            session.CreateUpdateSchema(new Version(1, 1), new[] { typeof(LicensedDriver), typeof(Truck) });
            DataSet schema = session.GetSchema();
            Assert.Equal(new[] { "Driver", "Truck" }, schema.Tables.Cast<DataTable>().Select(t => t.TableName).OrderBy(n => n).ToArray());
            DataTable driver = schema.Tables["Driver"];
            Assert.Equal(new[] { "Oid:Guid", "Name:String", "Axles:Int16", "Card:Int64", "Active:Boolean", "License:String" },
                driver.Columns.Cast<DataColumn>().Select(c => c.ColumnName + ":" + c.DataType.Name).ToArray());
            Assert.Equal(30, driver.Columns["Name"].MaxLength);
            Assert.Equal(50, driver.Columns["License"].MaxLength);
            Assert.Equal(new[] { "Oid" }, driver.PrimaryKey.Select(c => c.ColumnName).ToArray());
            DataTable truck = schema.Tables["Truck"];
            Assert.Equal(new[] { "Id:Int32", "Plate:String", "Tare:Double" }, truck.Columns.Cast<DataColumn>().Select(c => c.ColumnName + ":" + c.DataType.Name).ToArray());
            Assert.Equal(new[] { "Id" }, truck.PrimaryKey.Select(c => c.ColumnName).ToArray());

            DataRow row = session.FindRecord("Driver", "Oid", oid);
            Assert.Equal("Ann", row["Name"]);
            Assert.Equal(4000000000L, row["Card"]);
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
            trucks.Rows[0]["Tare"] = 12100m;
            trucks.Rows[1].Delete();
            DataRow added = trucks.NewRow();
            added["Plate"] = "EF-789";
            added["Tare"] = 7000m;
            trucks.Rows.Add(added);
            session.ApplyUpdates(trucks);

            List<string> stored = session.GetRecords("SELECT * FROM [Truck] ORDER BY [Id]").Rows.Cast<DataRow>()
                .Select(r => string.Format("{0} {1} {2:0}", r["Id"], r["Plate"], r["Tare"])).ToList();
            Assert.Equal(new[] { "1 AB-123 12100", "3 EF-789 7000" }, stored);
        }
    }
}
