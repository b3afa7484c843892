/*
 * Handles the main form's service, copy, maintenance and mail actions. Toolbar buttons start
 * Unattended.exe with a command argument. The navigator buttons open a wizard for the focused
 * Database, or copy the selected Database rows into another XPO session: a local VistaDB file on
 * download, or the Cloud connection string on upload. Each copy finds the destination object by
 * its key (name, table, step number or caption), creates it if missing, overwrites its values and
 * saves it. The order is the Database, then its tables and columns, then its sequences, steps and
 * items. The rest packs the local VistaDB file, runs file and folder pickers, refreshes the live
 * step values of this machine's station on a timer, and saves or tests the mail settings.
 */
using System;
using System.Windows.Forms;
using Unattended.Database;
using DevExpress.Data.Filtering;
using VistaDB.DDA;
using System.IO;
using Unattended;
using DevExpress.Xpo;
using SolleNia;
using System.Diagnostics;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;

namespace Manager
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Starts Unattended.exe from the folder of the running executable and passes the given
        /// argument string. Process.Start returns without waiting for the process to exit. A
        /// failure to start, such as a missing file, shows only the exception message.
        /// </summary>
        private void Launch(string arguments)
        {
            try
            {
                Process.Start(new ProcessStartInfo()
                {
                    FileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Unattended.exe"),
                    Arguments = arguments,
                    UseShellExecute = false,
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The start, stop, restart and install buttons each launch one Unattended.exe run with the
        /// matching switch.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            Launch("-start");
        }

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            Launch("-stop");
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            Launch("-restart");
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            Launch("-install");
        }

        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            Launch("-stop");
            // Launch does not wait, so the uninstall run is started right after the stop run is
            // started, not after it finishes.
            Launch("-uninstall");
        }

        private void advBandedGridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {

        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the wizard as a modal dialog and gives it session1, so its edits go through the
        /// form's own session. The using block disposes the wizard once the dialog closes.
        /// </summary>
        private void ShowSolleNiaWizard(Database db)
        {
            using (DbWizard wizard = new DbWizard())
            {
                wizard.Database = db;
                wizard.Session = session1;
                wizard.ShowDialog();
            }
        }

        private void ShowScaleitWizard(Database db)
        {
            using (ScaleITWizard wizard = new ScaleITWizard())
            {
                wizard.Database = db;
                wizard.Session = session1;
                wizard.ShowDialog();
            }
        }

        /// <summary>
        /// Custom buttons are told apart by index: 0 opens a wizard, 1 downloads and 2 uploads.
        /// Each sets Handled so the navigator takes no action of its own. Each returns when no row
        /// has focus. Download and upload then act on every selected row, not only the focused one.
        /// </summary>
        private void controlNavigator6_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (e.Button == this.controlNavigator6.Buttons.CustomButtons[0])
            {
                e.Handled = true;

                var db = (Database)gridView7.GetFocusedRow();
                if (db == null)
                {
                    return;
                }

                // Generic schemas have no wizard. Every schema other than Scaleit opens the
                // SolleNia designer.
                if (db.Schema == Database.DbSchema.Generic)
                {
                    MessageBox.Show("The wizard requires SolleNia or Scaleit.", "Wizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (db.Schema == Database.DbSchema.ScaleIt)
                {
                    ShowScaleitWizard(db);
                }
                else
                {
                    ShowSolleNiaWizard(db);
                }

                // Reloaded after the dialog closes so the grids bound to these collections show
                // sequences and tables the wizard added or changed.
                xpcSequences.Reload();
                xpcTables.Reload();
            }

            if (e.Button == this.controlNavigator6.Buttons.CustomButtons[1])
            {
                e.Handled = true;

                var db = (Database)gridView7.GetFocusedRow();
                if (db == null)
                {
                    return;
                }

                DownloadDatabase();
            }

            if (e.Button == this.controlNavigator6.Buttons.CustomButtons[2])
            {
                e.Handled = true;

                var db = (Database)gridView7.GetFocusedRow();
                if (db == null)
                {
                    return;
                }

                UploadDatabase();
            }
        }

        /// <summary>
        /// Asks for confirmation, then opens a new XPO session on Unattended.vdb4 in the shared
        /// application data folder. Each selected Database row is copied from its own session into
        /// that file. Any exception is shown in full, and "Download complete!" appears only when
        /// none was thrown. The pack button works on the same file path.
        /// </summary>
        private void DownloadDatabase()
        {
            try
            {
                if (MessageBox.Show("Download the selected database(s)?", "Please confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return;
                }

                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZENDALIA Scales LLC", "SolleNia Unattended");
                // The folder, and any missing parent folder, is created before the connection
                // string points a data file into it.
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                using (Session destination = new Session())
                {
                    destination.ConnectionString = $@"XpoProvider=VistaDB5;Data Source={Path.Combine(folder, "Unattended.vdb4")};Pooling=True;Transaction Mode=Ignore";
                    destination.Connect();

                    // GetSelectedRows gives grid row handles. GetRow turns each handle back into a
                    // Database object.
                    int[] rows = gridView7.GetSelectedRows();
                    if (rows == null)
                    {
                        return;
                    }

                    foreach (int rowid in rows)
                    {
                        var database = (Database)gridView7.GetRow(rowid);
                        // The source session is the row's own session, so the copy reads from
                        // wherever the grid loaded it.
                        CopyDatabase(database, database.Session, destination);
                    }
                }

                MessageBox.Show("Download complete!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
            }
        }

        /// <summary>
        /// Works like DownloadDatabase, but the destination is the Cloud connection string and no
        /// local folder is prepared.
        /// </summary>
        private void UploadDatabase()
        {
            try
            {
                if (MessageBox.Show("Upload the selected database(s)?", "Please confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return;
                }

                using (Session destination = new Session()) 
                {
                    destination.ConnectionString = Cloud;
                    destination.Connect();

                    int[] rows = gridView7.GetSelectedRows();
                    if (rows == null)
                    {
                        return;
                    }

                    foreach (int rowid in rows)
                    {
                        var database = (Database)gridView7.GetRow(rowid);
                        CopyDatabase(database, database.Session, destination);
                    }
                }

                MessageBox.Show("Upload complete!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
            }
        }

        /// <summary>
        /// Copies one Database. If an argument is null it returns without changes. The destination
        /// Database is matched on Name. For example, if "Main" already exists there, its
        /// Parameters, Port, Provider, Server and UserId are overwritten; otherwise a new row named
        /// "Main" is created.
        /// </summary>
        private void CopyDatabase(Database database, Session source, Session destination)
        {
            if (database == null || destination == null || source == null)
            {
                return;
            }

            Database db = destination.FindObject<Database>(new BinaryOperator("Name", database.Name));
            if (db == null)
            {
                db = new Database(destination);
                db.Name = database.Name;
            }

            db.Parameters = database.Parameters;
            db.Port = database.Port;
            db.Provider = database.Provider;
            db.Server = database.Server;
            db.UserId = database.UserId;
            // Saved before the table loop, which matches and creates tables with this object as
            // their Database value.
            db.Save();

            using (var tables = new XPCollection<UnattendedTable>(source))
            {
                // Only the source tables whose Database is this source row are loaded.
                tables.Criteria = new BinaryOperator("Database", database);
                tables.Load();
                foreach (var table in tables)
                {
                    // Destination tables are matched on Table within this database. Database is
                    // set only on rows created here.
                    UnattendedTable ut = destination.FindObject<UnattendedTable>(new GroupOperator(GroupOperatorType.And,
                        new BinaryOperator("Database", db),
                        new BinaryOperator("Table", table.Table)));
                    if (ut == null)
                    {
                        ut = new UnattendedTable(destination);
                        ut.Database = db;
                        ut.Table = table.Table;
                    }

                    // CopyTable saves the destination table and upserts its four column lists.
                    CopyTable(table, ut);
                }
            }

            // Runs after the tables loop because CopySequence resolves Table, LookupTable and
            // ValidationTable by their Table value within the database of the same name in the
            // destination. A table missing there resolves to null.
            using (var sequences = new XPCollection<UnattendedSequence>(source))
            {
                // Sequences are picked by name prefix through LIKE. For database "Main" this takes
                // "Main In" and "Main Out" but not "MainGate In". A % or _ inside the name also
                // acts as a wildcard.
                sequences.Criteria = new BinaryOperator("Name", database.Name + " %", BinaryOperatorType.Like);
                sequences.Load();
                foreach (var seq in sequences)
                {
                    // A failure inside a step comes back from CopySequence with the sequence name
                    // and step number in its message, and it ends the whole copy.
                    CopySequence(seq, source, destination);
                }
            }
        }
        /// <summary>
        /// Copies one sequence into the destination. The sequence is matched on Name alone, across
        /// all databases. Scalar fields are copied, and references are resolved by name in the
        /// destination. Steps are upserted by sequence and step number, and items by step and
        /// caption. Finally, destination steps whose step number no longer exists in the source are
        /// deleted.
        /// </summary>
        private void CopySequence(UnattendedSequence sequence, Session source, Session destination)
        {
            if (sequence == null || source == null || destination == null)
            {
                return;
            }

            UnattendedSequence seq = destination.FindObject<UnattendedSequence>(new BinaryOperator("Name", sequence.Name));
            if (seq == null)
            {
                seq = new UnattendedSequence(destination);
                seq.Name = sequence.Name;
                // A new sequence is saved at once, before steps are matched against it.
                seq.Save();
            }

            seq.Confirm = sequence.Confirm;
            seq.PrintCopies = sequence.PrintCopies;
            // A null source Table leaves the destination Table as it was. Below, a null
            // LookupTable or ValidationTable clears the destination value instead.
            if (sequence.Table != null)
            {
                seq.Table = FindTable(destination, sequence.Table);
            }

            // The print format is matched on Name and created if missing, and Report is copied
            // over. A null source print format leaves the destination's print format unchanged.
            if (sequence.PrintFormat != null)
            {
                seq.PrintFormat = destination.FindObject<PrintFormat>(new BinaryOperator("Name", sequence.PrintFormat.Name));
                if (seq.PrintFormat == null)
                {
                    seq.PrintFormat = new PrintFormat(destination);
                    seq.PrintFormat.Name = sequence.PrintFormat.Name;
                }
                seq.PrintFormat.Report = sequence.PrintFormat.Report;

                if (sequence.PrintFormat.Sequence != null)
                {
                    // Found by name in the destination only. If no sequence of that name exists
                    // there yet, for example one copied later in this run, the reference becomes
                    // null.
                    seq.PrintFormat.Sequence = destination.FindObject<UnattendedSequence>(new BinaryOperator("Name", sequence.PrintFormat.Sequence.Name));
                }

                seq.PrintFormat.Save();
            }

            // Every exception in a step is rethrown with a message that names the sequence and
            // step. Only the original message is carried; the original exception is not attached
            // as inner exception.
            foreach (var step in sequence.Steps)
            {
                try
                {
                    var find = new GroupOperator(GroupOperatorType.And,
                        new BinaryOperator("Sequence", seq),
                        new BinaryOperator("StepNumber", step.StepNumber));

                    // Example: the source has steps 1, 2 and 3, and the destination has 1 and 2.
                    // Steps 1 and 2 are updated, and step 3 is created here.
                    SequenceStep seqstep = destination.FindObject<SequenceStep>(find);
                    if (seqstep == null)
                    {
                        seqstep = new SequenceStep(destination);
                        seqstep.Sequence = seq;
                        // Added to seq.Steps so that the removal loop below, which walks this
                        // collection, also sees the new step.
                        seq.Steps.Add(seqstep);
                        seqstep.StepNumber = step.StepNumber;
                        seqstep.Save();
                    }

                    seqstep.PromptType = step.PromptType;
                    seqstep.FieldName = step.FieldName;
                    seqstep.FieldType = step.FieldType;
                    seqstep.Prompt = step.Prompt;
                    seqstep.Confirm = step.Confirm;
                    seqstep.DefaultValue = step.DefaultValue;
                    seqstep.HelpText = step.HelpText;
                    seqstep.LookupDisplayField = step.LookupDisplayField;
                    seqstep.LookupFilter = step.LookupFilter;
                    seqstep.LookupKey = step.LookupKey;

                    if (step.LookupTable == null)
                    {
                        seqstep.LookupTable = null;
                    }
                    else
                    {
                        seqstep.LookupTable = FindTable(destination, step.LookupTable);
                    }

                    seqstep.LookupValueField = step.LookupValueField;

                    if (step.OnFail == null)
                    {
                        seqstep.OnFail = null;
                    } 
                    else
                    {
                        // OnFail and OnSuccess are matched by sequence name only. A target
                        // sequence that is not yet in the destination gives null.
                        seqstep.OnFail = destination.FindObject<UnattendedSequence>(new BinaryOperator("Name", step.OnFail.Name));
                    }

                    if (step.OnSuccess == null)
                    {
                        seqstep.OnSuccess = null;
                    } 
                    else
                    {
                        seqstep.OnSuccess = destination.FindObject<UnattendedSequence>(new BinaryOperator("Name", step.OnSuccess.Name));
                    }

                    seqstep.ValidationError = step.ValidationError;
                    seqstep.ValidationKey = step.ValidationKey;
                    if (step.ValidationTable == null)
                    {
                        seqstep.ValidationTable = null;
                    }
                    else
                    {
                        seqstep.ValidationTable = FindTable(destination, step.ValidationTable);
                    }

                    // Items are matched on step and caption, and Entry is the only value copied.
                    // If two source items share a caption, both update the same destination item,
                    // and the last one wins.
                    foreach (StepItem item in step.Items)
                    {
                        find = new GroupOperator(GroupOperatorType.And,
                            new BinaryOperator("Step", seqstep),
                            new BinaryOperator("Caption", item.Caption));

                        StepItem itm = destination.FindObject<StepItem>(find);
                        if (itm == null)
                        {
                            itm = new StepItem(destination);
                            itm.Step = seqstep;
                            itm.Caption = item.Caption;
                            seqstep.Items.Add(itm);
                        }

                        itm.Entry = item.Entry;
                        itm.Save();
                    }

                    // Saved after its items, so the step's own field changes are stored too.
                    seqstep.Save();
                }
                catch (Exception ex)
                {
                    throw new Exception($"Sequence '{sequence.Name}' Step {step.StepNumber}: {ex.Message}");
                }
            }

            // Walks backwards because steps are removed from seq.Steps inside the loop, and
            // removing at index i leaves lower indices unchanged. Example: the destination has
            // steps 1, 2, 3 and 4, and the source has 1, 2 and 4. At i = 2, step 3 is not found in
            // the source, so it is removed and deleted; i = 1 and i = 0 still point at steps 2 and
            // 1.
            for (int i = seq.Steps.Count - 1; i >= 0; i--)
            {
                SequenceStep current = seq.Steps[i];

                // The lookup runs in the source session, keyed by the source sequence's Oid and
                // the destination step's number.
                var find = new GroupOperator(GroupOperatorType.And,
                    new BinaryOperator("Sequence", sequence.Oid),
                    new BinaryOperator("StepNumber", current.StepNumber));

                SequenceStep st = source.FindObject<SequenceStep>(find);
                if (st == null) 
                {
                    seq.Steps.Remove(current);
                    current.Delete();
                }
            }

            seq.Save();
        }

        /// <summary>
        /// The destination's table with the same Table in the database of the same name, so a
        /// table of the same Table in another database is not taken.
        /// </summary>
        private static UnattendedTable FindTable(Session destination, UnattendedTable table)
        {
            // When the source table has no Database, db stays null. The match is then on tables
            // with a null Database and the same Table value.
            Database db = table.Database == null ? null : destination.FindObject<Database>(new BinaryOperator("Name", table.Database.Name));
            return destination.FindObject<UnattendedTable>(new GroupOperator(GroupOperatorType.And,
                new BinaryOperator("Database", db),
                new BinaryOperator("Table", table.Table)));
        }

        /// <summary>
        /// Copies the table's Filter, Insert, Keys, Select, TableName and Update values. It then
        /// upserts four column lists, each matched on Name plus its own back-reference: Table,
        /// SelectTable, InsertTable or UpdateTable. A column of the same name can therefore exist
        /// once in each list. New columns are created in the destination table's session.
        /// </summary>
        private void CopyTable(UnattendedTable source, UnattendedTable destination)
        {
            destination.Filter = source.Filter;
            destination.Insert = source.Insert;
            destination.Keys = source.Keys;
            destination.Select = source.Select;
            destination.TableName = source.TableName;
            destination.Update = source.Update;
            // Saved before the column loops, which use this table as a criteria value and as the
            // owner of new columns.
            destination.Save();

            foreach (var tc in source.DataFields)
            {
                var find = new GroupOperator(GroupOperatorType.And,
                    new BinaryOperator("Table", destination),
                    new BinaryOperator("Name", tc.Name));

                TableColumn dst = destination.Session.FindObject<TableColumn>(find);
                if (dst == null)
                {
                    dst = new TableColumn(destination.Session);
                    dst.Table = destination;
                    dst.Name = tc.Name;
                }
                dst.Expression = tc.Expression;
                dst.FieldType = tc.FieldType;
                dst.Selected = tc.Selected;
                dst.SortIndex = tc.SortIndex;
                dst.Where = tc.Where;
                dst.Save();
            }

            // Same upsert as above, keyed on SelectTable instead of Table.
            foreach (var tc in source.SelectColumns)
            {
                var find = new GroupOperator(GroupOperatorType.And, 
                    new BinaryOperator("SelectTable", destination), 
                    new BinaryOperator("Name", tc.Name));

                TableColumn dst = destination.Session.FindObject<TableColumn>(find);
                if (dst == null)
                {
                    dst = new TableColumn(destination.Session);
                    dst.SelectTable = destination;
                    dst.Name = tc.Name;
                }
                dst.Expression = tc.Expression;
                dst.FieldType = tc.FieldType;
                dst.Selected = tc.Selected;
                dst.SortIndex = tc.SortIndex;
                dst.Where = tc.Where;
                dst.Save();
            }

            // Same upsert, keyed on InsertTable.
            foreach (var tc in source.InsertColumns)
            {
                var find = new GroupOperator(GroupOperatorType.And,
                    new BinaryOperator("InsertTable", destination),
                    new BinaryOperator("Name", tc.Name));

                TableColumn dst = destination.Session.FindObject<TableColumn>(find);
                if (dst == null)
                {
                    dst = new TableColumn(destination.Session);
                    dst.InsertTable = destination;
                    dst.Name = tc.Name;
                }
                dst.Expression = tc.Expression;
                dst.FieldType = tc.FieldType;
                dst.Selected = tc.Selected;
                dst.SortIndex = tc.SortIndex;
                dst.Where = tc.Where;
                dst.Save();
            }

            // Same upsert, keyed on UpdateTable.
            foreach (var tc in source.UpdateColumns)
            {
                var find = new GroupOperator(GroupOperatorType.And,
                    new BinaryOperator("UpdateTable", destination),
                    new BinaryOperator("Name", tc.Name));

                TableColumn dst = destination.Session.FindObject<TableColumn>(find);
                if (dst == null)
                {
                    dst = new TableColumn(destination.Session);
                    dst.UpdateTable = destination;
                    dst.Name = tc.Name;
                }
                dst.Expression = tc.Expression;
                dst.FieldType = tc.FieldType;
                dst.Selected = tc.Selected;
                dst.SortIndex = tc.SortIndex;
                dst.Where = tc.Where;
                dst.Save();
            }
        }

        /// <summary>
        /// Folder picker for a ButtonEdit cell. The dialog starts at the current value, or at an
        /// empty path when the value is null. The cell changes only when the user presses OK.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The is check is already false for null, so the null test adds no extra case.
            if (sender != null && sender is DevExpress.XtraEditors.ButtonEdit)
            {
                Trace.WriteLine(sender.GetType().FullName);

                ButtonEdit edit = (ButtonEdit)sender;
                if (edit.EditValue == null)
                {
                    folderBrowserDialog1.SelectedPath = string.Empty;
                }
                else
                {
                    folderBrowserDialog1.SelectedPath = edit.EditValue.ToString();
                }

                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    edit.EditValue = folderBrowserDialog1.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Packs the local Unattended.vdb4 file after a confirmation that defaults to No. session1
        /// is disconnected first and reconnected in finally, followed by a reload of every bound
        /// collection. The form is therefore reconnected even when packing throws, and that
        /// exception is not caught here. Nothing is packed when the file is missing.
        /// </summary>
        private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (MessageBox.Show("Pack the database?", "Please confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            session1.Disconnect();

            try
            {
                string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZENDALIA Scales LLC", "SolleNia Unattended", "Unattended.vdb4");

                if (File.Exists(file))
                {
                    IVistaDBDDA iDda = VistaDB.DDA.VistaDBEngine.Connections.OpenDDA();
                    iDda.PackDatabase(file, null, true, null);
                }
            }
            finally
            {
                session1.Connect();
                xpcConnection.Reload();
                xpcEvents.Reload();
                xpcFormats.Reload();
                xpcScales.Reload();
                xpcSequences.Reload();
                xpcStations.Reload();
                xpcTables.Reload();
            }
        }

        private void barButtonItem13_ItemClick(object sender, ItemClickEventArgs e)
        {
            ConnectToLocalDatabase();
        }

        private void barButtonItem14_ItemClick(object sender, ItemClickEventArgs e)
        {
            ConnectToCloudDatabase();
        }

        /// <summary>
        /// File picker for the focused Database's FileName. The dialog opens in the folder of the
        /// current file when there is one. On OK, the path is written to the object and to the
        /// editor text and saved at once.
        /// </summary>
        private void repositoryItemButtonEdit2_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var db = (Database)gridView7.GetFocusedRow();
            if (db == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(db.FileName))
            {
                openFileDialog1.FileName = string.Empty;
                openFileDialog1.InitialDirectory = string.Empty;
            }
            else
            {
                openFileDialog1.FileName = db.FileName;
                openFileDialog1.InitialDirectory = Path.GetDirectoryName(db.FileName);
            }

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                db.FileName = openFileDialog1.FileName;
                (sender as ButtonEdit).Text = openFileDialog1.FileName;
                db.Save();
            }
        }

        /// <summary>
        /// Rebuilds Entries on every tick from the stations whose Name equals this machine's name.
        /// Each one adds one row per step of its sequence, with step number, field name and current
        /// entry. Stations without a sequence are traced and skipped. If more than one station
        /// matches, all their steps are listed and the label shows the last one's sequence. Errors
        /// are traced, not shown.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                Entries.Clear();
                foreach (Station station in StationManager.Stations)
                {
                    if (station.Name != Environment.MachineName)
                    {
                        continue;
                    }

                    if (station.Sequence == null)
                    {
                        Trace.WriteLine($"Station '{station.Name}' has an empty sequence");
                        continue;
                    }

                    labelControl9.Text = station.Sequence.Name;
                    foreach (SequenceStep step in station.Sequence.Steps)
                    {
                        Entries.Add(new StepValue(step.StepNumber, step.FieldName, step.Entry));
                    }
                }

                if (gcEntries.DataSource == null)
                {
                    // The grid is bound to Entries only once. After that, each tick only refreshes
                    // it, because the list object stays the same and is cleared and refilled.
                    gcEntries.DataSource = Entries;
                }

                gcEntries.RefreshDataSource();
            }
            catch (Exception x)
            {
                Trace.WriteLine(x.ToString());
            }
        }

        /// <summary>
        /// Paints every cell of this view white with black text, and ignores any exception.
        /// </summary>
        private void gridView11_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                e.Appearance.BackColor = Color.White;
                e.Appearance.ForeColor = Color.Black;
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Stops diagnostics before the form closes.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopDiagnostics();
        }

        private void seAutoCapture_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Test action: sets the controller form to main menu mode, then sends the two spin values
        /// as a card. The decimal values are cast to int, which drops any fraction.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            try
            {
                SolleNia.Controller.MainForm.Mode = UnattendedForm.OperatingMode.MainMenu;
                SolleNia.Controller.MainForm.SendCard((int)spinEdit1.Value, (int)spinEdit2.Value);
            } 
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
            }
        }

        /// <summary>
        /// Test action: passes the first spin value as an int and the second as text to ProcessTag
        /// on every station named like this machine.
        /// </summary>
        private void simpleButton4_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Station station in StationManager.Stations)
                {
                    if (station.Name == Environment.MachineName)
                    {
                        station.ProcessTag((int)spinEdit1.Value, spinEdit2.Value.ToString());
                    }
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
            }
        }

        /// <summary>
        /// Writes the mail editors into the first MailSettings object of xpcMail and saves it. An
        /// empty collection raises an exception, which is shown in a message box.
        /// </summary>
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            try
            {
                MailSettings mail = (MailSettings)xpcMail[0];
                mail.Secure = cbxMailSecure.Checked;
                mail.Password = edtMailPassword.Text;
                mail.Port = (int)edtMailPort.Value;
                mail.MailServer = edtMailServer.Text;
                mail.SendTo = edtMailTo.Text;
                mail.UserName = edtMailUser.Text;
                mail.Save();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
            }
        }

        /// <summary>
        /// Sends a test mail built from the editor values, not from the saved settings.
        /// ResetHeaders clears headers left from an earlier send, and the sender address is the
        /// user name. Secure mode picks automatic SSL start; otherwise SSL is off. The body is one
        /// quoted-printable text/plain MIME part. The encoder's headers go in as extra headers and
        /// its encoded message as the mail text.
        /// </summary>
        private void simpleButton6_Click(object sender, EventArgs e)
        {
            try
            {
                mailer.ResetHeaders();
                mailer.MailServer = edtMailServer.Text;
                mailer.User = edtMailUser.Text;
                mailer.Password = edtMailPassword.Text;
                mailer.Subject = "E-Mail Test";
                mailer.SendTo = edtMailTo.Text;
                mailer.From = mailer.User;
                mailer.MailPort = (int)edtMailPort.Value;
                if (cbxMailSecure.Checked)
                {
                    mailer.SSLStartMode = nsoftware.IPWorks.SmtpSSLStartModes.sslAutomatic;
                } 
                else
                {
                    mailer.SSLStartMode = nsoftware.IPWorks.SmtpSSLStartModes.sslNone;
                }

                encoder.ResetData();
                encoder.Parts.Add(new nsoftware.IPWorks.MIMEPart());
                encoder.Parts[0].DecodedString = "Succes!";
                encoder.Parts[0].Encoding = nsoftware.IPWorks.MIMEPartEncodings.peQuotedPrintable;
                encoder.Parts[0].ContentType = "text/plain";
                encoder.EncodeToString();
                mailer.OtherHeaders = encoder.MessageHeadersString;
                mailer.MessageText = encoder.Message;
                mailer.Send();
                MessageBox.Show("Check your inbox");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
            }
        }

        /// <summary>
        /// Disposes the designer component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
