/*
 * Generates the table definitions and prompt sequences that drive an unattended truck-weighing
 * station for one Database, using the tabbed radio groups and a checklist as input and saving
 * through the XPO Session the caller assigns. Back and Next walk the tabs. Finish runs
 * CreateTables and then CreateSequences. Each first deletes what an earlier run made for this
 * database, then builds new records named "{Database.Name} {suffix}". Sequence builders find
 * tables and other sequences again by those names through GetTable and GetSequence, so tables must
 * exist before sequences, and a jump target must be saved before the sequence that names it. The
 * rgMode and rgTruck change handlers set each other's index to keep mode and truck-selection
 * method in allowed pairs.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Helpers;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using Unattended;
using Unattended.Database;

namespace Manager
{
    public partial class DbWizard : Form
    {
        #region Constructors (1)

        public DbWizard()
        {
            InitializeComponent();
        } // DbWizard()

        #endregion Constructors

        #region Properties (2)

        /// <summary>
        /// Its Name prefixes every table and sequence name built here, and its Oid picks the table
        /// definitions CreateTables deletes; it must be set before the form is shown, or Finish
        /// stays disabled.
        /// </summary>
        public Unattended.Database.Database Database { get; set; }

        /// <summary>
        /// Every object here is created, found, deleted and saved through this session; like
        /// Database it must be set before showing, because UpdateButtons only checks the two on
        /// show and on each tab move.
        /// </summary>
        public DevExpress.Xpo.Session Session { get; set; }

        #endregion Properties

        #region Methods (42)

        // Private Methods (42) 

        private void DbWizard_Shown(object sender, EventArgs e)
        {
            // Tab headers are hidden so the pages are reached only one at a time through Back and
            // Next.
            xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            xtraTabControl1.SelectedTabPageIndex = 0;
            // Combined mode is the default; when the index changes, rgMode_SelectedIndexChanged
            // runs and may change rgTruck and tick the Update Tare item.
            rgMode.SelectedIndex = 2;
            rgContainer1.SelectedIndex = 0;
            UpdateButtons();
        } // DbWizard_Shown(object, EventArgs)
        private void UpdateButtons()
        {
            // Back is off on the first page and Next on the last, so the increments in the click
            // handlers stay within 0 to TabPages.Count - 1, that is 0 to 6 for the seven pages.
            btnBack.Enabled = xtraTabControl1.SelectedTabPageIndex > 0;
            btnNext.Enabled = xtraTabControl1.SelectedTabPageIndex < xtraTabControl1.TabPages.Count - 1;
            // With either property null the builders would fail on Database.Name or on Session, so
            // Finish needs both.
            btnFinish.Enabled = Session != null && Database != null;
        }
        private void btnBack_Click(object sender, EventArgs e)
        {
            xtraTabControl1.SelectedTabPageIndex--;
            UpdateButtons();
        } // btnBack_Click(object, EventArgs)

        private void btnNext_Click(object sender, EventArgs e)
        {
            xtraTabControl1.SelectedTabPageIndex++;
            UpdateButtons();
        } // btnNext_Click(object, EventArgs)

        /// <summary>
        /// Handler for the Finish button. Tables are built first because every sequence builder
        /// looks its tables up by name through GetTable.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Create the sequences now?", "Please Confirm"
                , MessageBoxButtons.YesNo, MessageBoxIcon.Question
                , MessageBoxDefaultButton.Button1)
                == DialogResult.No)
                return;
            try
            {
                CreateTables();
                CreateSequences();
                // The wizard closes only after both steps succeed; otherwise the message is shown
                // and the form stays open, and a second Finish again starts by deleting this
                // database's tables and sequences.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Rebuilds this database's sequences; for a Database named Plant the names come out as
        /// "Plant Inbound", "Plant Stored", "Plant Start", "Plant Menu" and so on.
        /// </summary>
        private void CreateSequences()
        {
            using (XPCollection<UnattendedSequence> seqs = new XPCollection<UnattendedSequence>(Session))
            {
                // Every sequence whose Name is one this wizard builds as "{Database.Name} ..." is
                // removed.
                seqs.Criteria = new InOperator("Name", new string[] { "Inbound", "Stored", "Outbound", "Card Scanned", "Gross Ticket", "Update Tare", "Add Truck", "Start", "Menu" }.Select(n => string.Concat(Database.Name, " ", n)).ToArray());
                seqs.Load();
                // Items are always taken from index 0 and removed from the collection before being
                // deleted, so the loop ends once the filtered collection is empty.
                while (seqs.Count > 0)
                {
                    UnattendedSequence seq = seqs[0];
                    seqs.Remove(seq);
                    seq.Delete();
                }
            }
            // Mode 1 (stored tares) builds Stored before Card Scanned, because the card lookup
            // jumps to Stored through GetSequence; modes 0 and 2 build Inbound and Outbound, and
            // mode 2 also Stored.
            switch (rgMode.SelectedIndex)
            {
                case 1:
                    CreateStoredSequence();
                    CreateCardScanSequence();
                    break;
                case 2:
                    CreateInboundSequence();
                    CreateStoredSequence();
                    CreateOutboundSequence();
                    break;
                default:
                    CreateInboundSequence();
                    CreateOutboundSequence();
                    break;
            }
            // Optional sequences follow the Main Menu checklist: item 1 is Update Tare, item 2
            // Print Gross Ticket, item 3 Add Truck.
            if (clbMainMenu.Items[2].CheckState == CheckState.Checked)
                CreateGrossTicketSequence();
            if (clbMainMenu.Items[1].CheckState == CheckState.Checked)
                CreateUpdateTareSequence();
            if (clbMainMenu.Items[3].CheckState == CheckState.Checked)
                CreateAddTruckSequence();
            // Start is skipped in mode 1, where the menu's Weigh Truck item opens Stored directly;
            // it is built after Inbound, Outbound and Stored because its lookups jump to those by
            // name.
            if (rgMode.SelectedIndex != 1)
                CreateStartSequence();
            // Menu comes last: its items name the other sequences, and it becomes this station's
            // start sequence.
            CreateMenuSequence();
        } // CreateSequences()
        /// <summary>
        /// Replaces this database's table definitions. On every Disabled/Inbound/Outbound group
        /// index 0 means disabled, so any index above 0 creates the table for either direction.
        /// </summary>
        private void CreateTables()
        {
            using (XPCollection<UnattendedTable> tables = new XPCollection<UnattendedTable>(Session))
            {
                // Tables are matched by the database's Oid, whereas sequences are matched by their
                // full names.
                tables.Criteria = new BinaryOperator("Database", Database.Oid, BinaryOperatorType.Equal);
                tables.Load();
                while (tables.Count > 0)
                {
                    UnattendedTable table = tables[0];
                    tables.Remove(table);
                    table.Delete();
                }
            }
            // The access card table is needed only for truck method 0 (Card Reader), and the
            // hauler table only for methods 4 and 5, the two hauler-list methods.
            if (rgTruck.SelectedIndex == 0)
                CreateAccessCardTable();
            if (rgTruck.SelectedIndex == 4 || rgTruck.SelectedIndex == 5)
                CreateHaulerTable();
            CreateTruckTable();
            if (rgCustomer.SelectedIndex > 0)
                CreateCustomerTable();
            if (rgLocation.SelectedIndex > 0)
                CreateLocationTable();
            if (rgLoadPoint.SelectedIndex > 0)
                CreateLoadPointTable();
            if (rgProduct.SelectedIndex > 0)
                CreateProductTable();
            if (rgOrigin.SelectedIndex > 0)
                CreateOriginTable();
            if (rgDestination.SelectedIndex > 0)
                CreateDestinationTable();
            if (rgSeam.SelectedIndex > 0)
                CreateSeamTable();
            if (rgContainer1.SelectedIndex > 0)
                CreateContainerTable();
            // Truck (just above), Inbound and Ticket are created for every choice of options.
            CreateInboundTable();
            CreateTicketTable();
        }
        /// <summary>
        /// Each definition gets Table = "{Database.Name} {TableName}", the name GetTable searches
        /// for. Its Select keeps rows whose GCRecord is null, meaning not deleted through XPO, and
        /// whose Active flag is 1.
        /// </summary>
        private void CreateAccessCardTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "AccessCard";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "Oid";
            table.Select = @"SELECT * FROM ""AccessCard"" WHERE ""GCRecord"" IS NULL AND ""Active""=1";
            table.Save();
        }
        private void CreateLoadPointTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "LoadPoint";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "Oid";
            table.Select = @"SELECT * FROM ""LoadPoint"" WHERE ""GCRecord"" IS NULL AND ""Active""=1 ORDER BY ""Description""";
            table.Save();
        }
        private void CreateProductTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "Product";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "Oid";
            table.Select = @"SELECT * FROM ""Product"" WHERE ""GCRecord"" IS NULL AND ""Active""=1 ORDER BY ""ProductName""";
            table.Save();
        }
        /// <summary>
        /// Origin and Destination both read EndPoint; their distinct Table names, "{Database.Name}
        /// Origin" and "{Database.Name} Destination", let GetTable return separate definitions for
        /// the two galleries.
        /// </summary>
        private void CreateOriginTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "EndPoint";
            table.Table = string.Format("{0} Origin", Database.Name);
            table.Keys = "Oid";
            table.Select = @"SELECT * FROM ""EndPoint"" WHERE ""GCRecord"" IS NULL AND ""Active""=1 ORDER BY ""Name""";
            table.Save();
        }
        private void CreateDestinationTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "EndPoint";
            table.Table = string.Format("{0} Destination", Database.Name);
            table.Keys = "Oid";
            table.Select = @"SELECT * FROM ""EndPoint"" WHERE ""GCRecord"" IS NULL AND ""Active""=1 ORDER BY ""Name""";
            table.Save();
        }
        private void CreateSeamTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "Seam";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "Oid";
            table.Select = @"SELECT * FROM ""Seam"" WHERE ""GCRecord"" IS NULL AND ""Active""=1 ORDER BY ""Name""";
            table.Save();
        }
        /// <summary>
        /// Location, Customer and Hauler all read Company, each keeping only companies whose Oid
        /// also appears in CustomerLocation, Customer or Hauler; only Oid and CompanyName are
        /// selected, the value and display fields their galleries use.
        /// </summary>
        private void CreateLocationTable()
        {
            new UnattendedTable(Session)
            {
                Database = Database,
                TableName = "Company",
                Table = string.Format("{0} Location", Database.Name),
                Keys = "Oid",
                Select = @"SELECT ""Oid"",""CompanyName"" FROM ""Company"" WHERE ""GCRecord"" IS NULL AND ""Active""=1 AND ""Oid"" IN (SELECT ""Oid"" FROM ""CustomerLocation"") ORDER BY ""CompanyName"""
            }.Save();
        }
        private void CreateCustomerTable()
        {
            new UnattendedTable(Session)
            {
                Database = Database,
                TableName = "Company",
                Table = string.Format("{0} Customer", Database.Name),
                Keys = "Oid",
                Select = @"SELECT ""Oid"",""CompanyName"" FROM ""Company"" WHERE ""GCRecord"" IS NULL AND ""Active""=1 AND ""Oid"" IN (SELECT ""Oid"" FROM ""Customer"") ORDER BY ""CompanyName"""
            }.Save();
        }
        private void CreateInboundTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "Inbound";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "Oid";
            table.Select = @"SELECT * FROM ""Inbound"" WHERE ""Oid""=@Oid";
            table.Save();
        }
        private void CreateTicketTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "Ticket";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "Oid";
            table.Select = @"SELECT * FROM ""Ticket"" WHERE ""Oid""=@Oid";
            table.Save();
        }
        private void CreateHaulerTable()
        {
            new UnattendedTable(Session)
            {
                Database = Database,
                TableName = "Company",
                Table = string.Format("{0} Hauler", Database.Name),
                Keys = "Oid",
                Select = @"SELECT ""Oid"",""CompanyName"" FROM ""Company"" WHERE ""GCRecord"" IS NULL AND ""Active""=1 AND ""Oid"" IN (SELECT ""Oid"" FROM ""Hauler"") ORDER BY ""CompanyName"""
            }.Save();
        }
        private void CreateContainerTable()
        {
            new UnattendedTable(Session)
            {
                Database = Database,
                TableName = "Container",
                Table = string.Format("{0} Container", Database.Name),
                Keys = "Oid",
                Select = @"SELECT * FROM ""Container"" WHERE ""GCRecord"" IS NULL AND ""Active""=1 ORDER BY ""Number"""
            }.Save();
        }
        private void CreateTruckTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "Truck";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "Oid";
            if (rgTruck.SelectedIndex == 4 || rgTruck.SelectedIndex == 5)
                table.Select = @"SELECT * FROM ""Truck"" WHERE ""GCRecord"" IS NULL AND ""Active""=1 AND ""Hauler""=@Hauler ORDER BY ""TruckNumber""";
            else
                table.Select = @"SELECT * FROM ""Truck"" WHERE ""GCRecord"" IS NULL AND ""Active""=1 ORDER BY ""TruckNumber""";
            // The UPDATE statement is attached only when the Update Tare item is ticked, the same
            // condition under which CreateUpdateTareSequence is built on this table.
            if (clbMainMenu.Items[1].CheckState == CheckState.Checked)
                table.Update = @"UPDATE ""Truck"" SET ""Tare""=@Tare WHERE ""Oid""=@Oid";
            table.Save();
        }
        /// <summary>
        /// Appends four steps. The scanned code must match an AccessCode in the AccessCard table.
        /// Three lookups on that table then fill AccessCard with the card's Oid, keyed by the code,
        /// and fill TruckNumber and Truck, both keyed by that Oid.
        /// </summary>
        private void CreateAccessCardStep(UnattendedSequence Sequence)
        {
            SequenceStep accessCard = new SequenceStep(Session)
                {
                    PromptType = PromptType.AlphaKeyboard,
                    Prompt = "SCAN CARD",
                    FieldName = "AccessCode",
                    ValidationTable = GetTable("AccessCard"),
                    ValidationKey = "AccessCode",
                    ValidationError = "Card not found."
                };
            accessCard.Save();
            Sequence.Steps.Add(accessCard);
            AddLookupStep(Sequence, "AccessCard", "Access Card", "AccessCard", "AccessCode", "Oid", "AccessCode", true);
            AddLookupStep(Sequence, "TruckNumber", "Truck Number", "AccessCard", "AccessCard", "TruckNumber", "Oid", true);
            AddLookupStep(Sequence, "Truck", "Truck", "AccessCard", "AccessCard", "Truck", "Oid", false);
        } // CreateAccessCardStep()
        /// <summary>
        /// Numeric-keyboard prompt for TruckNumber with confirmation; validation against the Truck
        /// table is attached only when rgTruck is 2, whichever sequence calls this.
        /// </summary>
        private void CreateKeyedTruckStep(UnattendedSequence Sequence)
        {
            SequenceStep truckNumber = new SequenceStep(Session)
            {
                PromptType = PromptType.NumberKeyboard,
                Prompt = "TRUCK",
                FieldName = "TruckNumber",
                Confirm = true
            };
            if (rgTruck.SelectedIndex == 2)
            {
                truckNumber.ValidationTable = GetTable("Truck");
                truckNumber.ValidationKey = "TruckNumber";
                truckNumber.ValidationError = "Truck not found.";
                truckNumber.LookupFilter = @"""GCRecord"" IS NULL AND ""Active""=1";
            }
            truckNumber.Save();
            Sequence.Steps.Add(truckNumber);
        } // CreateKeyedTruckStep()
        /// <summary>
        /// Finds the definition saved as "{Database.Name} {TableName}". FindObject returns null
        /// when none exists, for example for GetTable("AccessCard") unless truck method 0 was
        /// chosen.
        /// </summary>
        private UnattendedTable GetTable(string TableName)
        {
            CriteriaOperator criteria = new BinaryOperator("Table", String.Format("{0} {1}",Database.Name, TableName), BinaryOperatorType.Equal);
            return Session.FindObject<UnattendedTable>(criteria);
        } // GetTable(string)
        /// <summary>
        /// Same lookup for sequences, used to fill OnSuccess and OnFail jumps; the target must
        /// already be saved, which is why CreateSequences orders its builders.
        /// </summary>
        private UnattendedSequence GetSequence(string Name)
        {
            CriteriaOperator criteria = new BinaryOperator("Name", String.Format("{0} {1}",Database.Name, Name), BinaryOperatorType.Equal);
            return Session.FindObject<UnattendedSequence>(criteria);
        } // GetSequence(string)
        /// <summary>
        /// Appends the steps that identify the truck, chosen by rgTruck; each branch leaves Truck
        /// (a row Oid), TruckNumber, or both, in the record.
        /// </summary>
        private void CreateStartStep(UnattendedSequence Sequence)
        {
            switch (rgTruck.SelectedIndex)
            {
                case 0: // Access Card Reader
                    CreateAccessCardStep(Sequence);
                    break;
                case 2: // Keyed Truck with validation
                    CreateKeyedTruckStep(Sequence);
                    break;
                case 3: //Simple Truck list
                    AddGalleryStep(Sequence, "Truck", "TRUCK", "Truck", "TruckNumber", "Oid", false);
                    AddTruckNumberLookup(Sequence);
                    break;
                case 4: // Haulers then Truck list
                    AddGalleryStep(Sequence, "Hauler", "HAULER", "Hauler", "CompanyName", "Oid", true);
                    AddGalleryStep(Sequence, "Truck", "TRUCK", "Truck", "TruckNumber", "Oid", false);
                    AddTruckNumberLookup(Sequence);
                    break;
                // Hauler then Manual Truck Number: the hauler comes from a gallery and the truck
                // number is keyed.
                case 5:
                    AddGalleryStep(Sequence, "Hauler", "HAULER", "Hauler", "CompanyName", "Oid", true);
                    CreateKeyedTruckStep(Sequence);
                    break;
                default: // Keyed Truck with no validation
                    CreateKeyedTruckStep(Sequence);
                    break;
            }
            // In mode 0 the keyed methods 2 and 5 add a lookup that turns TruckNumber into the
            // truck's Oid; method 1 gets none.
            if (rgMode.SelectedIndex == 0) // Inbound / Outbound
                if (rgTruck.SelectedIndex == 2 || rgTruck.SelectedIndex == 5) // keyed truck
                    AddTruckLookup(Sequence);
        } // CreateStartStep(UnattendedSequence)
        /// <summary>
        /// Lookup step that fills Truck with the Oid of the Truck row whose key field matches:
        /// AccessCard for method 0, TruckNumber for any other method.
        /// </summary>
        private void AddTruckLookup(UnattendedSequence Sequence)
        {
            SequenceStep ss = new SequenceStep(Session)
                {
                    PromptType = PromptType.Lookup,
                    Prompt = "Truck",
                    Confirm = false,
                    FieldName = "Truck",
                    LookupTable = GetTable("Truck"),
                    LookupValueField = "Oid",
                    LookupFilter = @"""GCRecord"" IS NULL AND ""Active""=1"
                };
            // The Hauler condition is added only for Stored mode with method 5, like the @Hauler
            // filter on the Truck table itself.
            if (rgMode.SelectedIndex == 1 && rgTruck.SelectedIndex == 5) // Stored
                ss.LookupFilter += @" AND ""Hauler""=@Hauler";
            if (rgTruck.SelectedIndex == 0)
            {
                ss.LookupKey = "AccessCard";
                ss.LookupDisplayField = "AccessCard";
            }
            else
            {
                ss.LookupKey = "TruckNumber";
                ss.LookupDisplayField = "TruckNumber";
            }
            ss.Save();
            Sequence.Steps.Add(ss);
        } // AddTruckLookup(UnattendedSequence)
        /// <summary>
        /// Fills TruckNumber from the Truck row whose Oid equals the Truck field, which the gallery
        /// step just before it has set.
        /// </summary>
        private void AddTruckNumberLookup(UnattendedSequence Sequence)
        {
            SequenceStep ss = new SequenceStep(Session)
            {
                PromptType = PromptType.Lookup,
                Prompt = "Truck Number",
                Confirm = true,
                FieldName = "TruckNumber",
                LookupTable = GetTable("Truck"),
                LookupValueField = "TruckNumber",
                LookupFilter = @"""GCRecord"" IS NULL AND ""Active""=1",
                LookupKey = "Oid",
                LookupDisplayField = "Truck"
            };
            ss.Save();
            Sequence.Steps.Add(ss);
        } // AddTruckNumberLookup(UnattendedSequence)
        /// <summary>
        /// Builds the weigh-in record: a new Oid, the truck steps, the scale reading as WeightIn,
        /// then a gallery for each field set to Inbound (index 1).
        /// </summary>
        private void CreateInboundSequence()
        {
            UnattendedSequence inbound = new UnattendedSequence(Session);
            inbound.Name = string.Format("{0} Inbound", Database.Name);
            inbound.Confirm = true;
            inbound.Table = GetTable("Inbound");
            // The "[NEWID]" default gives each Inbound row a new Oid, the value the Start
            // sequence's Inbound lookup later returns.
            AddAutoFillStep(inbound, "Oid", string.Empty, "[NEWID]", Unattended.Database.FieldDataType.String, false);
            CreateStartStep(inbound);
            // In mode 2 with a keyed method (1, 2 or 5), an unprompted Truck step with an empty
            // default is added.
            if (rgMode.SelectedIndex == 2) // EM then lists
                if (rgTruck.SelectedIndex == 1 || rgTruck.SelectedIndex == 2 || rgTruck.SelectedIndex == 5 )// keyed truck
                    AddAutoFillStep(inbound, "Truck", "TRUCK", string.Empty, Unattended.Database.FieldDataType.Integer, false);
            AddAutoFillStep(inbound, "WeightIn", "Weight In", "[SCALE]", Unattended.Database.FieldDataType.Double, true);
            if (rgCustomer.SelectedIndex == 1) // Inbound
                AddGalleryStep(inbound, "Customer", "Customer", "Customer", "CompanyName", "Oid", true);
            if (rgLocation.SelectedIndex == 1) // Inbound
                AddGalleryStep(inbound, "CustomerLocation", "Location", "Location", "CompanyName", "Oid", true);
            if (rgProduct.SelectedIndex == 1) // Inbound
                AddGalleryStep(inbound, "Product", "Product", "Product", "ProductName", "Oid", true);
            if (rgLoadPoint.SelectedIndex == 1) // Inbound
                AddGalleryStep(inbound, "LoadPoint", "Load Point", "LoadPoint", "Description", "Oid", true);
            if (rgOrigin.SelectedIndex == 1) // Inbound
                AddGalleryStep(inbound, "Origin", "Origin", "Origin", "Name", "Oid", true);
            if (rgDestination.SelectedIndex == 1) // Inbound
                AddGalleryStep(inbound, "Destination", "Destination", "Destination", "Name", "Oid", true);
            if (rgSeam.SelectedIndex == 1) // Inbound
                AddGalleryStep(inbound, "Seam", "Seam", "Seam", "Name", "Oid", true);
            if (rgContainer1.SelectedIndex == 1) // Inbound
                AddGalleryStep(inbound, "Container", "Container", "Container", "Number", "Oid", true);
            inbound.Save();
        } // CreateInboundSequence()
        /// <summary>
        /// Callers pass DefaultValue as a bracketed token such as "[SCALE]", "[NEWID]" or "[NOW]",
        /// a constant such as "1", or a braced expression over earlier fields such as
        /// "{ABS(GrossWt-TareWt)}".
        /// </summary>
        private void AddAutoFillStep(UnattendedSequence Sequence, string FieldName, string Prompt, string DefaultValue, FieldDataType DataType, bool Confirm)
        {
            SequenceStep ss = new SequenceStep(Session);
            ss.PromptType = PromptType.AutoFill;
            ss.FieldType = DataType;
            ss.Prompt = Prompt;
            ss.Confirm = Confirm;
            ss.FieldName = FieldName;
            ss.DefaultValue = DefaultValue;
            Sequence.Steps.Add(ss);
        } // AddAutoFillStep(UnattendedSequence, string, string, string, FieldDataType, boolean)
        /// <summary>
        /// Every call in this file passes "Oid" as ValueField, so gallery fields hold the Oid of
        /// the picked row; a table that was not created gives a null LookupTable.
        /// </summary>
        private void AddGalleryStep(UnattendedSequence Sequence, string FieldName, string Prompt, string Table, string DisplayField, string ValueField, bool Confirm)
        {
            SequenceStep ss = new SequenceStep(Session)
            {
                PromptType = PromptType.Gallery,
                Confirm = Confirm,
                FieldName = FieldName,
                Prompt = Prompt,
                LookupDisplayField = DisplayField,
                LookupTable = GetTable(Table),
                LookupValueField = ValueField
            };
            Sequence.Steps.Add(ss);
        } // AddGalleryStep(UnattendedSequence, string, string, string, string, string, bool)
        /// <summary>
        /// Every call passes, as DisplayField, an earlier field of the record and, as KeyField, the
        /// column of Table holding the same value. For example ("WeightIn", "", "Truck", "Truck",
        /// "Tare", "Oid") pairs the Truck field with Truck.Oid and takes Tare.
        /// </summary>
        private void AddLookupStep(UnattendedSequence Sequence, string FieldName, string Prompt, string Table, string DisplayField, string ValueField, string KeyField, bool Confirm)
        {
            SequenceStep ss = new SequenceStep(Session)
            {
                PromptType = PromptType.Lookup,
                Confirm = Confirm,
                FieldName = FieldName,
                Prompt = Prompt,
                LookupDisplayField = DisplayField,
                LookupTable = GetTable(Table),
                LookupValueField = ValueField,
                LookupKey = KeyField
            };
            Sequence.Steps.Add(ss);
        } // AddLookupStep(UnattendedSequence, string, string, string, string, string, string, bool)
        /// <summary>
        /// Stored-mode card flow. The scanned code is validated, then the card's Oid is looked up
        /// with a jump to Stored on success. A dialog step follows, whose single OK item enters
        /// "[RESET]".
        /// </summary>
        private void CreateCardScanSequence()
        {
            UnattendedSequence seq = new UnattendedSequence(Session)
                {
                    Name = string.Format("{0} Card Scanned", Database.Name),
                    Confirm = false
                }; // seq
            SequenceStep card = new SequenceStep(Session)
                {
                    PromptType = PromptType.AlphaKeyboard,
                    Prompt = "SCAN CARD",
                    FieldName = "AccessCode",
                    ValidationTable = GetTable("AccessCard"),
                    ValidationKey = "AccessCode",
                    ValidationError = "Card not found",
                    Confirm = false
                }; // card
            card.Save();
            seq.Steps.Add(card);
            // GetSequence("Stored") needs Stored to be saved already; in mode 1 CreateSequences
            // builds it first.
            card = new SequenceStep(Session)
            {
                PromptType = PromptType.Lookup,
                Confirm = false,
                FieldName = "AccessCard",
                LookupDisplayField = "AccessCode",
                LookupTable = GetTable("AccessCard"),
                LookupValueField = "Oid",
                LookupKey = "AccessCode",
                OnSuccess = GetSequence("Stored"),
                LookupFilter = @"""GCRecord"" IS NULL AND ""Active""=1"
            };
            seq.Steps.Add(card);
            card = new SequenceStep(Session)
                {
                    PromptType = PromptType.Dialog,
                    Confirm = false,
                    FieldName = "Error",
                    HelpText = "Card not found."
                }; // card
            card.Save();
            StepItem item = new StepItem(Session)
            {
                Step = card,
                Caption = "OK",
                Entry = "[RESET]"
            };
            card.Items.Add(item);
            item.Save();
            card.Save();
            seq.Steps.Add(card);
            seq.Save();
        } // CreateCardScanSequence()
        /// <summary>
        /// Builds the weigh-out ticket from an open Inbound record: truck steps, WeightIn read from
        /// the Inbound row, the Outbound-direction prompts with WeightOut from the scale, then the
        /// weight arithmetic.
        /// </summary>
        private void CreateOutboundSequence()
        {
            UnattendedSequence ticket = new UnattendedSequence(Session);
            ticket.Name = string.Format("{0} Outbound", Database.Name);
            ticket.Confirm = true;
            ticket.Table = GetTable("Ticket");
            AddAutoFillStep(ticket, "Oid", string.Empty, "[NEWID]", Unattended.Database.FieldDataType.String, false);
            CreateStartStep(ticket);
            if (rgMode.SelectedIndex == 2) // EM then lists
                if (rgTruck.SelectedIndex == 1 || rgTruck.SelectedIndex == 2 || rgTruck.SelectedIndex == 5 )// keyed truck
                    AddAutoFillStep(ticket, "Truck", "TRUCK", string.Empty, Unattended.Database.FieldDataType.Integer, false);
            AddAutoFillStep(ticket, "Inbound", "", "", Unattended.Database.FieldDataType.String, false);
            // WeightIn comes from the Inbound row whose Oid equals the Inbound field.
            AddLookupStep(ticket, "WeightIn", "Weight In", "Inbound", "Inbound", "WeightIn", "Oid", false);
            AddOutboundPrompts(ticket);
            // Without containers, Gross and Tare are the larger and smaller of the two weighings,
            // so either order of loaded and empty weighing gives the same result: in 30000 and out
            // 12000 gives Gross 30000, Tare 12000, Net 18000.
            if (rgContainer1.SelectedIndex == 0)
            {
                AddAutoFillStep(ticket, "GrossWt", "Gross", "{MAX(WeightOut,WeightIn)}", Unattended.Database.FieldDataType.Double, true);
                AddAutoFillStep(ticket, "TareWt", "Tare", "{MIN(WeightOut,WeightIn)}", Unattended.Database.FieldDataType.Double, true);
                AddAutoFillStep(ticket, "NetWt", "Net", "{ABS(GrossWt-TareWt)}", Unattended.Database.FieldDataType.Double, true);
            }
            else
            {
                // With containers, Tare is WeightIn less the tare of the container on the Inbound
                // row, and the tare of the container picked now is subtracted as ExtraTare.
                // WeightIn 15000 with a 2000 inbound container gives Tare 13000; Gross 40000 with
                // a 2500 container gives Net 24500.
                AddGalleryStep(ticket, "Container", "Container", "Container", "Number", "Oid", true);
                AddAutoFillStep(ticket, "Gross", "Gross", "[SCALE]", Unattended.Database.FieldDataType.Double, true);
                AddAutoFillStep(ticket, "Direction", "Direction", "1", Unattended.Database.FieldDataType.Boolean, false);
                AddLookupStep(ticket, "ContainerIn", "", "Inbound", "Inbound", "Container", "Oid", false);
                AddLookupStep(ticket, "ContainerInTare", "", "Container", "ContainerIn", "Tare", "Oid", false);
                AddAutoFillStep(ticket, "Tare", "Tare", "{WeightIn-ContainerInTare}", Unattended.Database.FieldDataType.Double, true);
                AddLookupStep(ticket, "ExtraTare", "Container Tare", "Container", "Container", "Tare", "Oid", true);
                AddAutoFillStep(ticket, "Net", "Net", "{ABS(Gross-Tare-ExtraTare)}", Unattended.Database.FieldDataType.Double, true);
            }
            ticket.Save();
        } // CreateOutboundSequence()
        /// <summary>
        /// Adds a gallery for each field set to Outbound (index 2) and ends with WeightOut from the
        /// scale; Outbound and Stored share it, and both handle Container in their own weight
        /// steps.
        /// </summary>
        private void AddOutboundPrompts(UnattendedSequence ticket)
        {
            if (rgCustomer.SelectedIndex == 2) // Outbound
                AddGalleryStep(ticket, "Customer", "Customer", "Customer", "CompanyName", "Oid", true);
            if (rgLocation.SelectedIndex == 2) // Outbound
                AddGalleryStep(ticket, "CustomerLocation", "Location", "Location", "CompanyName", "Oid", true);
            if (rgProduct.SelectedIndex == 2) // Outbound
                AddGalleryStep(ticket, "Product", "Product", "Product", "ProductName", "Oid", true);
            if (rgLoadPoint.SelectedIndex == 2) // Outbound
                AddGalleryStep(ticket, "LoadPoint", "Load Point", "LoadPoint", "Description", "Oid", true);
            if (rgOrigin.SelectedIndex == 2) // Outbound
                AddGalleryStep(ticket, "Origin", "Origin", "Origin", "Name", "Oid", true);
            if (rgDestination.SelectedIndex == 2) // Outbound
                AddGalleryStep(ticket, "Destination", "Destination", "Destination", "Name", "Oid", true);
            if (rgSeam.SelectedIndex == 2) // Outbound
                AddGalleryStep(ticket, "Seam", "Seam", "Seam", "Name", "Oid", true);
            AddAutoFillStep(ticket, "WeightOut", "", "[SCALE]", Unattended.Database.FieldDataType.Double, false);
        }
        /// <summary>
        /// Add Truck builds a new Truck row. It links an optional access card (method 0) and hauler
        /// (methods 4 and 5), prompts for the keyed number, and takes Tare from the scale.
        /// </summary>
        private void CreateAddTruckSequence()
        {
            UnattendedSequence truck = new UnattendedSequence(Session);
            truck.Name = string.Format("{0} Add Truck", Database.Name);
            truck.Confirm = true;
            truck.Table = GetTable("Truck");
            AddAutoFillStep(truck, "Oid", string.Empty, "[NEWID]", Unattended.Database.FieldDataType.String, false);
            if (rgTruck.SelectedIndex == 0) // AccessCard
            {
                SequenceStep card = new SequenceStep(Session)
                {
                    PromptType = PromptType.AlphaKeyboard,
                    Prompt = "SCAN CARD",
                    FieldName = "AccessCode",
                    ValidationTable = GetTable("AccessCard"),
                    ValidationKey = "AccessCode",
                    ValidationError = "Card not found"
                };
                card.Save();
                truck.Steps.Add(card);
                // AccessCard receives the Oid of the card row whose AccessCode was just scanned.
                AddLookupStep(truck, "AccessCard", "AccessCard", "AccessCard", "AccessCode", "Oid", "AccessCode", false);
            }
            if (rgTruck.SelectedIndex == 4 || rgTruck.SelectedIndex == 5) // HaulerTrucks
                AddGalleryStep(truck, "Hauler", "HAULER", "Hauler", "CompanyName", "Oid", true);
            CreateKeyedTruckStep(truck);
            AddAutoFillStep(truck, "Tare", "Tare", "[SCALE]", Unattended.Database.FieldDataType.Double, true);
            truck.Save();
        } // CreateAddTruckSequence()
        /// <summary>
        /// Stored-tare ticket: the same shape as Outbound, except that WeightIn is the truck's
        /// saved Tare rather than an Inbound weighing.
        /// </summary>
        private void CreateStoredSequence()
        {
            UnattendedSequence seq = new UnattendedSequence(Session);
            seq.Name = string.Format("{0} Stored", Database.Name);
            seq.Confirm = true;
            seq.Table = GetTable("Ticket");
            AddAutoFillStep(seq, "Oid", string.Empty, "[NEWID]", Unattended.Database.FieldDataType.String, false);
            CreateStartStep(seq);
            // In mode 1 the keyed methods also resolve the truck's Oid by lookup, as
            // CreateStartStep does for mode 0.
            if (rgMode.SelectedIndex == 1) // Stored then list
                if (rgTruck.SelectedIndex == 1 || rgTruck.SelectedIndex == 2 || rgTruck.SelectedIndex == 5) // keyed truck
                    AddTruckLookup(seq);
            if (rgMode.SelectedIndex == 2) // EM then lists
                if (rgTruck.SelectedIndex == 1 || rgTruck.SelectedIndex == 2 || rgTruck.SelectedIndex == 5 )// keyed truck
                    AddAutoFillStep(seq, "Truck", "TRUCK", string.Empty, Unattended.Database.FieldDataType.String, false);
            // Methods 0, 3, 4 and 5 count here as Oid methods, so Tare is looked up through the
            // Truck field; methods 1 and 2 match on TruckNumber instead.
            if (rgTruck.SelectedIndex == 0 || rgTruck.SelectedIndex >= 3) // AccessCard, Truck List, Hauler Truck List
                AddLookupStep(seq, "WeightIn", "", "Truck", "Truck", "Tare", "Oid", false);
            else
                AddLookupStep(seq, "WeightIn", "", "Truck", "TruckNumber", "Tare", "TruckNumber", false);
            AddOutboundPrompts(seq);
            if (rgContainer1.SelectedIndex == 0)
            {
                AddAutoFillStep(seq, "GrossWt", "Gross", "{MAX(WeightOut,WeightIn)}", Unattended.Database.FieldDataType.Double, true);
                AddAutoFillStep(seq, "TareWt", "Tare", "{MIN(WeightOut,WeightIn)}", Unattended.Database.FieldDataType.Double, true);
                AddAutoFillStep(seq, "NetWt", "Net", "{ABS(GrossWt-TareWt)}", Unattended.Database.FieldDataType.Double, true);
            }
            else
            {
                AddGalleryStep(seq, "Container", "Container", "Container", "Number", "Oid", true);
                AddAutoFillStep(seq, "Gross", "Gross", "[SCALE]", Unattended.Database.FieldDataType.Double, true);
                AddAutoFillStep(seq, "Direction", "Direction", "1", Unattended.Database.FieldDataType.Boolean, false);
                // With containers, the stored weight is the Tare itself and only the current
                // container's tare is removed: Gross 40000, Tare 14000, ExtraTare 2500 gives Net
                // 23500.
                AddAutoFillStep(seq, "Tare", "Tare", "{WeightIn}", Unattended.Database.FieldDataType.Double, true);
                AddLookupStep(seq, "ExtraTare", "Container Tare", "Container", "Container", "Tare", "Oid", true);
                AddAutoFillStep(seq, "Net", "Net", "{ABS(Gross-Tare-ExtraTare)}", Unattended.Database.FieldDataType.Double, true);
            }
            seq.Save();
        } // CreateStoredSequence()
        /// <summary>
        /// No table and no confirmation: the scale reading goes to WeightOut and "[NOW]" to Time.
        /// </summary>
        private void CreateGrossTicketSequence()
        {
            UnattendedSequence seq = new UnattendedSequence(Session);
            seq.Name = string.Format("{0} Gross Ticket", Database.Name);
            AddAutoFillStep(seq, "WeightOut", "", "[SCALE]", Unattended.Database.FieldDataType.Double, false);
            AddAutoFillStep(seq, "Time", "", "[NOW]", Unattended.Database.FieldDataType.Double, false);
            seq.Save();
        } // CreateGrossTicketSequence()
        /// <summary>
        /// Start picks the weighing sequence. After the truck steps, an Inbound lookup by the
        /// truck's key has OnSuccess set to Outbound. In mode 0 its OnFail is Inbound. In mode 2 a
        /// second lookup on the Truck table goes to Stored on success and Inbound on failure.
        /// </summary>
        private void CreateStartSequence()
        {
            UnattendedSequence start = new UnattendedSequence(Session) { Name = string.Format("{0} Start",
                Database.Name) };
            CreateStartStep(start);
            SequenceStep lookup = new SequenceStep(Session)
            {
                PromptType = PromptType.Lookup,
                FieldName = "Inbound",
                LookupTable = GetTable("Inbound"),
                LookupValueField = "Oid",
                OnSuccess = GetSequence("Outbound"),
                LookupFilter = @"""GCRecord"" IS NULL AND ""Active""=1"
            };
            if (rgTruck.SelectedIndex == 5) // HaulerTrucks with Manual Truck #
                lookup.LookupFilter += @" AND ""Hauler""=@Hauler";
            if (rgMode.SelectedIndex == 0)
                lookup.OnFail = GetSequence("Inbound");
            // The key must name a field CreateStartStep filled: AccessCard for method 0, Truck
            // (the gallery Oid) for lists 3 and 4, and TruckNumber for methods 1, 2 and 5.
            switch (rgTruck.SelectedIndex)
            {
                case 0: // AccessCard
                    lookup.LookupKey = "AccessCard";
                    lookup.LookupDisplayField = "AccessCard";
                    break;
                case 3:
                case 4: // Truck from DropDown list
                    lookup.LookupKey = "Truck";
                    lookup.LookupDisplayField = "Truck";
                    break;
                default:
                    lookup.LookupKey = "TruckNumber";
                    lookup.LookupDisplayField = "TruckNumber";
                    break;
            }
            lookup.Save();
            start.Steps.Add(lookup);
            if (rgMode.SelectedIndex == 2)
            {
                lookup = new SequenceStep(Session)
                {
                    PromptType = PromptType.Lookup,
                    FieldName = "Truck",
                    LookupTable = GetTable("Truck"),
                    LookupValueField = "Oid",
                    OnFail = GetSequence("Inbound"),
                    OnSuccess = GetSequence("Stored"),
                    LookupFilter = @"""GCRecord"" IS NULL AND ""Active""=1"
                };
                if (rgTruck.SelectedIndex == 5) // HaulerTrucks with Manual Truck #
                    lookup.LookupFilter += @" AND ""Hauler""=@Hauler";
                if (rgTruck.SelectedIndex == 0) // AccessCard
                {
                    lookup.LookupKey = "AccessCard";
                    lookup.LookupDisplayField = "AccessCard";
                }
                else
                {
                    lookup.LookupKey = "TruckNumber";
                    lookup.LookupDisplayField = "TruckNumber";
                }
                lookup.Save();
                start.Steps.Add(lookup);
            }
            start.Save();
        } // CreateStartSequence()
        /// <summary>
        /// Update Tare finds the truck's Oid by the chosen method, then takes Tare from the scale.
        /// Its table is Truck, whose definition gets the UPDATE statement under the same menu
        /// checkbox.
        /// </summary>
        private void CreateUpdateTareSequence()
        {
            UnattendedSequence update = new UnattendedSequence(Session);
            update.Name = string.Format("{0} Update Tare", Database.Name);
            update.Table = GetTable("Truck");
            update.Confirm = true;
            switch (rgTruck.SelectedIndex)
            {
                // For cards the Oid comes from the card row's Truck column; in list methods 3 and
                // 4 the gallery writes the Oid directly into the Oid field.
                case 0: // Access Card
                    CreateAccessCardStep(update);
                    AddLookupStep(update, "Oid", "Oid", "AccessCard", "AccessCard", "Truck", "Oid", false);
                    break;
                case 2: // Keyed Truck with validation
                    CreateKeyedTruckStep(update);
                    AddLookupStep(update, "Oid", "Oid", "Truck", "TruckNumber", "Oid", "TruckNumber", false);
                    break;
                case 3: //Simple Truck list
                    AddGalleryStep(update, "Oid", "TRUCK", "Truck", "TruckNumber", "Oid", false);
                    break;
                case 4: // Haulers then Truck list
                    AddGalleryStep(update, "Hauler", "HAULER", "Hauler", "CompanyName", "Oid", true);
                    AddGalleryStep(update, "Oid", "TRUCK", "Truck", "TruckNumber", "Oid", false);
                    break;
                case 5://Haulers then Keyed Truck with validation
                    AddGalleryStep(update, "Hauler", "HAULER", "Hauler", "CompanyName", "Oid", true);
                    CreateKeyedTruckStep(update);
                    AddLookupStep(update, "Oid", "Oid", "Truck", "TruckNumber", "Oid", "TruckNumber", false);
                    break;
                default: // Keyed Truck with no validation
                    CreateKeyedTruckStep(update);
                    AddLookupStep(update, "Oid", "Oid", "Truck", "TruckNumber", "Oid", "TruckNumber", false);
                    break;
            }
            AddAutoFillStep(update, "Tare", "Tare", "[SCALE]", Unattended.Database.FieldDataType.Double, true);
            update.Save();
        } // CreateUpdateTareSequence()
        /// <summary>
        /// Main menu: one MainMenu step with an item for each ticked checklist entry, each Entry
        /// naming a sequence as "[{Database.Name} {suffix}]".
        /// </summary>
        private void CreateMenuSequence()
        {
            UnattendedSequence seq = new UnattendedSequence(Session)
                {
                    Name = string.Format("{0} Menu", Database.Name)
                };
            SequenceStep menu = new SequenceStep(Session) 
            { 
                Sequence = seq, 
                Prompt = "PICK ONE", 
                PromptType = PromptType.MainMenu
            };
            StepItem item;
            if (clbMainMenu.Items[0].CheckState == CheckState.Checked)
            {
                item = new StepItem(Session) { Step = menu, Caption = "Weigh Truck" };
                // Weigh Truck opens Stored in mode 1, where CreateSequences builds no Start
                // sequence, and Start in the other modes.
                if (rgMode.SelectedIndex == 1) // Stored
                    item.Entry = string.Format("[{0} Stored]", Database.Name);
                else // EM or In / Out
                    item.Entry = string.Format("[{0} Start]", Database.Name);
                item.Save();
                menu.Items.Add(item);
            }
            if (clbMainMenu.Items[1].CheckState == CheckState.Checked)
            {
                item = new StepItem(Session) { Step = menu, Caption = "Update Tare" };
                item.Entry = string.Format("[{0} Update Tare]", Database.Name);
                menu.Items.Add(item);
            }
            if (clbMainMenu.Items[2].CheckState == CheckState.Checked)
            {
                item = new StepItem(Session) { Step = menu, Caption = "Print Gross Ticket" };
                item.Entry = string.Format("[{0} Gross Ticket]", Database.Name);
                menu.Items.Add(item);
            }
            if (clbMainMenu.Items[3].CheckState == CheckState.Checked)
            {
                item = new StepItem(Session) { Step = menu, Caption = "Add Truck" };
                item.Entry = string.Format("[{0} Add Truck]", Database.Name);
                menu.Items.Add(item);
            }
            menu.Save();
            seq.Steps.Add(menu);
            seq.Save();
            // The menu becomes the start sequence of the station named after this machine; if no
            // such station exists, nothing is assigned.
            UnattendedStation station = Session.FindObject<UnattendedStation>(new BinaryOperator("Name", Environment.MachineName));
            if (station != null)
            {
                station.StartSeqeunce = seq;
                station.Save();
            }
        } // CreateMenuSequence()
        /// <summary>
        /// Keeps rgTruck in an allowed value for the new mode and sets the Update Tare item: ticked
        /// in modes 1 and 2, unticked in mode 0, which also resets the truck method to 1. Setting
        /// rgTruck runs rgTruck_SelectedIndexChanged, which may set rgMode again.
        /// </summary>
        private void rgMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch(rgMode.SelectedIndex)
            {
                case 1: // Stored Tares
                    clbMainMenu.Items[1].CheckState = CheckState.Checked; 
                    if (rgTruck.SelectedIndex == 1 || rgTruck.SelectedIndex == 2 || rgTruck.SelectedIndex == 4)
                        rgTruck.SelectedIndex = 3; // only Access Card, Truck List or Hauler Trucks
                    break;
                case 2: // Inbound or Outbound or Stored
                    clbMainMenu.Items[1].CheckState = CheckState.Checked; 
                    if (rgTruck.SelectedIndex == 0 || rgTruck.SelectedIndex == 2 || rgTruck.SelectedIndex == 3)
                        rgTruck.SelectedIndex = 1; // can't be Access Card, Keyed w/ val or Truck List.
                    break;
                default: // Inbound / Outbound
                    clbMainMenu.Items[1].CheckState = CheckState.Unchecked;
                    rgTruck.SelectedIndex = 1;
                    break;
            }
        }
        /// <summary>
        /// Counterpart of rgMode_SelectedIndexChanged. In mode 2, choosing method 4 sets mode 1,
        /// whose handler moves rgTruck to 3; the nested call changes nothing, so the form ends on
        /// mode 1 with Truck List.
        /// </summary>
        private void rgTruck_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Haulers with keyed truck must be inbound / outbound or stored or inbound / outbound / stored
            if (rgTruck.SelectedIndex == 5)
                rgMode.SelectedIndex = 2;
            else if (rgMode.SelectedIndex == 2 && rgTruck.SelectedIndex != 1 && rgTruck.SelectedIndex != 2)
                rgMode.SelectedIndex = 1;
            // Method 1 (keyed number without validation) is not left in mode 1; the mode moves to
            // 2, whose handler keeps method 1.
            if (rgMode.SelectedIndex == 1 && rgTruck.SelectedIndex == 1)
                rgMode.SelectedIndex = 2;
        }
        #endregion Methods
    }
}
