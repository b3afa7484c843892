using System;
using DevExpress.Xpo;

namespace Unattended.Database {
    /// <summary>
    /// A scale indicator that ScaleManager reads, by TCP or a serial port.
    /// </summary>
    public class ScaleDefinition : XPObject {
        public ScaleDefinition(DevExpress.Xpo.Session session) : base(session) { }
        public override string ToString() {
            return this.Name;
        }

        public enum Protocols { Stream, XML }

        public enum StringFormatType { ZENDALIA, Extended, Generic }

        public enum ScaleMode { TCPIP, Serial }

        public enum ScaleParity { None, Odd, Even }

        public string Name { get; set; }

        public string ScaleName { get; set; }

        public bool Enabled { get; set; }

        public int Index { get; set; }

        public ScaleMode Mode { get; set; }

        public string Host { get; set; }

        /// <summary>
        /// The TCP port, or the COM port number of a serial scale.
        /// </summary>
        public int Port { get; set; }

        public int Baud { get; set; }

        public int DataBits { get; set; }

        public ScaleParity Parity { get; set; }

        public Protocols Protocol { get; set; }

        public StringFormatType StringFormat { get; set; }

        public double Interval { get; set; }

        public bool Listen { get; set; }

        public int ListenPort { get; set; }
    }
}
