/*
 * Connects to one weighing scale through a TCP client component or a serial port, turns its framed
 * text into Weight, Units, Motion, Polarity and Status, and rebroadcasts each frame to the clients
 * of a local TCP listener. Bytes from either transport run through the same character loop into
 * the shared data buffer. A carriage return hands that buffer to ProcessData, which picks a parser
 * by StringFormat and then calls EchoWeight. Start creates and opens the transport, starts a
 * once-a-second worker that drops or reopens a TCP scale whose data has stopped for five seconds,
 * and turns the listener on; Stop undoes these steps. Configuration must be set before Start,
 * because OpenPort and the worker read Configuration.Mode.
 */
using System;
using System.ComponentModel;
using System.IO;
using ZylSerialPort;
using nsoftware.IPWorks;
using System.Diagnostics;
using System.Data.SqlClient;
using Unattended;
using Unattended.Database;
using System.Threading;

namespace ScaleServerService
{
    public partial class Scale : System.ComponentModel.Component
    {
        /// <summary>
        /// Deadline for the next incoming data. PetTheDog moves it five seconds ahead on every
        /// received chunk, and the worker treats a passed deadline as a hung TCP connection.
        /// </summary>
        DateTime WatchDog;
        /// <summary>
        /// Characters of the frame being assembled, shared by the serial and TCP handlers. STX and
        /// LF clear it and CR parses it, so it never holds those framing characters themselves.
        /// </summary>
        string data = string.Empty;
        SerialPort port;
        /// <summary>
        /// Set by Start and cleared by Stop. Start does nothing while it is true, and the worker
        /// keeps looping while it is true.
        /// </summary>
        private bool _Active = false;
        private char _Polarity = ' ';
        private bool _Motion = false;
        private double _Weight = 0;
        private char _Status = ' ';

        public bool Active
        {
            get
            {
                return _Active;
            }
        }

        /// <summary>
        /// Scale definition that OpenPort reads for the mode, baud, COM number, data bits and
        /// parity, and that the worker reads for the mode. It has no default, so it must be
        /// assigned before Start.
        /// </summary>
        public ScaleDefinition Configuration { get; set; }

        public string Host { get; set; }

        public int Index { get; set; }

        public double Interval { get; set; }

        public bool Listen { get; set; }

        public int ListenPort { get; set; }

        public bool Logging { get; set; }

        public char Polarity
        {
            get
            {
                return _Polarity;
            }
        }

        /// <summary>
        /// TCP port of the scale in TCPIP mode. In serial mode it appears only in trace text, since
        /// OpenPort takes the COM number from Configuration.Port.
        /// </summary>
        public int Port { get; set; }

        public ScaleDefinition.Protocols Protocol { get; set; }

        public int ScaleID { get; set; }

        public string ScaleName { get; set; }

        public char Status
        {
            get
            {
                return _Status;
            }
        }

        /// <summary>
        /// Selects the parser in ProcessData, the echo layout in EchoWeight and the zero command in
        /// Zero.
        /// </summary>
        public ScaleDefinition.StringFormatType StringFormat { get; set; }

        /// <summary>
        /// Only ClosePort reads this copy; OpenPort and the worker read Configuration.Mode instead.
        /// </summary>
        public ScaleDefinition.ScaleMode Mode { get; set; }

        public bool Motion
        {
            get
            {
                return _Motion;
            }
            set
            {
                if (value != _Motion)
                {
                    this._Motion = value;
                }
            }
        }

        public string Units { get; set; }

        public double Weight
        {
            get
            {
                return _Weight;
            }
        }

        private string Cmd = string.Empty;

        public Scale()
        {
            InitializeComponent();
        }

        public Scale(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Makes a fresh serial port object on every Start and wires its Received event to
        /// port_Received; DisposeOfPort releases it on Stop.
        /// </summary>
        private void CreatePort()
        {
            port = new SerialPort();
            port.Received += new DataEventHandler(port_Received);
        }

        private void DisposeOfPort()
        {
            if (port != null)
            {
                port.Dispose();
                port = null;
            }
        }

        /// <summary>
        /// Handles raw serial bytes. Each byte value becomes the character with that code, so the
        /// framing rules match the TCP handler exactly. Example: bytes STX, '1', '2', CR, LF clear
        /// the buffer, collect "12", parse it, then clear it again.
        /// </summary>
        private void port_Received(object sender, DataEventArgs e)
        {
            try
            {
                // Any bytes at all, even a partial frame, count as signs of life for the watchdog.
                PetTheDog();
                for (int i = 0; i < e.Buffer.Length; i++)
                {
                    char b = Convert.ToChar(char.ConvertFromUtf32(e.Buffer[i]));

                    if (b == '\x02')
                    {
                        data = string.Empty;
                    }
                    else if (b == '\n')
                    {
                        data = string.Empty;
                    }
                    else if (b == '\r')
                    {
                        // The carriage return itself is not appended, so parsers see only the
                        // payload that follows the frame start.
                        ProcessData();
                    }
                    else
                    {
                        data = data + b.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0}:{1} '{2}'", Host, Port, ex.Message));
            }
        }

        /// <summary>
        /// Returns the last weight and unit as text; for example, 1250 and "lb" give "1250 lb".
        /// Before any frame sets Units, it gives the number followed by a space.
        /// </summary>
        public string GetWeight()
        {
            return string.Format("{0} {1}", Weight, Units);
        }

        /// <summary>
        /// TCP counterpart of port_Received, applying the same STX, LF and CR rules to the received
        /// text.
        /// </summary>
        private void ipport1_OnDataIn(object sender, IpportDataInEventArgs e)
        {
            try
            {
                PetTheDog();
                for (int i = 0; i < e.Text.Length; i++)
                {
                    char b = e.Text[i];

                    if (b == '\x02')
                    {
                        data = string.Empty;
                    }
                    else if (b == '\n')
                    {
                        data = string.Empty;
                    }
                    else if (b == '\r')
                    {
                        ProcessData();
                    }
                    else
                    {
                        data = data + b.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0}:{1} '{2}'", Host, Port, ex.Message));
            }
        }

        /// <summary>
        /// Any StringFormat other than Extended or Generic is parsed as the fixed 11-character
        /// ZENDALIA frame. The buffer is cleared only after EchoWeight, because the Extended path
        /// echoes the raw frame text.
        /// </summary>
        private void ProcessData()
        {
            switch (StringFormat)
            {
                case ScaleDefinition.StringFormatType.Extended:
                    ProcessExtended();
                    break;
                case ScaleDefinition.StringFormatType.Generic:
                    ProcessGeneric();
                    break;
                default:
                    ProcessZendalia();
                    break;
            }

            // EchoWeight runs after every CR. When the ZENDALIA parser rejects a frame for its
            // length, the previous weight is sent again.
            EchoWeight();
            // Get rid of the extraneous data
            data = string.Empty;

        }

        /// <summary>
        /// Sends the current reading to every listener client. Exceptions are only traced, so a
        /// failed echo never stops frame processing.
        /// </summary>
        private void EchoWeight()
        {
            try
            {
                // Generic and ZENDALIA weights are re-encoded into one fixed frame so clients see
                // a single layout; Extended frames are forwarded unchanged from data.
                if (StringFormat == ScaleDefinition.StringFormatType.Generic || StringFormat == ScaleDefinition.StringFormatType.ZENDALIA)
                {
                    // Use the same string format the KL520/KL550 uses
                    char unit = 'L';
                    char polarity = ' ';
                    char motion = ' ';

                    if (Weight < 0)
                    {
                        polarity = '-';
                    }

                    if (Motion)
                    {
                        motion = 'M';
                    }

                    // Example: a weight of 1250 in motion gives STX, space, "   1250", 'L', 'G',
                    // 'M', CR, LF. A negative weight is shown by the '-' polarity character only,
                    // with the magnitude unsigned.
                    String weight = String.Format("\x02{0}{1,7}{2}G{3}\r\n", polarity, Math.Abs(Weight).ToString("00"), unit, motion);

                    // The number is Math.Abs(Weight) formatted with "00", which rounds to whole
                    // units and pads to at least two digits. So 12.6 goes out as "     13" and 5
                    // as "     05" in the seven-character field.
                    SendToClients(weight);
                }
                else
                {
                    // Extended frames go out as the raw payload, without the STX, CR and LF that
                    // framed them on input.
                    SendToClients(data);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0}:{1} '{2}'", Host, Port, ex.Message));
            }
        }

        /// <summary>
        /// Parses the fixed-position Extended frame described below, setting Units, Motion and the
        /// weight; Polarity and Status are left unchanged.
        /// </summary>
        private void ProcessExtended()
        {
            // Commands
            //
            // SW - switch to weight mode
            // AZ - auto zero
            // Z - zero weight
            //
            // Extended format:
            // word 0    0     1     2     3     4     5     6     7     8     9     10   11      12      13   14   15   16   17   18    19    20    21     22    23   24    25   26   27
            // char | w | ' ' | . | n | ' ' | n | ' ' | n | ' ' | n | ' ' | n | ' ' | n   n | ' ' | ' ' | ' ' | ' ' | ' ' | D | ' ' | ' ' | ' ' | ' ' | U | N | I | T | n | ' ' | d | d |

            //    0: symbol

            //        w 1Ah   Slashed Zero
            //        ^ 5Eh   Positive Sign
            //        - 2Dh   Negative Sign

            //    1: digit
            //    2: decimal point
            //    3: digit
            //    4 - 6: digit
            //    7 – 8: digit
            //    10: Scale division increment: Fine = n, Coarse = d
            //    13: Daisy chain Sum Line or Scale Number
            //    14 – 17: Empty
            //    18: D or Z Sum Line, or E for Error
            //    19 – 20: Empty
            //    21-22: unit of measurement (kg or lb)

            //                Magnitude                             Scale Set To
            //                g        t        tt        A          L
            //                mg       kg       metric    Kilo       Pound
            // UNIT         1-146S   2-146S   3-146S    4-EAS      5-DAU
            // 1-709        1-709S   2-709S   ~X~       4-364S     5-604S

            //                Magnitude                                Scale Set To
            //                ´        µ        I         Z          (none)
            //                Gram     Ounce    Custom    Trans      None
            // UNIT         1-146S   2-146S   3-146S    3-364S     4-EAS
            // 1-709        1-709S   2-709S   ~X~       3-604S     4-364S

            //    24: Motion/Stability: Stable = D, Motion = M
            //    25 – 26: Over/Under: Over IN, Under UN, Zero ZR, Scale ready RD
            //    27: Not used

            try
            {
                // Frames shorter than 28 characters are ignored, and the previous reading stays in
                // place.
                if (data.Length < 28) return;

                Units = data.Substring(21, 2);
                double number = Convert.ToDouble(data.Substring(1, 9).Trim());
                // Only bit 0x02 of character 25 is tested; when that bit is clear, the scale is
                // treated as in motion.
                int motion = ((byte)data[25] & 0x02);
                Motion = (motion == 0);
                // Weight is stored last, so a parse failure above leaves it at its previous value
                // even though Units may already have changed.
                _Weight = number;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0}:{1} '{2}'", Host, Port, ex.Message));
            }
        }

        /// <summary>
        /// Parses an 11-character frame: polarity at 0, digits in 2 through 7, a unit letter at 8
        /// and a status at 10. Example: "-   1250LGM" gives Polarity '-', Units "lb", Weight -1250
        /// and Motion true. This is the same layout EchoWeight produces, minus its STX, CR and LF.
        /// </summary>
        private void ProcessZendalia()
        {
            try
            {
                // Any other length, including an empty buffer from a lone CR, is ignored and keeps
                // the previous reading.
                if (data.Length != 11) return;

                _Polarity = data[0];
                _Status = data[10];
                // Only 'L' means pounds; every other letter at position 8 is taken as kilograms.
                if (data[8] == 'L')
                {
                    Units = "lb";
                }
                else
                {
                    Units = "kg";
                }

                string value = data.Substring(2, 6);
                double number;
                // Only a space marks a positive reading; any other character at 0 makes the value
                // negative.
                if (Polarity == ' ')
                {
                    number = Convert.ToDouble(value);
                }
                else
                {
                    number = -Convert.ToDouble(value);
                }
                // Status 'M' sets motion; the status character itself is kept in Status as
                // received.
                Motion = (_Status == 'M');
                _Weight = number;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0}:{1} '{2}'", Host, Port, ex.Message));
            }
        }

        /// <summary>
        /// Keeps only minus signs, decimal points and digits from the frame and parses the result
        /// as the weight, so "ST,GS,+  12.50kg" gives 12.5. Units, Motion, Polarity and Status are
        /// not touched.
        /// </summary>
        private void ProcessGeneric()
        {
            try
            {
                // An empty frame, such as a lone CR, reads as zero.
                if (string.IsNullOrEmpty(data))
                {
                    _Weight = 0;
                    return;
                }

                string NewData = string.Empty;

                // Strip out any bogus characters
                for (int i = 0; i < data.Length; i++)
                {
                    char c = data[i];
                    if (c == '-' || c == '.' || (c >= '0' && c <= '9'))
                    {
                        NewData = NewData + c.ToString();
                    }
                }
                // A frame with no digits, signs or points also reads as zero rather than keeping
                // the old value.
                if (string.IsNullOrEmpty(NewData))
                {
                    _Weight = 0;
                }
                else
                {
                    _Weight = Convert.ToDouble(NewData);
                }
            }
            catch (Exception ex)
            {
                // Text that still does not parse after stripping, for example "1.2.3" or "5-3",
                // also reads as zero.
                _Weight = 0;
                Trace.WriteLine(string.Format("{0}:{1} '{2}'", Host, Port, ex.Message));
            }
        }

        /// <summary>
        /// Does nothing while the scale is active. ScaleManager.Refresh calls this on every pass,
        /// so a running scale keeps its open connection, and new Host or Port values apply only
        /// after a Stop and Start.
        /// </summary>
        public void Start()
        {
            try
            {
                if (!Active)
                {
                    _Active = true;

                    // The serial port object is created in both modes; OpenPort decides which
                    // transport is actually opened.
                    CreatePort();
                    OpenPort();

                    PetTheDog();
                    // A worker still running from an earlier Stop carries on, since CancelAsync
                    // only requests a stop and the loop also checks _Active.
                    if (!backgroundWorker1.IsBusy)
                    {
                        backgroundWorker1.RunWorkerAsync();
                    }
                    // The listener that receives echoed frames opens only when Listen is set and
                    // ListenPort is positive, and ListenPort then replaces the designer's default
                    // port.
                    if (Listen && ListenPort > 0)
                    {
                        ServerPort.LocalPort = ListenPort;
                        Trace.WriteLine(string.Format("Listen on port {0}", ServerPort.LocalPort));
                        this.ServerPort.Listening = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                EventLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Each shutdown step has its own try block, so a failure in one still lets the later ones
        /// run and is written to the trace and the event log.
        /// </summary>
        public void Stop()
        {
            try
            {
                // Cleared before cancelling the worker, because its loop keeps running while
                // _Active is true even after cancellation is requested.
                _Active = false;

                Trace.WriteLine("Stopping " + ScaleName);
                backgroundWorker1.CancelAsync();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                EventLogger.LogError(ex);
            }

            try
            {
                Trace.WriteLine("Stop listening");
                ServerPort.Listening = false;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                EventLogger.LogError(ex);
            }

            try
            {
                Trace.WriteLine("Shutdown the server");
                ServerPort.Shutdown();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                EventLogger.LogError(ex);
            }

            try
            {
                Trace.WriteLine("Close the client");
                // The connection is closed before the serial port object is disposed and set to
                // null; Start recreates it.
                ClosePort();
                DisposeOfPort();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                EventLogger.LogError(ex);
            }

            Trace.WriteLine(ScaleName + " stopped");
        }

        /// <summary>
        /// Resets the reading to zero with no motion, then closes whichever transport Mode names.
        /// Errors here are traced only, not sent to the event log.
        /// </summary>
        private void ClosePort()
        {
            try
            {
                _Weight = 0;
                Motion = false;
                // Refresh copies Configuration.Mode into Mode.
                if (Mode == ScaleDefinition.ScaleMode.TCPIP)
                {
                    Trace.WriteLine(string.Format("Closing {0}:{1}", Host, Port));
                    if (ipport1.Connected)
                    {
                        ipport1.Disconnect();
                    }
                }
                else
                {
                    Trace.WriteLine(string.Format("Closing COM{0}", Port));
                    // Needs the port object made by CreatePort, which is why Stop calls this
                    // before DisposeOfPort.
                    port.Close();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the TCP connection, or configures and opens the serial port, from Configuration.
        /// Exceptions are traced and written to the event log.
        /// </summary>
        private void OpenPort()
        {
            try
            {
                if (Configuration.Mode == ScaleDefinition.ScaleMode.TCPIP)
                {
                    Trace.WriteLine(string.Format("Opening {0}:{1}", Host, Port));
                    // With no host or a non-positive port nothing is connected, and the watchdog
                    // calls OpenPort again after the next five-second deadline.
                    if (Port > 0 && !string.IsNullOrEmpty(Host))
                    {
                        ipport1.Connect(Host, Port);
                    }
                }
                else
                {
                    Trace.WriteLine(string.Format("Opening COM{0}", Port));

                    // Baud rates not listed here, including 9600 itself, fall through to 9600.
                    switch (Configuration.Baud)
                    {
                        case 300:
                            this.port.BaudRate = SerialPort.SerialBaudRate.Baud300;
                            break;
                        case 600:
                            this.port.BaudRate = SerialPort.SerialBaudRate.Baud600;
                            break;
                        case 1200:
                            this.port.BaudRate = SerialPort.SerialBaudRate.Baud1200;
                            break;
                        case 2400:
                            this.port.BaudRate = SerialPort.SerialBaudRate.Baud2400;
                            break;
                        case 4800:
                            this.port.BaudRate = SerialPort.SerialBaudRate.Baud4800;
                            break;
                        case 19200:
                            this.port.BaudRate = SerialPort.SerialBaudRate.Baud19200;
                            break;
                        case 38400:
                            this.port.BaudRate = SerialPort.SerialBaudRate.Baud38400;
                            break;
                        case 57600:
                            this.port.BaudRate = SerialPort.SerialBaudRate.Baud57600;
                            break;
                        case 115200:
                            this.port.BaudRate = SerialPort.SerialBaudRate.Baud115200;
                            break;
                        default:
                            this.port.BaudRate = SerialPort.SerialBaudRate.Baud9600;
                            break;
                    }

                    // Only COM1 to COM10 are supported; any other number leaves the port disabled.
                    switch (Configuration.Port)
                    {
                        case 1:
                            this.port.Port = SerialPort.SerialCommPort.PortCOM1;
                            break;
                        case 2:
                            this.port.Port = SerialPort.SerialCommPort.PortCOM2;
                            break;
                        case 3:
                            this.port.Port = SerialPort.SerialCommPort.PortCOM3;
                            break;
                        case 4:
                            this.port.Port = SerialPort.SerialCommPort.PortCOM4;
                            break;
                        case 5:
                            this.port.Port = SerialPort.SerialCommPort.PortCOM5;
                            break;
                        case 6:
                            this.port.Port = SerialPort.SerialCommPort.PortCOM6;
                            break;
                        case 7:
                            this.port.Port = SerialPort.SerialCommPort.PortCOM7;
                            break;
                        case 8:
                            this.port.Port = SerialPort.SerialCommPort.PortCOM8;
                            break;
                        case 9:
                            this.port.Port = SerialPort.SerialCommPort.PortCOM9;
                            break;
                        case 10:
                            this.port.Port = SerialPort.SerialCommPort.PortCOM10;
                            break;
                        default:
                            this.port.Port = SerialPort.SerialCommPort.PortDisabled;
                            break;
                    }

                    // Seven data bits are used only when the setting is exactly 7; every other
                    // value becomes eight.
                    if (Configuration.DataBits == 7)
                    {
                        this.port.DataWidth = SerialPort.SerialDataWidth.Data7bits;
                    }
                    else
                    {
                        this.port.DataWidth = SerialPort.SerialDataWidth.Data8bits;
                    }

                    // Parity other than Odd or Even becomes none; stop bits are not set here.
                    switch (Configuration.Parity)
                    {
                        case ScaleDefinition.ScaleParity.Odd:
                            this.port.ParityBits = SerialPort.SerialParityBits.ParityOdd;
                            break;
                        case ScaleDefinition.ScaleParity.Even:
                            this.port.ParityBits = SerialPort.SerialParityBits.ParityEven;
                            break;
                        default:
                            this.port.ParityBits = SerialPort.SerialParityBits.ParityNone;
                            break;
                    }
                    // A disabled port is never opened, so that scale produces no data.
                    if (this.port.Port != SerialPort.SerialCommPort.PortDisabled)
                    {
                        port.Open();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                EventLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Pushes the watchdog deadline five seconds past now. It is called on Start, on each
        /// received chunk and after each watchdog recovery.
        /// </summary>
        private void PetTheDog()
        {
            WatchDog = DateTime.Now.AddSeconds(5);
        }

        /// <summary>
        /// Runs the watchdog once a second until cancellation is pending and _Active is false at
        /// the same time.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!backgroundWorker1.CancellationPending || _Active)
            {
                try
                {
                    // Only TCPIP scales are checked; a silent serial scale keeps its last reading.
                    if (DateTime.Now > WatchDog && Configuration.Mode == ScaleDefinition.ScaleMode.TCPIP)
                    {
                        // We are hung, force scale offline
                        _Weight = -1;
                        // Recovery alternates with the five-second deadline: a connected scale is
                        // disconnected, and on the next expiry the disconnected one is reopened.
                        // ClosePort sets the weight back to 0, so -1 remains only when the
                        // connection was already down.
                        if (ipport1.Connected)
                        {
                            ClosePort();
                        }
                        else
                        {
                            OpenPort();
                        }
                        PetTheDog();
                    }

                }
                catch (Exception ex)
                {
                    Trace.WriteLine(string.Format("{0}:{1} '{2}'", Host, Port, ex.Message));
                }
                // With a one-second poll, a hang is noticed between five and six seconds after the
                // last data.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Writes msg to a new text file in a folder under the common application data directory.
        /// The file is named by the current time down to milliseconds, using a 12-hour hour field,
        /// and nothing is written unless Logging is set.
        /// </summary>
        private void LogEvent(string msg)
        {
            if (Logging)
            {
                string LogDir = string.Format(@"{0}\B-TEK Scales, LLC\Pay To Weigh\", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                string LogFile = string.Format(@"{0}\{1:yyyyMMdd-hhmmss-fff}.txt", LogDir, DateTime.Now);

                if (!Directory.Exists(LogDir))
                {
                    Directory.CreateDirectory(LogDir);
                }

                File.WriteAllText(LogFile, msg);
            }
        }

        /// <summary>
        /// Sends a reboot command through diadeXml1 to Host. The component is closed in every case,
        /// and failures go to the station event log at high severity.
        /// </summary>
        public void Reboot()
        {
            try
            {
                diadeXml1.Host = Host;
                diadeXml1.Open();
                diadeXml1.Reboot();
            }
            catch (Exception ex)
            {
                LogEvent(ScaleEvent.EventSeverity.High, string.Format("{0}:{1} '{2}'", Host, Port, ex.Message));
            }
            finally
            {
                diadeXml1.Close();
            }
        }

        public void Zero()
        {
            try
            {
                // The XML protocol zeroes the scale through diadeXml1 by scale name; every other
                // protocol writes a text command, chosen by StringFormat, over the TCP connection.
                if (Protocol == ScaleDefinition.Protocols.XML)
                {
                    diadeXml1.Host = Host;
                    diadeXml1.Open();
                    diadeXml1.ZeroScale(ScaleName);
                }
                else
                {
                    switch (StringFormat)
                    {
                        case ScaleDefinition.StringFormatType.ZENDALIA:
                            ipport1.DataToSend = "Z";
                            break;
                        case ScaleDefinition.StringFormatType.Extended:
                            // Extended scales get three commands 200 ms apart, with AZ sent
                            // between EX and SX.
                            ipport1.DataToSend = "EX\r";
                            Thread.Sleep(200);
                            ipport1.DataToSend = "AZ\r";
                            Thread.Sleep(200);
                            ipport1.DataToSend = "SX\r";
                            break;
                        default:
                            Trace.WriteLine("Unsupported");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogEvent(ScaleEvent.EventSeverity.High, string.Format("{0}:{1} '{2}'", Host, Port, ex.Message));
            }
            finally
            {
                // diadeXml1 is closed on every path, including the string-format commands that
                // never opened it.
                diadeXml1.Close();
            }
        }

        /// <summary>
        /// Forwards the message to the station manager's event log under the Scale category. When
        /// no StationManager instance exists, the message is dropped.
        /// </summary>
        private void LogEvent(ScaleEvent.EventSeverity Severity, string Message)
        {
            if (StationManager.Instance != null)
            {
                StationManager.Instance.LogEvent(ScaleEvent.EventCategory.Scale, Severity, Message);
            }
        }

        private void ipport1_OnReadyToSend(object sender, IpportReadyToSendEventArgs e)
        {

        }

        /// <summary>
        /// Sets the outgoing data only on the connection whose id matches. An unknown id sends
        /// nothing, and any exception is ignored.
        /// </summary>
        public void SendToClient(string ConnectionId, string Data)
        {
            try
            {
                foreach (Connection conn in ServerPort.Connections.Values)
                {
                    if (conn.ConnectionId == ConnectionId)
                    {
                        conn.DataToSend = Data;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Broadcasts the same text to every open listener connection. An exception ends the loop
        /// and is ignored, so frame handling carries on.
        /// </summary>
        public void SendToClients(string Data)
        {
            try
            {
                foreach (Connection conn in ServerPort.Connections.Values)
                {
                    conn.DataToSend = Data;
                }
            }
            catch { }

        }

        /// <summary>
        /// Every incoming client connection is accepted.
        /// </summary>
        private void ServerPort_OnConnectionRequest(object sender, IpdaemonConnectionRequestEventArgs e)
        {
            e.Accept = true;
        }
    }
}
