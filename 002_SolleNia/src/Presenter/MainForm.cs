/*
 * Embeds a SolleNia.UnattendedForm in a panel that fills the window, and runs a local diagnostics
 * server and an update check around it. When the form is shown, it starts the server on port 8185
 * and adds a "Check for updates" entry to AdminDialog. The timer runs once, about 250 ms after
 * start, and builds the embedded screen. It then stores that screen in
 * SolleNia.Controller.MainForm and resets the station. Closing the form or starting an update
 * stops the features on that stored screen, then stops the server. Each handler catches its own
 * exceptions instead of passing them on.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using SolleNia;

using DevExpress.XtraEditors;
using System.Drawing.Printing;
using SeltaTro;
using SeltaTro.Utility;

using SeltaTro.Forms;
using Kjs.AppLife.Update.Controller;

namespace Presenter
{
    public partial class MainForm : XtraForm
    {
        /// <summary>
        /// The same text registers the admin item and identifies it in diade_ExecuteAction, so both
        /// uses must stay identical or the click does nothing.
        /// </summary>
        const string CheckForUpdates = "Check for updates";

        #region Constructors

        public MainForm()
        {
            InitializeComponent();

            // set the local settings folder
            string fpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"ZENDALIA Scales LLC\Presenter");
            // The folder is under the machine-wide application data path and is created if
            // missing, so LocalSettings has somewhere to write its file.
            if (!Directory.Exists(fpath)) Directory.CreateDirectory(fpath);
            LocalSettings.FileName = Path.Combine(fpath, "Presenter.config");
        }

        #endregion 

        #region Event Handlers

        private void MainForm_Shown(object sender, EventArgs e)
        {
            #region Start Diagnostics Server

            StartDiagnostics();

            #endregion 

            #region Register update controller

            try
            {
                // diade_ExecuteAction is the callback; it compares the clicked item's caption with
                // CheckForUpdates.
                AdminDialog.RegisterCallback("Updates", CheckForUpdates, AdminGroup.Both, Presenter.Properties.Resources.operator_128, diade_ExecuteAction);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            #endregion 
        }

        private void diade_ExecuteAction(AdminPageItem item)
        {
            try
            {
                // Any other item routed to this callback is ignored.
                if (item.Caption == CheckForUpdates)
                {
                    // Lets pending window messages run before the interactive update takes over
                    // the UI.
                    Application.DoEvents();
                    UpdateController uc = this.updateController1;
                    uc.ApplicationId = new Guid("00000000-0000-0000-0000-000000000000");
                    uc.PublicKeyToken = "<RSAKeyValue><Modulus>x7mhLHWMFNqFIRUFWZT0zrYFAbAsrcBiVptRXvCXIGz+G6KXCm12DdJEp58Cv/6B8j0NbEwB27mFcbtmVveE+CiRE+8+Cn7V3fLsltUCnbejdOBvf4QGJiK5brwXHbLUAXVFqH/o4cs+xrU8L2MdQmShN6BFLZU2Ol3rOiXlDhU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
                    uc.UpdateLocation = "http://updates.example/SolleNia/Presenter";
                    // The designer set this to true; setting it false makes the controller use the
                    // Version given below instead of the host assembly's version.
                    uc.UseHostAssemblyVersion = false;
                    uc.Version = new Version(1, 0, 0, 1);
                    uc.ElevationType = UpdateElevationType.CurrentLevel;
                    // If an update goes ahead, updateController1_UpdateStarting stops the features
                    // and the diagnostics server.
                    uc.UpdateInteractive();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion 

        #region Methods

        private void StartDiagnostics()
        {
            try
            {
                // The port has to be set before StartServer is called.
                SolleNia.Controller.Port = 8185;
                SolleNia.Controller.StartServer();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void StopDiagnostics()
        {
            try
            {
                SolleNia.Controller.StopServer();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Any error here is shown, but StopDiagnostics below still runs.
                SolleNia.Controller.MainForm.StopFeatures();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            StopDiagnostics();
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
        }

        private void updateController1_DownloadUpdateCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {

        }

        private void updateController1_UpdateStarting(object sender, UpdateStartingEventArgs e)
        {
            try
            {
                // Unlike on closing, errors are swallowed, so the update continues to
                // StopDiagnostics without showing a dialog.
                SolleNia.Controller.MainForm.StopFeatures();
            }
            catch
            {
                // do nothing
            }

            StopDiagnostics();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Turning the timer off first makes this handler run once, even if a later step
                // throws. Otherwise each 250 ms tick would build another embedded form.
                timer1.Enabled = false;
                this.FormBorderStyle = FormBorderStyle.None;
                SolleNia.UnattendedForm form = new SolleNia.UnattendedForm();
                form.WindowState = FormWindowState.Normal;
                form.FormBorderStyle = FormBorderStyle.None;
                // A Form must be non-top-level before it can sit inside another control;
                // pnlEmulator then holds it, docked to fill the client area.
                form.TopLevel = false;
                form.Parent = pnlEmulator;
                form.Dock = DockStyle.Fill;
                form.Visible = true;
                form.Host = "127.0.0.1";
                // Must match the port given to SolleNia.Controller in StartDiagnostics, because
                // the embedded screen connects to that local server.
                form.Port = 8185;
                pnlEmulator.Controls.Add(form);

                // Storing the screen here lets the closing and update handlers call StopFeatures
                // on it.
                SolleNia.Controller.MainForm = form;

                SolleNia.Controller.MainForm.ResetStation();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

    }
}
