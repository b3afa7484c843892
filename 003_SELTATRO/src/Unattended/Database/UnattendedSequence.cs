using System;
using DevExpress.Xpo;

namespace Unattended.Database {
    public class UnattendedSequence : XPObject {
        public UnattendedSequence(DevExpress.Xpo.Session session) : base(session) { }
        public override string ToString() {
            return this.Name;
        }

        public string Name { get; set; }

        public UnattendedTable Table { get; set; }

        public bool Confirm { get; set; }

        public bool CreditCard { get; set; }

        public UnattendedSequence OnComplete { get; set; }

        public PrintFormat PrintFormat { get; set; }

        public string PrinterName { get; set; }

        public int PrintCopies { get; set; }

        [Association(@"UnattendedSequence-Steps"), Aggregated]
        public XPCollection<SequenceStep> Steps {
            get {
                var steps = GetCollection<SequenceStep>(@"Steps");
                if (steps.Sorting == null)
                    steps.Sorting = new SortingCollection(new SortProperty("StepNumber", DevExpress.Xpo.DB.SortingDirection.Ascending));
                return steps;
            }
        }

        /// <summary>
        /// The row the last save wrote; not stored.
        /// </summary>
        public System.Data.DataRow Record { get; set; }

        /// <summary>
        /// Set once the station has run the sequence, so the next start reloads it; not stored.
        /// </summary>
        [NonPersistent]
        public bool Dirty { get; set; }
    }
}
