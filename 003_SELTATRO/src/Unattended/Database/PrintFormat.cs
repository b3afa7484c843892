using System;
using DevExpress.Xpo;

namespace Unattended.Database {
    public class PrintFormat : XPObject {
        public PrintFormat(DevExpress.Xpo.Session session) : base(session) { }
        public override string ToString() {
            return this.Name;
        }

        public string Name { get; set; }

        /// <summary>
        /// The report layout text.
        /// </summary>
        [Size(-1)]
        public string Report { get; set; }

        public bool SavePDF { get; set; }

        /// <summary>
        /// The sequence whose fields the report designer shows.
        /// </summary>
        public UnattendedSequence Sequence { get; set; }
    }
}
