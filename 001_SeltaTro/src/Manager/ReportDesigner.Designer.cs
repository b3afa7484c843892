namespace Manager
{
    partial class ReportDesigner
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.reportDesigner1 = new DevExpress.XtraReports.UserDesigner.XRDesignMdiController();
            this.SuspendLayout();
            // 
            // reportDesigner1
            // 
            this.reportDesigner1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportDesigner1.Location = new System.Drawing.Point(0, 0);
            this.reportDesigner1.Name = "reportDesigner1";
            this.reportDesigner1.Size = new System.Drawing.Size(784, 561);
            this.reportDesigner1.TabIndex = 0;
            // 
            // ReportDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.reportDesigner1);
            this.Name = "ReportDesigner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Designer";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraReports.UserDesigner.XRDesignMdiController reportDesigner1;
    }
}
