/*
 * Holds a transport description: a name and a data type, a list of columns that each pair a
 * property name with a data type, and a list of criteria. Both classes carry the Exportable
 * attribute with the arguments false and "".
 */
using System.Collections.Generic;
using Unattended;
using System.Xml.Serialization;

namespace SeltaTro.Data
{
    [Exportable(false, "")]
    public class Transport
    {
        public Transport()
        {
        }

        /// <summary>
        /// Has no setter and returns the list created with the instance, so callers add columns to
        /// it in place instead of replacing it.
        /// </summary>
        public List<TransportColumn> Columns
        {
            get
            {
                return _Columns;
            }
        }

        /// <summary>
        /// Like Columns, this is the instance's own list, to be filled in place.
        /// </summary>
        public List<TransportCriteria> Criteria
        {
            get
            {
                return _Criteria;
            }
        }

        public string DataType
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        private List<TransportColumn> _Columns = new List<TransportColumn>();

        private List<TransportCriteria> _Criteria = new List<TransportCriteria>();
    }

    [Exportable(false, "")]
    public class TransportColumn
    {
        public string DataType
        {
            get;
            set;
        }

        public string PropertyName
        {
            get;
            set;
        }
    }
}
