using System;
using DevExpress.Xpo;

namespace Unattended.Database {
    public class SequenceStep : XPObject {
        public SequenceStep(DevExpress.Xpo.Session session) : base(session) { }

        private UnattendedSequence _Sequence;

        /// <summary>
        /// A step that joins a sequence unnumbered is numbered ten after its last step, so the
        /// steps run in the order they were added.
        /// </summary>
        [Association(@"UnattendedSequence-Steps")]
        public UnattendedSequence Sequence {
            get { return _Sequence; }
            set {
                _Sequence = value;
                if (!IsLoading && value != null && StepNumber == 0) {
                    int last = 0;
                    foreach (SequenceStep step in value.Steps)
                        if (step != this && step.StepNumber > last)
                            last = step.StepNumber;
                    StepNumber = last + 10;
                }
            }
        }

        public int StepNumber { get; set; }

        public PromptType PromptType { get; set; }

        [Size(-1)]
        public string Prompt { get; set; }

        public string FieldName { get; set; }

        public FieldDataType FieldType { get; set; }

        [Size(-1)]
        public string DefaultValue { get; set; }

        public bool Confirm { get; set; }

        [Size(-1)]
        public string HelpText { get; set; }

        [Size(-1)]
        public string Comments { get; set; }

        public UnattendedTable LookupTable { get; set; }

        public string LookupKey { get; set; }

        [Size(-1)]
        public string LookupFilter { get; set; }

        public string LookupDisplayField { get; set; }

        public string LookupValueField { get; set; }

        public UnattendedTable ValidationTable { get; set; }

        public string ValidationKey { get; set; }

        [Size(-1)]
        public string ValidationError { get; set; }

        public UnattendedSequence OnSuccess { get; set; }

        public UnattendedSequence OnFail { get; set; }

        public CompareType Comparison { get; set; }

        [Association(@"SequenceStep-Items"), Aggregated]
        public XPCollection<StepItem> Items { get { return GetCollection<StepItem>(@"Items"); } }

        /// <summary>
        /// What the driver or the station entered while the sequence runs; not stored.
        /// </summary>
        [NonPersistent]
        public string Entry { get; set; }

        /// <summary>
        /// A signature taken at this step; not stored.
        /// </summary>
        public System.Drawing.Bitmap Image { get; set; }
    }
}
