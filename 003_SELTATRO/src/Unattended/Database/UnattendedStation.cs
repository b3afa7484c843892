using System;
using DevExpress.Xpo;

namespace Unattended.Database {
    /// <summary>
    /// A kiosk terminal at a scale and the settings its Station runs with.
    /// </summary>
    public class UnattendedStation : XPObject {
        public UnattendedStation(DevExpress.Xpo.Session session) : base(session) { }
        public override string ToString() {
            return this.Name;
        }

        public string Name { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }

        public int ScaleId { get; set; }

        public bool AutoCommit { get; set; }

        public bool AlwaysOn { get; set; }

        public bool CamerasRequired { get; set; }

        public string PrinterName { get; set; }

        public string AuxPrinter { get; set; }

        public bool RequireTruckExit { get; set; }

        public bool ShowConfirmation { get; set; }

        public string DocumentFolder { get; set; }

        /// <summary>
        /// The sequence the station starts with after a reset.
        /// </summary>
        public UnattendedSequence StartSeqeunce { get; set; }

        /// <summary>
        /// The sequence an access card or a tag starts.
        /// </summary>
        public UnattendedSequence CardSequence { get; set; }

        [Association(@"UnattendedStation-Cameras"), Aggregated]
        public XPCollection<Camera> Cameras { get { return GetCollection<Camera>(@"Cameras"); } }
    }
}
