/*
 * Polls an HTTP camera for still images on a background thread and keeps the latest decoded frame.
 * Start sets IsStarted and launches a thread running DoWork, which calls PollCamera and sleeps 25
 * ms in a loop until Stop clears IsStarted. The completed transfer of each GET raises http1's
 * OnEndTransfer, where the received bytes are decoded into LastImage and LastImageReceived is
 * stamped. IsActive reports whether a transfer finished within the last second, and the other
 * event handlers only write status to Trace.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;

namespace Unattended
{
    public partial class CameraMonitor : Component
    {
        public CameraMonitor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container means the container disposes this component along with
        /// the rest.
        /// </summary>
        public CameraMonitor(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        #region Properties

        public bool IsActive
        {
            get
            {
                // Example: a transfer stamped 10:00:00.500 keeps IsActive true until 10:00:01.500
                // local time.
                DateTime oldestValidDatestamp = DateTime.Now.AddSeconds(-1);
                return LastImageReceived >= oldestValidDatestamp;
            }
        }

        // whether the monitor is in a started condition
        public bool IsStarted { get; protected set; }

        // the most recently captured image
        public Image LastImage { get; protected set; }

        public DateTime LastImageReceived { get; protected set; }

        public string Name { get; set; }

        public string URL  { get; set; }

        #endregion

        #region Http events

        private void http1_OnConnected(object sender, nsoftware.IPWorks.HttpConnectedEventArgs e)
        {
            Trace.WriteLine($"{ e.StatusCode } { e.Description }");
        }

        private void http1_OnConnectionStatus(object sender, nsoftware.IPWorks.HttpConnectionStatusEventArgs e)
        {
            Trace.WriteLine($"{ e.StatusCode } { e.Description }");
        }

        private void http1_OnDisconnected(object sender, nsoftware.IPWorks.HttpDisconnectedEventArgs e)
        {
            Trace.WriteLine($"{ e.StatusCode } { e.Description }");
        }

        private void http1_OnEndTransfer(object sender, nsoftware.IPWorks.HttpEndTransferEventArgs e)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream(http1.TransferredDataB))
                {
                    // move the image from the temporary memory image to a fixed image (store that in the property)
                    using (Image decoded = Image.FromStream(stream))
                    {
                        // Copied into a new Bitmap because an image from Image.FromStream needs
                        // its stream to stay open, and this copy outlives both using blocks.
                        LastImage = new Bitmap(decoded);
                    }
                }

            } catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }

            // Stamped even when decoding failed, so IsActive can be true while LastImage still
            // holds an older frame or null.
            LastImageReceived = DateTime.Now;
            Trace.WriteLine($"Last Image Received at {LastImageReceived}");
        }

        private void http1_OnError(object sender, nsoftware.IPWorks.HttpErrorEventArgs e)
        {
            Trace.WriteLine($"{ e.ErrorCode } { e.Description }");
        }

        private void http1_OnStatus(object sender, nsoftware.IPWorks.HttpStatusEventArgs e)
        {
            Trace.WriteLine($"{ e.StatusCode } { e.Description }");
        }

        #endregion

        #region Public Methods

        public void Start()
        {
            // Prevents a second polling thread from repeated Start calls while the monitor is
            // running.
            if(!IsStarted)
            {
                IsStarted = true;
                Thread thread = new Thread(DoWork);
                thread.Start();
            }
        }

        public void Stop()
        {
            IsStarted = false;
        }

        #endregion

        #region Private Methods

        private readonly object workLock = new object();

        public void DoWork()
        {
            // If Stop and Start come close together, the new thread blocks here until the old loop
            // sees IsStarted false and releases the lock, so only one polling loop runs at a time.
            lock (workLock)
            {
                // regularly poll the camera for a new image
                while (IsStarted)
                {
                    PollCamera();

                    Thread.Sleep(25);
                }
            }
        }

        private void PollCamera()
        {
            try
            {
                // An empty URL skips the request, but the loop keeps running and sleeping.
                if (string.IsNullOrEmpty(URL) == false)
                {
                    http1.Get(URL);
                }
            } catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        #endregion

    }
}
