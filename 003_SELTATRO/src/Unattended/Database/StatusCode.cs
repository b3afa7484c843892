using System;
using DevExpress.Xpo;

namespace Unattended.Database {
    /// <summary>
    /// A printer state: Halt stops the sequence while the printer is in it.
    /// </summary>
    public class StatusCode : XPObject {
        public StatusCode(DevExpress.Xpo.Session session) : base(session) { }

        public int Code { get; set; }

        public string Description { get; set; }

        public bool Halt { get; set; }
    }
}
