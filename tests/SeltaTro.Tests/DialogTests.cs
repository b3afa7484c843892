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
            var item = UiThread.Run(() => MessageDialog.ShowMessage("Question", "Keep this ticket?", 1, 1, new[] { "YES", "NO" }));
            Assert.Equal("NO", item.Caption);
        }

        [Fact]
        public void MessageEnterPicksYes()
        {
            var item = UiThread.Run(() => { UiThread.TypeWhenShown("{ENTER}"); return MessageDialog.ShowMessage("Question", "Print a ticket?", "NO", "YES"); });
            Assert.Equal("YES", item.Caption);
        }

        [Fact]
        public void KeyboardDialogReturnsWhatWasTyped()
        {
            string text = "";
            int number = 0;
            UiThread.Run(() => { UiThread.TypeWhenShown("TRUCK 7{ENTER}"); return KeyboardDialog.GetStringValue("Truck", ref text); });
            UiThread.Run(() => { UiThread.TypeWhenShown("1250{ENTER}"); return KeyboardDialog.GetIntegerValue("Tare", ref number); });
            Assert.Equal("TRUCK 7", text);
            Assert.Equal(1250, number);
        }

        [Fact]
        public void PasswordDialogReturnsTheEntry()
        {
            var entered = UiThread.Run(() => { UiThread.TypeWhenShown("4321{ENTER}"); return PasswordDialog.GetPassword(); });
            Assert.Equal("4321", entered);
        }
    }
}
