/*
 * Defines the tables and step sequences that an unattended truck-weighing station runs for one
 * database, and points the station at them. CreateTables saves one UnattendedTable per data source
 * with its key, select SQL and, for VehicleWeights, update SQL. CreateSequences assembles named
 * sequences from auto-fill, lookup, gallery, prompt, message and menu steps. The inherited
 * TruckMode, OperatingMode, CustomerMode and OrderMode settings, with the AddUpdateTare and
 * AddGrossTicket flags, decide which steps and sequences exist and where lookups branch. Execute
 * then binds the "Menu" and "Card Scan" sequences to the station named after this computer.
 */
using System;
using Unattended.Database;

namespace Manager.Wizards
{
    class ScaleitBuilder : SequenceBuilder
    {
        /// <summary>
        /// When true, an "Update Tare" sequence is built and offered on the menu. CreateSequences
        /// and CreateMenuSequence both read this flag, so it must be set before sequences are
        /// created.
        /// </summary>
        public bool AddUpdateTare { get; set; }
        /// <summary>
        /// When true, a "Gross Ticket" sequence is built and offered on the menu, read at the same
        /// points as AddUpdateTare.
        /// </summary>
        public bool AddGrossTicket { get; set; }

        /// <summary>
        /// Runs the base table setup first, then saves one table definition for each data source
        /// that the sequences below read.
        /// </summary>
        protected override void CreateTables()
        {
            base.CreateTables();
            CreateCardsTable();
            CreateClientsTable();
            CreateOrdersTable();
            CreateProductsTable();
            CreateProjectsTable();
            CreateVehiclesTable();
            CreateVehicleWeightsTable();
        }

        void CreateVehicleWeightsTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "VehicleWeights";
            // Table is the database-qualified name; for example, a Database.Name of "Site1" gives
            // "Site1 VehicleWeights". The other tables below follow the same pattern.
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "ID";
            // Lists only rows that are not deleted, newest tare first.
            table.Select = "SELECT \"ID\", \"VehicleId\", \"TareWeight\", \"TareDate\" FROM \"VehicleWeights\" WHERE \"RecordDeleted\"=0 ORDER BY \"TareDate\" DESC";
            // Stamps TareDate with the database's current time and takes the weight from the
            // @TareWeight parameter, matched on ID.
            table.Update = "UPDATE \"VehicleWeights\" SET \"TareDate\"=CURRENT_TIMESTAMP, \"TareWeight\"=@TareWeight WHERE \"ID\"=@ID";
            table.Save();
        }

        void CreateCardsTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "Cards";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "ID";
            // RefNo is exposed under the alias Card, and the list is ordered by that alias.
            table.Select = "SELECT \"ID\", \"RefNo\" AS Card, \"VehicleId\", \"ClientID\" FROM \"Cards\" WHERE \"RecordDeleted\"=0 ORDER BY \"Card\"";
            table.Save();
        }

        void CreateClientsTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "Clients";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "ID";
            table.Select = "SELECT \"ID\", \"RefNo\", \"Name\" FROM \"Clients\" WHERE \"RecordDeleted\"=0 ORDER BY \"Name\"";
            table.Save();
        }

        void CreateOrdersTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "Orders";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "ID";
            // Orders, Products and Projects select every column with no RecordDeleted filter; the
            // steps that read Orders and Projects pass their own "RecordDeleted"=0 filters.
            table.Select = "SELECT * FROM \"Orders\"";
            table.Save();
        }

        void CreateProductsTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "Products";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "ID";
            table.Select = "SELECT * FROM \"Products\"";
            table.Save();
        }

        void CreateProjectsTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "Projects";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "ID";
            table.Select = "SELECT * FROM \"Projects\"";
            table.Save();
        }

        void CreateVehiclesTable()
        {
            UnattendedTable table = new UnattendedTable(Session);
            table.Database = Database;
            table.TableName = "Vehicles";
            table.Table = string.Format("{0} {1}", Database.Name, table.TableName);
            table.Keys = "ID";
            // Under TruckMode 3 the vehicle list is limited to vehicles owned by @ClientID, which
            // AddStartPrompts fills from the client gallery before it asks for the vehicle.
            if (TruckMode == 3)
            {
                table.Select = "SELECT \"ID\", \"RefNo\", \"RegNo\" AS Vehicle FROM \"Vehicles\" WHERE \"RecordDeleted\"=0 AND \"OwnerID\"=@ClientID ORDER BY \"Vehicle\"";
            }
            else
            {
                table.Select = "SELECT \"ID\", \"RefNo\", \"RegNo\" AS Vehicle FROM \"Vehicles\" WHERE \"RecordDeleted\"=0 ORDER BY \"Vehicle\"";
            }
            table.Save();
        }

        /// <summary>
        /// "Unknown Truck" comes first, since the mode and card lookups branch to it. The optional
        /// sequences are created before the mode sequences, and Start, Card Scan and Menu come
        /// last. The menu refers to "Start" and to the optional sequences by name.
        /// </summary>
        protected override void CreateSequences()
        {
            base.CreateSequences();
            CreateUnknownTruckSequence();
            if (AddUpdateTare) CreateUpdateTareSequence();
            if (AddGrossTicket) CreateGrossTicketSequence();
            // OperatingMode 1 builds only Stored, 2 builds Inbound, Outbound and Stored, and any
            // other value builds Inbound and Outbound. AddOperatingMode branches to these same
            // names per mode, so the two switches must stay in step.
            switch (OperatingMode)
            {
                case 1:
                    CreateStoredSequence();
                    break;
                case 2:
                    CreateInboundSequence();
                    CreateOutboundSequence();
                    CreateStoredSequence();
                    break;
                default:
                    CreateInboundSequence();
                    CreateOutboundSequence();
                    break;
            }
            CreateStartSequence();
            CreateCardSequence();
            CreateMenuSequence();
        }

        /// <summary>
        /// As for SolleNia sites, this machine's station starts at "Menu" and runs "Card Scan"
        /// when a card is read.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            // Finds the station whose Name equals this computer's name. If none matches, nothing
            // is rewired and no error is raised.
            var station = Session.FindObject<UnattendedStation>(new DevExpress.Data.Filtering.BinaryOperator("Name", System.Environment.MachineName));
            if (station != null)
            {
                // The names must match those passed to CreateSequence in CreateMenuSequence and
                // CreateCardSequence.
                station.StartSeqeunce = GetSequence("Menu");
                station.CardSequence = GetSequence("Card Scan");
                station.Save();
            }
        }

        void CreateUnknownTruckSequence()
        {
            var seq = CreateSequence("Unknown Truck", false, null);
            string message = "The vehicle information could not be located. " +
                "Please try again. If the problem persists then contact a supervisor for assistance.";
            // Options use the "label:value" form also seen in the menu and in the Status question,
            // here with a single OK option.
            AddMessageStep(seq, message, null, false, new[] { "OK:[RESET]" });
            seq.Save();
        }

        void CreateCardSequence()
        {
            var seq = CreateSequence("Card Scan", false, null);
            // CardRefNo is an integer auto-fill with an empty default, and it must be confirmed.
            // The lookups that follow key off it.
            AddAutoFillStep(seq, "CardRefNo", "Card Number", string.Empty, FieldDataType.Integer, true);
            AddLookupStep(seq, "VehicleID", null, "Cards", "RefNo", "ID", "CardRefNo", false, null, null, "RecordDeleted=0");
            AddLookupStep(seq, "VehicleRefNo", null, "Vehicles", "RefNo", "RefNo", "VehicleID", false, null, null, "RecordDeleted=0");
            AddLookupStep(seq, "HaulerID", null, "Cards", "RefNo", "HaulerID", "CardRefNo", false, null, null, "RecordDeleted=0");
            AddLookupStep(seq, "ClientID", null, "Cards", "RefNo", "ClientID", "CardRefNo", false, null, null, "RecordDeleted=0");
            // This last lookup carries the branches: when no card matches, the station goes to
            // "Unknown Truck"; when a card matches, it goes to "Start".
            AddLookupStep(seq, "CardRefNo", null, "Cards", "RefNo", "RefNo", "CardRefNo", false, "Unknown Truck", "Start", "RecordDeleted=0");
            seq.Save();
        }

        void CreateMenuSequence()
        {
            var seq = CreateSequence("Menu", false, null);
            // The menu item's entry is "[<database name> Start]": the brackets make the station
            // load that sequence, so the name must match the database-qualified sequence name.
            var step = AddMenuStep(seq, null, false, new[] { string.Format("Weigh Truck:[{0} Start]", Database.Name) });
            // Each optional item is added only under the same flag that created its sequence. As a
            // result, the menu never names a sequence that was not built.
            if (AddUpdateTare)
            {
                AddMenuItem(step, "Update Tare", string.Format("{0} Update Tare", Database.Name));
            }
            if (AddGrossTicket)
            {
                AddMenuItem(step, "Gross Ticket", string.Format("{0} Gross Ticket", Database.Name));
            }
            seq.Save();
        }

        /// <summary>
        /// Mode is 1 for the inbound leg and 2 for the outbound leg. A CustomerMode or OrderMode
        /// equal to it puts the client or project questions on that leg. For example, CustomerMode
        /// 2 skips the client gallery in Inbound and asks for the client in Outbound through
        /// AddOutboundSteps.
        /// </summary>
        void AddCommonSteps(UnattendedSequence Sequence, int Mode)
        {
            AddAutoFillStep(Sequence, "DepartmentID", "Department", "1", FieldDataType.Integer, false);
            if (CustomerMode == Mode)
            {
                AddGalleryStep(Sequence, "ClientID", "Client", "Clients", "Name", "ID", true, "\"RecordDeleted\"=0", null, null);
            }
            // The client detail lookups also run under TruckMode 3 or 4, because there the start
            // prompts have already filled ClientID for them to resolve.
            if (TruckMode == 3 || TruckMode == 4 || CustomerMode == Mode)
            {
                AddLookupStep(Sequence, "ClientRefNo", "Client Ref No", "Clients", "ClientID", "RefNo", "ID", true, null, null, "\"RecordDeleted\"=0");
                AddLookupStep(Sequence, "ClientAddress1", "Address 1", "Clients", "ClientID", "Address1", "ID", false, null, null, "\"RecordDeleted\"=0");
                AddLookupStep(Sequence, "ClientAddress2", "Address 2", "Clients", "ClientID", "Address2", "ID", false, null, null, "\"RecordDeleted\"=0");
                AddLookupStep(Sequence, "ClientGroupID", "Group ID", "Clients", "ClientID", "ClientGroupID", "ID", false, null, null, "\"RecordDeleted\"=0");
            }
            // The chosen ProjectID is then resolved to the project's RefNo and ProjectName.
            if (OrderMode == Mode)
            {
                AddGalleryStep(Sequence, "ProjectID", "Project", "Projects", "ProjectName", "ID", true, "\"RecordDeleted\"=0", null, null);
                AddLookupStep(Sequence, "ProjectRefNo", "Project Ref No", "Projects", "ProjectID", "RefNo", "ID", false, null, null, "\"RecordDeleted\"=0");
                AddLookupStep(Sequence, "ProjectName", "Project Name", "Projects", "ProjectID", "ProjectName", "ID", false, null, null, "\"RecordDeleted\"=0");
            }
        }

        void CreateInboundSequence()
        {
            // Confirm is set before AddStartPrompts, which passes it on to the vehicle prompts.
            var seq = CreateSequence("Inbound", false, "Orders");
            seq.Confirm = true;
            AddStartPrompts(seq);
            AddOperatingMode(seq);
            // Status 1 marks a new order as open. The order galleries list only orders with
            // "Status"=1.
            AddAutoFillStep(seq, "Status", "Status", "1", FieldDataType.Integer, false);
            AddAutoFillStep(seq, "TimeIn", "Time In", "[NOW]", FieldDataType.DateTime, false);
            // WeightIn is taken from the live scale reading, as WeightOut is on the way out.
            AddAutoFillStep(seq, "WeightIn", "Weight In", "[SCALE]", FieldDataType.Double, true);
            AddCommonSteps(seq, 1);
            seq.Save();
        }

        void CreateOutboundSequence()
        {
            var seq = CreateSequence("Outbound", false, "Orders");
            seq.Confirm = true;
            AddStartPrompts(seq);
            AddOperatingMode(seq);
            AddOutboundSteps(seq);
            // With CustomerMode 1 the client was chosen on the way in. So Outbound reads ClientID
            // back from the selected order (Orders.ClientID where ID equals OrderID), then
            // resolves the client details from it.
            if (CustomerMode == 1)
            {
                AddLookupStep(seq, "ClientID", "Client", "Orders", "OrderID", "ClientID", "ID", false, null, null, null);
                AddLookupStep(seq, "ClientRefNo", "Client Ref No", "Clients", "ClientID", "RefNo", "ID", true, null, null, "\"RecordDeleted\"=0");
                AddLookupStep(seq, "ClientAddress1", "Address 1", "Clients", "ClientID", "Address1", "ID", false, null, null, "\"RecordDeleted\"=0");
                AddLookupStep(seq, "ClientAddress2", "Address 2", "Clients", "ClientID", "Address2", "ID", false, null, null, "\"RecordDeleted\"=0");
                AddLookupStep(seq, "ClientGroupID", "Group ID", "Clients", "ClientID", "ClientGroupID", "ID", false, null, null, "\"RecordDeleted\"=0");
            }
            seq.Save();
        }

        /// <summary>
        /// Shared by Outbound and Stored: the outbound-leg common steps, then time, live weight and
        /// scale name, then the completion question.
        /// </summary>
        void AddOutboundSteps(UnattendedSequence Sequence)
        {
            AddCommonSteps(Sequence, 2);
            AddAutoFillStep(Sequence, "TimeOut", "Time Out", "[NOW]", FieldDataType.DateTime, false);
            AddAutoFillStep(Sequence, "WeightOut", "Weight Out", "[SCALE]", FieldDataType.Double, true);
            AddAutoFillStep(Sequence, "ScaleOut", "Scale Out", "[SCALENAME]", FieldDataType.String, false);
            // The answer is written to Status. Yes stores 2 and closes the order; No stores 1, so
            // the order still appears in the open-order galleries on the next visit.
            AddMessageStep(Sequence, "Order complete?", "Status", false, new[] { "Yes:2", "No:1" });
        }

        void CreateStartSequence()
        {
            // Start holds only the vehicle prompts and the mode steps, whose branches carry the
            // truck on into Inbound, Outbound, Stored or Unknown Truck.
            var seq = CreateSequence("Start", false, null);
            AddStartPrompts(seq);
            AddOperatingMode(seq);
            seq.Save();
        }

        void AddOperatingMode(UnattendedSequence Sequence)
        {
            switch (OperatingMode)
            {
                case 1:
                    // In mode 1 a found order leads to Outbound. A vehicle that is not found leads
                    // to Unknown Truck, and a known vehicle leads to Stored.
                    AddLookupStep(Sequence, "OrderID", "Order", "Orders", "VehicleID", "ID", "VehicleID", false, null, "Outbound", "\"RecordDeleted\"=0");
                    AddLookupStep(Sequence, "VehicleID", "Vehicle ID", "Vehicles", "VehicleRegNo", "ID", "RegNo", false, "Unknown Truck", "Stored", "\"RecordDeleted\"=0");
                    break;
                case 2:
                    // Only a sequence whose name ends with "Start" gets branch targets. The same
                    // steps inside Inbound, Outbound and Stored have none, so those sequences do
                    // not branch again.
                    if (Sequence.Name.EndsWith("Start"))
                    {
                        AddGalleryStep(Sequence, "OrderID", "Order", "Orders", "VehicleRegNo", "ID", true, "\"Status\"=1 AND \"VehicleRegNo\"=@VehicleRegNo AND \"RecordDeleted\"=0", null, "Outbound");
                        // A chosen open order leads to Outbound. Otherwise a known vehicle goes to
                        // Stored, and an unknown one goes to Inbound to be weighed in as new.
                        AddLookupStep(Sequence, "VehicleID", "Vehicle ID", "Vehicles", "VehicleRegNo", "ID", "RegNo", false, "Inbound", "Stored", "\"RecordDeleted\"=0");
                    }
                    else
                    {
                        AddGalleryStep(Sequence, "OrderID", "Order", "Orders", "VehicleRegNo", "ID", true, "\"Status\"=1 AND \"VehicleRegNo\"=@VehicleRegNo AND \"RecordDeleted\"=0", null, null);
                        AddLookupStep(Sequence, "VehicleID", "Vehicle ID", "Vehicles", "VehicleRegNo", "ID", "RegNo", false, null, null, "\"RecordDeleted\"=0");
                    }
                    break;
                default:
                    // Without stored tares, a chosen open order leads to Outbound, and anything
                    // else leads to Inbound.
                    AddGalleryStep(Sequence, "OrderID", "Order", "Orders", "VehicleRegNo", "ID", true, "\"Status\"=1 AND \"VehicleRegNo\"=@VehicleRegNo AND \"RecordDeleted\"=0", "Inbound", "Outbound");
                    break;
            }
        }

        void AddStartPrompts(UnattendedSequence Sequence)
        {
            // TruckMode picks how the vehicle is identified: 1 types a registration that is
            // checked against Vehicles, 2 picks it from a gallery, 3 and 4 choose the client
            // first, and any other value types a registration with no table check. Each prompt
            // follows the sequence's own Confirm setting.
            switch (TruckMode)
            {
                case 1:
                    AddAlphaPrompt(Sequence, "VehicleRegNo", "Vehicle Number", Sequence.Confirm, "Vehicles", "RegNo", "\"RecordDeleted\"=0", "The requested vehicle information could not be located.");
                    break;
                case 2:
                    AddGalleryStep(Sequence, "VehicleRegNo", "Vehicle", "Vehicles", "RegNo", "RegNo", Sequence.Confirm, "\"RecordDeleted\"=0", null, null);
                    break;
                case 3:
                case 4:
                    AddGalleryStep(Sequence, "ClientID", "Client", "Clients", "Name", "ID", Sequence.Confirm, "\"RecordDeleted\"=0", null, null);
                    // Fills ClientRefNo from the ClientID chosen in the gallery.
                    AddLookupStep(Sequence, "ClientRefNo", "Client Ref No", "Clients", "ClientID", "RefNo", "ID", false, null, null, "\"RecordDeleted\"=0");
                    AddLookupStep(Sequence, "ClientName", "Client", "Clients", "ClientID", "Name", "ID", Sequence.Confirm, null, null, "\"RecordDeleted\"=0");
                    AddLookupStep(Sequence, "ClientAddress1", "Address 1", "Clients", "ClientID", "Address1", "ID", false, null, null, "\"RecordDeleted\"=0");
                    AddLookupStep(Sequence, "ClientAddress2", "Address 2", "Clients", "ClientID", "Address2", "ID", false, null, null, "\"RecordDeleted\"=0");
                    AddLookupStep(Sequence, "ClientGroupID", "Group ID", "Clients", "ClientID", "ClientGroupID", "ID", false, null, null, "\"RecordDeleted\"=0");
                    if (TruckMode == 3)
                    {
                        AddGalleryStep(Sequence, "VehicleRegNo", "Vehicle", "Vehicles", "RegNo", "RegNo", Sequence.Confirm, "\"RecordDeleted\"=0", null, null);
                    }
                    else
                    {
                        // Mode 4 types the registration but accepts only a vehicle owned by the
                        // client just chosen, through @ClientID.
                        AddAlphaPrompt(Sequence, "VehicleRegNo", "Vehicle Number", Sequence.Confirm, "Vehicles", "RegNo", "\"OwnerID\"=@ClientID AND \"RecordDeleted\"=0", "The requested vehicle information could not be located.");
                    }
                    break;
                default:
                    AddAlphaPrompt(Sequence, "VehicleRegNo", "Vehicle Number", Sequence.Confirm);
                    break;
            }
        }

        void CreateStoredSequence()
        {
            var seq = CreateSequence("Stored", false, "Orders");
            seq.Confirm = true;
            AddStartPrompts(seq);
            AddOperatingMode(seq);
            // Stored takes the inbound weight and time from a saved tare record of this vehicle
            // instead of a live weighing. It then runs the outbound steps, so one visit completes
            // the order.
            AddGalleryStep(seq, "VehicleWeightID", "Weight", "VehicleWeights", "Remarks", "ID", true, "VehicleID=@VehicleID AND RecordDeleted=0", null, null);
            AddLookupStep(seq, "WeightIn", "Weight In", "VehicleWeights", "VehicleWeightID", "TareWeight", "ID", true, null, null, null);
            AddLookupStep(seq, "TimeIn", "Time In", "VehicleWeights", "VehicleWeightID", "TareDate", "ID", true, null, null, null);
            AddOutboundSteps(seq);
            seq.Save();
        }

        void CreateGrossTicketSequence()
        {
            var seq = CreateSequence("Gross Ticket", false, null);
            // Records only the live weight and the time. It names no table and does not set
            // Confirm.
            AddAutoFillStep(seq, "WeightOut", "Weight", "[SCALE]", FieldDataType.Double, false);
            AddAutoFillStep(seq, "Time", "Time", "[NOW]", FieldDataType.DateTime, false);
            seq.Save();
        }

        void CreateUpdateTareSequence()
        {
            // The TareWeight field filled below has the same name as the @TareWeight parameter of
            // the VehicleWeights update statement.
            var seq = CreateSequence("Update Tare", true, "VehicleWeights");
            seq.Confirm = true;
            AddStartPrompts(seq);
            // Resolves the registration from the start prompts to Vehicles.ID, so that the weight
            // gallery can filter on @VehicleID.
            AddLookupStep(seq, "VehicleID", "", "Vehicles", "VehicleRegNo", "ID", "RegNo", false, null, null, "\"RecordDeleted\"=0");
            AddAutoFillStep(seq, "TareWeight", "Tare", "[SCALE]", FieldDataType.Double, true);
            AddGalleryStep(seq, "VehicleWeightID", "Weight", "VehicleWeights", "Remarks", "ID", true, "\"VehicleID\"=@VehicleID AND \"RecordDeleted\"=0", null, null);
            seq.Save();
        }
    }
}
