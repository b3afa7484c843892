/*
 * Main application window, borderless and maximized. Each constructed instance records itself in a
 * static Instance property so other code can reach the form.
 */
using System;
using System.Windows.Forms;


using System.ComponentModel;
using System.Drawing.Printing;

using System.Xml.Serialization;
using SeltaTro.Utility;
using System.Drawing;
using System.Security;
using Kjs.AppLife.Update.Controller;

using DevExpress.XtraReports;
using SeltaTro.Forms;
using SeltaTro.Controls;

namespace SeltaTro.Forms
{
    public class MainForm : BaseForm
    {
        /// <summary>
        /// Holds the most recently constructed MainForm; it stays null until one is created.
        /// </summary>
        private static MainForm _Instance;
        public static MainForm Instance { get { return _Instance; } }

        private System.ComponentModel.IContainer components;
       
        #region Header
        public MainForm()
        {
            // Assigned before InitializeComponent, so Instance is already set while the designer
            // code runs.
            _Instance = this;
            InitializeComponent();
			this.FormBorderStyle = FormBorderStyle.None;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // On Windows CE the load step removes the control box and border again and maximizes
            // the window.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                ControlBox = false;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
