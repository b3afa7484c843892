/*
 * Each test runs a blocking dialog through UiThread.Run and queues the input that answers it
 * before the dialog is shown. TypeWhenShown sends keys after 500 ms and ClickWhenShown clicks
 * screen points after 1000 ms, both from timers that fire inside the dialog's own message loop.
 * The static Show, Get or Choose call returns once that input closes the dialog, and the test then
 * checks its result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SeltaTro.Controls;
using SeltaTro.Forms;
using Xunit;

namespace SeltaTro.Tests
{
    // The dialogs a terminal uses, shown under Xvfb and answered by code: keys typed as a user types them, or the countdown.
    // (Mono's SendKeys cannot send Escape, so cancelling by key is not reached here.)
    public class DialogTests
    {
        [Fact]
        public void MessageCountdownPicksTheDefaultButton()
        {
            // No input is queued, so the dialog has to close itself; the test expects NO, the
            // second caption.
            var item = UiThread.Run(() => MessageDialog.ShowMessage("Question", "Keep this ticket?", 1, 1, new[] { "YES", "NO" }));
            Assert.Equal("NO", item.Caption);
        }

        [Fact]
        public void MessageEnterPicksYes()
        {
            // The key timer starts before ShowMessage because that call blocks until the dialog
            // closes; Enter is expected to pick YES even though YES is listed second.
            var item = UiThread.Run(() => { UiThread.TypeWhenShown("{ENTER}"); return MessageDialog.ShowMessage("Question", "Print a ticket?", "NO", "YES"); });
            Assert.Equal("YES", item.Caption);
        }

        [Fact]
        public void KeyboardDialogReturnsWhatWasTouchedOrTyped()
        {
            string text = "";
            int number = 0;
            UiThread.Run(() =>
            {
                // The alpha keypad opens in Shift mode: T, R, K on its top and third rows, then ENTER.
                UiThread.ClickWhenShown(() =>
                {
                    var pad = Application.OpenForms.OfType<KeyboardDialog>().Single().Controls.Find("gradientPanel2", true).Single().Controls.OfType<CustomKeyboard>().Single();
                    // Maps a row and column to the centre of that key's cell in screen
                    // coordinates, x = (2·column+1)·Width/(2·Columns); on a 600-pixel pad with 10
                    // columns, column 4 gives 9·600/20 = 270, the middle of the fifth key.
                    Func<int, int, Point> key = (row, column) => pad.PointToScreen(new Point((2 * column + 1) * pad.Width / (2 * pad.Columns), (2 * row + 1) * pad.Height / (2 * pad.Rows)));
                    return new[] { key(0, 4), key(0, 3), key(1, 7), key(3, 9) };
                });
                return KeyboardDialog.GetStringValue("Truck", ref text);
            });
            UiThread.Run(() => { UiThread.TypeWhenShown("1250{ENTER}"); return KeyboardDialog.GetIntegerValue("Tare", ref number); });
            Assert.Equal("TRK", text);
            Assert.Equal(1250, number);
        }

        [Fact]
        public void PasswordDialogReturnsTheEntry()
        {
            var entered = UiThread.Run(() => { UiThread.TypeWhenShown("4321{ENTER}"); return PasswordDialog.GetPassword(); });
            Assert.Equal("4321", entered);
        }
    
        [Fact]
        public void SelectionDialogNarrowsToTheTypedPrefixAndReturnsThePick()
        {
            var picked = UiThread.Run(() =>
            {
                // The keys go at 500 ms and the click at 1000 ms, so the prefix has already
                // narrowed the list when the bar is touched.
                UiThread.TypeWhenShown("Ba");
                UiThread.ClickWhenShown(() =>
                {
                    var bar = Application.OpenForms.OfType<SelectionDialog>().Single().Controls.Find("buttonBar1", true).Single();
                    // This point is a quarter of the way across the bar at half its height, where
                    // the test expects Banana, the only choice left after the prefix.
                    return new[] { bar.PointToScreen(new Point(bar.Width / 4, bar.Height / 2)) };
                });
                return SelectionDialog.Choose(new List<string> { "Apple", "Banana", "Cherry" }, "Product", false);
            });
            Assert.Equal("Banana", picked);
        }

        [Fact]
        public void AGallerysSelectedItemIsNotReportedByATouchElsewhere()
        {
            var clicked = new List<string>();
            GalleryItem selected = null;
            UiThread.Run(() =>
            {
                using (var form = new Form { Width = 400, Height = 300 })
                {
                    var gallery = new GalleryControl { Dock = DockStyle.Fill, Columns = 2, Rows = 2 };
                    form.Controls.Add(gallery);
                    selected = gallery.AddItem("A", -1, "A");
                    gallery.AddItem("B", -1, "B");
                    // The handler is attached after A is selected, so clicked holds only what the
                    // two touches report.
                    gallery.SelectItem(selected);
                    gallery.ItemClicked += (sender, item) => clicked.Add(item.Caption);
                    // An empty cell, then B.
                    UiThread.ClickWhenShown(() => new[] { gallery.PointToScreen(new Point(3 * gallery.Width / 4, 3 * gallery.Height / 4)), gallery.PointToScreen(new Point(3 * gallery.Width / 4, gallery.Height / 4)) });
                    // Nothing in the form ends ShowDialog, so this closes it after the clicks have
                    // run; without it, Run would time out after 20 seconds.
                    UiThread.After(3500, form.Close);
                    return form.ShowDialog();
                }
            });
            Assert.Equal(new[] { "B" }, clicked);
            // A must still be down after both touches.
            Assert.True(selected.IsDown);
        }
    }
}
