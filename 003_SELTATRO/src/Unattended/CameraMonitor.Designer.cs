namespace Unattended
{
    partial class CameraMonitor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        #region Component Designer generated code
        /// <summary>
        /// Required method for designer support -- do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.http1 = new nsoftware.IPWorks.Http(this.components);
            // 
            // http1
            // 
            this.http1.About = "IP*Works! 2016 [Build 7126]";
            this.http1.Timeout = 5;
            this.http1.URL = "http://192.168.33.213/cgi-bin/viewer/video.jpg";
            this.http1.OnConnected += new nsoftware.IPWorks.Http.OnConnectedHandler(this.http1_OnConnected);
            this.http1.OnConnectionStatus += new nsoftware.IPWorks.Http.OnConnectionStatusHandler(this.http1_OnConnectionStatus);
            this.http1.OnDisconnected += new nsoftware.IPWorks.Http.OnDisconnectedHandler(this.http1_OnDisconnected);
            this.http1.OnEndTransfer += new nsoftware.IPWorks.Http.OnEndTransferHandler(this.http1_OnEndTransfer);
            this.http1.OnError += new nsoftware.IPWorks.Http.OnErrorHandler(this.http1_OnError);
            this.http1.OnStatus += new nsoftware.IPWorks.Http.OnStatusHandler(this.http1_OnStatus);

        }
        #endregion
		#endregion

        private nsoftware.IPWorks.Http http1;
    }
}
