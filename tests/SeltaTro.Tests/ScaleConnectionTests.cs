using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using nsoftware.IPWorks;
using Xunit;

namespace SeltaTro.Tests
{
    public class ScaleConnectionTests
    {
        [Fact]
        public void WeightsRebroadcastByTheListenerReachAScaleClient()
        {
            // As Scale does: an Ipdaemon re-broadcasts each frame, an Ipport reads a TCP indicator.
            var frame = "\x02 0012345LG \r\n";
            var received = new StringBuilder();
            using (var daemon = new Ipdaemon { LocalPort = CameraMonitorTests.FreePort() })
            using (var client = new Ipport())
            {
                daemon.OnConnectionRequest += (s, e) => e.Accept = true;
                daemon.Listening = true;
                client.OnDataIn += (s, e) => { lock (received) received.Append(e.Text); };
                client.Connect("127.0.0.1", daemon.LocalPort);
                Assert.True(client.Connected);
                for (int i = 0; i < 100 && daemon.Connections.Count == 0; i++)
                    Thread.Sleep(20);

                foreach (Connection conn in daemon.Connections.Values)
                    conn.DataToSend = frame;
                for (int i = 0; i < 100 && received.Length < frame.Length; i++)
                    Thread.Sleep(20);
                lock (received)
                    Assert.Equal(frame, received.ToString());
            }
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int openpty(out int master, out int slave, IntPtr name, IntPtr termios, IntPtr size);

        [DllImport("libc")]
        private static extern IntPtr ptsname(int fd);

        [DllImport("libc")]
        private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc")]
        private static extern int tcgetattr(int fd, byte[] termios);

        [DllImport("libc")]
        private static extern void cfmakeraw(byte[] termios);

        [DllImport("libc")]
        private static extern int tcsetattr(int fd, int when, byte[] termios);

        [Fact]
        public void SerialPortReadsTheDeviceASettingNames()
        {
            int master, slave;
            Assert.Equal(0, openpty(out master, out slave, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero));
            var termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            Environment.SetEnvironmentVariable("SERIAL_COM3", Marshal.PtrToStringAnsi(ptsname(master)));
            var bytes = new BlockingCollection<byte>();
            using (var port = new ZylSerialPort.SerialPort())
            {
                port.Received += (s, e) => { foreach (var b in e.Buffer) bytes.Add(b); };
                port.Port = ZylSerialPort.SerialPort.SerialCommPort.PortCOM3;
                port.BaudRate = ZylSerialPort.SerialPort.SerialBaudRate.Baud9600;
                port.Open();
                var frame = Encoding.ASCII.GetBytes("\x02 001234LG \r");
                write(master, frame, (IntPtr)frame.Length);
                var got = Enumerable.Range(0, frame.Length).Select(i => { byte b; bytes.TryTake(out b, 2000); return b; }).ToArray();
                Assert.Equal(frame, got);
            }
        }
    }
}
