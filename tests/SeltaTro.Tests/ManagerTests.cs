/*
 * Opens Manager's MainForm on the configuration file through Run, which runs the form's own
 * message loop, does the job once the form is shown, closes the form and hands back any failure.
 * Buttons and menus that open dialogs block until those dialogs close, so Answer and Choose are
 * armed first: WinForms timers keep ticking inside the dialog's loop, find the dialog and press
 * its buttons. Private fields such as sessions, collections and grids are read by reflection
 * through Get. After a run, most tests open the file again with a new XPO Session to check what
 * was stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraReports.UserDesigner;
using Manager;
using Unattended.Database;
using Xunit;

namespace SeltaTro.Tests
{
    // Manager's main window on its configuration file (the common application data folder, /usr/share under
    // Mono), each job started from its menu or navigator button as a user would, the questions answered.
    public class ManagerTests
    {
        /// <summary>
        /// The folder under the common application data folder that holds the configuration file;
        /// File is the file Run deletes.
        /// </summary>
        static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZENDALIA Scales LLC", "SolleNia Unattended");
        static readonly string File = Path.Combine(Folder, "Unattended.vdb4");

        static string Connection(string file)
        {
            // An XPO connection string for a VistaDB5 file.
            return "XpoProvider=VistaDB5;Data Source=" + file;
        }

        // Starts the window (on a new configuration file unless kept) and runs the job once it has opened the file.
        static void Run(Action<MainForm> job, bool keep = false)
        {
            // Deleting the file lets the window make and seed a new one; keep leaves the previous
            // run's file, which the upload half of the cloud test needs.
            if (!keep && System.IO.File.Exists(File)) System.IO.File.Delete(File);
            UiThread.Run(() =>
            {
                Exception error = null;
                var form = new MainForm();
                form.Shown += (s, e) =>
                {
                    // The job's exception is kept rather than let loose in the message loop, and
                    // Close ends Application.Run either way.
                    try { job(form); } catch (Exception x) { error = x; }
                    form.Close();
                };
                Application.Run(form);
                // Rethrown after the loop has ended, with the job's exception as the inner one.
                if (error != null) throw new Exception(error.Message, error);
                return 0;
            });
        }

        static T Get<T>(MainForm form, string name)
        {
            // Reads a private instance field of MainForm; with a wrong name GetField gives null
            // and the call throws.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Answers the message boxes that come up, in turn, with the buttons named.
        static void Answer(params string[] buttons)
        {
            var left = new Queue<string>(buttons);
            // Every 200 ms the open forms are searched for a button whose text, without its &
            // mnemonic marker, is the next name. One button is pressed per tick, and the timer is
            // disposed once no names are left.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // A copy is taken, since pressing a button can close a form and change OpenForms.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The Count check keeps Peek from throwing when the queue is empty.
                    Button button = open.Controls.OfType<Button>().FirstOrDefault(b => left.Count > 0 && b.Text.Replace("&", "") == left.Peek());
                    if (button == null) continue;
                    left.Dequeue();
                    button.PerformClick();
                    break;
                }
                if (left.Count == 0) timer.Dispose();
            };
            timer.Start();
        }

        // Shows the tab page that holds the control, as a user does before touching it.
        static T Show<T>(MainForm form, string name) where T : Control
        {
            T control = Get<T>(form, name);
            // Walks up to the enclosing tab page; the control must lie in one, or page becomes
            // null and the walk throws.
            Control page = control.Parent;
            while (!(page is TabPage)) page = page.Parent;
            ((TabControl)page.Parent).SelectedTab = (TabPage)page;
            return control;
        }

        // Types the path into the file dialog that comes up, then presses its Open or Save button.
        static void Choose(string path)
        {
            int ticks = 0;
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                // First tick, at 500 ms: Home then Shift+End selects the text already in the name
                // box, so the typed path replaces it. Second tick, at 1 s: the first Open or Save
                // button found in each open form is pressed.
                if (++ticks == 1) { SendKeys.Send("{HOME}+{END}" + path); return; }
                timer.Dispose();
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    Descendants(open).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save")?.PerformClick();
            };
            timer.Start();
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            // Depth first, each control before its own children.
            foreach (Control child in control.Controls)
                foreach (Control inner in new[] { child }.Concat(Descendants(child)))
                    yield return inner;
        }

        static void Press(MainForm form, string navigator, string hint)
        {
            // The navigator's button whose text is exactly the hint; Single throws if none or
            // several match.
            Show<ControlNavigator>(form, navigator).Controls.OfType<Button>().Single(b => b.Text == hint).PerformClick();
        }

        static void Menu(MainForm form, string menu, string item)
        {
            var top = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == menu);
            top.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == item).PerformClick();
        }

        // Focuses (and selects) the row showing the object in the grid of a grid control's level.
        static void Focus(MainForm form, string grid, object row, int level = 0)
        {
            // level picks the nth DataGridView in the grid control; the row is the one bound to
            // that very object, and setting CurrentCell to its first visible cell focuses it.
            DataGridView view = Show<GridControl>(form, grid).Controls.OfType<DataGridView>().ElementAt(level);
            DataGridViewRow shown = view.Rows.Cast<DataGridViewRow>().Single(r => r.DataBoundItem == row);
            view.CurrentCell = shown.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        [Fact]
        public void NewConfigurationFileIsSeeded()
        {
            Run(form =>
            {
                // A new file is seeded with five status codes, a station for this machine and one
                // mail settings record.
                Assert.Equal(5, Get<XPCollection>(form, "xpcStatus").Count);
            });
            using (var session = new Session { ConnectionString = Connection(File) })
            {
                var codes = new XPCollection<StatusCode>(session).Select(c => c.Code).ToList();
                Assert.Equal(new[] { 0x400000, 16, 0x400010, 0x420000, 0x020000 }, codes);
                var station = session.FindObject<UnattendedStation>(new BinaryOperator("Name", Environment.MachineName));
                Assert.Equal("127.0.0.1", station.Host);
                Assert.Equal(8183, station.Port);
                Assert.Equal("Sample Start", station.StartSeqeunce.Name);
                Assert.Single(new XPCollection<MailSettings>(session));
            }
        }

        [Fact]
        public void CloneGivesTheCopyItsOwnStepsAndItems()
        {
            Run(form =>
            {
                Session session = Get<Session>(form, "session1");
                var source = new UnattendedSequence(session) { Name = "Inbound" };
                var step = new SequenceStep(session) { StepNumber = 1, Prompt = "Product?" };
                source.Steps.Add(step);
                step.Items.Add(new StepItem(session) { Caption = "Sand", Entry = "S" });
                source.Save();
                var sequences = Get<XPCollection>(form, "xpcSequences");
                sequences.Reload();
                Focus(form, "gridControl3", source);

                // Answer is armed before the press, since Clone's question blocks the press until
                // it is answered.
                Answer("Yes");
                Press(form, "controlNavigator3", "Clone");

                // The copy is told apart from the source as the other sequence with one step.
                var copy = sequences.Cast<UnattendedSequence>().Single(s => s != source && s.Steps.Count == 1);
                Assert.NotSame(step, copy.Steps[0]);
                Assert.Equal("Product?", copy.Steps[0].Prompt);
                Assert.Equal("Sand", copy.Steps[0].Items.Cast<StepItem>().Single().Caption);
            });
            using (var session = new Session { ConnectionString = Connection(File) })
            {
                var steps = new XPCollection<SequenceStep>(session).ToList();
                // The source step and its copy are two rows, each with its own item, so the copy
                // shares none of the source's steps.
                Assert.Equal(2, steps.Count);
                Assert.All(steps, step => Assert.Single(step.Items));
            }
        }

        // Points the Cloud setting at a new file of this machine and gives its path.
        static string NewCloud()
        {
            string cloud = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".vdb4");
            // Manager's generated Settings class is reached by reflection through its static
            // Default property, and Cloud is set through its indexer.
            var settings = (System.Configuration.SettingsBase)typeof(MainForm).Assembly.GetType("Manager.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["Cloud"] = Connection(cloud);
            return cloud;
        }

        [Fact]
        public void DatabaseIsCopiedDownFromTheCloudAndBackUp()
        {
            string cloud = NewCloud();
            Run(form =>
            {
                Session session = Get<Session>(form, "session1");
                // The objects below are made after switching to the cloud database, and the checks
                // further down find them in the local file only after Download.
                Menu(form, "Database", "Cloud database");
                var site = new Database(session) { Name = "Site", Provider = "VistaDB5" };
                site.Save();
                new UnattendedTable(session) { Database = site, Table = "Site Truck", TableName = "Truck" }.Save();
                var inbound = new UnattendedSequence(session) { Name = "Site Inbound" };
                inbound.Steps.Add(new SequenceStep(session) { StepNumber = 1, Prompt = "Truck?" });
                inbound.Steps.Add(new SequenceStep(session) { StepNumber = 2, Prompt = "Product?" });
                inbound.Save();
                Get<XPCollection>(form, "xpcConnection").Reload();
                Focus(form, "gridControl5", site);

                // Two boxes are answered in turn, the first with Yes and the next with OK.
                Answer("Yes", "OK");
                Press(form, "controlNavigator6", "Download");

                using (var local = new Session { ConnectionString = Connection(File) })
                {
                    Assert.Equal("VistaDB5", local.FindObject<Database>(new BinaryOperator("Name", "Site")).Provider);
                    Assert.Equal("Truck", local.FindObject<UnattendedTable>(new BinaryOperator("Table", "Site Truck")).TableName);
                    Assert.Equal(2, local.FindObject<UnattendedSequence>(new BinaryOperator("Name", "Site Inbound")).Steps.Count);
                }
            });
            // keep leaves the downloaded file in place; one step of the local copy is edited and
            // the other removed before Upload.
            Run(form =>
            {
                Session session = Get<Session>(form, "session1");
                var copy = session.FindObject<UnattendedSequence>(new BinaryOperator("Name", "Site Inbound"));
                copy.Steps[0].Prompt = "Truck number?";
                SequenceStep dropped = copy.Steps[1];
                copy.Steps.Remove(dropped);
                dropped.Delete();
                copy.Save();
                Get<XPCollection>(form, "xpcConnection").Reload();
                Focus(form, "gridControl5", session.FindObject<Database>(new BinaryOperator("Name", "Site")));

                Answer("Yes", "OK");
                Press(form, "controlNavigator6", "Upload");

                using (var up = new Session { ConnectionString = Connection(cloud) })
                {
                    var steps = up.FindObject<UnattendedSequence>(new BinaryOperator("Name", "Site Inbound")).Steps;
                    Assert.Equal("Truck number?", steps.Cast<SequenceStep>().Single().Prompt);
                }
                // The local copy still holds its single step after the upload.
                Assert.Single(copy.Steps);
            }, keep: true);
        }

        [Fact]
        public void UploadThenDownloadLeavesEachSequenceItsOwnSteps()
        {
            string cloud = NewCloud();
            // Each sequence's steps: number, field, prompt type and the names of the rows they point at.
            Func<IEnumerable<UnattendedSequence>, string[]> steps = sequences => sequences.SelectMany(s => s.Steps.Select(t => string.Join(" ", s.Name, t.StepNumber,
                t.FieldName, t.PromptType, t.LookupTable?.Table, t.OnSuccess?.Name, t.OnFail?.Name))).OrderBy(t => t).ToArray();
            // stored reads a file through a new session; in steps, null lookups join as empty
            // parts, and the sort makes collection order not matter.
            Func<string, string[]> stored = file =>
            {
                using (var session = new Session { ConnectionString = Connection(file) })
                    return steps(new XPCollection<UnattendedSequence>(session));
            };
            string[] expected = null;
            Run(form =>
            {
                Session session = Get<Session>(form, "session1");
                var site = new Database(session) { Name = "Site", Provider = "VistaDB5" };
                site.Save();
                var truck = new UnattendedTable(session) { Database = site, Table = "Site Truck", TableName = "Truck" };
                truck.Save();
                var outbound = new UnattendedSequence(session) { Name = "Site Outbound" };
                outbound.Steps.Add(new SequenceStep(session) { StepNumber = 1, FieldName = "Gross", PromptType = PromptType.Dialog });
                outbound.Save();
                var inbound = new UnattendedSequence(session) { Name = "Site Inbound" };
                inbound.Steps.Add(new SequenceStep(session) { StepNumber = 1, FieldName = "Truck", PromptType = PromptType.List, LookupTable = truck, OnSuccess = outbound, OnFail = inbound });
                inbound.Steps.Add(new SequenceStep(session) { StepNumber = 2, FieldName = "Product", PromptType = PromptType.AlphaKeyboard });
                inbound.Save();
                // The expected lines are read from the local file before anything is uploaded.
                expected = stored(File);
                Get<XPCollection>(form, "xpcConnection").Reload();
                Focus(form, "gridControl5", site);
                Answer("Yes", "OK");
                Press(form, "controlNavigator6", "Upload");

                // Round trip: the Site data is uploaded, downloaded back from the cloud side, and
                // the local side is read again.
                Menu(form, "Database", "Cloud database");
                Focus(form, "gridControl5", session.FindObject<Database>(new BinaryOperator("Name", "Site")));
                Answer("Yes", "OK");
                Press(form, "controlNavigator6", "Download");

                // Back on the local file, the sequences are looked through (each row left saves it) and their steps read.
                Menu(form, "Database", "Local database");
                var sequences = Get<XPCollection>(form, "xpcSequences").Cast<UnattendedSequence>().ToList();
                sequences.ForEach(s => Focus(form, "gridControl3", s));
                Assert.Equal(expected, steps(sequences));
            });
            // The cross references (LookupTable, OnSuccess and OnFail) come back in both files
            // pointing at rows with the same names.
            Assert.Equal(expected, stored(File));
            Assert.Equal(expected, stored(cloud));
        }

        [Fact]
        public void PrintFormatIsImportedDesignedAndExported()
        {
            string imported = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".repx");
            string exported = Path.Combine(Path.GetTempPath(), "Ticket.repx");
            // The exported file is deleted first, so the last assert can pass only if Export wrote
            // it; File.Delete gives no error when the file is missing.
            System.IO.File.WriteAllText(imported, "imported layout");
            System.IO.File.Delete(exported);
            Run(form =>
            {
                var format = new PrintFormat(Get<Session>(form, "session1")) { Name = "Ticket" };
                format.Save();
                Get<XPCollection>(form, "xpcFormats").Reload();
                Focus(form, "gridControl7", format);

                // Choose is armed before Import, whose file dialog blocks the press.
                Choose(imported);
                Press(form, "controlNavigator7", "Import");
                Assert.Equal("imported layout", format.Report);

                // Half a second after Design opens the report designer, the one text box in its
                // active design panel gets the new layout and the designer is closed, which lets
                // the press return.
                var timer = new Timer { Interval = 500 };
                timer.Tick += (s, e) =>
                {
                    timer.Dispose();
                    Form designer = Application.OpenForms.OfType<ReportDesigner>().Single();
                    designer.Controls.OfType<XRDesignMdiController>().Single().ActiveDesignPanel.Controls.OfType<TextBox>().Single().Text = "designed layout";
                    designer.Close();
                };
                timer.Start();
                Press(form, "controlNavigator7", "Design");
                Assert.Equal("designed layout", format.Report);

                Choose(exported);
                Press(form, "controlNavigator7", "Export");
            });
            Assert.Equal("designed layout", System.IO.File.ReadAllText(exported));
        }

        [Fact]
        public void ClearingTheEventLogDeletesTheEvents()
        {
            Run(form =>
            {
                Session session = Get<Session>(form, "session1");
                new ScaleEvent(session) { Time = DateTime.Now, Message = "Scale offline" }.Save();
                new ScaleEvent(session) { Time = DateTime.Now, Message = "Scale online" }.Save();
                var events = Get<XPCollection>(form, "xpcEvents");
                // Reload brings the two events saved through the session into the collection.
                Press(form, "controlNavigator4", "Reload");
                Assert.Equal(2, events.Count);

                Answer("Yes", "OK");
                Press(form, "controlNavigator4", "Clear all");
                Assert.Empty(events);
            });
            using (var session = new Session { ConnectionString = Connection(File) })
                Assert.Empty(new XPCollection<ScaleEvent>(session));
        }

        [Fact]
        public void PackingShrinksTheFileAndKeepsTheConfiguration()
        {
            Run(form =>
            {
                // 1 << 20 is 1,048,576 characters; saving that and then shrinking the report to
                // "small" gives Pack space to reclaim.
                var format = new PrintFormat(Get<Session>(form, "session1")) { Name = "Ticket", Report = new string('x', 1 << 20) };
                format.Save();
                format.Report = "small";
                format.Save();
                long before = new FileInfo(File).Length;

                Answer("Yes");
                Menu(form, "Database", "Pack database");

                // Packing must bring the file under half its earlier size, and the format must
                // still read "small".
                Assert.True(new FileInfo(File).Length < before / 2);
                var formats = Get<XPCollection>(form, "xpcFormats");
                Assert.Equal("small", formats.Cast<PrintFormat>().Single().Report);
            });
        }
    }
}
