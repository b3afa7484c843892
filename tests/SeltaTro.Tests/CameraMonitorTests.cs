using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Unattended;
using Xunit;

namespace SeltaTro.Tests
{
    public class CameraMonitorTests
    {
        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void PollingACameraKeepsItsLatestFrame()
        {
            byte[] frame;
            using (var bitmap = new Bitmap(3, 2))
            using (var png = new MemoryStream())
            {
                bitmap.Save(png, ImageFormat.Png);
                frame = png.ToArray();
            }
            var url = "http://127.0.0.1:" + FreePort() + "/";
            using (var camera = new HttpListener())
            {
                camera.Prefixes.Add(url);
                camera.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var context = camera.GetContext();
                            context.Response.OutputStream.Write(frame, 0, frame.Length);
                            context.Response.Close();
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();

                var monitor = new CameraMonitor { URL = url + "video.jpg" };
                monitor.Start();
                try
                {
                    for (int i = 0; i < 100 && monitor.LastImage == null; i++)
                        Thread.Sleep(50);
                    Assert.True(monitor.IsActive);
                    Assert.Equal(new Size(3, 2), monitor.LastImage.Size);
                }
                finally
                {
                    monitor.Stop();
                }
            }
        }
    }
}
