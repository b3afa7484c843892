/*
 * Wraps a byte connection in one component, and the shown code drives it over TCP. Open connects a
 * TcpClient to Host and Port, keeps its NetworkStream, and starts a background worker that polls
 * the stream and raises OnCharacterReceived once per incoming byte. The Send overloads write raw
 * bytes, a single char or ASCII text to that same stream. Close drops the client, which turns
 * IsOpen false and ends the polling loop. IsOpen, Send and the worker all share the client and
 * datastream fields, so Open must run before anything is sent or received; in COM mode the shown
 * methods send nothing and report no bytes.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace SeltaTro.Serial
{
    public class UniPort: Component
    {
        #region =========== Enums ===========
        /// <summary>
        /// Members are not in ascending rate order (br600 comes last), so casting a value to int
        /// gives its position, not its rate.
        /// </summary>
        public enum BaudRate
        {
            br300,//300
            br1200,//1200
            br2400,//2400
            br4800,//4800
            br9600,//9600
            br19200,//19200
            br38400,//38400
            br57600,//57600
            br115200,//115200
            br600 //600
        }

        public enum PortMode
        {
            COM,//Com Port
            TCP//TCP Port
        }

        public enum DataParity
        {
            None,
            Odd,
            Even
        }

        public enum DataWidth
        {
            db7,
            db8
        }
        #endregion
        #region ========== Delegates ==========
        public delegate void CharacterReceivedHandler(char c);
        #endregion
        #region =========== Properties ===========
        public BaudRate Baud { get; set; }
        public DataWidth DataBits { get; set; }
        public string Host { get; set; }
        public Control InvokeThrough { get; set; }
        /// <summary>
        /// For TCP, open means only that client is non-null; any exception while checking is traced
        /// and reported as closed.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                try
                {
                    if (Mode == PortMode.COM)
                        return com_port.IsOpen;
                    else
                        return (client != null);
                }catch
                {
                    Trace.WriteLine("Port Error");
                    return false; 
                }
            }
        }

        public Parity Parity { get; set; }
        public PortMode Mode { get; set; }
        public int Port { get; set; }
        /// <summary>
        /// COM mode always reports 0; TCP returns the socket's unread byte count.
        /// </summary>
        public long BytesAvailable 
        {
            get 
            {
                if (Mode == PortMode.COM)
                    return 0;
                else
                    if ((datastream != null) && (client != null))
                        return client.Available;
                    else
                        return 0;
            }
        }
        #endregion
        #region ========== Events ==========
        public event CharacterReceivedHandler OnCharacterReceived;
        #endregion
        #region ========= Class Variables ==========
        SerialPort com_port = null;
        TcpClient client = null;
        NetworkStream datastream = null;
        #endregion
        #region ========== Initialization ==========
        public UniPort()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container lets the container's disposal also dispose this port.
        /// </summary>
        public UniPort(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Close the Current Port and Release Resources
        /// </summary>
        public virtual void Close()
        {
            if (Mode == PortMode.COM)
            {
                if (com_port != null)
                {
                    com_port.Close();
                    com_port.Dispose();
                }
            }
            else
                try
                {
                    if (client != null)
                        client.Close();
                }
                finally
                {
                    client = null;
                }
        }

        public virtual void Open()
        {
            // Returning early keeps a second call from opening another connection or starting a
            // second worker.
            if (IsOpen)
                return;
            if (Mode != PortMode.COM)
                if ((!string.IsNullOrEmpty(Host))&& (Port > 0))
                {
                    TcpClient newClient = new TcpClient();

                    IPEndPoint EP = new IPEndPoint(System.Net.IPAddress.Parse(Host), Port);

                    newClient.Connect(EP);

                    // client is set only after Connect succeeds, so a failed connect leaves IsOpen
                    // false.
                    client = newClient;

                    datastream = client.GetStream();
                    
                    // The worker starts last because its loop reads datastream and runs only while
                    // IsOpen is true.
                    backgroundWorker1.RunWorkerAsync();
                }
        }

        public virtual void Send(byte[] data)
        {
            if (Mode != PortMode.COM)
            {
                if ((client != null)&&(datastream != null))
                    datastream.Write(data, 0, data.Length);
            }
        }

        public virtual void Send(char c)
        {
            byte[] data = new byte[1];
            // Convert.ToByte throws OverflowException for chars above 255, so only single-byte
            // chars can be sent.
            data[0] = Convert.ToByte(c);
            if (Mode != PortMode.COM)
            {
                if ((client != null) && (datastream != null))
                    datastream.WriteByte(data[0]);
            }
        }

        /// <summary>
        /// Send Data as Bytes through the connection
        /// </summary>
        /// <param name="Data">Data to Send</param>
        public virtual void Send(string Data)
        {
            byte[] data;
            if (string.IsNullOrEmpty(Data))
                return;
            // ASCII encoding turns characters above 127 into '?', so "é" goes out as byte 63.
            data = System.Text.Encoding.ASCII.GetBytes(Data);
            if (Mode != PortMode.COM)
            {
                if ((client != null) && (datastream != null))
                    datastream.Write(data, 0, data.Length);
            }
        }

        protected virtual void DoCharacterReceived(char c)
        {
            // Handler exceptions are traced and swallowed so one failing subscriber does not stop
            // the receive loop.
            try
            {
                if (OnCharacterReceived != null)
                    OnCharacterReceived(c);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void backgroundWorker1_DoWork( )
        {
            // IsOpen is rechecked on every pass, and the catch sits inside the loop, so an error
            // is logged and polling continues until Close clears client.
            while(IsOpen)
            try
            {
                Thread.Sleep(25);
                if (datastream.DataAvailable)
                {
                    // Exactly the count available at this moment is read; 3 waiting bytes give 3
                    // events in arrival order.
                    int UnReadBytes = client.Client.Available;
                    for (Int64 b = 0; b < UnReadBytes; b++)
                    {
                        // Convert.ToChar keeps the byte's code, so 65 becomes 'A'.
                        char c = Convert.ToChar(datastream.ReadByte());
                        
                        if ((InvokeThrough != null)&&(InvokeThrough.InvokeRequired))
                        {
                            // Invoke blocks until the handler has run on InvokeThrough's thread,
                            // so characters arrive in order and the worker waits for each one.
                            InvokeThrough.Invoke(new CharacterReceivedHandler(DoCharacterReceived), new object[1] { c });
                        }
                        else
                            DoCharacterReceived(c);
                    }
                }
            }catch(Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        public int ReadByte()
        {
            // Throws unless bytes are waiting; COM mode reports none, so a read there throws.
            if (BytesAvailable > 0)
            {
                if (Mode == PortMode.COM)
                {
                    return 0;
                }
                else
                {
                    if (datastream != null)
                        return datastream.ReadByte();
                }
            }
            throw new Exception("Unable to read byte");
        }
        #endregion
        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // The port is closed before components are disposed, so the worker's loop sees IsOpen
            // false.
            if (disposing)
                Close();
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// Both constructors call this; the worker is created inside components so Dispose releases
        /// it, and DoWork is wired to the polling loop that Open starts.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.backgroundWorker1 = new SeltaTro.Utility.BackgroundWorker(this.components);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.InvokeThrough = null;
            this.backgroundWorker1.DoWork += new SeltaTro.Utility.BackgroundWorker.ThreadEventHandler(this.backgroundWorker1_DoWork);
        }
        private System.ComponentModel.IContainer components;
        
        private SeltaTro.Utility.BackgroundWorker backgroundWorker1;

    }
}
