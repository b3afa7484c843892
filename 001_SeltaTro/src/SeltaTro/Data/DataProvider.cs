using System.Data;

namespace SeltaTro.Data
{
	/// <summary>
	/// Base class for database back ends. Subclasses implement all record access, and Open and
	/// Close here only track the open flag.
	/// </summary>
	public abstract class DataProvider : System.IDisposable
	{
		public static bool Is32Bit
		{
			// A pointer size of 4 bytes means the process runs as 32-bit.
			get { return System.IntPtr.Size == 4; }
		}

        protected bool _IsOpen;

        private Session _Session;

        public DataProvider()
        {
        }

        public abstract void ApplyUpdates(System.Data.DataTable table);

        public abstract void CreateUpdateSchema(System.Data.DataSet schema);

        public abstract int ExecSQL(string sql, params object[] parameters);

        public abstract System.Data.DataTable GetRecords(string sql, params object[] parameters);

        public abstract void GetRecords(System.Data.DataTable table, string sql, params object[] parameters);

        public abstract System.Data.DataSet GetSchema();

        public abstract object AppendRecord(string TableName, string[] Columns, params object[] values);

        public abstract int DeleteRecords(string TableName, string[] KeyColumns, params object[] values);

        public abstract System.Data.DataRow FindRecord(string TableName, string[] KeyColumns, params object[] keys);

        public abstract int UpdateRecords(string TableName, System.Data.DataRow row, string[] KeyColumns, params object[] values);
        /// <summary>
        /// When true the session won't periodically close the underlying datatable
        /// </summary>
        public bool KeepOpen { get; set; }
		/// <summary>
		/// Database catalog
		/// </summary>
		public string Catalog { get; set; }
		/// <summary>
		/// Database data source servernname or IP
		/// </summary>
		public string DataSource { get; set; }
		/// <summary>
		/// Password to access database
		/// </summary>
		public string Password { get; set; }
		/// <summary>
		/// Port number to use to access database
		/// </summary>
		public int Port { get; set; }
		/// <summary>
		/// Userid to access database
		/// </summary>
		public string UserID { get; set; }
		/// <summary>
		/// Session to use to get connect properties
		/// </summary>
		public Session Session
		{
			get { return _Session; }
			// Setting a session copies its connection settings once. Later changes to the session
			// are not picked up.
			set
			{
				_Session = value;
				if ( value != null )
				{
					this.Catalog = value.Catalog;
					this.DataSource = value.DataSource;
					this.KeepOpen = value.KeepOpen;
					this.Password = value.Password;
					this.Port = value.Port;
					this.UserID = value.UserID;
				}
			}
		}

        public virtual void Close()
        {
            _IsOpen = false;
        }

        public virtual void Open()
        {
            _IsOpen = true;
        }

        public virtual bool IsOpen()
        {
            return _IsOpen;
        }

        // Methods to access database
        public abstract int GetIdentity();

		/// <summary>
		/// Closes the provider even with KeepOpen set; a subclass that holds more releases it in an override.
		/// </summary>
		public virtual void Dispose()
		{
			KeepOpen = false;
			Close();
		}
	}

}
