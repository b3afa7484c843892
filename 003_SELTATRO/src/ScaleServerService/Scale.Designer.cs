namespace ScaleServerService
{
    partial class Scale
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ipport1 = new nsoftware.IPWorks.Ipport(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.session1 = new DevExpress.Xpo.Session();
            this.diadeXml1 = new DiadeXml(this.components);
            this.ServerPort = new nsoftware.IPWorks.Ipdaemon(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.session1)).BeginInit();
            // 
            // ipport1
            // 
            this.ipport1.About = "IP*Works! V8 [Build 4500]";
            this.ipport1.OnDataIn += new nsoftware.IPWorks.Ipport.OnDataInHandler(this.ipport1_OnDataIn);
            this.ipport1.OnReadyToSend += new nsoftware.IPWorks.Ipport.OnReadyToSendHandler(this.ipport1_OnReadyToSend);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // diadeXml1
            // 
            this.diadeXml1.Host = null;
            this.diadeXml1.InvokeThrough = null;
            this.diadeXml1.Port = 5001;
            // 
            // ServerPort
            // 
            this.ServerPort.About = "IP*Works! V8 [Build 4500]";
            this.ServerPort.LocalPort = 6001;
            this.ServerPort.OnConnectionRequest += new nsoftware.IPWorks.Ipdaemon.OnConnectionRequestHandler(this.ServerPort_OnConnectionRequest);
            ((System.ComponentModel.ISupportInitialize)(this.session1)).EndInit();
        }

        #endregion

        private nsoftware.IPWorks.Ipport ipport1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private DevExpress.Xpo.Session session1;
        private DiadeXml diadeXml1;
        private nsoftware.IPWorks.Ipdaemon ServerPort;
    }
}
