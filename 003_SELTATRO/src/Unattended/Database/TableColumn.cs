/*
 * XPO persistent column row. ToString returns Name, so anything showing the object displays the
 * column name. Expression and Where use Size(-1), so XPO stores them as unlimited-length text.
 */
using System;
using DevExpress.Xpo;

namespace Unattended.Database {
    /// <summary>
    /// A column of an UnattendedTable, in one of its four lists.
    /// </summary>
    public class TableColumn : XPObject {
        public TableColumn(DevExpress.Xpo.Session session) : base(session) { }
        public override string ToString() {
            return this.Name;
        }

        /// <summary>
        /// Each association name must match the one on the UnattendedTable collection it pairs
        /// with, since XPO joins the two ends by that name.
        /// </summary>
        [Association(@"UnattendedTable-Fields")]
        public UnattendedTable Table { get; set; }

        [Association(@"UnattendedTable-SelectColumns")]
        public UnattendedTable SelectTable { get; set; }

        [Association(@"UnattendedTable-InsertColumns")]
        public UnattendedTable InsertTable { get; set; }

        [Association(@"UnattendedTable-UpdateColumns")]
        public UnattendedTable UpdateTable { get; set; }

        public string Name { get; set; }

        public FieldDataType FieldType { get; set; }

        [Size(-1)]
        public string Expression { get; set; }

        public bool Selected { get; set; }

        [Size(-1)]
        public string Where { get; set; }

        public int SortIndex { get; set; }
    }
}
