// Stand-in for Kjs AppLife Update: an update server is not rebuilt; UpdateInteractive tells the user
// that no update was found, and the update events are never raised.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Kjs.AppLife.Update.Controller
{
    public enum UpdateElevationType { CurrentLevel, ConsentUI }

    public class UpdateStartingEventArgs : EventArgs { }

    public delegate void UpdateStartingEventHandler(object sender, UpdateStartingEventArgs e);

    public class UpdateController : Component
    {
        public UpdateController(IContainer container)
        {
            container.Add(this);
        }

        public Guid ApplicationId { get; set; }
        public string PublicKeyToken { get; set; }
        public string UpdateLocation { get; set; }
        public Version Version { get; set; }
        public UpdateElevationType ElevationType { get; set; }
        public bool UseHostAssemblyVersion { get; set; }
        public bool BypassProxyOnLocal { get; set; }
        public string ClientAccessKey { get; set; }
        public bool DisableAppLifeServerChecks { get; set; }

        public event AsyncCompletedEventHandler DownloadUpdateCompleted;
        public event UpdateStartingEventHandler UpdateStarting;

        public void UpdateInteractive()
        {
            MessageBox.Show("No update was found.", "Check for Updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

namespace Kjs.AppLife.Other
{
    // The Manager imports this namespace without using a type from it.
    internal static class NamespaceHolder { }
}
