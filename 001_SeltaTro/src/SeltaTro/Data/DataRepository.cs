using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using SeltaTro.Utility;
using SeltaTro.Forms;

namespace SeltaTro.Data
{
	/// <summary>
	/// Component that owns one session, a WinCE data server and an exporter. It loads connection
	/// settings and creates the schema once per process.
	/// </summary>
	public class DataRepository : Component
	{
		/// <summary>
		/// Type of database to use
		/// </summary>
		Session.Providers _Provider = Session.Providers.SQL;

		/// <summary>
		/// Flags if database has been created
		/// </summary>
		protected static bool DbCreated = false;

		/// <summary>
		/// Server to start db server in WinCE environment
		/// </summary>
		int _ServerPort = 8095;
		
		/// <summary>
		/// Version string
		/// </summary>
		string _Version = "1.0.0.0";

		/// <summary>
		/// Database dictionary
		/// </summary>
		private List<Type> _BusinessObjects = new List<Type>();

		private IContainer components;

		/// <summary>
		/// Database session
		/// </summary>
		public Session session;

		/// <summary>
		/// Database server (WinCE environment)
		/// </summary>
		protected DataServer server;

		private Exporter exporter;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public DataRepository()
		{
			// Initialize controls
			InitializeComponent();
					// Start server
			StartServer();
			// Register panels (if any)
			RegisterPanels();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="container"></param>
		public DataRepository( IContainer container )
		{
			// Registers this component with the container before creating its own children.
			container.Add( this );

			// Initialize controls
			InitializeComponent();
			
			// Start server
			StartServer();
			
			// Register panels (if any)
			RegisterPanels();
		}

		/// <summary>
		/// Register panels to be used (for mobile device)
		/// </summary>
		protected virtual void RegisterPanels()
		{
		}

		/// <summary>
		/// Create a database session and set parameters
		/// </summary>
		/// <returns>Session object</returns>
		public virtual Session CreateSession()
		{
			Session session = new Session();
			LoadSettings( session );
			return session;
		}

		protected virtual void LoadSettings()
		{
			LoadSettings( session );
		}
		
		/// <summary>
		/// Load settings (Provider, Catalog, DataSource, UserID, Password, Port)
		/// </summary>
		protected virtual void LoadSettings( Session session )
		{
			// Values from local settings override the repository properties, which act only as
			// defaults.
			session.Provider = (Session.Providers)LocalSettings.ReadInt( "Database", "Provider",(int)this.Provider);
			session.DataSource = LocalSettings.ReadString( "Database", "DataSource",DataSource);
			session.Catalog = LocalSettings.ReadString( "Database", "Catalog",Catalog );
			session.Port = LocalSettings.ReadInt( "Database", "Port",Port );
			session.UserID = LocalSettings.ReadString( "Database", "User",UserID );
			session.Password = LocalSettings.ReadString( "Database", "Password",Password );

			// Database name defaults to "Database.sdf"
			if(string.IsNullOrEmpty(session.Catalog))
			{
				session.Catalog = "Database.sdf";
			}
			// The session is opened before the schema step because that step runs SQL through it.
			session.Open();
			
			// Create/Update schema
			if(!DbCreated)
			{
				// Set before the schema is created, so a failed creation is not retried in this
				// process.
				DbCreated = true;
                // Don't recreate schema for XAF databases
                if (!session.Catalog.ToUpper().EndsWith("_XAF"))
                {
                    Trace.WriteLine("Create / update database schema");
                    DoCreateDatabase();
                }
			}
		}

        protected virtual void DoCreateDatabase()
        {
            // A CreateDatabase handler replaces the built-in schema creation entirely.
            if (CreateDatabase == null)
                CreateUpdateSchema();
            else
                CreateDatabase.Invoke();
        }

        public delegate void RepositoryEventHandler();

        public event RepositoryEventHandler CreateDatabase;

		/// <summary>
		/// Creates the current database tables from the list of business objects and sets column (property) values
		/// </summary>
		protected void CreateUpdateSchema( Type[] BusinessObjects )
		{
			session.CreateUpdateSchema( new Version( Version ), BusinessObjects );
		}

		/// <summary>
		/// Creates the current database tables from the list of business objects and sets column (property) values
		/// </summary>
		protected void CreateUpdateSchema( List<Type> BusinessObjects )
		{
			CreateUpdateSchema( BusinessObjects.ToArray() );
		}

		/// <summary>
		/// Starts the database server
		/// </summary>
		/// <seealso cref="StopServer()"/>
		public virtual void StartServer()
		{
			try
			{
				// The server is only started on WinCE and only when settings enable it. Any
				// failure is ignored.
				if ( Environment.OSVersion.Platform == PlatformID.WinCE )
					if ( LocalSettings.ReadBool( "Database", "Server_Enabled",ServerEnabled ) )
					{
						Trace.WriteLine( "Starting database server" );
						server.Port = LocalSettings.ReadInt( "Database", "Server_Port",ServerPort );
						server.StartServer();
					}
			}
			catch { }
		}

		/// <summary>
		/// Stops the database server
		/// </summary>
		/// <seealso cref="StartServer()"/>
		public virtual void StopServer()
		{

			try
			{
				if ( Environment.OSVersion.Platform == PlatformID.WinCE )
					if ( LocalSettings.ReadBool( "Database", "Server_Enabled",true ) )
					{
						server.StopServer();
					}
			}
			catch { }
		}
	
		protected void CreateUpdateSchema()
		{
			// With no scanned business objects, schema creation throws DBException.
			if ( BusinessObjects.Count > 0 )
				CreateUpdateSchema( BusinessObjects );
			else
				throw new DBException( "Empty dictionary" );
		}

		/// <summary>
		/// Method to create an instance of a business object
		/// </summary>
		/// <typeparam name="T">Business Object type</typeparam>
		/// <returns>An instance of a business object</returns>
		public T CreateObject<T>()
		{
			// Every data call reloads settings and reopens the session first.
			LoadSettings();
			return (T)session.CreateObject<T>();
		}

		/// <summary>
		/// Finds an instance of a business object using the KeyColumns and Keys as data filter.
		/// </summary>
		/// <typeparam name="T">Data type</typeparam>
		/// <param name="KeyColumns">Semi colon seperated list of column names used as filters</param>
		/// <param name="Keys">Filter values</param>
		/// <returns>An instance of a business object of type T, or null if not found.</returns>
		public T FindObject<T>( string KeyColumns, params object[] Keys)
		{
			LoadSettings();
			return session.FindObject<T>( KeyColumns, Keys );
		}

		/// <summary>
		/// Finds an instance of a business object using the KeyColumns and Keys as data filter.
		/// </summary>
		/// <typeparam name="T">Data type</typeparam>
		/// <param name="KeyColumns">List of column names used as filters</param>
		/// <param name="Keys">Filter values</param>
		/// <returns>An instance of a business object of type T, or null if not found.</returns>
		public T FindObject<T>(string[] KeyColumns, params object[] Keys)
		{
			LoadSettings();
			return session.FindObject<T>( KeyColumns, Keys );
		}
		
		/// <summary>
		/// Gets a list of business objects
		/// </summary>
		/// <typeparam name="T">Data type to return</typeparam>
		/// <param name="IncludeDeleted">True to include objects of type DifferedDelete, otehrwise set to False</param>
		/// <returns>List business objects</returns>
		public List<T> GetObjects<T>( bool IncludeDeleted )
		{
			LoadSettings();
			Type delayed = typeof(DifferedDeleteObject);
			Type t = typeof(T);
			List<T> items = session.GetObjects<T>();
			// Inactive objects are filtered in memory after loading. Without a bool "Active"
			// property the result is empty.
			if ( IncludeDeleted || !delayed.IsAssignableFrom( t ) )
				return items;
			// must exclude delayed delete objects
			List<T>results = new List<T>();
			PropertyInfo property = t.GetProperty( "Active" );
			if ( property != null )
			{
				foreach ( T item in items )
				{
					if ( (bool)property.GetValue( item, null ) == true )
						results.Add( item );
				}
			}
			return results;
		}

		/// <summary>
		/// Returns a list of business objects
		/// </summary>
		/// <typeparam name="T">Type to return</typeparam>
		/// <param name="IncludeDeleted">True to include DelayedDelete objects in list, otherwise set to False.</param>
		/// <param name="sql">SQL statement to use </param>
		/// <param name="parameters">Parameter values </param>
		/// <returns>List of business objects</returns>
		public List<T> GetObjects<T>( bool IncludeDeleted, string sql, params object[] parameters )
		{
			LoadSettings();
			Type delayed = typeof( DifferedDeleteObject );
			Type t = typeof( T );
			List<T> items = session.GetObjects<T>( sql, parameters );
			if ( IncludeDeleted || !delayed.IsAssignableFrom( t ) )
				return items;
			// must exclude delayed delete objects
			List<T> results = new List<T>();
			PropertyInfo property = t.GetProperty( "Active" );
			if ( property != null )
			{
				foreach ( T item in items )
				{
					if ( (bool)property.GetValue( item, null ) == true )
						results.Add( item );
				}
			}
			return results;
		}

		public List<T> GetObjects<T>()
		{
			return this.GetObjects<T>( false );
		}
		
		public List<T> GetObjects<T>( string sql, params object[] parameters )
		{
			return this.GetObjects<T>( false, sql, parameters );
		}


		/// <summary>
		/// Create a collection of business objects
		/// </summary>
		/// <typeparam name="T">Data type to load</typeparam>
		/// <param name="KeyColumns">Semi colon delimited list of column names to use as a filter</param>
		/// <param name="KeyValues">Columns values used in the filter</param>
		/// <returns>An instance of a business object collection</returns>
        public virtual BOCollection GetCollection<T>(string KeyColumns, params object[] KeyValues) {
            return new BOCollection(session, typeof(T), KeyColumns, KeyValues);
        }

		/// <summary>
		/// Create a collection of business objects
		/// </summary>
		/// <typeparam name="T">Data type to load</typeparam>
		/// <param name="KeyColumns">List of column names to use as a filter</param>
		/// <param name="KeyValues">Columns values used in the filter</param>
		/// <returns>An instance of a business object collection</returns>
		public virtual BOCollection GetCollection<T>( string[] KeyColumns, params object[] KeyValues )
		{
            return new BOCollection(session, typeof(T), KeyColumns, KeyValues);
		}

		/// <summary>
		/// Assembly version
		/// </summary>
		public string Version
		{
			get {return _Version;}
			set { _Version = value; }
		}

		/// <summary>
		/// Get dictionary of business objects defined in the assembly
		/// </summary>
		protected void ScanAssembly( Assembly assembly )
		{
			// Only scans before the database has been created. Types without an Exportable
			// attribute are exportable by default, and types marked not exportable are skipped.
			if ( !DbCreated )
			{
				Trace.WriteLine( string.Format( "scanning '{0}' for business objects", assembly.FullName ));
				Type baseType = typeof( SimpleObject );
				foreach ( Type type in assembly.GetTypes() )
				{
					if ( baseType.IsAssignableFrom( type ) )
						BusinessObjects.Add( type );
					if ( Attribute.IsDefined( type, typeof( Exportable ) ) )
					{
						// Must be exported
						object[] attributes = type.GetCustomAttributes( typeof( Exportable ), true );
						if ( attributes != null && attributes.Length > 0 )
						{
							Exportable exportable = (Exportable)attributes[ 0 ];
							if ( exporter.ExportableTypes.IndexOf( type ) == -1
								&& exportable.IsExportable)
								exporter.ExportableTypes.Add( type );
						}
					}
					else
					{
						if ( exporter.ExportableTypes.IndexOf( type ) == -1 )
							exporter.ExportableTypes.Add( type );
					}
				}
			}
		}
		
		/// <summary>
		/// Database server to start in WinCE environment
		/// </summary>
		public int ServerPort
		{
			get { return _ServerPort; }
			set { _ServerPort = value; }
		}
		/// <summary>
		/// Type of database
		/// </summary>
		public Session.Providers Provider
		{
			get {return _Provider;}
			set
			{
				_Provider = value;
			}
		}
		/// <summary>
		/// Database dictionary
		/// </summary>
		public List<Type> BusinessObjects
		{
			get { return _BusinessObjects; }
		}

		/// <summary>
		/// Database name
		/// </summary>
		public string Catalog { get; set; }

        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Database datasource
		/// </summary>
		public string DataSource { get; set; }

		/// <summary>
		/// Flags if server is enabled in WinCE environment
		/// </summary>
		public bool ServerEnabled { get; set; }

		/// <summary>
		/// Database password to use
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Port number to use to connect to database server
		/// </summary>
		public int Port { get; set; }

		/// <summary>
		/// User ID to use to connect to database server
		/// </summary>
		public string UserID { get; set; }

		/// <summary>
		/// Builds the child components. The session defaults to SQLCe with KeepOpen, though
		/// LoadSettings later replaces the provider.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			session = new Session( components );
			server = new DataServer( components );
			exporter = new Exporter( components );
			session.Catalog = null;
			session.DataSource = null;
			session.Dictionary = null;
			session.KeepOpen = true;
			session.Password = null;
			session.Port = 0;
			session.Provider = Session.Providers.SQLCe;
			session.UserID = null;
			server.Port = 8095;
		}
	}
}
