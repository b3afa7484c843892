// Stand-in for ZylSerialPort: the serial port on System.IO.Ports. PortCOMn opens the device named by
// the environment variable SERIAL_COMn (e.g. a pseudo-terminal), else COMn on Windows and
// /dev/ttyS(n-1) elsewhere.
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace ZylSerialPort
{
    public class DataEventArgs : EventArgs
    {
        internal DataEventArgs(byte[] buffer)
        {
            Buffer = buffer;
        }

        public byte[] Buffer { get; private set; }
    }

    public delegate void DataEventHandler(object sender, DataEventArgs e);

    public class SerialPort : IDisposable
    {
        public enum SerialBaudRate { Baud300 = 300, Baud600 = 600, Baud1200 = 1200, Baud2400 = 2400, Baud4800 = 4800, Baud9600 = 9600, Baud19200 = 19200, Baud38400 = 38400, Baud57600 = 57600, Baud115200 = 115200 }

        public enum SerialCommPort { PortDisabled, PortCOM1, PortCOM2, PortCOM3, PortCOM4, PortCOM5, PortCOM6, PortCOM7, PortCOM8, PortCOM9, PortCOM10 }

        public enum SerialDataWidth { Data7bits = 7, Data8bits = 8 }

        public enum SerialParityBits { ParityNone, ParityOdd, ParityEven }

        private System.IO.Ports.SerialPort port;
        private Stream stream;
        private Thread reader;

        public SerialBaudRate BaudRate { get; set; } = SerialBaudRate.Baud9600;
        public SerialCommPort Port { get; set; } = SerialCommPort.PortDisabled;
        public SerialDataWidth DataWidth { get; set; } = SerialDataWidth.Data8bits;
        public SerialParityBits ParityBits { get; set; } = SerialParityBits.ParityNone;

        public event DataEventHandler Received;

        private static string DeviceName(SerialCommPort port)
        {
            int n = (int)port;
            var name = System.Environment.GetEnvironmentVariable("SERIAL_COM" + n);
            if (!string.IsNullOrEmpty(name))
                return name;
            return System.IO.Path.DirectorySeparatorChar == '\\' ? "COM" + n : "/dev/ttyS" + (n - 1);
        }

        public void Open()
        {
            if (Port == SerialCommPort.PortDisabled)
                throw new InvalidOperationException("No serial port selected");
            Close();
            var parity = ParityBits == SerialParityBits.ParityOdd ? Parity.Odd :
                ParityBits == SerialParityBits.ParityEven ? Parity.Even : Parity.None;
            var opened = new System.IO.Ports.SerialPort(DeviceName(Port), (int)BaudRate, parity, (int)DataWidth, StopBits.One);
            opened.ReadTimeout = 200;
            try
            {
                opened.Open();
                port = opened;
                stream = opened.BaseStream;
            }
            catch (IOException)
            {
                // Mono sets the modem lines on open, which a pseudo-terminal lacks: such a device is
                // read as a file, with the line settings it already has.
                stream = new FileStream(DeviceName(Port), FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }
            // Mono does not raise DataReceived, so a thread reads and raises Received.
            reader = new Thread(Read) { IsBackground = true };
            reader.Start(stream);
        }

        private void Read(object state)
        {
            var source = (Stream)state;
            var buffer = new byte[256];
            while (true)
            {
                int count;
                try
                {
                    count = source.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception)
                {
                    return;
                }
                if (count == 0)
                    return;
                if (Received != null)
                {
                    var data = new byte[count];
                    Array.Copy(buffer, data, count);
                    Received(this, new DataEventArgs(data));
                }
            }
        }

        public void Close()
        {
            if (stream == null)
                return;
            if (port != null)
                port.Close();
            else
                stream.Close();
            // A read on a plain device may not end when it is closed; the thread is a background one.
            if (reader != Thread.CurrentThread)
                reader.Join(1000);
            port = null;
            stream = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
