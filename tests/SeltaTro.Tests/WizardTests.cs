/*
 * Builds small configurations in a new VistaDB file through XPO, drives Manager's wizards on them
 * by setting their controls and pressing their buttons, and then reopens the file in a second
 * session so the asserts see only what was committed. Forms are created and shown on UiThread.
 * ShowAndRun shows a wizard, lets its startup handlers run, does the work and closes it. Modal
 * dialogs that a button opens are answered by timers started before the button is pressed, because
 * the press blocks until the dialog closes. RunDatabaseWizard sets up a site and a station named
 * after this machine, then presses Finish on a database wizard.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using Manager;
using Unattended.Database;
using Xunit;

namespace SeltaTro.Tests
{
    // Manager's wizards on a configuration file, driven through their own controls as a user would.
    public class WizardTests
    {
        static Session Open(string file)
        {
            // Each call opens its own session on the file, so a later Open reads only what the
            // earlier session saved.
            var session = new Session { ConnectionString = "XpoProvider=VistaDB5;Data Source=" + file };
            session.Connect();
            return session;
        }

        static string NewFile()
        {
            // A new GUID name keeps every test on its own empty configuration.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vdb5");
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            // Searches every descendant by name, and Single fails the test if the name matches no
            // control or more than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        static void Press(Control parent, string text)
        {
            // Only the direct children of parent are searched, and the text must match exactly.
            parent.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
        }

        // Shows the form, lets it run its Shown handler, does the work, then closes it.
        static void ShowAndRun(Form form, Action work)
        {
            UiThread.Run(() =>
            {
                form.Show();
                // Pumps messages about 20 times 10 ms so the form's Load and Shown handlers have
                // run before work touches its controls.
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                work();
                form.Close();
                form.Dispose();
                // Run needs a value, so a placeholder is returned.
                return 0;
            });
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            // Depth-first, parent before children: a panel holding a button yields the panel and
            // then the button.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        // Answers the next dialog titled caption with the button whose text contains answer.
        static void AnswerWhenShown(string caption, string answer)
        {
            // The Windows Forms timer ticks on the UI thread, and it keeps ticking while a modal
            // dialog runs its loop. It polls every 300 ms until a form with that title appears,
            // then stops and clicks once.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption);
                if (dialog == null) return;
                timer.Stop();
                // Ampersands are removed so that a mnemonic caption such as "&Yes" still matches
                // "Yes".
                All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "").Contains(answer)).PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void SequenceWizard_AppendsAStepFromTheFocusedTemplate_WithTheTablesOfItsOwnDatabase()
        {
            string file = NewFile();
            using (Session session = Open(file))
            {
                // Two databases each have a Company table, and the template's lookup points at
                // A's. The inbound sequence belongs to B through its ticket table, so the test
                // expects the appended step to use B's Company table instead.
                var siteA = new Database(session) { Name = "A" };
                var siteB = new Database(session) { Name = "B" };
                var customerA = new UnattendedTable(session) { Database = siteA, Table = "A Customer", TableName = "Company" };
                var customerB = new UnattendedTable(session) { Database = siteB, Table = "B Customer", TableName = "Company" };
                var ticketB = new UnattendedTable(session) { Database = siteB, Table = "B Ticket", TableName = "Ticket" };
                var templates = new UnattendedSequence(session) { Name = "Templates" };
                templates.Steps.Add(new SequenceStep(session) { PromptType = PromptType.Gallery, FieldName = "Customer", LookupTable = customerA, LookupDisplayField = "CompanyName" });
                var inbound = new UnattendedSequence(session) { Name = "B Inbound", Table = ticketB };
                // These objects are saved before the wizard's collections are built, so the
                // collections include them.
                foreach (XPObject o in new XPObject[] { siteA, siteB, customerA, customerB, ticketB, templates, inbound }) o.Save();

                // The wizard is constructed on UiThread so that it belongs to the thread that
                // later shows it.
                var wizard = UiThread.Run(() => new SequenceWizard
                {
                    Tables = new XPCollection<UnattendedTable>(session),
                    Sequence = inbound,
                    Sequences = new XPCollection<UnattendedSequence>(session)
                });
                ShowAndRun(wizard, () =>
                {
                    Find<DevExpress.XtraTab.XtraTabControl>(wizard, "xtraTabControl4").SelectedTabPageIndex = 1;
                    // Lets the tab change be processed before Append is pressed.
                    Application.DoEvents();
                    Press(Find<ControlNavigator>(wizard, "controlNavigator1"), "Append");
                });
            }
            using (Session session = Open(file))
            {
                // Single requires the sequence to have gained exactly one step.
                var step = session.FindObject<UnattendedSequence>(new BinaryOperator("Name", "B Inbound")).Steps.Single();
                Assert.Equal(PromptType.Gallery, step.PromptType);
                Assert.Equal("Customer", step.FieldName);
                Assert.Equal("B Customer", step.LookupTable.Table);
            }
        }

        [Fact]
        public void SequenceWizard_CopiesTheStepsAndItemsOfThePickedSequence()
        {
            string file = NewFile();
            using (Session session = Open(file))
            {
                var source = new UnattendedSequence(session) { Name = "A Menu" };
                var menu = new SequenceStep(session) { PromptType = PromptType.MainMenu, Prompt = "PICK ONE" };
                source.Steps.Add(menu);
                menu.Items.Add(new StepItem(session) { Caption = "Weigh Truck", Entry = "A Start" });
                var target = new UnattendedSequence(session) { Name = "B Menu" };
                source.Save();
                target.Save();

                var wizard = UiThread.Run(() => new SequenceWizard
                {
                    Tables = new XPCollection<UnattendedTable>(session),
                    Sequence = target,
                    Sequences = new XPCollection<UnattendedSequence>(session)
                });
                ShowAndRun(wizard, () =>
                {
                    // Copy steps opens the pick dialog modally, so this poller has to be running
                    // before the button is pressed. It picks the source sequence and presses the
                    // dialog's first button.
                    var timer = new Timer { Interval = 300 };
                    timer.Tick += (s, e) =>
                    {
                        var pick = Application.OpenForms.OfType<PickSequenceDialog>().FirstOrDefault();
                        if (pick == null) return;
                        timer.Stop();
                        Find<ListBoxControl>(pick, "listBoxControl1").SelectedItem = source;
                        Find<SimpleButton>(pick, "simpleButton1").PerformClick();
                    };
                    timer.Start();
                    Press(Find<ControlNavigator>(wizard, "controlNavigator1"), "Copy steps");
                });
            }
            using (Session session = Open(file))
            {
                var copied = session.FindObject<UnattendedSequence>(new BinaryOperator("Name", "B Menu")).Steps.Single();
                Assert.Equal("PICK ONE", copied.Prompt);
                Assert.Equal("Weigh Truck", copied.Items.Single().Caption);
                // The source still has its one item, so copying leaves the original step intact.
                Assert.Single(session.FindObject<UnattendedSequence>(new BinaryOperator("Name", "A Menu")).Steps.Single().Items);
            }
        }

        [Fact]
        public void TableWizard_SavesTheTablesSqlAndColumns()
        {
            string file = NewFile();
            using (Session session = Open(file))
            {
                var site = new Database(session) { Name = "Site" };
                var table = new UnattendedTable(session) { Database = site, Table = "Site Ticket", TableName = "Ticket" };
                site.Save();
                table.Save();

                var wizard = UiThread.Run(() => new TableWizard { Databases = new XPCollection<Database>(session), Table = table });
                ShowAndRun(wizard, () =>
                {
                    Find<TextEdit>(wizard, "txtKeys").Text = "Oid";
                    Find<MemoEdit>(wizard, "memoDelete").Text = "DELETE FROM \"Ticket\" WHERE \"Oid\"=@Oid";
                    Press(Find<ControlNavigator>(wizard, "navSelect"), "Append");
                    // The appended column is named and selected directly on the table object, not
                    // through the grid.
                    table.SelectColumns.Single().Name = "Net";
                    table.SelectColumns.Single().Selected = true;
                    Find<SimpleButton>(wizard, "btnGenerate").PerformClick();
                    Find<SimpleButton>(wizard, "btnOK").PerformClick();
                });
            }
            using (Session session = Open(file))
            {
                var table = session.FindObject<UnattendedTable>(new BinaryOperator("Table", "Site Ticket"));
                Assert.Equal("Oid", table.Keys);
                // The generated SELECT lists the selected column over the table's TableName, with
                // the two clauses joined by CRLF.
                Assert.Equal("SELECT \"Net\"\r\nFROM \"Ticket\"", table.Select);
                Assert.Equal("DELETE FROM \"Ticket\" WHERE \"Oid\"=@Oid", table.DeleteSQL);
                Assert.Equal("Net", table.SelectColumns.Single().Name);
            }
        }

        // Runs a database wizard's Finish on a new configuration with this machine's station, and
        // gives back a fresh session on the file.
        static Session RunDatabaseWizard(Form wizard, Database.DbSchema schema, out string file, Action<Form> choose = null)
        {
            file = NewFile();
            using (Session session = Open(file))
            {
                var site = new Database(session) { Name = "Site", Schema = schema };
                // The station is named after this machine so that the test can find it afterwards
                // and read the start sequence the wizard gives it.
                new UnattendedStation(session) { Name = Environment.MachineName }.Save();
                site.Save();
                // Another database's sequence, whose name starts with this one's.
                new UnattendedSequence(session) { Name = "Site2 Start" }.Save();
                RunDatabaseWizard(wizard, session, site, choose);
            }
            // The first session is disposed before this returns, and the caller owns the new
            // session.
            return Open(file);
        }

        // Runs a database wizard's Finish on the site of a configuration, with the options choose picks.
        internal static void RunDatabaseWizard(Form wizard, Session session, Database site, Action<Form> choose = null)
        {
            // Both wizard types expose Database and Session properties but are separate Form
            // classes, so the properties are set by reflection; a wizard without them fails here.
            wizard.GetType().GetProperty("Database").SetValue(wizard, site);
            wizard.GetType().GetProperty("Session").SetValue(wizard, session);
            ShowAndRun(wizard, () =>
            {
                if (choose != null)
                    choose(wizard);
                // The confirmation watcher starts before Finish is clicked, because Finish blocks
                // on that confirmation.
                AnswerWhenShown("Please Confirm", "Yes");
                Find<SimpleButton>(wizard, "btnFinish").PerformClick();
            });
        }

        static XPCollection<SequenceStep> Steps(Session session, string sequence)
        {
            // Throws if no sequence has that name, because FindObject then returns null.
            return session.FindObject<UnattendedSequence>(new BinaryOperator("Name", sequence)).Steps;
        }

        static string[] StepFields(Session session, string sequence)
        {
            // Field names come back in the collection's step order.
            return Steps(session, sequence).Select(s => s.FieldName).ToArray();
        }

        [Fact]
        public void DbWizard_GeneratesTheSolleNiaSiteAndStartsTheStationAtItsMenu()
        {
            string file;
            using (Session session = RunDatabaseWizard(UiThread.Run(() => new DbWizard()), Database.DbSchema.SolleNia, out file))
            {
                Assert.NotNull(session.FindObject<UnattendedTable>(new BinaryOperator("Table", "Site Truck")));
                Assert.NotNull(session.FindObject<UnattendedTable>(new BinaryOperator("Table", "Site Inbound")));
                // The default options: weigh in / out or stored tare, with a keyed truck number.
                Assert.Equal(new[] { "TruckNumber", "Inbound", "Truck" }, StepFields(session, "Site Start"));
                // Only the first three inbound steps are checked.
                Assert.Equal(new[] { "Oid", "TruckNumber", "WeightIn" }, StepFields(session, "Site Inbound").Take(3));
                var station = session.FindObject<UnattendedStation>(new BinaryOperator("Name", Environment.MachineName));
                Assert.Equal("Site Menu", station.StartSeqeunce.Name);
                // The menu's single step holds one item per entry, each naming a sequence in
                // square brackets.
                Assert.Equal(new[] { "[Site Start]", "[Site Update Tare]", "[Site Gross Ticket]" }, station.StartSeqeunce.Steps.Single().Items.Select(i => i.Entry));
                Assert.NotNull(session.FindObject<UnattendedSequence>(new BinaryOperator("Name", "Site2 Start")));
            }
        }

        [Fact]
        public void ScaleITWizard_GeneratesTheScaleitSiteAndStartsTheStationAtItsMenu()
        {
            string file;
            using (Session session = RunDatabaseWizard(UiThread.Run(() => new ScaleITWizard()), Database.DbSchema.ScaleIt, out file))
            {
                Assert.NotNull(session.FindObject<UnattendedTable>(new BinaryOperator("Table", "Site Orders")));
                Assert.Equal(new[] { "VehicleRegNo", "OrderID" }, StepFields(session, "Site Start"));
                // The order gallery offers the vehicle's open orders only, and weighing in records the scale's weight.
                Assert.Equal("\"Status\"=1 AND \"VehicleRegNo\"=@VehicleRegNo AND \"RecordDeleted\"=0", Steps(session, "Site Start").Last().LookupFilter);
                Assert.Equal("[SCALE]", Steps(session, "Site Inbound").Single(s => s.FieldName == "WeightIn").DefaultValue);
                // The card sequence ends by branching to "Unknown Truck" or "Start", both created.
                var card = session.FindObject<UnattendedSequence>(new BinaryOperator("Name", "Site Card Scan")).Steps.Last();
                Assert.Equal("Site Unknown Truck", card.OnFail.Name);
                Assert.Equal("Site Start", card.OnSuccess.Name);
                var station = session.FindObject<UnattendedStation>(new BinaryOperator("Name", Environment.MachineName));
                Assert.Equal("Site Menu", station.StartSeqeunce.Name);
                Assert.Equal("Site Card Scan", station.CardSequence.Name);
                Assert.NotNull(session.FindObject<UnattendedSequence>(new BinaryOperator("Name", "Site2 Start")));
            }
        }

        [Fact]
        public void ScaleITWizard_ClientThenVehicleListKeepsTheChosenClient()
        {
            string file;
            // Selects the fourth option of the Vehicle Selection radio group before Finish runs.
            Action<Form> clientThenVehicleList = wizard => All(wizard).OfType<GroupControl>().Single(g => g.Text == "Vehicle Selection").Controls.OfType<RadioGroup>().Single().SelectedIndex = 3;
            using (Session session = RunDatabaseWizard(UiThread.Run(() => new ScaleITWizard()), Database.DbSchema.ScaleIt, out file, clientThenVehicleList))
            {
                // Only the client gallery fills ClientID, so the next sequence carries the chosen client over.
                Assert.Equal(new[] { "ClientID", "ClientRefNo", "ClientName" }, StepFields(session, "Site Start").Take(3));
            }
        }
    }
}
