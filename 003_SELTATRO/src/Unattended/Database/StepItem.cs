using System;
using DevExpress.Xpo;

namespace Unattended.Database {
    /// <summary>
    /// A button of a menu or dialog step: Caption is shown, Entry is sent back.
    /// </summary>
    public class StepItem : XPObject {
        public StepItem(DevExpress.Xpo.Session session) : base(session) { }

        [Association(@"SequenceStep-Items")]
        public SequenceStep Step { get; set; }

        public string Caption { get; set; }

        public string Entry { get; set; }

        public string Icon { get; set; }
    }
}
