/*
 * UnattendedTable is an XPO persistent record that stores the SQL text and column lists for one
 * database table. Whenever Select is assigned outside loading or saving, DataFields is rebuilt
 * from the columns of sample data returned by Repository.GetSampleData. GenerateSQL builds the
 * Select, Insert and Update statements from the selected entries of SelectColumns, InsertColumns
 * and UpdateColumns. Because it assigns Select through the property setter, generating SQL also
 * refreshes DataFields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.Xpo;
using System.Diagnostics;
using System.ComponentModel;
using System.Data;

namespace Unattended.Database {
    [DefaultProperty("Table")]
    public class UnattendedTable : XPObject {
        public UnattendedTable(DevExpress.Xpo.Session session) : base(session) { }
        /// <summary>
        /// Returns the Table value, not TableName, so the display text and the name quoted in
        /// generated SQL can differ.
        /// </summary>
        public override string ToString() {
            return this.Table;
        }

        public Database Database { get; set; }

        /// <summary>
        /// Aggregated makes XPO delete these TableColumn objects together with their owner; each of
        /// the four collections uses its own association.
        /// </summary>
        [Association(@"UnattendedTable-Fields"), Aggregated]
        public XPCollection<TableColumn> DataFields { get { return GetCollection<TableColumn>(@"DataFields"); } }

        [Association(@"UnattendedTable-SelectColumns"), Aggregated]
        public XPCollection<TableColumn> SelectColumns { get { return GetCollection<TableColumn>(@"SelectColumns"); } }

        [Association(@"UnattendedTable-InsertColumns"), Aggregated]
        public XPCollection<TableColumn> InsertColumns { get { return GetCollection<TableColumn>(@"InsertColumns"); } }

        [Association(@"UnattendedTable-UpdateColumns"), Aggregated]
        public XPCollection<TableColumn> UpdateColumns { get { return GetCollection<TableColumn>(@"UpdateColumns"); } }

        /// <summary>
        /// Maps this property to a persisted column named "Delete"; Size(-1) makes the stored text
        /// unlimited in length.
        /// </summary>
        [Persistent("Delete"), Size(-1)]
        public string DeleteSQL { get; set; }

        [Size(-1)]
        public string Filter { get; set; }

        [Size(-1)]
        public string Insert { get; set; }

        public string Keys { get; set; }

        public string Table { get; set; }

        /// <summary>
        /// This is the name written in double quotes after FROM, INSERT INTO and UPDATE in the
        /// generated statements.
        /// </summary>
        public string TableName { get; set; }

        private string _Select;

        [Size(-1)]
        public string Select {
            get { return _Select; }
            set {
                SetPropertyValue("Select", ref _Select, value);
                // The guard stops XPO's own loading and saving from rebuilding the columns, which
                // would otherwise happen on every read from the database.
                if (!IsLoading && !IsSaving)
                    ResetColumns();
            }
        }

        [Size(-1)]
        public string Update { get; set; }

        /// <summary>
        /// Replaces every DataFields entry with columns read from the current Select.
        /// </summary>
        private void ResetColumns() {
            try {
                var collection = DataFields;
                // Always removes index 0 until the collection is empty, so removing items never
                // shifts an index still to be visited.
                while (collection.Count > 0) {
                    var mColumn = collection[0];
                    collection.Remove(mColumn);
                    mColumn.Delete();
                }

                // An empty or null Select leaves DataFields empty.
                if (string.IsNullOrEmpty(Select)) return;

                var result = Repository.GetSampleData(this);
                if (result == null || result.Columns.Count < 1) return;

                foreach (DataColumn item in result.Columns) {
                    var newColumn = new TableColumn(Session);
                    newColumn.Name = item.ColumnName;

                    // Only string, DateTime, double, int/Int16 and bool are mapped; other types
                    // such as long or decimal keep TableColumn's default FieldType.
                    if (item.DataType == typeof(string))
                        newColumn.FieldType = FieldDataType.String;
                    if (item.DataType == typeof(DateTime))
                        newColumn.FieldType = FieldDataType.DateTime;
                    if (item.DataType == typeof(double))
                        newColumn.FieldType = FieldDataType.Double;
                    if (item.DataType == typeof(int) || item.DataType == typeof(Int16) || item.DataType == typeof(Int32))
                        newColumn.FieldType = FieldDataType.Integer;
                    if (item.DataType == typeof(bool) || item.DataType == typeof(Boolean))
                        newColumn.FieldType = FieldDataType.Boolean;

                    // Each new column is saved before it is added to the collection.
                    newColumn.Save();
                    DataFields.Add(newColumn);
                }
            }
            catch (Exception ex) {
                // Exceptions are only traced, so after a failure DataFields may hold only the
                // columns added before it.
                Trace.WriteLine(ex.ToString());
            }
        }

        public void GenerateSQL() {
            var strColumnList = string.Empty;
            var strWhereList = string.Empty;
            string s;
            int intSelected = 0;

            // Where conditions are collected from every column, whether or not it is Selected.
            foreach (TableColumn item in this.SelectColumns) {
                if (item.Selected) {
                    intSelected++;
                    // For example, Name "Total" with Expression "a+b" yields (a+b) AS "Total";
                    // without an Expression it yields just "Total".
                    if (string.IsNullOrEmpty(item.Expression))
                        s = string.Format(@"""{0}""", item.Name);
                    else
                        s = string.Format(@"({0}) AS ""{1}""", item.Expression, item.Name);

                    if (string.IsNullOrEmpty(strColumnList))
                        strColumnList = string.Format(@"{0}", s);
                    else
                        strColumnList = string.Format(@"{0},{1}", strColumnList, s);
                }
                if (!string.IsNullOrEmpty(item.Where)) {
                    if (string.IsNullOrEmpty(strWhereList))
                        strWhereList = string.Format(@"{0}", item.Where);
                    else
                        strWhereList = string.Format(@"{0} AND {1}", strWhereList, item.Where);
                }
            }

            // For example, selected columns A and B, with one Where "A>1" and TableName T, give
            // SELECT "A","B", then FROM "T", then WHERE A>1, each on its own line.
            if (intSelected > 0) {
                strColumnList = string.Format("SELECT {0}\r\nFROM \"{1}\"", strColumnList, this.TableName);
                if (string.IsNullOrEmpty(strWhereList))
                    this.Select = strColumnList;
                else
                    this.Select = string.Format(@"{0}" + "\r\n" + @"WHERE {1}",
                                                strColumnList, strWhereList);
            }
            else {
                // Assigning an empty Select also empties DataFields through the setter.
                this.Select = string.Empty;
            }


            strColumnList = string.Empty;
            strWhereList = string.Empty;
            var strValueList = string.Empty;
            intSelected = 0;
            foreach (TableColumn item in this.InsertColumns) {
                if (item.Selected) {
                    intSelected++;
                    s = string.Format(@"""{0}""", item.Name);
                    if (string.IsNullOrEmpty(strColumnList))
                        strColumnList = string.Format(@"{0}", s);
                    else
                        strColumnList = string.Format(@"{0},{1}", strColumnList, s);
                    // Each Expression is inserted verbatim as the value, in the same order as the
                    // quoted column names.
                    if (string.IsNullOrEmpty(strValueList))
                        strValueList = string.Format(@"{0}", item.Expression);
                    else
                        strValueList = string.Format(@"{0},{1}", strValueList, item.Expression);
                }
            }

            if (intSelected > 0)
                this.Insert = string.Format("INSERT INTO \"{0}\" ({1}) VALUES ({2})",
                                            this.TableName, strColumnList, strValueList);
            else
                this.Insert = string.Empty;

            strColumnList = string.Empty;
            strWhereList = string.Empty;
            intSelected = 0;
            foreach (TableColumn item in this.UpdateColumns) {
                if (item.Selected) {
                    intSelected++;
                    // For example, Qty with Expression :q gives "Qty"=:q; a Where of Id=:id on any
                    // column then gives UPDATE "T" SET "Qty"=:q WHERE Id=:id.
                    s = string.Format(@"""{0}""={1}", item.Name, item.Expression);
                    if (string.IsNullOrEmpty(strColumnList))
                        strColumnList = string.Format(@"{0}", s);
                    else
                        strColumnList = string.Format(@"{0},{1}", strColumnList, s);
                }
                if (!string.IsNullOrEmpty(item.Where)) {
                    if (string.IsNullOrEmpty(strWhereList))
                        strWhereList = string.Format(@"{0}", item.Where);
                    else
                        strWhereList = string.Format(@"{0} AND {1}", strWhereList, item.Where);
                }
            }

            if (intSelected > 0)
                this.Update = string.Format("UPDATE \"{0}\" SET {1} WHERE {2}", this.TableName, strColumnList, strWhereList);
            else
                this.Update = string.Empty;
        }
    }
}
