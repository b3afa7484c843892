/*
 * Serves a fixed image from a loopback HttpListener on a free port and checks that CameraMonitor,
 * once started, becomes active and keeps that image as its latest frame. The using disposes the
 * listener at the end of the test, which also ends its serving thread.
 */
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
            // Port 0 lets the system pick a free port; the probe is stopped so the camera listener
            // can bind the same number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // A camera on loopback that answers every request with the frame, an image of the given size in the given format.
        internal static HttpListener Camera(Size size, ImageFormat format, out byte[] frame, out string url)
        {
            using (var bitmap = new Bitmap(size.Width, size.Height))
            using (var image = new MemoryStream())
            {
                bitmap.Save(image, format);
                frame = image.ToArray();
            }
            url = "http://127.0.0.1:" + FreePort() + "/";
            var camera = new HttpListener();
            camera.Prefixes.Add(url);
            camera.Start();
            // A local copy of the out parameter, since C# lets no lambda capture an out parameter.
            var served = frame;
            new Thread(() =>
            {
                // Disposing the listener makes GetContext throw, which ends the loop; the thread
                // is a background one, so it never holds the process open.
                try
                {
                    while (true)
                    {
                        var context = camera.GetContext();
                        context.Response.OutputStream.Write(served, 0, served.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return camera;
        }

        [Fact]
        public void PollingACameraKeepsItsLatestFrame()
        {
            byte[] frame;
            string url;
            using (Camera(new Size(3, 2), ImageFormat.Png, out frame, out url))
            {
                // The prefix is the root, so the listener also answers video.jpg, though the frame
                // it sends is a PNG.
                var monitor = new CameraMonitor { URL = url + "video.jpg" };
                monitor.Start();
                try
                {
                    // Polls at most 100 times 50 ms, five seconds, for the monitor to be active
                    // with a frame.
                    for (int i = 0; i < 100 && !(monitor.IsActive && monitor.LastImage != null); i++)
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
