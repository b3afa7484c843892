/*
 * Abstract base for exporters that write lists of objects or DataTables to a file or stream, and
 * read objects back through a Session; subclasses supply the six ExportData and ImportData
 * overloads. Column layout comes from reflection over attributes on the item type, and import keys
 * come from an ImportKey attribute on the type. FindObject matches existing items against those
 * keys through GetProperty, which, like SetProperty, converts TimeSpan values to and from total
 * seconds. CheckFilePath and ValidateDestination resolve and confirm a target path before writing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SeltaTro.Data
{
    public abstract class BaseExport : IDisposable
    {
        /// <summary>
        /// A header row is included unless a caller turns it off.
        /// </summary>
        bool _IncludeHeader = true;

        protected List<ExportColumn> Columns { get; set; }

        public bool IncludeHeader
        {
            get { return _IncludeHeader; }
            set { _IncludeHeader = value; }
        }

        private bool disposed;

        public abstract bool ExportData<T>(List<T> data, string filename);

        public abstract bool ExportData<T>(List<T> data, Stream stream);

        public abstract bool ExportData(DataTable table, string filename);

        public abstract bool ExportData(DataTable table, Stream stream);

        public abstract bool ImportData<T>(Session session, Stream stream);

        public abstract bool ImportData<T>(Session session, string filename);

        public void Dispose()
        {
            // The flag is set only inside Dispose(bool), so an override must call the base or
            // every later Dispose call runs it again.
            if (!disposed)
            {
                Dispose(true);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            disposed = true;
        }

        /// <summary>
        /// Returns the position in the list, not ExportColumn.ColumnIndex, of the first column
        /// whose Caption matches exactly, comparing case-sensitively, or -1 when none does.
        /// </summary>
        protected int ColumnIndex(List<ExportColumn> columns, string ColumnName)
        {
            for (int c = 0; c < columns.Count; c++)
            {
                if (columns[c].Caption == ColumnName) return c;
            }
            return -1;
        }

        /// <summary>
        /// Returns -1 for an empty list or when every index is negative. For example, indexes 2, 0
        /// and 5 give 5.
        /// </summary>
        protected int GetMaxColumnIndex(List<ExportColumn> columns)
        {
            int i = -1;
            foreach (ExportColumn column in columns)
            {
                if (column.ColumnIndex > i) i = column.ColumnIndex;
            }
            return i;
        }

        /// <summary>
        /// Returns null when the type carries no ImportKey attribute; inherited attributes count
        /// too.
        /// </summary>
        protected string[] GetImportKeys<T>()
        {
            ImportKey key = typeof(T).GetCustomAttributes(typeof(ImportKey), true).FirstOrDefault() as ImportKey;
            if (key == null)
                return null;
            return key.Keys;
        }

        /// <summary>
        /// Builds one ExportColumn per qualifying public instance property, keeping its
        /// PropertyInfo so values can be read later.
        /// </summary>
        protected List<ExportColumn> GetColumns<T>()
        {
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            List<ExportColumn> columns = new List<ExportColumn>();

            foreach (PropertyInfo pi in props)
            {
                if (Attribute.IsDefined(pi, typeof(VisibleInExport)))
                {
                    object[] attributes = pi.GetCustomAttributes(typeof(VisibleInExport), true);

                    if (attributes != null && attributes.Length > 0)
                    {
                        ExportColumn column = new ExportColumn();
                        VisibleInExport v = (VisibleInExport)attributes[0];

                        // An empty or missing caption falls back to the property name.
                        if (string.IsNullOrEmpty(v.Caption))
                            column.Caption = pi.Name;
                        else
                            column.Caption = v.Caption;

                        column.ColumnIndex = v.ColumnIndex;
                        column.DataFormat = v.DataFormat;
                        column.pi = pi;
                        columns.Add(column);
                    }
                }

                // A property carrying both attributes produces two columns. ExportList columns get
                // index -1, so they sort ahead of every column with a non-negative index.
                if (Attribute.IsDefined(pi, typeof(ExportList)))
                {
                    object[] attributes = pi.GetCustomAttributes(typeof(ExportList), true);

                    if (attributes != null && attributes.Length > 0)
                    {
                        ExportColumn column = new ExportColumn();
                        ExportList v = (ExportList)attributes[0];
                        column.Caption = v.DisplayMember;
                        column.ColumnIndex = -1;
                        column.DataFormat = v.DisplayFormat;
                        column.pi = pi;
                        column.ValueMember = v.ValueMember;
                        columns.Add(column);
                    }
                }
            }

            // OrderBy is stable, so columns with equal indexes keep the order in which they were
            // added.
            return new List<ExportColumn>(columns.OrderBy(p => p.ColumnIndex));
        }

        /// <summary>
        /// Only a bare file name is rooted. It goes under the first existing folder of the first
        /// two, otherwise under the third without checking it; for example, "data.csv" becomes
        /// "\Hard Disk\data.csv" when that folder exists.
        /// </summary>
        protected string CheckFilePath(string filename)
        {
            string path = filename;

            string dirname = Path.GetDirectoryName(filename);

            if (string.IsNullOrEmpty(dirname))
            {
                if (Directory.Exists("\\Hard Disk"))
                    path = Path.Combine("\\Hard Disk\\", path);
                else if (Directory.Exists("\\Storage Card"))
                    path = Path.Combine("\\Storage Card\\", path);
                else
                    path = Path.Combine("\\NAND_Flash\\extern\\", path);
            }
            
            return path;

        }

        /// <summary>
        /// Compares each item's KeyColumns values, in order, with keys by position, using
        /// object.Equals. Values must therefore match in type as well: an int 5 does not equal a
        /// long 5, and TimeSpan properties compare as double seconds.
        /// </summary>
        protected T FindObject<T>(List<T> items, string[] KeyColumns, params object[] keys)
        {
            if (items == null || items.Count < 1 || KeyColumns == null || keys == null)
                return default(T);

            foreach (T item in items)
            {
                // An empty KeyColumns array never matches, so the method returns default(T).
                bool match = KeyColumns.Length > 0;
                for (int c = 0; c < KeyColumns.Length; c++)
                {
                    if (!object.Equals(GetProperty(item, KeyColumns[c]) , keys[c]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                    return item;
            }

            return default(T);
        }

        //Get property value for string/double/int... import types.
        protected virtual object GetProperty(object item, string Name)
        {
            if (item == null)
                return null;

            // The property is looked up by exact name; a missing property returns null, the same
            // as a property whose value is null.
            PropertyInfo pi = item.GetType().GetProperty(Name);

            if (pi == null)
                return null;

            // A TimeSpan is returned as total seconds; 1 minute 30 seconds gives 90.0.
            if (pi.PropertyType == typeof(TimeSpan))
            {
                TimeSpan time = (TimeSpan)pi.GetValue(item, null);
                return time.TotalSeconds;
            }
            else
                return pi.GetValue(item, null);
        }

        //Set property value for respective property name
        protected virtual void SetProperty(object item, string name, object value)
        {
            if (item == null)
                return;

            PropertyInfo pi = item.GetType().GetProperty(name);

            // An unknown property name is ignored silently.
            if (pi != null)
            {
                // Only a double converts into a TimeSpan, so 90.0 becomes 1:30. Any other value is
                // passed unchanged and must already fit the property type.
                if (pi.PropertyType == typeof(TimeSpan) && value is double)
                {

                    TimeSpan ts = TimeSpan.FromSeconds((double)value);
                    pi.SetValue(item, ts, null);

                }
                else
                    pi.SetValue(item, value, null);
            }
        }

        protected bool ValidateDestination(string filename)
        {
            string dir = Path.GetDirectoryName(filename);

            // Each OK re-checks the directory, so the dialog repeats until the path appears or the
            // user picks Cancel. A bare file name gives an empty directory, which never exists.
            while (!Directory.Exists(dir))
            {
                string title = "Not Found";
                string message = "The specified path could not be found. If you just inserted the USB Flash Drive or SD card please wait a moment and try again.";
                var answer = Forms.MessageDialog.ShowMessage(title, message, new string[] { "OK", "Cancel" });
                if (answer.Caption == "Cancel")
                    return false;
            }
            return true;
        }
    }
}
