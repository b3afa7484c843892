/*
 * Runs a full-screen station form that stacks one docked screen control per operating mode and
 * shows the one that matches Mode by bringing it to the front. The constructor builds every screen
 * at once through tmrStart_Tick; Start then starts the scales and main screen features and opens a
 * SOAP channel to Host:Port. Each station action (card scan, card swipe, signature, completed
 * step, reset, confirmation) takes the same path: Ping reconnects if needed, the matching
 * IScaleService call is made with Station, and Disconnect drops the channel afterwards, so the
 * next action reconnects through Ping. Public methods that touch screens re-post themselves to the
 * UI thread with BeginInvoke. The Processing flag turns away a send that arrives while another is
 * running.
 */
using SeltaTro.Utility;
using RemObjects.SDK;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Unattended;

namespace SolleNia
{
    public partial class UnattendedForm : Form
    {
        /// <summary>
        /// Every value except Undefined and MainMenu has its own case in UpdateDisplay. MainMenu
        /// falls into that switch's default branch, which shows Main. Undefined is the starting
        /// value of _Mode and changes no screen.
        /// </summary>
        public enum OperatingMode
        {
            Undefined,
            MainMenu,
            AlphaKeyboard,
            NumberKeyboard,
            Gallery,
            List,
            Dialog,
            Confirmation,
            Idle,
            CreditCard,
            Signature,
            Scales
        }

        /// <summary>
        /// These delegates let AddItems, ConfirmEntries and ShowMessage pass themselves and their
        /// arguments to BeginInvoke, so they run again on the UI thread.
        /// </summary>
        private delegate void AddItemInvoker(string DisplayMember, string ValueMember, DataTable Data);

        private delegate void ConfirmDelegate(DataTable Entries);

        private delegate void MsgDelegate(string Caption, string Msg);

        /// <summary>
        /// Screen controls are created in tmrStart_Tick and docked to fill the form. All stay
        /// visible, so the one brought to the front last is the one the user sees.
        /// </summary>
        private ucMain Main;

        private ucKeyboard Keyboard;

        private ucGallery Gallery;

        private ucList PickList;

        private ucMessageBox MsgBox;

        private ucConfirmation Confirmation;

        private ucIdle Idle;

        private ucCreditCard CreditCard;

        private ucSignature Signature;

        private ucScales Scales;

        /// <summary>
        /// Connect sets the channel, the message and the service proxy together. Disconnect clears
        /// the channel and the proxy, and Connected checks only the channel.
        /// </summary>
        private RemObjects.SDK.IpHttpClientChannel lClientChannel;

        private RemObjects.SDK.SoapMessage lMessage;

        private Unattended.IScaleService lService;

        private string _Caption;

        /// <summary>
        /// The setter sends the value to the screen for the current Mode only. If Caption is set
        /// and then Mode is changed to Gallery, the text stays on the previous screen, because
        /// UpdateDisplay does not apply the caption again.
        /// </summary>
        public string Caption
        {
            get
            {
                return _Caption;
            }
            set
            {
                _Caption = value;
                UpdateCaption();
            }
        }

        /// <summary>
        /// True whenever a channel object exists, even if the host cannot be reached. Ping is the
        /// check that actually calls the service.
        /// </summary>
        public bool Connected
        {
            get
            {
                return lClientChannel != null;
            }
        }

        private string _Entry;

        /// <summary>
        /// Holds the value last passed to CompleteStep. Start and ResetStation clear it, and
        /// SetEntry copies it into the keyboard.
        /// </summary>
        public string Entry
        {
            get
            {
                return _Entry;
            }
            set
            {
                _Entry = value;
            }
        }

        /// <summary>
        /// Connect does nothing while Host is empty or Port is zero or less. In that case Ping
        /// returns false and every send shows the offline screen.
        /// </summary>
        public string Host { get; set; }

        private OperatingMode _Mode;

        /// <summary>
        /// The setter redraws only on a real change. Setting AlphaKeyboard while already in
        /// AlphaKeyboard keeps the typed text, because UpdateDisplay clears the keyboard only when
        /// the mode changes.
        /// </summary>
        public OperatingMode Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                if (_Mode != value)
                {
                    _Mode = value;
                    UpdateDisplay();
                }
            }
        }

        public int Port { get; set; }

        /// <summary>
        /// True only inside ResetStation, so the MainMenu branch of UpdateDisplay skips TriggerGate
        /// during a reset.
        /// </summary>
        private bool Resetting;

        /// <summary>
        /// Set inside the try block of each guarded send and cleared in its finally block, so a
        /// thrown exception cannot leave it set.
        /// </summary>
        private bool Processing;

        /// <summary>
        /// Passed to every service call to identify this station.
        /// </summary>
        public string Station { get; set; }

        /// <summary>
        /// Calls the start tick handler directly, so the screen fields are assigned before the
        /// constructor returns. If that handler catches an exception, some fields may still be
        /// null.
        /// </summary>
        public UnattendedForm()
        {
            InitializeComponent();
            tmrStart_Tick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Cancelling on the card screen sends the station back to the main menu and tells the
        /// service through ResetStation.
        /// </summary>
        private void CreditCard_OnCancel()
        {
            ResetStation();
        }

        /// <summary>
        /// A second call while one is running is refused with a message box. If Ping fails, no
        /// service call is made and the idle screen shows the offline text.
        /// </summary>
        public void SendCard(int SiteCode, int AccessCode)
        {
            if (Processing)
            {
                Trace.WriteLine("Oh no!");
                MessageBox.Show("Busy!");
                return;
            }
            try
            {
                Processing = true;
                Trace.WriteLine("Completing");

                if (Ping())
                {
                    Trace.WriteLine(string.Format("Site Code {0}, Access Card {1}", SiteCode, AccessCode));
                    lService.CardScanned(SiteCode, AccessCode, Station);
                }
                else
                {
                    // Mode is set before the caption so the idle screen is in front first. The
                    // caption is written to Idle directly, so the Caption property keeps its old
                    // value.
                    Mode = OperatingMode.Idle;
                    Idle.Caption = "SYSTEM OFFLINE";
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                MessageBox.Show(e.Message);
            }
            finally
            {
                Processing = false;
                // Drops the channel even after a successful call, so the next action reconnects
                // through Ping.
                Disconnect();
            }

        }

        /// <summary>
        /// Sends the tracks of a swiped card to the station. A swipe while another call runs is
        /// dropped.
        /// </summary>
        public void SendCreditCard(string Track1, string Track2, string Track3)
        {
            // Unlike SendCard, a busy form drops the swipe without a message box.
            if (Processing)
                return;
            try
            {
                Processing = true;
                if (Ping())
                    lService.CreditCard(Track1, Track2, Track3, Station);
                else
                {
                    Mode = OperatingMode.Idle;
                    Idle.Caption = "SYSTEM OFFLINE";
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                MessageBox.Show(e.Message);
            }
            finally
            {
                Processing = false;
                Disconnect();
            }
        }

        /// <summary>
        /// Copies the channel to a local and clears the fields before disposing, so Connected
        /// already reads false if Dispose throws. Exceptions are only logged.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                RemObjects.SDK.IpHttpClientChannel channel = lClientChannel;
                lClientChannel = null;
                lService = null;
                if (channel != null)
                {
                    channel.Dispose();
                }
                if (lMessage != null)
                    lMessage.Dispose();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        public void Connect()
        {
            try
            {
                if (lClientChannel == null && Port > 0 && !string.IsNullOrEmpty(Host))
                {
                    Trace.WriteLine(string.Format("Connect to {0}:{1}", Host, Port));
                    lClientChannel = new RemObjects.SDK.IpHttpClientChannel();
                    lMessage = new RemObjects.SDK.SoapMessage();

                    lClientChannel.TargetUrl = string.Format("http://{0}:{1}/soap", Host, Port);
                    lService = Unattended.CoScaleService.Create(lMessage, lClientChannel);
                    Trace.WriteLine("Connected");
                    EnableIdle();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// When called off the UI thread, it re-posts itself, so Mode is read again when the UI
        /// thread runs it. Keyboard modes clear the entry and pick the layout before focusing the
        /// editor. The Signature screen is cleared and the card screen gets a fixed prompt each
        /// time they are shown. Exceptions are logged and not rethrown.
        /// </summary>
        private void UpdateDisplay()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateDisplay));
                return;
            }
            try
            {
                Trace.WriteLine(string.Format("Setting Mode {0}", Mode));
                switch (Mode)
                {
                    case OperatingMode.List:
                        PickList.BringToFront();
                        break;
                    case OperatingMode.Gallery:
                        Gallery.BringToFront();
                        break;
                    case OperatingMode.AlphaKeyboard:
                        Keyboard.Entry = string.Empty;
                        Keyboard.Mode = ucKeyboard.KeyboardMode.Qwerty;
                        Keyboard.BringToFront();
                        Keyboard.FocusEditor();
                        break;
                    case OperatingMode.NumberKeyboard:
                        Keyboard.Entry = string.Empty;
                        Keyboard.Mode = ucKeyboard.KeyboardMode.Numeric;
                        Keyboard.BringToFront();
                        Keyboard.FocusEditor();
                        break;
                    case OperatingMode.Dialog:
                        MsgBox.BringToFront();
                        break;
                    case OperatingMode.Confirmation:
                        Confirmation.BringToFront();
                        break;
                    case OperatingMode.Idle:
                        Idle.BringToFront();
                        break;
                    case OperatingMode.CreditCard:
                        CreditCard.Caption = "INSERT CREDIT CARD.";
                        CreditCard.BringToFront();
                        break;
                    case OperatingMode.Signature:
                        Signature.Clear();
                        Signature.BringToFront();
                        break;
                    case OperatingMode.Scales:
                        Scales.BringToFront();
                        break;
                    // Leaves whichever screen is already in front.
                    case OperatingMode.Undefined:
                        break;
                    // MainMenu reaches this branch. It resets the main screen's light and, outside
                    // a reset, calls TriggerGate.
                    default:
                        Main.BringToFront();
                        Main.ResetLight();
                        if (!Resetting)
                            TriggerGate();
                        break;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        private void TriggerGate()
        {
        }

        /// <summary>
        /// Disables itself on its first tick, so each time it is enabled it fires once, 5000 ms
        /// later.
        /// </summary>
        private void timerGate_Tick(object sender, EventArgs e)
        {
            try
            {
                timerGate.Enabled = false;
            }
            catch (Exception err)
            {
                Trace.WriteLine(err.ToString());
            }
        }

        /// <summary>
        /// The int is cast straight to KeyboardMode. C# does not check enum casts, so the caller
        /// must pass a value that exists in that enum.
        /// </summary>
        public void SelectKeyboard(int Mode)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int>(SelectKeyboard), Mode);
                return;
            }
            Keyboard.Mode = (ucKeyboard.KeyboardMode)Mode;
        }

        /// <summary>
        /// Re-posts itself to the UI thread and passes the file name to the keyboard control.
        /// </summary>
        public void LoadCustomKeyboard(string Filename)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(LoadCustomKeyboard), Filename);
                return;
            }
            Keyboard.LoadCustomKeyboard(Filename);
        }

        /// <summary>
        /// Clears Entry and starts the features. DoEvents then handles queued window messages, such
        /// as those from the newly added screens, before Connect runs.
        /// </summary>
        private void Start()
        {
            Trace.WriteLine("Starting");
            Entry = string.Empty;
            StartFeatures();
            Application.DoEvents();
            Connect();
        }

        /// <summary>
        /// Starts the named executable with the argument "reboot". tmrRestart_Tick calls this at
        /// the configured time.
        /// </summary>
        public static void Reboot()
        {
            Process.Start(@"\Windows\SetPowerState.exe", "reboot");
        }

        /// <summary>
        /// Scales.Start is outside the try block, so its exception reaches the caller;
        /// tmrStart_Tick shows it in a message box. A failure in Main.Start is only logged.
        /// </summary>
        public void StartFeatures()
        {
            Scales.Start();
            try
            {
                Main.Start();
            }
            catch (Exception err)
            {
                Trace.WriteLine(err.ToString());
            }
        }

        /// <summary>
        /// Scales.Stop is outside the try block, as in StartFeatures. Inside it, the restart timer
        /// is turned off before the main screen stops.
        /// </summary>
        public void StopFeatures()
        {
            Scales.Stop();
            try
            {
                tmrRestart.Enabled = false;
                Main.Stop();
            }
            catch (Exception err)
            {
                Trace.WriteLine(err.ToString());
            }
        }

        private void tmrStart_Tick(object sender, EventArgs e)
        {
            try
            {
                // Runs once, from the constructor, so the screens exist before a host hands the
                // form to Controller. Disabling the timer keeps the screens from being created twice.
                tmrStart.Enabled = false;
                // Each screen is added to Controls, parented to the form, docked to fill it and
                // made visible, in the same steps.
                Main = new ucMain();
                Controls.Add(Main);
                Main.Parent = this;
                Main.Dock = System.Windows.Forms.DockStyle.Fill;
                Main.Visible = true;

                Keyboard = new ucKeyboard();
                Controls.Add(Keyboard);
                Keyboard.Parent = this;
                Keyboard.Dock = System.Windows.Forms.DockStyle.Fill;
                Keyboard.Visible = true;
                // Enter sends the typed text through CompleteStep. Cancel resets the station.
                Keyboard.OnCancel += Keyboard_OnCancel;
                Keyboard.OnEnter += Keyboard_OnEnter;

                Gallery = new ucGallery();
                Controls.Add(Gallery);
                Gallery.Parent = this;
                Gallery.Dock = System.Windows.Forms.DockStyle.Fill;
                Gallery.Visible = true;

                PickList = new ucList();
                Controls.Add(PickList);
                PickList.Parent = this;
                PickList.Dock = System.Windows.Forms.DockStyle.Fill;
                PickList.Visible = true;

                MsgBox = new ucMessageBox();
                Controls.Add(MsgBox);
                MsgBox.Parent = this;
                MsgBox.Dock = System.Windows.Forms.DockStyle.Fill;
                MsgBox.Visible = true;

                Confirmation = new ucConfirmation();
                Controls.Add(Confirmation);
                Confirmation.Parent = this;
                Confirmation.Dock = System.Windows.Forms.DockStyle.Fill;
                Confirmation.Visible = true;

                Idle = new ucIdle();
                Controls.Add(Idle);
                Idle.Parent = this;
                Idle.Dock = System.Windows.Forms.DockStyle.Fill;
                Idle.Visible = true;

                CreditCard = new ucCreditCard();
                Controls.Add(CreditCard);
                CreditCard.Parent = this;
                CreditCard.Dock = System.Windows.Forms.DockStyle.Fill;
                CreditCard.Visible = true;
                // Card screen cancel is wired to ResetStation through CreditCard_OnCancel.
                CreditCard.OnCancel += CreditCard_OnCancel;

                Signature = new ucSignature();
                Controls.Add(Signature);
                Signature.Parent = this;
                Signature.Dock = System.Windows.Forms.DockStyle.Fill;
                Signature.Visible = true;

                Scales = new ucScales();
                Controls.Add(Scales);
                Scales.Parent = this;
                Scales.Dock = System.Windows.Forms.DockStyle.Fill;
                Scales.Visible = true;

                // Shows the main screen directly. _Mode still holds Undefined here, so no Mode
                // change has run UpdateDisplay.
                Main.BringToFront();
                Start();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

        }

        private void Scales_OnButtonClick()
        {
        }

        /// <summary>
        /// Sends the keyboard's current text as the step value.
        /// </summary>
        private void Keyboard_OnEnter(object sender)
        {
            CompleteStep(Keyboard.Entry);
        }

        private void Keyboard_OnCancel(object sender)
        {
            ResetStation();
        }

        /// <summary>
        /// Clears Entry, returns to the main menu, then tells the service about the reset if Ping
        /// succeeds. This method has no Processing guard. Resetting stays set only while the Mode
        /// assignment runs, which suppresses TriggerGate when UpdateDisplay runs on the calling
        /// thread.
        /// </summary>
        public void ResetStation()
        {
            Resetting = true;
            try
            {
                Trace.WriteLine("Resetting");
                Entry = string.Empty;
                Mode = OperatingMode.MainMenu;
                if (Ping())
                    lService.ResetStation(Station);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            finally
            {
                Resetting = false;
                // Drops the channel whether or not the reset reached the service.
                Disconnect();
            }
        }

        /// <summary>
        /// Cancels every close request, so this handler never lets the form close.
        /// </summary>
        private void UnattendedForm_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// When connected, it asks the service directly. Otherwise it runs Connect once and calls
        /// itself again. That inner call takes the connected branch, so there is at most one nested
        /// call. With an empty Host, Connect does nothing and the result is false. Any exception is
        /// logged and also returns false.
        /// </summary>
        public bool Ping()
        {
            try
            {
                if (Connected)
                    return lService.Ping();
                else
                {
                    Connect();
                    if (Connected)
                        return Ping();
                    else
                        return false;
                }
            }
            catch (Exception err)
            {
                Trace.WriteLine(err.ToString());
                return false;
            }
        }

        /// <summary>
        /// Guarded like the other sends. The bitmap is written as JPEG into a service binary stream
        /// and sent with Station. The using block disposes the stream after the call returns.
        /// </summary>
        public void SaveSignature(System.Drawing.Bitmap Image)
        {
            if (Processing)
            {
                Trace.WriteLine("Oh no!");
                MessageBox.Show("Busy!");
                return;
            }
            try
            {
                Processing = true;
                if (Ping())
                {
                    Trace.WriteLine("Save Image");
                    using (RemObjects.SDK.Types.Binary binaryDataImage = new RemObjects.SDK.Types.Binary())
                    {
                        // Moves to the start of the new stream before the image is written.
                        binaryDataImage.Seek(0, System.IO.SeekOrigin.Begin);
                        Image.Save(binaryDataImage, System.Drawing.Imaging.ImageFormat.Jpeg);
                        Trace.WriteLine(string.Format("Signature size {0} bytes", binaryDataImage.Length));
                        lService.SaveSignature(Station, binaryDataImage);
                    }
                }
                else
                {
                    Mode = OperatingMode.Idle;
                    Idle.Caption = "SYSTEM OFFLINE";
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                MessageBox.Show(e.Message);
            }
            finally
            {
                Processing = false;
                Disconnect();
            }
        }

        /// <summary>
        /// Stores Value in Entry before Ping, so Entry holds it even when the station is offline or
        /// the call fails.
        /// </summary>
        public void CompleteStep(string Value)
        {
            if (Processing)
            {
                Trace.WriteLine("Oh no!");
                MessageBox.Show("Busy!");
                return;
            }

            try
            {
                Processing = true;
                Trace.WriteLine("Completing");
                Entry = Value;
                if (Ping())
                {
                    Trace.WriteLine("Entry: " + Value);
                    lService.CompleteStep(Station, Value);
                }
                else
                {
                    Mode = OperatingMode.Idle;
                    Idle.Caption = "SYSTEM OFFLINE";
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                MessageBox.Show(e.Message);
            }
            finally
            {
                Processing = false;
                Disconnect();
            }

        }

        /// <summary>
        /// Clears the Main, Gallery and PickList screens whatever the current mode is.
        /// </summary>
        public void ClearItems()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ClearItems));
                return;
            }
            Main.ClearItems();
            Gallery.ClearItems();
            PickList.ClearItems();
        }

        /// <summary>
        /// Only the two keyboard modes take the stored Entry. In every other mode, this method has
        /// no effect.
        /// </summary>
        public void SetEntry()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(SetEntry));
                return;
            }
            switch (Mode)
            {
                case OperatingMode.AlphaKeyboard:
                    Keyboard.Entry = Entry;
                    break;
                case OperatingMode.NumberKeyboard:
                    Keyboard.Entry = Entry;
                    break;
                case OperatingMode.Gallery:
                    break;
                case OperatingMode.List:
                    break;
            }
        }

        /// <summary>
        /// MainMenu, Confirmation and Signature take no caption. Setting Caption in those modes
        /// only stores it.
        /// </summary>
        public void UpdateCaption()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateCaption));
                return;
            }
            switch (Mode)
            {
                case OperatingMode.AlphaKeyboard:
                case OperatingMode.NumberKeyboard:
                    Keyboard.Caption = Caption;
                    break;
                case OperatingMode.Gallery:
                    Gallery.Caption = Caption;
                    break;
                case OperatingMode.List:
                    PickList.Caption = Caption;
                    break;
                case OperatingMode.Dialog:
                    MsgBox.Caption = Caption;
                    break;
                case OperatingMode.Idle:
                    Idle.Caption = Caption;
                    break;
                case OperatingMode.CreditCard:
                    CreditCard.Caption = Caption;
                    break;
                case OperatingMode.Scales:
                    Scales.Caption = Caption;
                    break;
                case OperatingMode.Confirmation:
                    break;
                case OperatingMode.Signature:
                    break;
            }
        }

        /// <summary>
        /// Only MainMenu accepts single items.
        /// </summary>
        public void AddItem(string Caption, string Entry, Image Icon)
        {
            // Re-posts itself to the UI thread with all three arguments.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, string, Image>(AddItem), Caption, Entry, Icon);
                return;
            }
            switch (Mode)
            {
                case OperatingMode.MainMenu:
                    Main.AddItem(Caption, Entry, Icon);
                    break;
                case OperatingMode.AlphaKeyboard:
                    break;
                case OperatingMode.NumberKeyboard:
                    break;
                case OperatingMode.Gallery:
                    break;
                case OperatingMode.List:
                    break;
            }
        }

        /// <summary>
        /// Sends the rows to the screen for the current Mode, so Mode must be set first. For
        /// example, ShowMessage followed by AddItems fills the message box. Modes not listed ignore
        /// the data.
        /// </summary>
        public void AddItems(string DisplayMember, string ValueMember, DataTable Data)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AddItemInvoker(AddItems), new object[] { DisplayMember, ValueMember, Data });
                return;
            }
            Trace.WriteLine(Mode.ToString());
            switch (Mode)
            {
                case OperatingMode.MainMenu:
                    Main.AddItems(DisplayMember, ValueMember, Data);
                    break;
                case OperatingMode.Gallery:
                    Gallery.AddItems(DisplayMember, ValueMember, Data);
                    break;
                case OperatingMode.Dialog:
                    MsgBox.AddItems(DisplayMember, ValueMember, Data);
                    break;
                case OperatingMode.List:
                    PickList.AddItems(DisplayMember, ValueMember, Data);
                    break;
                case OperatingMode.AlphaKeyboard:
                    break;
                case OperatingMode.NumberKeyboard:
                    break;
            }
        }


        /// <summary>
        /// Switches to the Dialog screen first, then sets its caption and text directly. Neither
        /// goes through the Caption property.
        /// </summary>
        public void ShowMessage(string Caption, string Msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MsgDelegate(ShowMessage), new object[] { Caption, Msg });
                return;
            }
            Mode = OperatingMode.Dialog;
            MsgBox.Caption = Caption;
            MsgBox.Text = Msg;
        }

        /// <summary>
        /// Brings the confirmation screen forward and binds the table to it.
        /// </summary>
        public void ConfirmEntries(DataTable Entries)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ConfirmDelegate(ConfirmEntries), new object[] { Entries });
                return;
            }
            Mode = OperatingMode.Confirmation;
            Confirmation.DataSource = Entries;
        }

        /// <summary>
        /// Makes the service call only when Ping succeeds; an unreachable service changes nothing
        /// on screen. There is no Processing guard. Disconnect runs only on the path where Ping
        /// succeeded.
        /// </summary>
        public void Confirmed()
        {
            if (Ping())
            {
                try
                {
                    lService.ConfirmSuccess(Station);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
                finally
                {
                    Disconnect();
                }
            }
        }

        /// <summary>
        /// Writes the new width and height to the trace, for example "640x480".
        /// </summary>
        private void UnattendedForm_Resize(object sender, EventArgs e)
        {
            Trace.WriteLine(string.Format("{0}x{1}", Width, Height));
        }

        /// <summary>
        /// Key-up events reach the keyboard only in the two keyboard modes. ProcessSpecialKey gets
        /// the KeyEventArgs, and KeyPress below passes characters to ProcessKey.
        /// </summary>
        private void UnattendedForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (Mode == OperatingMode.AlphaKeyboard || Mode == OperatingMode.NumberKeyboard)
            {
                Keyboard.ProcessSpecialKey(e);
            }
        }

        private void UnattendedForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Mode == OperatingMode.AlphaKeyboard || Mode == OperatingMode.NumberKeyboard)
            {
                Keyboard.ProcessKey(e);
            }
        }

        /// <summary>
        /// Set to true by EnableIdle after a connection is built, and to false by DisableIdle.
        /// </summary>
        private bool AllowIdle = false;

        /// <summary>
        /// Also returns the form to the main menu, which shows Main and resets its light.
        /// </summary>
        public void DisableIdle()
        {
            AllowIdle = false;
            Mode = OperatingMode.MainMenu;
        }

        public void EnableIdle()
        {
            AllowIdle = true;
        }

        /// <summary>
        /// When the Restart section has Enabled set, each tick compares the current hour and minute
        /// with the configured ones, which default to 21 and 0. With those defaults, a tick at
        /// 21:00:30 matches and calls Reboot. At the 5000 ms interval, every tick within that
        /// minute matches. Settings errors are logged.
        /// </summary>
        private void tmrRestart_Tick(object sender, EventArgs e)
        {
            try
            {
                if (LocalSettings.ReadBool("Restart", "Enabled", false))
                {
                    DateTime lWhen = DateTime.Now;
                    int lHour = LocalSettings.ReadInt("Restart", "Hour", 21);
                    int lMinute = LocalSettings.ReadInt("Restart", "Minute", 0);
                    if (lWhen.Hour == lHour && lWhen.Minute == lMinute)
                        Reboot();
                }
            }
            catch (Exception err)
            {
                Trace.WriteLine(err.ToString());
            }
        }
    }
}
