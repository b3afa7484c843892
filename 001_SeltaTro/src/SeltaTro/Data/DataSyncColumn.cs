/*
 * Pairs a column name with the name it maps to, as an entry in a sync job's column list, and is
 * marked serializable.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SeltaTro.Data
{
    [Serializable()]
    public class DataSyncColumn
    {
        public DataSyncColumn(string columnName)
        {
            _ColumnName = columnName;
        }

        private string _ColumnName;
        public string ColummName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }

        private string _MapTo;
        public string MapTo
        {
            get { return _MapTo; }
            set { _MapTo = value; }
        }
    }
}
