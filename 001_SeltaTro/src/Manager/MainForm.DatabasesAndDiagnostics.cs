/*
 * Connects the form's single XPO session either to a local file database or to a cloud connection
 * string, then seeds default rows and binds each XPCollection to its grid. CreateDiagnostics makes
 * sure this machine has a station row. StartDiagnostics later reads that row to open a diagnostic
 * server and starts the scale manager and the manager with the same connection string. The same
 * string is shared through the ConnectionString property, so whichever connect method ran last
 * decides which database the background services use. The remaining handlers edit sequences, print
 * formats, tables and events, poll a chosen station's status, and launch an interactive update
 * check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using System.Diagnostics;
using Kjs.AppLife.Update.Controller;
using System.Xml.Serialization;
using AuthorizeNet;
using DevExpress.XtraGrid.Columns;
using Kjs.AppLife.Other;
using Environment = System.Environment;

namespace Manager
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Switches to the local database, seeds default status codes and a mail settings row when
        /// their tables are empty, binds all eight grids, and copies the first mail settings row
        /// into the mail editors.
        /// </summary>
        private void ConnectToLocalDatabase()
        {
            // Runs before the session's connection string is replaced. ConnectToCloudDatabase uses
            // the same order.
            Disconnect();

            // Custom buttons 1 and 2 are set opposite to the cloud path, so which one is visible
            // shows which database is active.
            controlNavigator6.Buttons.CustomButtons[1].Visible = false;
            controlNavigator6.Buttons.CustomButtons[2].Visible = true;

            // Create production data directory if it doesn't exist
            string data_directory = Path.Combine(
               Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZENDALIA Scales LLC", "SolleNia Unattended");
            // CreateDirectory builds every missing parent folder in one call, so both nested
            // folder levels appear together.
            if (!Directory.Exists(data_directory)) Directory.CreateDirectory(data_directory);

            // The XpoProvider key selects the XPO provider. Data Source is the full file path, for
            // example the common application data folder plus the two subfolders and the file
            // name.
            this.ConnectionString = string.Format("XpoProvider=VistaDB5;Data Source={0};Pooling=True;Transaction Mode=Ignore", Path.Combine(data_directory, "Unattended.vdb4"));
            // Stored in the form's ConnectionString as well as on the session, because
            // StartDiagnostics hands that property to the scale manager and the manager.
            this.session1.ConnectionString = ConnectionString;

            // Open Connection
            this.session1.Connect();

            // Must follow Connect, because CreateDiagnostics queries and saves through session1.
            CreateDiagnostics();

            // Loading is switched on before Reload so each collection reads its rows from the
            // database that was just connected.
            xpcScales.LoadingEnabled = true;
            xpcStations.LoadingEnabled = true;
            xpcSequences.LoadingEnabled = true;
            xpcTables.LoadingEnabled = true;
            xpcConnection.LoadingEnabled = true;
            xpcEvents.LoadingEnabled = true;
            xpcFormats.LoadingEnabled = true;
            xpcStatus.LoadingEnabled = true;
            xpcMail.LoadingEnabled = true;

            xpcScales.Reload();
            xpcStations.Reload();
            xpcSequences.Reload();
            xpcTables.Reload();
            xpcConnection.Reload();
            xpcEvents.Reload();
            xpcFormats.Reload();
            xpcStatus.Reload();
            xpcMail.Reload();

            // Defaults are written only when no status code exists at all. A database that already
            // holds one or more codes keeps its own list unchanged.
            if (this.xpcStatus.Count < 1)
            {
                Unattended.Database.StatusCode item = new Unattended.Database.StatusCode(this.session1);
                item.Code = 0x400000;
                item.Description = "Lid open";
                item.Halt = true;
                item.Save();
                xpcStatus.Add(item);

                item = new Unattended.Database.StatusCode(this.session1);
                item.Code = 16;
                item.Description = "Paper out";
                item.Halt = true;
                item.Save();
                xpcStatus.Add(item);

                item = new Unattended.Database.StatusCode(this.session1);
                // 0x400010 is 0x400000 | 16, the two single codes above combined, which matches
                // its description.
                item.Code = 0x400010;
                item.Description = "Lid open / Paper out";
                item.Halt = true;
                item.Save();
                xpcStatus.Add(item);

                item = new Unattended.Database.StatusCode(this.session1);
                // 0x420000 is 0x400000 | 0x020000, the lid-open code combined with the paper-low
                // code below. Of the five seeded codes, only paper low has Halt false.
                item.Code = 0x420000;
                item.Description = "Lid open / Paper low";
                item.Halt = true;
                item.Save();
                xpcStatus.Add(item);

                item = new Unattended.Database.StatusCode(this.session1);
                item.Code = 0x020000;
                item.Description = "Paper low";
                item.Halt = false;
                item.Save();
                xpcStatus.Add(item);
            }

            // Guarantees at least one row, because xpcMail[0] is read unconditionally below.
            if (this.xpcMail.Count < 1)
            {
                Unattended.Database.MailSettings item = new Unattended.Database.MailSettings(this.session1);
                item.Save();
                xpcMail.Add(item);
            }

            gridControl1.DataSource = xpcScales;
            gridControl2.DataSource = xpcStations;
            gridControl3.DataSource = xpcSequences;
            gridControl4.DataSource = xpcTables;
            gridControl5.DataSource = xpcConnection;
            gridControl6.DataSource = xpcEvents;
            gridControl7.DataSource = xpcFormats;
            gridControl8.DataSource = xpcStatus;

            // Only the first mail settings row feeds the editors. Any further rows are ignored
            // here.
            Unattended.Database.MailSettings setting = (Unattended.Database.MailSettings)xpcMail[0];
            cbxMailSecure.Checked = setting.Secure;
            edtMailPassword.Text = setting.Password;
            edtMailPort.Value = setting.Port;
            edtMailServer.Text = setting.MailServer;
            edtMailTo.Text = setting.SendTo;
            edtMailUser.Text = setting.UserName;
        }

        /// <summary>
        /// Connects to the connection string held in MainForm.Cloud. Only seven collections are
        /// reloaded and bound here; the status and mail collections, gridControl8 and the mail
        /// editors are not touched by this path.
        /// </summary>
        private void ConnectToCloudDatabase()
        {
            Disconnect();

            controlNavigator6.Buttons.CustomButtons[1].Visible = true;
            controlNavigator6.Buttons.CustomButtons[2].Visible = false;

            this.ConnectionString = MainForm.Cloud;
            this.session1.ConnectionString = ConnectionString;

            // Open Connection
            this.session1.Connect();

            // Also runs against the cloud database, so this machine's station and the default
            // sequence exist there too.
            CreateDiagnostics();

            xpcScales.LoadingEnabled = true;
            xpcStations.LoadingEnabled = true;
            xpcSequences.LoadingEnabled = true;
            xpcTables.LoadingEnabled = true;
            xpcConnection.LoadingEnabled = true;
            xpcEvents.LoadingEnabled = true;
            xpcFormats.LoadingEnabled = true;

            xpcScales.Reload();
            xpcStations.Reload();
            xpcSequences.Reload();
            xpcTables.Reload();
            xpcConnection.Reload();
            xpcEvents.Reload();
            xpcFormats.Reload();

            gridControl1.DataSource = xpcScales;
            gridControl2.DataSource = xpcStations;
            gridControl3.DataSource = xpcSequences;
            gridControl4.DataSource = xpcTables;
            gridControl5.DataSource = xpcConnection;
            gridControl6.DataSource = xpcEvents;
            gridControl7.DataSource = xpcFormats;
        }

        private void CreateDiagnostics()
        {
            try
            {
                Unattended.Database.UnattendedSequence uSequence = session1.FindObject<Unattended.Database.UnattendedSequence>(new BinaryOperator(
                    "Name", "Sample Start"));
                if (uSequence == null)
                {
                    uSequence = new Unattended.Database.UnattendedSequence(session1);
                    uSequence.Name = "Sample Start";
                    uSequence.Save();
                }

                Unattended.Database.UnattendedStation station = session1.FindObject<Unattended.Database.UnattendedStation>(
                    new BinaryOperator("Name", Environment.MachineName));
                if (station == null)
                {
                    station = new Unattended.Database.UnattendedStation(session1);
                    station.Name = Environment.MachineName;
                    station.StartSeqeunce = uSequence;
                    station.Host = "127.0.0.1";
                    station.Port = 8183;
                    station.Save();
                }
            }
            catch(Exception e)
            {
                // Failures are only traced, so the calling connect method goes on to load and bind
                // the collections.
                Trace.WriteLine(e.ToString());
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopDiagnostics();
        }

        /// <summary>
        /// Stops the three services in the reverse of StartDiagnostics' start order. Each stop has
        /// its own empty catch, so one failing or never-started service does not keep the others
        /// running.
        /// </summary>
        private void StopDiagnostics()
        {
            try { this.manager.Stop(); }
            catch { }
            try { this.scalemanager.Stop(); }
            catch { }
            try { SolleNia.Controller.StopServer(); }
            catch { };
        }

        /// <summary>
        /// Sends card data typed or scanned into textEdit1 to this machine's station. Any error,
        /// including a malformed first token, is shown in a message box.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(textEdit1.Text))
                {
                    MessageBox.Show("Please scan credit card");
                    return;
                }

                string cardNumber = string.Empty;
                string month = string.Empty;
                string year = string.Empty;

                string[] tokens = textEdit1.Text.Split(';');

                // Format is "<2 chars><number>;<month>;<year>". For example, "ab1234;05;27" gives
                // cardNumber "1234", month "05", year "27". Missing month or year stay empty. A
                // first token shorter than two characters throws here, and the catch below reports
                // it.
                cardNumber = tokens[0].Remove(0, 2);
                if (tokens.Length > 1) month = tokens[1];
                if (tokens.Length > 2) year = tokens[2];

                // The mode is set before the card data is delivered to the stations.
                SolleNia.Controller.MainForm.Mode = SolleNia.UnattendedForm.OperatingMode.MainMenu;
                // Only stations whose Name equals this machine's name receive the card. When none
                // match, nothing happens and no message is shown.
                foreach (Unattended.Station s in Unattended.StationManager.Stations)
                {
                    if (s.Name == Environment.MachineName)
                        s.CreditCard(cardNumber, month, year);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Custom buttons 0, 1 and 2 print, clone and open the wizard. The Remove button deletes
        /// whatever level of the master-detail grid has focus. The checks are separate ifs, so each
        /// click is tested against every branch.
        /// </summary>
        private void controlNavigator3_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            if (e.Button == controlNavigator3.Buttons.CustomButtons[0])
            {
                e.Handled = true;
                gridControl3.Print();
            }


            if (e.Button == controlNavigator3.Buttons.CustomButtons[1])
            {
                e.Handled = true;

                Unattended.Database.UnattendedSequence sequence = (Unattended.Database.UnattendedSequence)gridView3.GetFocusedRow();
                if (sequence == null) return;
                // The default button is No, so pressing Enter cancels the clone.
                if (MessageBox.Show(string.Format("Clone sequence '{0}'", sequence.Name),
                  "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                // The new sequence takes Table, PrintFormat and Confirm from the focused one, then
                // receives a field-by-field copy of every step together with its items.
                Unattended.Database.UnattendedSequence item = new Unattended.Database.UnattendedSequence(this.session1);
                item.Table = sequence.Table;
                item.PrintFormat = sequence.PrintFormat;
                item.Confirm = sequence.Confirm;
                foreach (Unattended.Database.SequenceStep step in sequence.Steps)
                {
                    Unattended.Database.SequenceStep step1 = new Unattended.Database.SequenceStep(this.session1);
                    step1.Sequence = item;
                    step1.StepNumber = step.StepNumber;
                    step1.Prompt = step.Prompt;
                    step1.PromptType = step.PromptType;
                    step1.ValidationError = step.ValidationError;
                    step1.ValidationKey = step.ValidationKey;
                    step1.ValidationTable = step.ValidationTable;
                    step1.LookupDisplayField = step.LookupDisplayField;
                    step1.LookupFilter = step.LookupFilter;
                    step1.LookupKey = step.LookupKey;
                    step1.LookupTable = step.LookupTable;
                    step1.LookupValueField = step.LookupValueField;
                    step1.OnFail = step.OnFail;
                    step1.OnSuccess = step.OnSuccess;
                    step1.HelpText = step.HelpText;
                    step1.Comments = step.Comments;
                    step1.DefaultValue = step.DefaultValue;
                    step1.FieldName = step.FieldName;
                    step1.FieldType = step.FieldType;
                    step1.Confirm = step.Confirm;

                    // Each item is saved and added to the new step's Items before that step is
                    // saved.
                    foreach (Unattended.Database.StepItem subitem in step.Items)
                    {
                        Unattended.Database.StepItem newitem = new Unattended.Database.StepItem(this.session1);
                        newitem.Step = subitem.Step;
                        newitem.Caption = subitem.Caption;
                        newitem.Entry = subitem.Entry;
                        newitem.Icon = subitem.Icon;
                        newitem.Save();

                        step1.Items.Add(newitem);
                    }

                    // Each step is linked to the new sequence before it is saved. The sequence
                    // itself is saved last.
                    item.Steps.Add(step1);
                    step1.Save();
                }

                item.Save();
                // Adding it to xpcSequences makes it appear in the grid without a reload.
                xpcSequences.Add(item);
            }

            if (e.Button == controlNavigator3.Buttons.CustomButtons[2])
            {
                e.Handled = true;

                Unattended.Database.UnattendedSequence sequence = (Unattended.Database.UnattendedSequence)gridView3.GetFocusedRow();
                if (sequence == null) return;

                // Show opens the wizard without blocking, so this handler returns at once. The
                // wizard works on the same collection instances the grids are bound to.
                SequenceWizard wizard = new SequenceWizard();

                wizard.Tables = xpcTables;
                wizard.Sequence = sequence;
                wizard.Sequences = xpcSequences;
                wizard.Show();
            }

            // In a detail level, FocusedView is a clone of its pattern view. For that reason, the
            // step and item levels are recognised by view Name rather than by reference.
            if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Remove)
            {
                e.Handled = true;

                if (gridControl3.FocusedView == gridView3)
                {
                    Unattended.Database.UnattendedSequence sequence = (Unattended.Database.UnattendedSequence)gridView3.GetFocusedRow();

                    if (MessageBox.Show("Delete the sequence?",
                         "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Removed from the bound collection first so the grid drops the row, then
                        // deleted through the session.
                        xpcSequences.Remove(sequence);
                        sequence.Delete();
                    }
                }

                if (gridControl3.FocusedView.Name == "advBandedGridView1")
                {
                    Unattended.Database.UnattendedSequence sequence = (Unattended.Database.UnattendedSequence)gridView3.GetFocusedRow();
                    // The sequence comes from the master view's focused row, and the step comes
                    // from the focused detail view.
                    Unattended.Database.SequenceStep step = (Unattended.Database.SequenceStep)(gridControl3.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView).GetFocusedRow();

                    if (MessageBox.Show("Delete the step?",
                        "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        sequence.Steps.Remove(step);
                        step.Delete();
                    }
                }

                if (gridControl3.FocusedView.Name == "gridView6")
                {
                    Unattended.Database.StepItem item = (Unattended.Database.StepItem)(gridControl3.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView).GetFocusedRow();

                    if (MessageBox.Show("Delete the item?",
                        "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // The item is detached from its owning step's Items list before it is
                        // deleted.
                        item.Step.Items.Remove(item);
                        item.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Page indexes are fixed. Index 2 reloads sequences so edits made elsewhere, such as in
        /// the wizard, appear. Index 5 refills the station list from StationManager.Stations each
        /// time the page is shown.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Sequence
            if (xtraTabControl1.SelectedTabPageIndex == 2)
            {
                xpcSequences.Reload();
            }

            // Status
            if (xtraTabControl1.SelectedTabPageIndex == 5)
            {
                cbxStations.Properties.Items.Clear();
                foreach (Unattended.Station station in Unattended.StationManager.Stations)
                {
                    cbxStations.Properties.Items.Add(station);
                }
            }
        }

        /// <summary>
        /// Null when nothing is chosen. Otherwise it is one of the Station objects the status page
        /// added to cbxStations.
        /// </summary>
        public Unattended.Station Selected
        {
            get
            {
                if (this.cbxStations.SelectedItem == null) return null;
                return (Unattended.Station)this.cbxStations.SelectedItem;
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset is called only when a station is chosen. Any exception it throws is shown
                // in a message box.
                if (Selected != null)
                {
                    Selected.Reset();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Polls the chosen station on each tick and copies its caption, last entry, sequence name
        /// and step into the editors. With no station chosen, the editors are cleared. Errors are
        /// only traced, so the next tick simply tries again.
        /// </summary>
        private void tmrStatus_Tick(object sender, EventArgs e)
        {
            try
            {
                if (Selected == null)
                {
                    edtCaption.Text = string.Empty;
                    edtLastEntry.Text = string.Empty;
                    edtSequence.Text = string.Empty;
                    edtStep.Text = string.Empty;
                }
                else
                {
                    edtCaption.Text = Selected.Caption;
                    edtLastEntry.Text = Selected.LastEntry;
                    edtSequence.Text = Selected.SequenceName;
                    edtStep.Text = Selected.Step.ToString();
                }
            }
            catch( Exception ex )
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void barButtonItem9_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // StartDiagnostics already traces its own failures, so this outer catch only sees
                // errors thrown outside those blocks.
                StartDiagnostics();
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Shows page 4, starts the diagnostic server on the port stored in this machine's station
        /// row (8183 when CreateDiagnostics created it), then starts the scale manager and the
        /// manager on port 8182. Each start has its own try, so a missing station row or one
        /// failing service does not block the rest.
        /// </summary>
        private void StartDiagnostics()
        {
            try
            {
                xtraTabControl1.SelectedTabPageIndex = 4;
                Unattended.Database.UnattendedStation station = session1.FindObject<Unattended.Database.UnattendedStation>(
                  new BinaryOperator("Name", Environment.MachineName));
                if (station != null)
                {
                    Trace.WriteLine(string.Format("Starting diagnostic station on port {0}", station.Port));
                    SolleNia.Controller.Port = station.Port;
                    SolleNia.Controller.StartServer();
                }
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }

            try
            {
                // Both services use the form's current ConnectionString, so calling this before
                // either connect method leaves them with whatever value the property held.
                scalemanager.ConnectionString = this.ConnectionString;
                scalemanager.Start();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }

            try
            {
                manager.ConnectionString = this.ConnectionString;
                manager.Port = 8182;
                manager.Start();
            }
            catch( Exception ex )
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void barButtonItem10_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StopDiagnostics();
        }

        /// <summary>
        /// Acts on the focused print format in gridView4: button 0 opens the report designer, 1
        /// duplicates the format, 2 imports a layout file, and 3 exports one. With no focused row,
        /// each branch returns without doing anything.
        /// </summary>
        private void controlNavigator7_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            try
            {
                if (e.Button == controlNavigator7.Buttons.CustomButtons[0])
                {
                    e.Handled = true;
                    if (this.gridView4.GetFocusedRow() == null) return;
                    DevExpress.XtraReports.UI.XtraReport report = new DevExpress.XtraReports.UI.XtraReport();
                    Unattended.Database.PrintFormat format = (Unattended.Database.PrintFormat)this.gridView4.GetFocusedRow();
                    if (!string.IsNullOrEmpty(format.Report))
                    {
                        // Report holds the layout as text. An empty Report skips loading, so the
                        // designer opens a blank report.
                        using (MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(format.Report)))
                        {
                            report.LoadLayout(stream);
                        }
                    }

                    // Sample data for the format's sequence becomes the report's data source while
                    // designing. The DataSet is disposed once the layout has been saved back.
                    using (System.Data.DataSet dataSource = Unattended.Repository.GetSampleData(format.Sequence))
                    {
                        report.DataSource = dataSource;

                        // Once DesignReport returns, the layout is written back into Report and
                        // saved, whether or not it was edited.
                        ReportDesigner.DesignReport(report);

                        using (MemoryStream stream = new MemoryStream())
                        {
                            report.SaveLayout(stream);
                            // SaveLayout leaves the stream positioned at its end, so without this
                            // seek the reader would return an empty string.
                            stream.Seek(0, System.IO.SeekOrigin.Begin);
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                format.Report = reader.ReadToEnd();
                            }

                            format.Save();
                        }
                    }
                }

                if (e.Button == controlNavigator7.Buttons.CustomButtons[1])
                {
                    e.Handled = true;
                    if (this.gridView4.GetFocusedRow() == null) return;
                    Unattended.Database.PrintFormat format = (Unattended.Database.PrintFormat)this.gridView4.GetFocusedRow();
                    // The copy shares Name, Report and Sequence with the original, so the grid
                    // then shows two rows with the same name.
                    Unattended.Database.PrintFormat item = new Unattended.Database.PrintFormat(this.session1);
                    item.Name = format.Name;
                    item.Report = format.Report;
                    item.Sequence = format.Sequence;
                    item.Save();
                    xpcFormats.Add(item);
                }

                if (e.Button == controlNavigator7.Buttons.CustomButtons[2])
                {
                    e.Handled = true;
                    if (this.gridView4.GetFocusedRow() == null) return;
                    Unattended.Database.PrintFormat format = (Unattended.Database.PrintFormat)this.gridView4.GetFocusedRow();

                    openFileDialog2.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    openFileDialog2.FileName = string.Empty;

                    if (openFileDialog2.ShowDialog() == DialogResult.OK)
                    {
                        // The file's full text replaces Report as is. The next design session
                        // loads it through LoadLayout.
                        format.Report = File.ReadAllText(openFileDialog2.FileName);
                        format.Save();
                    }
                }

                if (e.Button == controlNavigator7.Buttons.CustomButtons[3])
                {
                    e.Handled = true;
                    if (this.gridView4.GetFocusedRow() == null) return;
                    Unattended.Database.PrintFormat format = (Unattended.Database.PrintFormat)this.gridView4.GetFocusedRow();
                    // Export is offered only when a layout exists. A format named "Label" is
                    // suggested as "Label.repx".
                    if (!string.IsNullOrEmpty(format.Report))
                    {
                        saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        saveFileDialog1.FileName = format.Name + ".repx";
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            File.WriteAllText(saveFileDialog1.FileName, format.Report);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in any of the four branches is shown in a message box.
                MessageBox.Show(ex.ToString());
            }
        }

        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            // F9 starts diagnostics, like the menu item, but without the menu handler's extra
            // catch.
            if (e.KeyCode == Keys.F9)
            {
                e.Handled = true;
                StartDiagnostics();
            }
        }

        private void barButtonItem11_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UpdateController uc = new UpdateController(this.components);

            uc.ApplicationId = new Guid("00000000-0000-0000-0000-000000000000");
            uc.PublicKeyToken = "<RSAKeyValue><Modulus>PLACEHOLDER_MODULUS</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            uc.UpdateLocation = "http://updates.example/SolleNia/Unattended";
            uc.Version = new Version(1, 2, 0, 31);
            uc.ElevationType = UpdateElevationType.ConsentUI;
            uc.UseHostAssemblyVersion = false;

            uc.UpdateInteractive();
        }

        /// <summary>
        /// Custom button 0 reloads the event list. Custom button 1 deletes every event after a Yes
        /// answer.
        /// </summary>
        private void controlNavigator4_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            if (e.Button == controlNavigator4.Buttons.CustomButtons[0])
            {
                e.Handled = true;
                xpcEvents.Reload();
            }

            if (e.Button == controlNavigator4.Buttons.CustomButtons[1])
            {
                e.Handled = true;
                if (MessageBox.Show("Please confirm", "Clear all events?",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Index 0 is always taken because each Remove shifts the remaining items down.
                    // The loop ends when the count reaches zero, and the Reload then re-reads from
                    // the database.
                    while (xpcEvents.Count > 0)
                    {
                        Unattended.Database.ScaleEvent item = (Unattended.Database.ScaleEvent)xpcEvents[0];
                        xpcEvents.Remove(item);
                        item.Delete();
                    }
                    xpcEvents.Reload();
                    MessageBox.Show("Done");
                }
            }
        }

        private void cbxLookupField_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds four editor lists for the focused step: lookup table columns, columns of the
        /// sequence's table, validation table columns, and field names of earlier steps. The lists
        /// are cleared first, so they stay empty when no row is focused. Names that are null or
        /// empty are skipped, and every exception is swallowed.
        /// </summary>
        private void advBandedGridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView view = sender as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
                this.cbxLookupField.Items.Clear();
                this.cbxFieldName.Items.Clear();
                this.cbxProperties.Items.Clear();
                this.cbxValidationKey.Items.Clear();

                if (view.GetFocusedRow() == null) return;
                Unattended.Database.SequenceStep item = (view.GetFocusedRow() as Unattended.Database.SequenceStep);

                // Fill list with lookup columns
                if (item.LookupTable != null)
                {
                    foreach (Unattended.Database.TableColumn column in item.LookupTable.DataFields)
                    {
                        if (!string.IsNullOrEmpty(column.Name))
                            cbxLookupField.Items.Add(column.Name);
                    }
                }

                // A step without a sequence keeps only the lookup column list. The other three
                // lists stay empty.
                if (item.Sequence == null) return;
                if (item.Sequence.Table != null)
                {
                    foreach (Unattended.Database.TableColumn column in item.Sequence.Table.DataFields)
                    {
                        if (!string.IsNullOrEmpty(column.Name))
                            this.cbxFieldName.Items.Add(column.Name);
                    }
                }

                if (item.ValidationTable != null)
                {
                    foreach (Unattended.Database.TableColumn column in item.ValidationTable.DataFields)
                    {
                        if (!string.IsNullOrEmpty(column.Name))
                            this.cbxValidationKey.Items.Add(column.Name);
                    }
                }

                foreach (Unattended.Database.SequenceStep step in item.Sequence.Steps)
                {
                    // Only steps numbered lower than the focused one count. For step 3, the field
                    // names of steps 1 and 2 are offered.
                    if (step.StepNumber < item.StepNumber && !string.IsNullOrEmpty(step.FieldName))
                        cbxProperties.Items.Add(step.FieldName);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// For the column captioned "Display Field", a List prompt edits with cbxProperties
        /// (earlier steps' field names), and every other prompt type uses the lookup table's
        /// columns. The column is matched by caption text, so renaming the caption stops the swap.
        /// </summary>
        private void advBandedGridView1_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column.Caption == "Display Field")
            {
                Unattended.Database.SequenceStep step = (sender as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView).GetFocusedRow() as Unattended.Database.SequenceStep;
                if (step.PromptType == Unattended.Database.PromptType.List) e.RepositoryItem = cbxProperties;
                else e.RepositoryItem = cbxLookupField;
            }
        }

        /// <summary>
        /// Any custom button opens the table wizard modally for the focused table. Dispose and the
        /// grid refresh sit in finally, so both run even if the wizard throws.
        /// </summary>
        private void controlNavigator5_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Custom )
            {
                e.Handled = true;
                Unattended.Database.UnattendedTable table = (Unattended.Database.UnattendedTable)layoutView1.GetFocusedRow();
                if (table == null) return;

                TableWizard wizard = new TableWizard();
                try
                {
                    wizard.Databases = this.xpcConnection;
                    wizard.Table = table;
                    wizard.ShowDialog();
                }
                finally
                {
                    wizard.Dispose();
                    // gridControl4 is bound to xpcTables, so this shows the wizard's edits to the
                    // table.
                    gridControl4.RefreshDataSource();
                }
            }
        }
    }
}
