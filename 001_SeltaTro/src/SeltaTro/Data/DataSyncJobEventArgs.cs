using System;
using System.Data;

namespace SeltaTro.Data
{
    /// <summary>
    /// Passed to job events; Local and Remote hold the fetched tables and are disposed after the
    /// job ends.
    /// </summary>
    public class DataSyncJobEventArgs
    {
        private DataSync _Sync;

        public DataSyncJobEventArgs(DataSync sync)
        {
            _Sync = sync;
            Skip = false;
            Local = null;
            Remote = null;
        }

        public Exception Error { get; set; }

        /// <summary>
        /// Gets or set a DataSyncJob for the current event
        /// </summary>
        public DataSyncJob Job { get; set; }

        public System.Data.DataTable Local { get; set; }

        public System.Data.DataTable Remote { get; set; }

        /// <summary>
        /// Skips the current operation
        /// </summary>
        public bool Skip { get; set; }

        /// <summary>
        /// Gets the DataSync object that triggered the event
        /// </summary>
        public DataSync Sync
        {
            get { return _Sync; }
        }
    }
}
