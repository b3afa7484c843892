/*
 * Describes one exported column by its reflected property, caption, position, value member and
 * format. FormatId stays -1 until set.
 */
using System.Reflection;

namespace SeltaTro.Data
{
    public class ExportColumn
    {
        private int _FormatId = -1;

        public int FormatId
        {
            get { return _FormatId; }
            set { _FormatId = value; }
        }

        public string ValueMember { get; set; }

        public ExportColumn()
        {
        }

        public PropertyInfo pi { get; set; }

        public string Caption { get; set; }

        public int ColumnIndex { get; set; }

        public string DataFormat { get; set; }
    }
}
