/*
 * Runs a DoWork handler on a new thread, modelled on the framework BackgroundWorker but with
 * parameterless events. RunWorkerAsync starts WorkerThread, which calls DoWork and then raises
 * WorkComplete. ReportProgress and WorkComplete are sent to InvokeThrough's thread when it is set
 * and needs it; otherwise they run on the thread that calls them. Cancelling is cooperative:
 * CancelAsync only sets a flag that DoWork has to poll.
 */
using System.Threading;

namespace SeltaTro.Utility
{
    public class BackgroundWorker : System.ComponentModel.Component
    {
        private System.ComponentModel.IContainer components;

        public BackgroundWorker()
        {
            InitializeComponent();
        }

        public BackgroundWorker(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        public delegate void ThreadEventHandler();

        public delegate void ProgressEventHandler(int progressPercentage, object userState);

        public event ThreadEventHandler DoWork;

        public event ProgressEventHandler ProgressChanged;

        public event ThreadEventHandler WorkComplete;

        void DoWorkComplete()
        {
            // Control.Invoke is synchronous, so the worker waits while this same method runs again
            // on the UI thread, where InvokeRequired is false.
            if ((InvokeThrough != null) && InvokeThrough.InvokeRequired)
            {
                InvokeThrough.Invoke(new ThreadEventHandler(DoWorkComplete));
                return;
            }

            if (WorkComplete != null)
            {
                WorkComplete();
            }
        }

        void DoReportProgress(int progressPercentage, object userState)
        {
            if ((InvokeThrough != null) && InvokeThrough.InvokeRequired)
            {
                InvokeThrough.Invoke(new ProgressEventHandler(DoReportProgress), new object[] { progressPercentage, userState });
                return;
            }

            if (ProgressChanged != null)
            {
                ProgressChanged(progressPercentage, userState);
            }
        }

        public System.Windows.Forms.Control InvokeThrough { get; set; }
        
        #region - Background Worker Emulator -
        Thread thread;

        bool _IsBusy;
        public bool IsBusy { get { return _IsBusy; } }

        bool _CancellationPending;
        public bool CancellationPending { get { return _CancellationPending; } }

        public void CancelAsync()
        {
            _CancellationPending = true;
        }

        public void Abort()
        {
            // Unlike CancelAsync, this also clears IsBusy right away and aborts the running
            // thread.
            CancelAsync();
            _IsBusy = false;
            if (thread != null)
            {
                thread.Abort();
            }
        }

        void WorkerThread()
        {
            try
            {
                _IsBusy = true;
                if (DoWork != null)
                {
                    DoWork();
                }
                // If DoWork throws, this line is skipped and WorkComplete is never raised.
                DoWorkComplete();
            }
            finally
            {
                // The flags are reset even when DoWork throws, so the worker can be started again.
                _CancellationPending = false;
                _IsBusy = false;
            }
        }

        public void ReportProgress(int progressPercentage, object userState)
        {
            DoReportProgress(progressPercentage, userState);
        }

        public void ReportProgress(int progressPercentage)
        {
            DoReportProgress(progressPercentage, null);
        }
        
        public void RunWorkerAsync()
        {
            // A call made while a run is in progress is ignored.
            if (!IsBusy)
            {
                _CancellationPending = false;

                thread = new Thread(WorkerThread);

                thread.Start();
            }
        }
        #endregion
    }
}
