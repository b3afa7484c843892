/*
 * Holds the settings of one synchronization job: table name, select commands, direction, active
 * flag and column mappings. DeleteAfterCopy and RemoveDeletedRecords exclude each other, since
 * turning either on turns the other off. Every constructor leaves RemoveDeletedRecords on and
 * DeleteAfterCopy off.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using System.Collections.Generic;

namespace SeltaTro.Data
{
    [Serializable()]
    public class DataSyncJob
    {
        public DataSyncJob() 
        {
            DeleteAfterCopy = false;
            RemoveDeletedRecords = true;
        }

        public DataSyncJob(string tableName)
        {
            DeleteAfterCopy= false;
            RemoveDeletedRecords = true;
            TableName = tableName;
        }

        public DataSyncJob(DataTable table)
        {
            DeleteAfterCopy = false;
            RemoveDeletedRecords = true;
            TableName = table.TableName;
        }

        /// <summary>
        /// Display text: JobName when set, otherwise TableName.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(JobName))
            {
                return TableName;
            }
            return JobName;
        }

        private bool _Active = true;
        public bool Active
        {
            get { return _Active; }
            set { _Active = value; }
        }

        private List<DataSyncColumn> _Columns = new List<DataSyncColumn>();
        public List<DataSyncColumn> Columns
        {
            get { return _Columns; }
        }

        private bool _DeleteAfterCopy;
        public bool DeleteAfterCopy
        {
            get { return _DeleteAfterCopy; }
            // The change applies only when Direction is not Both at the time of setting; otherwise
            // the flag stays false. If Direction becomes Both later, DataSync's job runner skips
            // delete-after-copy, because it handles only the two one-way directions.
            set
            {
                if (value != _DeleteAfterCopy)
                {
                    if (Direction != DataSyncDirection.Both)
                    {
                        _DeleteAfterCopy = value;
                        if (value)
                        {
                            this.RemoveDeletedRecords = false;
                        }
                    }
                    else
                    {
                        _DeleteAfterCopy = false;
                    }

                }
            }
        }

        public DataSyncDirection Direction { get; set; }

        public string JobName { get; set; }

        public string LocalSelectCommand { get; set; }

        public string RemoteSelectCommand { get; set; }

        private bool _RemoveDeletedRecords;
        public bool RemoveDeletedRecords
        {
            get { return _RemoveDeletedRecords; }
            set
            {
                // Turning this on clears DeleteAfterCopy; turning it off leaves DeleteAfterCopy as
                // it is.
                if (value != _RemoveDeletedRecords)
                {
                    _RemoveDeletedRecords = value;
                    if (value)
                    {
                        DeleteAfterCopy = false;
                    }
                }
            }
        }

        private string _TableName;
        public string TableName
        {
            get { return _TableName; }
            // Fills empty select commands with SELECT * FROM [name], doubling any ] so a]b becomes
            // [a]]b]. Commands set before TableName are kept, and a later rename leaves already
            // filled commands unchanged.
            set
            {
                _TableName = value;
                string quotedName = value == null ? value : value.Replace("]", "]]");
                if (string.IsNullOrEmpty(LocalSelectCommand))
                {
                    LocalSelectCommand = string.Format("SELECT * FROM [{0}]", quotedName);
                }

                if (string.IsNullOrEmpty(RemoteSelectCommand))
                {
                    RemoteSelectCommand = string.Format("SELECT * FROM [{0}]", quotedName);
                }
            }
        }
    }
}
