/*
 * Drives the unattended terminal end to end through its SOAP server, its shown form and real
 * pointer and keyboard input. The fixture starts the terminal's Controller and a station-side
 * server, shows the form, and creates client proxies that call the terminal the way a station
 * would. Each test sets a screen through the station proxy and works out screen points on the UI
 * thread. It then hands those points to xdotool and pumps the form's messages until the station's
 * reply shows up in Traced. All tests of the class share one fixture, so each test first sets the
 * mode or items its own step needs.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;
using SeltaTro.Controls;
using SeltaTro.Forms;
using SeltaTro.Utility;
using SolleNia;
using Xunit;

namespace SeltaTro.Tests
{
    // The terminal served by Controller on a loopback port, driven by a station-side proxy; its
    // answers go to the Unattended ScaleService served on another loopback port, which traces each.
    public sealed class TerminalFixture : IDisposable
    {
        /// <summary>
        /// Listener fills this from every Trace.WriteLine in the process, on any thread, so it is a
        /// concurrent queue; Touch empties it before each action so only the current step's answer
        /// can match.
        /// </summary>
        public readonly ConcurrentQueue<string> Traced = new ConcurrentQueue<string>();
        public readonly IUnattendedService Station;
        public readonly SELTATRO.IScaleService IO;
        public readonly UnattendedForm Form;
        readonly IpHttpServerChannel server;
        readonly Listener listener;

        /// <summary>
        /// Write is ignored, so only whole lines written with WriteLine reach Traced.
        /// </summary>
        sealed class Listener : TraceListener
        {
            readonly ConcurrentQueue<string> lines;
            public Listener(ConcurrentQueue<string> lines) { this.lines = lines; }
            public override void Write(string message) { }
            public override void WriteLine(string message) { lines.Enqueue(message); }
        }

        public TerminalFixture()
        {
            // Each fixture gets its own uniquely named settings file in the temp folder.
            LocalSettings.FileName = Path.Combine(Path.GetTempPath(), "terminal-" + Guid.NewGuid() + ".config");
            // The listener is added before either server starts, so no trace line from a step can
            // come before it.
            Trace.Listeners.Add(listener = new Listener(Traced));
            int stationPort = CameraMonitorTests.FreePort();
            server = new IpHttpServerChannel { Port = stationPort };
            // SOAP is dispatched under the "soap" path, the same path the client channel below
            // uses for the Controller's server.
            server.Dispatchers.Add("soap", new SoapMessage());
            server.Active = true;
            Controller.Port = CameraMonitorTests.FreePort();
            Controller.StartServer();
            // The form is created and shown on the thread UiThread.Run uses, and it is set as
            // Controller.MainForm before any station call is made.
            Form = UiThread.Run(() =>
            {
                var form = new UnattendedForm { Host = "127.0.0.1", Port = stationPort };
                form.Show();
                Controller.MainForm = form;
                return form;
            });
            // Both proxies share this one channel, and both target the Controller's server, not
            // the station server.
            var channel = new IpHttpClientChannel { TargetUrl = "http://127.0.0.1:" + Controller.Port + "/soap" };
            Station = CoUnattendedService.Create(new SoapMessage(), channel);
            IO = SELTATRO.CoScaleService.Create(new SoapMessage(), channel);
            // "Station 1" is the name that begins every answer line the tests expect.
            Station.ConfigureClient("127.0.0.1", stationPort, "Station 1");
        }

        /// <summary>
        /// Builds a Caption column and a value column named valueMember, and sets each row's value
        /// to its caption upper-cased, e.g. "Outbound" gives "OUTBOUND", which is why expected
        /// answers are upper-case; the schema is written with the XML so the receiver can rebuild
        /// the columns.
        /// </summary>
        public static Binary Table(string valueMember, params string[] captions)
        {
            var table = new DataTable("Items");
            table.Columns.Add("Caption");
            table.Columns.Add(valueMember);
            foreach (var caption in captions)
                table.Rows.Add(caption, caption.ToUpper());
            var data = new Binary();
            table.WriteXml(data, XmlWriteMode.WriteSchema);
            return data;
        }

        // Keeps the terminal's window running until done() holds or ten seconds pass.
        public bool Pump(Func<bool> done)
        {
            return UiThread.Run(() =>
            {
                // The loop runs on the UI thread itself, so DoEvents processes the form's pending
                // messages; the 20 ms sleep keeps it from spinning, and done() is checked once
                // more after the deadline so a late success still counts.
                var end = DateTime.Now.AddSeconds(10);
                while (!done() && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                return done();
            });
        }

        // Touches the screen as xdotool does it ("mousemove x y click 1 ..."), the points taken on
        // the terminal's thread once the screen shows; then runs it until the station traced the answer.
        public bool Touch(string answer, Func<Control> screen, Func<Control, string> actions)
        {
            // The result is ignored, so a screen that never appears only shows up as the answer
            // never being traced.
            Pump(() => Form.Controls.Count > 0 && Form.Controls[0] == screen());
            string line;
            while (Traced.TryDequeue(out line)) { }
            // actions runs on the UI thread because PointToScreen and reads of control sizes must
            // happen there.
            var command = UiThread.Run(() => actions(screen()));
            // xdotool is started and not waited for; the Pump below waits for its effect instead.
            Process.Start(new ProcessStartInfo("xdotool", command) { UseShellExecute = false });
            // && binds tighter than ||, so a line matches if it equals answer, or if answer ends
            // in "*" and the line starts with answer minus that star, e.g. "Save *" matches any
            // line starting with "Save ".
            return Pump(() => Traced.Any(l => l == answer || answer.EndsWith("*") && l.StartsWith(answer.TrimEnd('*'))));
        }

        /// <summary>
        /// Returns only a mousemove with a trailing space, so callers append the click or button
        /// action.
        /// </summary>
        public static string At(Control control, int x, int y)
        {
            var p = control.PointToScreen(new Point(x, y));
            return string.Format("mousemove {0} {1} ", p.X, p.Y);
        }

        /// <summary>
        /// Single throws when the form holds no control of type T, or more than one.
        /// </summary>
        public T Screen<T>() where T : Control { return Form.Controls.OfType<T>().Single(); }

        public void Dispose()
        {
            Controller.StopServer();
            server.Active = false;
            Trace.Listeners.Remove(listener);
            UiThread.Run(() => { Controller.MainForm = null; Form.Dispose(); return 0; });
        }
    }

    public class TerminalTests : IClassFixture<TerminalFixture>
    {
        readonly TerminalFixture terminal;

        public TerminalTests(TerminalFixture terminal) { this.terminal = terminal; }

        /// <summary>
        /// Searches all nested controls by name; First throws if none is found.
        /// </summary>
        static Control Find(Control screen, string name) { return screen.Controls.Find(name, true).First(); }

        // The centre of cell (column, row) of a control laid out in a grid.
        static string Cell(Control grid, int columns, int rows, int column, int row)
        {
            // Integer arithmetic: for a grid 200 wide with 2 columns, column 1 gives 3*200/4 =
            // 150; the 0.3 s sleep separates consecutive touches.
            return TerminalFixture.At(grid, (2 * column + 1) * grid.Width / (2 * columns), (2 * row + 1) * grid.Height / (2 * rows)) + "click 1 sleep 0.3 ";
        }

        [Fact]
        public void MenuItemTouchedCompletesTheStep()
        {
            terminal.Station.SetMode(1);
            terminal.Station.AddItems("Caption", "Value", TerminalFixture.Table("Value", "Inbound", "Outbound"));
            // Touches the right-hand tile of a two-wide, one-high grid, which holds "Outbound".
            Assert.True(terminal.Touch("Station 1: OUTBOUND", () => terminal.Screen<ucMain>(), s => Cell(Find(s, "galleryControl1"), 2, 1, 1, 0)));
        }

        [Fact]
        public void KeyboardEntryIsSentOnEnter()
        {
            terminal.Station.SetMode(3);
            terminal.Station.SetCaption("TARE");
            terminal.Station.SetEntry("12");
            Assert.True(terminal.Touch("Station 1: 125", () => terminal.Screen<ucKeyboard>(), s =>
            {
                var keys = Find(s, "customKeyboard1");
                // Two touches on a 5-by-4 key grid, at column 1 row 1 and then column 3 row 2; the
                // test expects the preset entry "12" to arrive as "125".
                return Cell(keys, 5, 4, 1, 1) + Cell(keys, 5, 4, 3, 2);
            }));
        }

        [Fact]
        public void GalleryPickCompletesTheStep()
        {
            terminal.Station.SetMode(4);
            terminal.Station.SetCaption("PRODUCT");
            // Clears items that earlier tests left on the shared terminal.
            terminal.Station.ClearItems();
            terminal.Station.AddItems("Caption", "Entry", TerminalFixture.Table("Entry", "Sand", "Gravel", "Stone", "Asphalt"));
            // In a 3-by-2 grid, column 0 of row 1 is the fourth tile when tiles fill row by row,
            // which matches the fourth caption, Asphalt.
            Assert.True(terminal.Touch("Station 1: ASPHALT", () => terminal.Screen<ucGallery>(), s => Cell(Find(s, "galleryControl1"), 3, 2, 0, 1)));
        }

        [Fact]
        public void ListPickIsSentOnOk()
        {
            terminal.Station.SetMode(5);
            terminal.Station.SetCaption("CUSTOMER");
            terminal.Station.AddItems("Caption", "Entry", TerminalFixture.Table("Entry", "Carter", "Acme", "Baker"));
            Assert.True(terminal.Touch("Station 1: BAKER", () => terminal.Screen<ucList>(), s =>
            {
                var list = (ListBox)Find(s, "ListBox");
                var second = list.GetItemRectangle(1);
                // Touches 10 pixels into the item at index 1, at half its height, then the left
                // half of the two-part button bar.
                return TerminalFixture.At(list, second.X + 10, second.Y + second.Height / 2) + "click 1 sleep 0.3 " + Cell(Find(s, "ButtonBar"), 2, 1, 0, 0);
            }));
        }

        [Fact]
        public void MessageAnswerCompletesTheStep()
        {
            terminal.Station.ShowMessage("NOTICE", "Drive onto the scale.");
            terminal.Station.AddItems("Caption", "Entry", TerminalFixture.Table("Entry", "Ok", "Cancel"));
            Assert.True(terminal.Touch("Station 1: CANCEL", () => terminal.Screen<ucMessageBox>(), s => Cell(Find(s, "buttonBar1"), 2, 1, 1, 0)));
        }

        [Fact]
        public void ConfirmationOkConfirms()
        {
            var entries = new DataTable("Entries");
            entries.Columns.Add("Caption");
            entries.Columns.Add("Entry");
            entries.Rows.Add("Truck", "T-12");
            var data = new Binary();
            entries.WriteXml(data, XmlWriteMode.WriteSchema);
            terminal.Station.ConfirmEntries(data);
            Assert.True(terminal.Touch("Confirm Station 1", () => terminal.Screen<ucConfirmation>(), s =>
            {
                // The confirmation list shows each row as "Caption: Entry".
                Assert.Equal("Truck: T-12", ((ListBox)Find(s, "ListBox")).Items[0]);
                return Cell(Find(s, "ButtonBar"), 2, 1, 0, 0);
            }));
        }

        [Fact]
        public void IdleShowsTheStationsCaption()
        {
            terminal.Station.SetMode(8);
            terminal.Station.SetCaption("CLOSED");
            // No touch is needed; the test only pumps until the idle screen shows the caption,
            // then reads the mode back through the proxy.
            Assert.True(terminal.Pump(() => terminal.Form.Controls[0] is ucIdle && terminal.Screen<ucIdle>().Caption == "CLOSED"));
            Assert.Equal(8, terminal.Station.GetMode());
        }

        [Fact]
        public void CardSwipeSendsTheTracks()
        {
            terminal.Station.SetMode(9);
            // The text is typed as keyboard input followed by Return; the expected line gives the
            // character count read for each of the three tracks.
            Assert.True(terminal.Touch("Station 1: Track 1 13 chars, Track 2 9 chars, Track 3 0 chars", () => terminal.Screen<ucCreditCard>(),
                s => "type --args 1 %B4111^AB^2612?;4111=2612? key Return"));
        }

        [Fact]
        public void SignatureIsSavedWhenComplete()
        {
            terminal.Station.SetMode(10);
            Assert.True(terminal.Touch("Save *", () => terminal.Screen<ucSignature>(), s =>
            {
                var pad = Find(s, "drawingPanel1");
                var done = Find(s, "button1");
                // One drag stroke: button down at the first point, through two more points, button
                // up, then a one-second pause before touching the centre of button1.
                return TerminalFixture.At(pad, 20, 20) + "mousedown 1 " + TerminalFixture.At(pad, 120, 80) + TerminalFixture.At(pad, 220, 30) + "mouseup 1 sleep 1 "
                    + TerminalFixture.At(done, done.Width / 2, done.Height / 2) + "click 1";
            }));
        }

        [Fact]
        public void ScalesStartCompletesTheStep()
        {
            terminal.Station.SetMode(11);
            // The expected line ends after "Station 1: ", so this step's answer carries an empty
            // value.
            Assert.True(terminal.Touch("Station 1: ", () => terminal.Screen<ucScales>(), s => TerminalFixture.At(Find(s, "btnStart"), 50, 20) + "click 1"));
        }

        [Fact]
        public void StationReadsInputsAndSetsOutputsOfTheTerminal()
        {
            // The input is set on the local board and read back through the remote proxy; the
            // output goes the other way.
            IOBoard.Board.SetInput("3", true);
            Assert.True(terminal.IO.ReadInput("3"));
            Assert.False(terminal.IO.ReadInput("4"));
            terminal.IO.SetOutput("2", true);
            Assert.True(IOBoard.Board.ReadOutput("2"));
            Assert.True(terminal.IO.Ping());
        }

        [Fact]
        public void ScaleCallsAnswerFromTheScaleManagersScales()
        {
            using (var manager = new ScaleServerService.ScaleManager())
            {
                manager.Scales.Add(new ScaleServerService.Scale { ScaleName = "A", Units = "kg" });
                Assert.Equal(new[] { "A" }, terminal.IO.GetScaleNames());
                Assert.Equal("kg", terminal.IO.GetUnits("A"));
                terminal.IO.SetTare("A", 20);
                // With nothing weighed on the new scale, a tare of 20 yields a net of -20.
                Assert.Equal(-20, terminal.IO.GetNet("A"));
                // An unknown scale name makes the remote call throw, and its message names the
                // scale.
                Assert.Contains("Unknown scale 'B'", Assert.ThrowsAny<Exception>(() => terminal.IO.GetGross("B")).Message);
                Assert.False(manager.IsValidScale("B"));
            }
        }

        [Fact]
        public void TechnicianMenuOpensBehindItsPasswordWithTheScalePanel()
        {
            terminal.Station.SetMode(1);
            terminal.Pump(() => terminal.Form.Controls[0] is ucMain);
            bool listed = false;
            int shown = 0;
            // A Windows Forms timer ticks on the UI thread only while messages are processed,
            // which Pump does below.
            var poll = new System.Windows.Forms.Timer { Interval = 200 };
            poll.Tick += (s, e) =>
            {
                var password = Application.OpenForms.OfType<PasswordDialog>().FirstOrDefault();
                // Touches 2, 8, 3, 5 and ENTER once the password dialog has shown for half a second.
                if (password != null && ++shown == 3)
                {
                    var pad = (CustomKeyboard)Find(password, "customKeyboard1");
                    // key takes (row, column) and swaps them into Cell's (column, row) order,
                    // using the pad's own grid size.
                    Func<int, int, string> key = (row, column) => Cell(pad, pad.Columns, pad.Rows, column, row);
                    Process.Start(new ProcessStartInfo("xdotool", key(0, 2) + key(2, 2) + key(0, 3) + key(1, 2) + key(3, 4)) { UseShellExecute = false });
                }
                var admin = Application.OpenForms.OfType<AdminDialog>().FirstOrDefault();
                if (admin != null)
                {
                    var tiles = ((GalleryControl)Find(admin, "galleryControl1")).Items;
                    // listed becomes true only if exactly one tile is an AdminPageItem whose
                    // PageType is ScaleViewerSettings.
                    listed = tiles.Count(t => t.Value is AdminPageItem && ((AdminPageItem)t.Value).PageType == typeof(SolleNia.Admin.ScaleViewerSettings)) == 1;
                    poll.Stop();
                    admin.Close();
                }
            };
            UiThread.Run(() => { poll.Start(); return 0; });
            var hold = UiThread.Run(() =>
            {
                var logo = Find(terminal.Screen<ucMain>(), "logoButton1");
                // Holds the button down on the logo for five seconds before releasing it.
                return TerminalFixture.At(logo, logo.Width / 2, logo.Height / 2) + "mousedown 1 sleep 5 mouseup 1";
            });
            Process.Start(new ProcessStartInfo("xdotool", hold) { UseShellExecute = false });
            try
            {
                Assert.True(terminal.Pump(() => listed));
            }
            finally
            {
                // The timer is stopped even when the assertion fails, so it keeps no hold on
                // dialogs during later tests.
                UiThread.Run(() => { poll.Stop(); return 0; });
            }
        }
    }
}
