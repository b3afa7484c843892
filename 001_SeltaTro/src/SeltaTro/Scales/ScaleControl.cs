/*
 * Shows a live scale weight by polling a scale manager on a 250 ms timer and writing the returned
 * text into a large label. The scale is found by matching this machine's name to a station. Start
 * and Stop toggle the timer, and Stop also blanks the reading.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using SeltaTro.Forms;

using Unattended;
using ScaleServerService;

namespace SeltaTro.Scales
{
    public class ScaleControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        public ScaleControl()
        {
            InitializeComponent();
        }

        public void Start()
        {
            this.timer1.Enabled = true;
        }

        public void Stop()
        {
            this.timer1.Enabled = false;
            this.labelControl1.Text = "--";
        }

        /// <summary>
        /// Returns the scale of the first station named like this machine, or 0 when none matches.
        /// </summary>
        private int GetScaleId()
        {
            foreach (Station station in StationManager.Stations)
            {
                if (station.Name == Environment.MachineName)
                    return station.ScaleId;
            }
           return 0;
        }

        /// <summary>
        /// Runs on the UI thread each tick; with no manager instance it shows a zero reading, and
        /// an exception is only traced, so the previous text stays.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (ScaleServerService.ScaleManager.Instance == null)
                    this.labelControl1.Text = "00 lb";
                else
                    this.labelControl1.Text = ScaleServerService.ScaleManager.Instance.GetWeight(GetScaleId());
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
           
        /// <summary>
        /// The timer is enabled here, so polling starts as soon as the control is created, even
        /// before Start is called.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 28.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(678, 311);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "00 lb";
            // 
            // ScaleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelControl1);
            this.Name = "ScaleControl";
            this.Size = new System.Drawing.Size(678, 311);
            this.ResumeLayout(false);
        }
    }
}
