/*
 * Builds the setup for an unattended weighing station: named sequences of prompt, lookup and
 * autofill steps, plus the tables those steps read and write. The Selection numbers and Item flags
 * set on the builder decide which sequences and steps are added. CreateSequences chooses the
 * weighing sequences from ModeSelection, then adds the optional Add Truck, Print Gross and Update
 * Tare sequences. It builds Menu and Scan Card last because both fetch earlier sequences through
 * GetSequence. Sequences refer to each other only by name, through OnComplete, menu items and
 * lookup routes, so the name strings used here must stay in step with one another. Execute then
 * points the station record whose Name matches this machine at Menu and Scan Card.
 */
using System;

namespace Manager.Wizards {
    /// <summary>
    /// Calls such as CreateSequence, AddLookupStep, AddGalleryStep, AddAutoFillStep, GetSequence,
    /// GetTable and CreateTable are not defined in this class and come from SequenceBuilder; this
    /// class supplies the three overrides and the private builders.
    /// </summary>
    class SolleNiaBuilder : SequenceBuilder {

        /// <summary>
        /// Most Selection values choose where a field is asked for. In Inbound, 1 adds a gallery
        /// prompt. In Outbound, 1 copies the field from the open Inbound record through a lookup,
        /// and 2 prompts for it at weigh-out instead. Stored prompts for any value above 0. With 0,
        /// none of these three sequences adds a prompt for that field.
        /// </summary>
        public int Container1Selection { get; set; }
        public int CustomerSelection { get; set; }
        public int DestinationSelection { get; set; }
        public int LoadPointSelection { get; set; }
        public int LocationSelection { get; set; }
        /// <summary>
        /// ModeSelection 1 builds only the single-pass Stored sequence. 2 builds Inbound, Outbound,
        /// Stored and Start. Any other value, 0 included, builds Inbound, Outbound and Start.
        /// </summary>
        public int ModeSelection { get; set; }
        public int OriginSelection { get; set; }
        public int ProductSelection { get; set; }
        /// <summary>
        /// Compared only as UnitSelection == ProductSelection, so units are prompted only when both
        /// values are equal and the product branch runs.
        /// </summary>
        public int RailCarSelection { get; set; }
        public int SalesOrderSelection { get; set; }
        public int SeamSelection { get; set; }
        /// <summary>
        /// TruckSelection sets how the truck is identified. 1 types a number checked against the
        /// Truck table. 2 picks a customer and then one of its trucks. 3 picks a hauler and then
        /// one of its trucks. Other values type a number with no validation set on that prompt.
        /// </summary>
        public int TruckSelection { get; set; }
        public int UnitSelection { get; set; }

        /// <summary>
        /// AddTruckItem, PrintGrossTicketItem and UpdateTareItem each add both a sequence in
        /// CreateSequences and a Menu item that names it. WeighTruckItem adds only a menu item,
        /// which points at Stored in mode 1 and at Start otherwise.
        /// </summary>
        public bool AddTruckItem { get; set; }
        public bool PrintGrossTicketItem { get; set; }
        public bool UpdateTareItem { get; set; }
        public bool WeighTruckItem { get; set; }
        public override void Execute() {
            base.Execute();

            // XPO's FindObject returns the UnattendedStation whose Name equals this computer's
            // name, or null. If no station record has that name, nothing is assigned or saved
            // here.
            var station = Session.FindObject<Unattended.Database.UnattendedStation>(new DevExpress.Data.Filtering.BinaryOperator("Name", System.Environment.MachineName));
            if (station != null) {
                // StartSeqeunce (spelled as the property is) gets Menu and CardSequence gets Scan
                // Card. Both names must match the names CreateMenuSequence and CreateCardSequence
                // pass to CreateSequence.
                station.StartSeqeunce = GetSequence("Menu");
                station.CardSequence = GetSequence("Scan Card");
                station.Save();
            }
        }

        protected override void CreateSequences() {
            base.CreateSequences();

            // ModeSelection 0 with AddTruckItem and UpdateTareItem set yields seven sequences in
            // this order: Inbound, Outbound, Start, Add Truck, Update Tare, Menu and Scan Card.
            switch (ModeSelection) {
                case 1:
                    CreateStoredSequence();
                    break;
                case 2:
                    CreateInboundSequence();
                    CreateOutboundSequence();
                    CreateStoredSequence();
                    CreateStartSequence();
                    break;
                default:
                    CreateInboundSequence();
                    CreateOutboundSequence();
                    CreateStartSequence();
                    break;
            }

            if (AddTruckItem) {
                CreateAddTruckSequence();
            }

            if (PrintGrossTicketItem) {
                CreateGrossTicketSequence();
            }

            if (UpdateTareItem) {
                CreateUpdateTareSequence();
            }

            // Menu and Scan Card stay last because both call GetSequence on sequences built above:
            // Stored or Start, and optionally Inbound, Update Tare, Add Truck and Print Gross.
            // Moving them earlier would ask for sequences that don't exist yet. Scan Card also
            // names Menu in its card lookup.
            CreateMenuSequence();
            CreateCardSequence();
        }

        private void CreateAddTruckSequence() {
            // Add Truck is saved with no steps added here; the Menu item that opens it refers to
            // it by name.
            CreateSequence("Add Truck", false, string.Empty).Save();
        }

        private void CreateCardSequence() {
            var sequence = CreateSequence("Scan Card", false, string.Empty);
            // Scan Card starts from an integer AccessCode and resolves everything else from the
            // matching card record.
            AddAutoFillStep(sequence, "AccessCode", "Access Code", string.Empty, Unattended.Database.FieldDataType.Integer, false);
            // The card lookup is keyed on AccessCode, restricted to active rows with GCRecord NULL
            // (rows XPO has not marked deleted), and is the only step here that names another
            // sequence, Menu. The lookups after it key on the AccessCard value it produces and
            // read one column each from the same card row.
            AddLookupStep(sequence, "AccessCard", "Access Card", "AccessCard", "AccessCode", "Oid", "AccessCode", false, "Menu", string.Empty, "\"GCRecord\" is NULL AND \"Active\"=1", Unattended.Database.FieldDataType.Double);
            AddLookupStep(sequence, "Truck", "Truck", "AccessCard", "AccessCard", "Truck", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
            AddLookupStep(sequence, "TruckNumber", "Truck Number", "AccessCard", "AccessCard", "TruckNumber", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
            AddLookupStep(sequence, "Hauler", "Hauler", "AccessCard", "AccessCard", "Hauler", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
            AddLookupStep(sequence, "Driver", "Driver", "AccessCard", "AccessCard", "Driver", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
            AddLookupStep(sequence, "LoadPoint", "Load Point", "AccessCard", "AccessCard", "LoadPoint", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
            AddLookupStep(sequence, "Customer", "Customer", "AccessCard", "AccessCard", "Customer", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
            AddLookupStep(sequence, "Product", "Product", "AccessCard", "AccessCard", "Product", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
            AddLookupStep(sequence, "SalesOrder", "Sales Order", "AccessCard", "AccessCard", "SalesOrder", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
            // The name lookups must follow the card fields they key on: HaulerName needs Hauler,
            // CustomerName needs Customer, and ProductName needs Product, each set a few steps
            // earlier.
            AddLookupStep(sequence, "HaulerName", "Hauler", "Hauler", "Hauler", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
            AddLookupStep(sequence, "CustomerName", "Customer", "Customer", "Customer", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
            AddLookupStep(sequence, "ProductName", "Product", "Product", "Product", "ProductName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
            // PONumber comes from the chosen sales order's PurchaseOrderNumber, so it depends on
            // the SalesOrder lookup above.
            AddLookupStep(sequence, "PONumber", "P.O. Number", "SalesOrder", "SalesOrder", "PurchaseOrderNumber", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);

            // Every mode but 1 carries on into Start, where an open Inbound record decides the next
            // sequence. Mode 1 has no Start and goes straight to the single-pass Stored sequence.
            if (ModeSelection != 1) {
                sequence.OnComplete = GetSequence("Start");
            }
            else {
                sequence.OnComplete = GetSequence("Stored");
            }

            sequence.Save();
        }

        private void CreateGrossTicketSequence() {
            // Print Gross has just two autofill steps, the live scale reading into WeightIn and
            // the current time into InTime. Inbound records the same pair.
            var sequence = CreateSequence("Print Gross", false, string.Empty);

            AddAutoFillStep(sequence, "WeightIn", "Weight In", "[SCALE]", Unattended.Database.FieldDataType.Double, true);
            AddAutoFillStep(sequence, "InTime", "Time In", "[NOW]", Unattended.Database.FieldDataType.DateTime, false);

            sequence.Save();
        }

        private void CreateInboundSequence() {
            // Inbound is tied to the Inbound table registered in CreateTables and has Confirm set.
            // Outbound later reads WeightIn, InTime and the chosen values back from that record.
            var sequence = CreateSequence("Inbound", false, "Inbound");
            sequence.Confirm = true;

            // With mode 2 and TruckSelection above 1, the same condition gives Menu a Weigh In
            // item that opens Inbound directly instead of through Start. The start prompts are
            // therefore added here as well.
            if (ModeSelection == 2 && TruckSelection > 1) {
                AddStartPrompts(sequence);
            }

            AddAutoFillStep(sequence, "TruckNumber", "Truck Number", "", Unattended.Database.FieldDataType.String, true);
            // WeightIn takes the scale reading and InTime the current time when Inbound runs,
            // before the optional galleries below.
            AddAutoFillStep(sequence, "WeightIn", "Weight In", "[SCALE]", Unattended.Database.FieldDataType.Double, true);
            AddAutoFillStep(sequence, "InTime", "Time In", "[NOW]", Unattended.Database.FieldDataType.DateTime, false);

            if (Container1Selection == 1) {
                AddGalleryStep(sequence, "Container", "Container", "Container", "Number", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            // With TruckSelection 2 the customer is already chosen in the start prompts to find
            // the truck, so no second Customer gallery is added.
            if (CustomerSelection == 1 && TruckSelection != 2) {
                AddGalleryStep(sequence, "Customer", "Customer", "Customer", "CompanyName", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            if (SalesOrderSelection == 1) {
                // The SalesOrder gallery is filtered on @Customer, so it depends on a Customer
                // value set earlier. CustomerLocation is then read from the chosen order.
                AddGalleryStep(sequence, "SalesOrder", "Sales Order", "SalesOrder", "PurchaseOrderNumber", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Customer\"=@Customer", null, null);
                AddLookupStep(sequence, "CustomerLocation", "Location", "SalesOrder", "SalesOrder", "CustomerLocation", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
            }

            if (LocationSelection == 1) {
                // The Location table is filtered by @Customer (see CreateTables). When
                // SalesOrderSelection is also 1, this gallery comes after CustomerLocation was
                // already filled from the order.
                AddGalleryStep(sequence, "CustomerLocation", "Location", "Location", "CompanyName", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            if (ProductSelection == 1) {
                // Inside this branch ProductSelection is 1, so the test means SalesOrderSelection
                // is 1 too. Example: SalesOrderSelection 1 yields three Product galleries (order
                // items, then customer inventory, then all active products); SalesOrderSelection 0
                // yields the last two. Only the final, unfiltered gallery passes true.
                if (SalesOrderSelection == ProductSelection) {
                    AddGalleryStep(sequence, "Product", "Product", "Product", "ProductName", "Oid", false, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Oid\" IN (SELECT \"Product\" FROM \"SalesOrderItem\" WHERE \"SalesOrder\"=@SalesOrder)", null, null);
                }

                AddGalleryStep(sequence, "Product", "Product", "Product", "ProductName", "Oid", false, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Oid\" IN (SELECT \"Product\" FROM \"CustomerInventory\" WHERE \"Customer\"=@Customer)", null, null);
                AddGalleryStep(sequence, "Product", "Product", "Product", "ProductName", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);

                // True only when UnitSelection is also 1.
                if (UnitSelection == ProductSelection) {
                    AddGalleryStep(sequence, "Units", "Units", "UnitOfMeasure", "UnitsName", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
                }
            }

            if (OriginSelection == 1) {
                // Origins and destinations share the EndPoint table and are told apart by
                // Category: 2 for Origin, 0 for Destination.
                AddGalleryStep(sequence, "Origin", "Origin", "EndPoint", "Name", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Category\"=2", null, null);
            }

            if (DestinationSelection == 1) {
                AddGalleryStep(sequence, "Destination", "Destination", "EndPoint", "Name", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Category\"=0", null, null);
            }

            if (SeamSelection == 1) {
                AddGalleryStep(sequence, "Seam", "Seam", "Seam", "Name", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            if (LoadPointSelection == 1) {
                AddGalleryStep(sequence, "LoadPoint", "Load Point", "LoadPoint", "Description", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            sequence.Save();
        }
        private void CreateMenuSequence() {
            var sequence = CreateSequence("Menu", false, string.Empty);
            // A single menu step holds every item; each item stores a target sequence name,
            // fetched through GetSequence so the target must already exist.
            var menuStep = AddMenuStep(sequence, string.Empty, false, null);

            if (WeighTruckItem) {
                if (ModeSelection == 1) {
                    // In mode 1 there is no Start sequence, so Weigh Truck opens Stored; otherwise
                    // it opens Start.
                    AddMenuItem(menuStep, "Weigh Truck", GetSequence("Stored").Name);
                }
                else {
                    AddMenuItem(menuStep, "Weigh Truck", GetSequence("Start").Name);
                }
            }

            // Offered only where Inbound carries its own start prompts, because this item skips
            // Start.
            if (ModeSelection == 2 && TruckSelection > 1) {
                AddMenuItem(menuStep, "Weigh In", GetSequence("Inbound").Name);
            }

            if (UpdateTareItem) {
                AddMenuItem(menuStep, "Update Tare", GetSequence("Update Tare").Name);
            }

            if (AddTruckItem) {
                AddMenuItem(menuStep, "Add Truck", GetSequence("Add Truck").Name);
            }

            if (PrintGrossTicketItem) {
                AddMenuItem(menuStep, "Print Gross Ticket", GetSequence("Print Gross").Name);
            }

            sequence.Save();
        }
        private void CreateOutboundSequence() {
            // Outbound finishes the weighing begun in Inbound. Like Stored, it is tied to the
            // Ticket table and asks for confirmation.
            var sequence = CreateSequence("Outbound", false, "Ticket");
            sequence.Confirm = true;

            if (ModeSelection == 2 && TruckSelection > 1) {
                AddStartPrompts(sequence);
            }

            AddAutoFillStep(sequence, "TruckNumber", "Truck Number", "", Unattended.Database.FieldDataType.String, true);
            // Inbound has the same field name as the lookup step Start adds to find the open
            // Inbound record. TimeIn and WeightIn are read from that record by its Oid, while
            // WeightOut is the live scale reading.
            AddAutoFillStep(sequence, "Inbound", "Inbound", "", Unattended.Database.FieldDataType.String, false);
            AddLookupStep(sequence, "TimeIn", "Time In", "Inbound", "Inbound", "InTime", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
            AddLookupStep(sequence, "WeightIn", "Weight In", "Inbound", "Inbound", "WeightIn", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
            AddAutoFillStep(sequence, "WeightOut", "Weight Out", "[SCALE]", Unattended.Database.FieldDataType.Double, false);

            // Container 1 means it was picked at weigh-in and is copied from the Inbound record; 2
            // means it is picked now.
            if (Container1Selection == 1) {
                AddLookupStep(sequence, "Container", "Container", "Inbound", "Inbound", "Container", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
            }

            if (Container1Selection == 2) {
                AddGalleryStep(sequence, "Container", "Container", "Container", "Number", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            if (TruckSelection != 2) {
                if (CustomerSelection == 1) {
                    AddLookupStep(sequence, "Customer", "Customer", "Inbound", "Inbound", "Customer", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
                }

                if (CustomerSelection == 2) {
                    AddGalleryStep(sequence, "Customer", "Customer", "Customer", "CompanyName", "Oid", false, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
                }

                // Whenever TruckSelection isn't 2, CustomerName is resolved from whichever
                // Customer value the sequence holds at this point.
                AddLookupStep(sequence, "CustomerName", "Customer", "Customer", "Customer", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
            }

            if (SalesOrderSelection == 1) {
                // SalesOrderSelection 1 copies the order from Inbound; 2 prompts for it here,
                // filtered on @Customer. Both then read CustomerLocation from the order.
                AddLookupStep(sequence, "SalesOrder", "Sales Order", "Inbound", "Inbound", "SalesOrder", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
                AddLookupStep(sequence, "CustomerLocation", "Location", "SalesOrder", "SalesOrder", "CustomerLocation", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
            }

            if (SalesOrderSelection == 2) {
                AddGalleryStep(sequence, "SalesOrder", "Sales Order", "SalesOrder", "PurchaseOrderNumber", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Customer\"=@Customer", null, null);
                AddLookupStep(sequence, "CustomerLocation", "Location", "SalesOrder", "SalesOrder", "CustomerLocation", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
            }

            if (LocationSelection == 1) {
                AddLookupStep(sequence, "CustomerLocation", "Location", "Inbound", "Inbound", "CustomerLocation", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
            }

            if (LocationSelection == 2) {
                AddGalleryStep(sequence, "CustomerLocation", "Location", "Location", "CompanyName", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            if (ProductSelection == 1) {
                // ProductSelection 1 copies Product from Inbound, and Units too when UnitSelection
                // is also 1. ProductSelection 2 builds the same gallery chain Inbound uses, with
                // the order-items gallery only when SalesOrderSelection is also 2.
                AddLookupStep(sequence, "Product", "Product", "Inbound", "Inbound", "Product", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);

                if (UnitSelection == ProductSelection) {
                    AddLookupStep(sequence, "Units", "Units", "Inbound", "Inbound", "Units", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
                }
            }

            if (ProductSelection == 2) {
                if (SalesOrderSelection == ProductSelection) {
                    AddGalleryStep(sequence, "Product", "Product", "Product", "ProductName", "Oid", false, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Oid\" IN (SELECT \"Product\" FROM \"SalesOrderItem\" WHERE \"SalesOrder\"=@SalesOrder)", null, null);
                }

                AddGalleryStep(sequence, "Product", "Product", "Product", "ProductName", "Oid", false, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Oid\" IN (SELECT \"Product\" FROM \"CustomerInventory\" WHERE \"Customer\"=@Customer)", null, null);
                AddGalleryStep(sequence, "Product", "Product", "Product", "ProductName", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);

                if (UnitSelection == ProductSelection) {
                    AddGalleryStep(sequence, "Units", "Units", "UnitOfMeasure", "UnitsName", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
                }
            }

            if (OriginSelection == 1) {
                AddLookupStep(sequence, "Origin", "Origin", "Inbound", "Inbound", "Origin", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
            }

            if (DestinationSelection == 1) {
                AddLookupStep(sequence, "Destination", "Destination", "Inbound", "Inbound", "Destination", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
            }

            if (SeamSelection == 1) {
                AddLookupStep(sequence, "Seam", "Seam", "Inbound", "Inbound", "Seam", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
            }

            // Value-2 galleries for Origin, Destination and Seam are added after all the value-1
            // copies from Inbound.
            if (OriginSelection == 2) {
                AddGalleryStep(sequence, "Origin", "Origin", "EndPoint", "Name", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Category\"=2", null, null);
            }

            if (DestinationSelection == 2) {
                AddGalleryStep(sequence, "Destination", "Destination", "EndPoint", "Name", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Category\"=0", null, null);
            }

            if (SeamSelection == 2) {
                AddGalleryStep(sequence, "Seam", "Seam", "Seam", "Name", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            if (LoadPointSelection == 1) {
                AddLookupStep(sequence, "LoadPoint", "LoadPoint", "Inbound", "Inbound", "LoadPoint", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
            }

            if (LoadPointSelection == 2) {
                AddGalleryStep(sequence, "LoadPoint", "Load Point", "LoadPoint", "Description", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            // Gross and Tare are the larger and smaller of the two weighings, so the result
            // doesn't depend on whether the truck came in loaded or empty. Example: WeightIn 32000
            // and WeightOut 14000 give Gross 32000, Tare 14000, Net 18000, and swapping the two
            // weights gives the same three values. Net uses Gross and Tare, so it stays after
            // them.
            AddAutoFillStep(sequence, "Gross", "Gross", "{MAX(WeightIn, WeightOut)}", Unattended.Database.FieldDataType.Double, true);
            AddAutoFillStep(sequence, "Tare", "Tare", "{MIN(WeightIn, WeightOut)}", Unattended.Database.FieldDataType.Double, true);
            AddAutoFillStep(sequence, "Net", "Net", "{Gross-Tare}", Unattended.Database.FieldDataType.Double, true);
            AddAutoFillStep(sequence, "TicketTime", "Time Out", "[NOW]", Unattended.Database.FieldDataType.DateTime, false);

            sequence.Save();
        }
        private void CreateStartSequence() {
            var sequence = CreateSequence("Start", false, string.Empty);
            // Start begins with the shared start prompts that identify the truck, then adds a
            // routing step chosen by TruckSelection and ModeSelection.
            AddStartPrompts(sequence);

            // Case 1 and the default look up the open Inbound record by the typed TruckNumber;
            // cases 2 and 3 look it up by the picked Truck. The two sequence names after the false
            // flag are the routes taken from that lookup. Mode 0 uses Inbound and Outbound, and
            // mode 2 in cases 2 and 3 uses Stored and Outbound.
            switch (TruckSelection) {
                case 1:
                    if (ModeSelection == 1) {
                        sequence.OnComplete = GetSequence("Stored");
                    }
                    else {
                        AddLookupStep(sequence, "Inbound", "Inbound", "Inbound", "TruckNumber", "Oid", "TruckNumber", false, "Inbound", "Outbound", "\"GCRecord\" is NULL AND \"Active\"=1", Unattended.Database.FieldDataType.Double);
                    }
                    break;
                case 2:
                    {
                        switch (ModeSelection) {
                            case 0:
                                AddLookupStep(sequence, "Inbound", "Inbound", "Inbound", "Truck", "Oid", "Truck", false, "Inbound", "Outbound", "\"GCRecord\" is NULL AND \"Active\"=1", Unattended.Database.FieldDataType.Double);
                                break;
                            case 2:
                                AddLookupStep(sequence, "Inbound", "Inbound", "Inbound", "Truck", "Oid", "Truck", false, "Stored", "Outbound", "\"GCRecord\" is NULL AND \"Active\"=1", Unattended.Database.FieldDataType.Double);
                                break;
                            default:
                                sequence.OnComplete = GetSequence("Stored");
                                break;
                        }

                        break;
                    }
                case 3:
                    {
                        switch (ModeSelection) {
                            case 0:
                                AddLookupStep(sequence, "Inbound", "Inbound", "Inbound", "Truck", "Oid", "Truck", false, "Inbound", "Outbound", "\"GCRecord\" is NULL AND \"Active\"=1", Unattended.Database.FieldDataType.Double);
                                break;
                            case 2:
                                AddLookupStep(sequence, "Inbound", "Inbound", "Inbound", "Truck", "Oid", "Truck", false, "Stored", "Outbound", "\"GCRecord\" is NULL AND \"Active\"=1", Unattended.Database.FieldDataType.Double);
                                break;
                            default:
                                sequence.OnComplete = GetSequence("Stored");
                                break;
                        }

                        break;
                    }
                default:
                    if (ModeSelection == 0) {
                        AddLookupStep(sequence, "Inbound", "Inbound", "Inbound", "TruckNumber", "Oid", "TruckNumber", false, "Inbound", "Outbound", "\"GCRecord\" is NULL AND \"Active\"=1", Unattended.Database.FieldDataType.Double);
                    }

                    if (ModeSelection == 1) {
                        sequence.OnComplete = GetSequence("Stored");
                    }

                    if (ModeSelection == 2) {
                        // Mode 2 here chains two lookups. The first names only Outbound. The
                        // second finds the Truck by TruckNumber and names Inbound and Stored as
                        // its routes.
                        AddLookupStep(sequence, "Inbound", "Inbound", "Inbound", "TruckNumber", "Oid", "TruckNumber", false, null, "Outbound", "\"GCRecord\" is NULL AND \"Active\"=1", Unattended.Database.FieldDataType.Double);
                        AddLookupStep(sequence, "Truck", "Truck", "Truck", "TruckNumber", "Oid", "TruckNumber", false, "Inbound", "Stored", "\"GCRecord\" is NULL AND \"Active\"=1", Unattended.Database.FieldDataType.Double);
                    }

                    break;
            }
        }
        private void AddStartPrompts(Unattended.Database.UnattendedSequence sequence) {
            // These seven fields are all ones that Scan Card fills from the access card. They get
            // autofill steps with no default and the label From Access Card, placed ahead of the
            // truck prompts.
            AddAutoFillStep(sequence, "AccessCard", "From Access Card", null, Unattended.Database.FieldDataType.String, false);
            AddAutoFillStep(sequence, "Driver", "From Access Card", null, Unattended.Database.FieldDataType.String, false);
            AddAutoFillStep(sequence, "LoadPoint", "From Access Card", null, Unattended.Database.FieldDataType.String, false);
            AddAutoFillStep(sequence, "Product", "From Access Card", null, Unattended.Database.FieldDataType.String, false);
            AddAutoFillStep(sequence, "SalesOrder", "From Access Card", null, Unattended.Database.FieldDataType.String, false);
            AddAutoFillStep(sequence, "ProductName", "From Access Card", null, Unattended.Database.FieldDataType.String, false);
            AddAutoFillStep(sequence, "PONumber", "From Access Card", null, Unattended.Database.FieldDataType.String, false);

            switch (TruckSelection) {
                case 1:
                    // The typed number is validated against the TruckNumber column of the Truck
                    // table. The step is saved again after its validation settings are set.
                    Unattended.Database.SequenceStep step = AddAlphaPrompt(sequence, "TruckNumber", "Truck Number", true);
                    step.ValidationTable = GetTable("Truck");
                    step.ValidationKey = "TruckNumber";
                    step.ValidationError = "Truck number not found.";
                    step.Save();
                    // Truck is resolved from TruckNumber among active, undeleted trucks. Hauler
                    // and Customer are read from that truck, and only then their company names.
                    AddLookupStep(sequence, "Truck", "Truck", "Truck", "TruckNumber", "Oid", "TruckNumber", false, null, null, "\"GCRecord\" is NULL AND \"Active\"=1", Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "Hauler", "Hauler", "Truck", "Truck", "Hauler", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "Customer", "Customer", "Truck", "Truck", "Customer", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "HaulerName", "Hauler", "Hauler", "Hauler", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "CustomerName", "Customer", "Customer", "Customer", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    break;
                case 2:
                    // Customers With Trucks is registered in CreateTables only when TruckSelection
                    // is 2, the only value that reaches this case. The Truck gallery is then
                    // limited to the chosen customer through @Customer.
                    AddGalleryStep(sequence, "Customer", "Customer", "Customers With Trucks", "CompanyName", "Oid", false, null, null, null);
                    AddGalleryStep(sequence, "Truck", "Truck", "Truck", "TruckNumber", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Customer\"=@Customer", null, null);
                    AddLookupStep(sequence, "TruckNumber", "Truck Number", "Truck", "Truck", "TruckNumber", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "Hauler", "Hauler", "Truck", "Truck", "Hauler", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "HaulerName", "Hauler", "Hauler", "Hauler", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "CustomerName", "Customer", "Customer", "Customer", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    break;
                case 3:
                    // Picking the hauler first limits the Truck gallery through @Hauler. The
                    // truck's own Customer is then read from the chosen truck.
                    AddGalleryStep(sequence, "Hauler", "Hauler", "Hauler", "CompanyName", "Oid", false, null, null, null);
                    AddGalleryStep(sequence, "Truck", "Truck", "Truck", "TruckNumber", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Hauler\"=@Hauler", null, null);
                    AddLookupStep(sequence, "TruckNumber", "Truck Number", "Truck", "Truck", "TruckNumber", "Oid", false, null, null, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Hauler\"=@Hauler", Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "Customer", "Customer", "Truck", "Truck", "Customer", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "HaulerName", "Hauler", "Hauler", "Hauler", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "CustomerName", "Customer", "Customer", "Customer", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    break;
                default:
                    // Unlike case 1, no validation table, key or message is set on this prompt.
                    AddAlphaPrompt(sequence, "TruckNumber", "Truck Number", true);
                    AddLookupStep(sequence, "Truck", "Truck", "Truck", "TruckNumber", "Oid", "TruckNumber", false, null, null, "\"GCRecord\" is NULL AND \"Active\"=1", Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "Hauler", "Hauler", "Truck", "Truck", "Hauler", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "Customer", "Customer", "Truck", "Truck", "Customer", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "HaulerName", "Hauler", "Hauler", "Hauler", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "CustomerName", "Customer", "Customer", "Customer", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    break;
            }

            sequence.Save();
        }
        private void CreateStoredSequence() {
            // Stored weighs the truck once against the tare kept on its Truck record and writes a
            // ticket, with confirmation.
            var sequence = CreateSequence("Stored", false, "Ticket");
            sequence.Confirm = true;

            if (ModeSelection == 2 && TruckSelection > 1) {
                AddStartPrompts(sequence);
            }

            AddAutoFillStep(sequence, "TruckNumber", "Truck Number", "", Unattended.Database.FieldDataType.String, true);
            AddAutoFillStep(sequence, "Truck", "Truck", "", Unattended.Database.FieldDataType.String, false);
            // Gross is the live scale reading and Tare is read from the Truck record, the column
            // Update Tare writes. ABS keeps Net positive. Example: Gross 40000 and Tare 15000 give
            // Net 25000; Gross 14800 and Tare 15000 give Net 200.
            AddAutoFillStep(sequence, "Gross", "Gross", "[SCALE]", Unattended.Database.FieldDataType.Double, true);
            AddLookupStep(sequence, "Tare", "Tare", "Truck", "Truck", "Tare", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
            AddAutoFillStep(sequence, "Net", "Net", "{ABS(Gross-Tare)}", Unattended.Database.FieldDataType.Double, true);
            AddAutoFillStep(sequence, "TicketTime", "Time Out", "[NOW]", Unattended.Database.FieldDataType.DateTime, false);

            // Stored is the only pass, so any value above 0 prompts here; the weigh-in versus
            // weigh-out split between 1 and 2 does not apply.
            if (Container1Selection > 0) {
                AddGalleryStep(sequence, "Container", "Container", "Container", "Number", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            if (CustomerSelection > 0 && TruckSelection != 2) {
                AddGalleryStep(sequence, "Customer", "Customer", "Customer", "CompanyName", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            if (SalesOrderSelection > 0) {
                AddGalleryStep(sequence, "SalesOrder", "Sales Order", "SalesOrder", "PurchaseOrderNumber", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Customer\"=@Customer", null, null);
                AddLookupStep(sequence, "CustomerLocation", "Location", "SalesOrder", "SalesOrder", "CustomerLocation", "Oid", false, null, null, null, Unattended.Database.FieldDataType.String);
            }

            if (LocationSelection > 0) {
                AddGalleryStep(sequence, "CustomerLocation", "Location", "Location", "CompanyName", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            if (ProductSelection > 0) {
                // ProductSelection is above 0 here, so the order-items gallery is added whenever
                // SalesOrderSelection has the same value, for example both 2.
                if (SalesOrderSelection == ProductSelection) {
                    AddGalleryStep(sequence, "Product", "Product", "Product", "ProductName", "Oid", false, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Oid\" IN (SELECT \"Product\" FROM \"SalesOrderItem\" WHERE \"SalesOrder\"=@SalesOrder)", null, null);
                }

                AddGalleryStep(sequence, "Product", "Product", "Product", "ProductName", "Oid", false, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Oid\" IN (SELECT \"Product\" FROM \"CustomerInventory\" WHERE \"Customer\"=@Customer)", null, null);
                AddGalleryStep(sequence, "Product", "Product", "Product", "ProductName", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);

                if (UnitSelection == ProductSelection) {
                    AddGalleryStep(sequence, "Units", "Units", "UnitOfMeasure", "UnitsName", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
                }
            }

            if (OriginSelection > 0) {
                AddGalleryStep(sequence, "Origin", "Origin", "EndPoint", "Name", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Category\"=2", null, null);
            }

            if (DestinationSelection > 0) {
                AddGalleryStep(sequence, "Destination", "Destination", "EndPoint", "Name", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Category\"=0", null, null);
            }

            if (SeamSelection > 0) {
                AddGalleryStep(sequence, "Seam", "Seam", "Seam", "Name", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            if (LoadPointSelection > 0) {
                AddGalleryStep(sequence, "LoadPoint", "Load Point", "LoadPoint", "Description", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1", null, null);
            }

            sequence.Save();
        }
        private void CreateUpdateTareSequence() {
            // Update Tare is tied to the Truck table. The chosen truck is kept in a field named
            // Oid because the Truck table's update statement in CreateTables writes WHERE
            // Oid=@Oid. The Tare and TareDate steps at the end supply the other two parameters.
            var sequence = CreateSequence("Update Tare", false, "Truck");
            sequence.Confirm = true;

            switch (TruckSelection) {
                case 2:
                    AddGalleryStep(sequence, "Customer", "Customer", "Customers With Trucks", "CompanyName", "Oid", false, null, null, null);
                    // The truck picked from this gallery is stored as Oid, so the lookups that
                    // follow key on Oid rather than on a Truck field.
                    AddGalleryStep(sequence, "Oid", "Truck", "Truck", "TruckNumber", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Customer\"=@Customer", null, null);
                    AddLookupStep(sequence, "TruckNumber", "Truck Number", "Truck", "Oid", "TruckNumber", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "Hauler", "Hauler", "Truck", "Oid", "Hauler", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "HaulerName", "Hauler", "Hauler", "Hauler", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "CustomerName", "Customer", "Customer", "Customer", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    break;
                case 3:
                    AddGalleryStep(sequence, "Hauler", "Hauler", "Hauler", "CompanyName", "Oid", false, null, null, null);
                    AddGalleryStep(sequence, "Oid", "Truck", "Truck", "TruckNumber", "Oid", true, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Hauler\"=@Hauler", null, null);
                    AddLookupStep(sequence, "TruckNumber", "Truck Number", "Truck", "Oid", "TruckNumber", "Oid", false, null, null, "\"GCRecord\" is NULL AND \"Active\"=1 AND \"Hauler\"=@Hauler", Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "Customer", "Customer", "Truck", "Oid", "Customer", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "HaulerName", "Hauler", "Hauler", "Hauler", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "CustomerName", "Customer", "Customer", "Customer", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    break;
                default:
                    // The typed number is validated against Truck.TruckNumber, and the step also
                    // gets a LookupFilter for active, undeleted rows.
                    Unattended.Database.SequenceStep step = AddAlphaPrompt(sequence, "TruckNumber", "Truck Number", true);
                    step.ValidationTable = GetTable("Truck");
                    step.ValidationKey = "TruckNumber";
                    step.ValidationError = "Truck number not found.";
                    step.LookupFilter = "\"GCRecord\" is NULL AND \"Active\"=1";
                    step.Save();
                    AddLookupStep(sequence, "Oid", "Truck", "Truck", "TruckNumber", "Oid", "TruckNumber", false, null, null, "\"GCRecord\" is NULL AND \"Active\"=1", Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "Hauler", "Hauler", "Truck", "Oid", "Hauler", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "Customer", "Customer", "Truck", "Oid", "Customer", "Oid", false, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "HaulerName", "Hauler", "Hauler", "Hauler", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    AddLookupStep(sequence, "CustomerName", "Customer", "Customer", "Customer", "CompanyName", "Oid", true, null, null, null, Unattended.Database.FieldDataType.Double);
                    break;
            }

            // Any TruckNumber step whose prompt type is AlphaKeyboard gets Truck-table validation
            // with the message Truck not found. This pass runs after the branch steps exist and
            // before the tare steps are added.
            foreach (var step in sequence.Steps) {
                if (step.FieldName == "TruckNumber" && step.PromptType == Unattended.Database.PromptType.AlphaKeyboard) {
                    step.ValidationError = "Truck not found";
                    step.ValidationKey = "TruckNumber";
                    step.ValidationTable = GetTable("Truck");
                }
            }

            // The scale is read only after the truck is identified; TareDate records when that
            // tare was taken.
            AddAutoFillStep(sequence, "Tare", "Tare", "[SCALE]", Unattended.Database.FieldDataType.Double, true);
            AddAutoFillStep(sequence, "TareDate", "Tare Date", "[NOW]", Unattended.Database.FieldDataType.DateTime, false);

            sequence.Save();
        }

        protected override void CreateTables() {
            base.CreateTables();

            // Each call registers a source under the name the steps use, and several names can map
            // to one database table. Customer, Hauler, Location and Customers With Trucks are all
            // views of Company.
            CreateTable("AccessCard", "AccessCard", "Oid", null, null, null, null);
            // Customer and Hauler list active Company rows with GCRecord NULL whose Oid also
            // appears in the Customer or Hauler table, ordered by CompanyName.
            CreateTable("Company", "Customer", "Oid", "SELECT \"Oid\",\"CompanyName\" FROM \"Company\" WHERE \"GCRecord\" IS NULL AND \"Active\"=1 AND \"Oid\" IN (SELECT \"Oid\" FROM \"Customer\") ORDER BY \"CompanyName\"", null, null, null);
            CreateTable("Company", "Hauler", "Oid", "SELECT \"Oid\",\"CompanyName\" FROM \"Company\" WHERE \"GCRecord\" IS NULL AND \"Active\"=1 AND \"Oid\" IN (SELECT \"Oid\" FROM \"Hauler\") ORDER BY \"CompanyName\"", null, null, null);
            CreateTable("Inbound", "Inbound", "Oid", null, null, null, null);
            CreateTable("LoadPoint", "LoadPoint", "Oid", null, null, null, null);
            CreateTable("Product", "Product", "Oid", null, null, null, null);
            CreateTable("SalesOrder", "SalesOrder", "Oid", null, null, null, null);
            CreateTable("Ticket", "Ticket", "Oid", null, null, null, null);
            // Truck is the only table given an update statement. Its @Oid, @Tare and @TareDate
            // parameters match fields that Update Tare fills, and the statement sets KeyedTare to
            // 0.
            CreateTable("Truck", "Truck", "Oid", null, null, "UPDATE \"Truck\" SET \"Tare\"=@Tare,\"TareDate\"=@TareDate,\"KeyedTare\"=0 WHERE \"Oid\"=@Oid", null);
            CreateTable("EndPoint", "EndPoint", "Oid", null, null, null, null);
            // Location takes @Customer, so a Location gallery needs a Customer value earlier in
            // the same sequence.
            CreateTable("Company", "Location", "Oid", "SELECT [Oid],[CompanyName] FROM \"Company\" WHERE \"Oid\" IN (SELECT \"Oid\" FROM \"CustomerLocation\" WHERE \"Customer\"=@Customer) ORDER BY \"CompanyName\"", null, null, null);
            CreateTable("Container", "Container", "Oid", null, null, null, null);

            if (TruckSelection == 2) {
                // Lists active customers that own at least one truck, counted by Truck.Customer.
                // Only the TruckSelection 2 branches of AddStartPrompts and
                // CreateUpdateTareSequence use it.
                CreateTable("Company", "Customers With Trucks", "Oid", "SELECT \"Oid\",\"CompanyName\" FROM \"Company\" WHERE \"GCRecord\" IS NULL AND \"Active\"=1 AND \"Oid\" IN (SELECT \"Oid\" FROM \"Customer\") AND (SELECT COUNT(*) FROM \"Truck\" WHERE \"Truck\".\"Customer\"=\"Company\".\"Oid\")>0 ORDER BY \"CompanyName\"", null, null, null);
            }
        }

    }
}
