using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SeltaTro.Data
{
	/// <summary>
	/// Holds one business-object type with an optional equality filter and sort order. Items load
	/// lazily on first access, and Refresh reloads them from the session.
	/// </summary>
	public class BOCollection
	{
		/// <summary>
		/// Name of columns to be used to load data 
		/// </summary>
		private string[] _KeyColumns;

		/// <summary>
		/// Values of key columns to be used to load data 
		/// </summary>
		private object[] _KeyValues;

		/// <summary>
		/// Type of objects
		/// </summary>
		private Type _DataType;

		/// <summary>
		/// List of business objects
		/// </summary>
		private List<SimpleObject> _Items;

		/// <summary>
		/// Session to be used
		/// </summary>
		private Session _Session;

		/// <summary>
		/// Sort order to be used to load data
		/// </summary>
		private string[] _SortOrder;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Session">Session to use</param>
		/// <param name="DataType">Type of objects to load</param>
		/// <param name="KeyColumns">Name of key columns to use in filter</param>
		/// <param name="KeyValues">Values of kew columns to use in filter</param>
		public BOCollection( Session Session, Type DataType, string KeyColumns, params object[] KeyValues )
		{
			// Every constructor rejects types that do not derive from SimpleObject before any
			// field is set, so a failed construction leaves nothing half-initialised.
			if ( typeof( SimpleObject ).IsAssignableFrom( DataType ) )
			{
				_DataType = DataType;
				// Semicolon-separated names, so "Customer;Year" gives two key columns matched by
				// position to KeyValues[0] and KeyValues[1].
				_KeyColumns = KeyColumns.Split( ';' );
				_KeyValues = KeyValues;
				_Session = Session;
				return;
			}
			throw new DBException( String.Format( "{0} is not a business object", DataType.FullName ) );
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Session">Session to use</param>
		/// <param name="DataType">Type of objects to load</param>
		/// <param name="KeyColumns">Name of key columns to use in filter</param>
		/// <param name="KeyValues">Values of kew columns to use in filter</param>
		public BOCollection( Session Session, Type DataType, string[] KeyColumns, params object[] KeyValues )
		{
			if ( typeof( SimpleObject ).IsAssignableFrom( DataType ) )
			{
				_DataType = DataType;
				_KeyColumns = KeyColumns;
				_KeyValues = KeyValues;
				_Session = Session;
				return;
			}
			throw new DBException( String.Format( "{0} is not a business object", DataType.FullName ) );
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Session">Session to use</param>
		/// <param name="DataType">Type of objects to load</param>
		public BOCollection( Session Session, Type DataType, string SortOrder )
		{
			if ( typeof( SimpleObject ).IsAssignableFrom( DataType ) )
			{
				_DataType = DataType;
				// This overload sets no key columns, so Refresh builds no WHERE clause beyond the
				// Active test for deferred-delete types.
				_SortOrder = SortOrder.Split( ';' );
				_Session = Session;
				return;
			}
			throw new DBException( String.Format( "{0} is not a business object", DataType.FullName ) );
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Session">Session to use</param>
		/// <param name="DataType">Type of objects to load</param>
		public BOCollection( Session Session, Type DataType, string[] SortOrder )
		{
			if ( typeof( SimpleObject ).IsAssignableFrom( DataType ) )
			{
				_DataType = DataType;
				_SortOrder = SortOrder;
				_Session = Session;
				return;
			}
			throw new DBException( String.Format( "{0} is not a business object", DataType.FullName ) );
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Session">Session to use</param>
		/// <param name="DataType">Type of objects to load</param>
		/// <param name="KeyColumns">Name of key columns to use in filter</param>
		/// <param name="KeyValues">Values of kew columns to use in filter</param>
		public BOCollection( Session Session, Type DataType, string[] SortOrder, string KeyColumns, params object[] KeyValues )
		{
			if ( typeof( SimpleObject ).IsAssignableFrom( DataType ) )
			{
				_DataType = DataType;
				_KeyColumns = KeyColumns.Split( ';' );
				_KeyValues = KeyValues;
				_SortOrder = SortOrder;
				_Session = Session;
				return;
			}
			throw new DBException( String.Format( "{0} is not a business object", DataType.FullName ) );
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Session">Session to use</param>
		/// <param name="DataType">Type of objects to load</param>
		/// <param name="KeyColumns">Name of key columns to use in filter</param>
		/// <param name="KeyValues">Values of kew columns to use in filter</param>
		public BOCollection( Session Session, Type DataType, string[] SortOrder, string[] KeyColumns, params object[] KeyValues )
		{
			if ( typeof( SimpleObject ).IsAssignableFrom( DataType ) )
			{
				_DataType = DataType;
				_KeyColumns = KeyColumns;
				_KeyValues = KeyValues;
				_Session = Session;
				_SortOrder = SortOrder;
				return;
			}
			throw new DBException( String.Format( "{0} is not a business object", DataType.FullName ) );
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Session">Session to use</param>
		/// <param name="DataType">Type of objects to load</param>
		/// <param name="KeyColumns">Name of key columns to use in filter</param>
		/// <param name="KeyValues">Values of kew columns to use in filter</param>
		public BOCollection( Session Session, Type DataType, string SortOrder, string KeyColumns, params object[] KeyValues )
		{
			if ( typeof( SimpleObject ).IsAssignableFrom( DataType ) )
			{
				_DataType = DataType;
				_KeyColumns = KeyColumns.Split( ';' );
				_KeyValues = KeyValues;
				_SortOrder = SortOrder.Split( ';' );
				_Session = Session;
				return;
			}
			throw new DBException( String.Format( "{0} is not a business object", DataType.FullName ) );
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Session">Session to use</param>
		/// <param name="DataType">Type of objects to load</param>
		/// <param name="KeyColumns">Name of key columns to use in filter</param>
		/// <param name="KeyValues">Values of kew columns to use in filter</param>
		public BOCollection( Session Session, Type DataType, string SortOrder, string[] KeyColumns, params object[] KeyValues )
		{
			if ( typeof( SimpleObject ).IsAssignableFrom( DataType ) )
			{
				_DataType = DataType;
				_KeyColumns = KeyColumns;
				_KeyValues = KeyValues;
				_Session = Session;
				_SortOrder = SortOrder.Split( ';' );
				return;
			}
			throw new DBException( String.Format( "{0} is not a business object", DataType.FullName ) );
		}

		/// <summary>
		/// Add a business object to collection
		/// </summary>
		/// <param name="Item">Business object to add</param>
		public void Add( SimpleObject Item )
		{
			Items.Add( Item );
		}
		
		/// <summary>
		/// Load data collection based upon DataType, KeyColumns, and KeyValues
		/// </summary>
		public void Refresh()
		{
			// Deferred-delete types already carry "WHERE [Active] != 0", so the first key filter
			// must be joined with AND instead of starting a new WHERE.
			bool IsDifferedType=typeof( DifferedDeleteObject ).IsAssignableFrom( DataType );
			string sql;
			if ( IsDifferedType )
				sql=String.Format("SELECT * FROM [{0}] WHERE [Active] != 0",GetTableName(DataType));
			else
				sql=String.Format( "SELECT * FROM [{0}]", GetTableName( DataType ) );
			// Column names are placed in the SQL text inside brackets while values go through
			// @Param1, @Param2 and so on. The parameter number is the key index plus one, so
			// KeyValues must follow KeyColumns in the same order and count.
			if ( KeyColumns != null && KeyColumns.Length > 0 )
			{
				for ( int i = 0; i < KeyColumns.Length; i++ )
				{
					if ( i == 0 )
					{
						if ( !IsDifferedType)
							sql = String.Format( "{0} WHERE [{1}]=@Param{2}", sql, KeyColumns[i], i + 1 );
						else
							sql = String.Format( "{0} AND [{1}]=@Param{2}", sql, KeyColumns[i], i + 1 );
					}
					else
					{
						sql = String.Format( "{0} AND [{1}]=@Param{2}", sql, KeyColumns[i], i + 1 );
					}
				}
			}
			// Every sort entry is bracketed as a column name, so a direction such as "Name DESC"
			// would become one bracketed identifier.
			if(SortOrder != null && SortOrder.Length > 0 )
			{
				for ( int i = 0; i < SortOrder.Length; i++ )
				{
					if ( i == 0 )
					{
						sql = String.Format( "{0} ORDER BY [{1}]", sql, SortOrder[i] );
					}
					else
					{
						sql = String.Format( "{0}, [{1}]", sql, SortOrder[i] );
					}
				}
			}
			// Replaces the cached list, so objects added with Add and not saved are dropped.
			_Items = Session.GetObjects( DataType, sql, KeyValues );
		}

		/// <summary>
		/// Remove a business object from the collection
		/// </summary>
		/// <param name="Item">Business object to remove</param>
		public void Remove( SimpleObject Item )
		{
			Items.Remove( Item );
		}

		/// <summary>
		/// Uses the Name from the first Persistent attribute, inherited ones included, and falls
		/// back to the class name.
		/// </summary>
		private string GetTableName( Type type )
		{
			if ( Attribute.IsDefined( type, typeof( Persistent ) ) )
			{
				object[] attributes = type.GetCustomAttributes( typeof( Persistent ), true );
				if ( attributes != null && attributes.Length > 0 )
				{
					return ((Persistent)attributes[0]).Name;
				}
			}
			return type.Name;
		}

		#region Properties

		public Type DataType
		{
			get { return _DataType; }
		}

		/// <summary>
		/// The first read triggers a database query through Refresh. Add and Remove also go through
		/// here, so they load the list first.
		/// </summary>
		public List<SimpleObject> Items
		{
			get
			{
				if ( _Items == null )
					Refresh();
				return _Items;
			}
		}

		/// <summary>
		/// Name of columns (keys) to be used to select data from the database
		/// </summary>
		public string[] KeyColumns
		{
			get { return _KeyColumns; }
		}

		/// <summary>
		/// Values of column (keys) to be used to lead data from the database
		/// </summary>
		public object[] KeyValues
		{
			get { return _KeyValues; }
		}

		/// <summary>
		/// Session being used
		/// </summary>
		public Session Session
		{
			get { return _Session; }
		}

		#endregion
		
		#region Sort Order

		public string[] SortOrder
		{
			get { return _SortOrder; }
		}

		#endregion

	}

}
