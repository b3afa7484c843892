/*
 * Maps business object classes onto database tables and gives them a session that opens a provider
 * when needed and routes queries and writes through it. Session keeps the connection settings in
 * its own fields and also copies each change to an open DataProvider. Nearly every data method
 * calls Open first, and only Providers.SQL can be opened. SimpleObject subclasses are built from
 * DataRows through a (Session, DataRow) constructor found by reflection, and they read and write
 * columns through public properties whose names come from attributes. On Save an object inserts a
 * row, or updates the row that has its key. The session's Properties dictionary caches each
 * class's PropertyInfo array for every object bound to that session, and CreateUpdateSchema turns
 * the classes into a DataSet of tables that the provider applies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Reflection;

namespace SeltaTro.Data
{
    /// <summary>
    /// Component that holds at most one DataProvider in a field; IsOpen only checks whether that
    /// field is set. Connection settings live in their own fields, so they can be set before Open
    /// and they survive Close.
    /// </summary>
    public class Session : Component
    {
        /// <summary>
        /// Records the creation time and sets Provider to SQL, which is the only value Open
        /// accepts.
        /// </summary>
        public Session()
        {
            InitializeComponent();
            _Created = DateTime.Now;
            Provider = Providers.SQL;
        }
        /// <summary>
        /// Same as the default constructor, but it first registers with the given container so the
        /// container disposes it; a null container throws on the Add call.
        /// </summary>
        public Session(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
            _Created = DateTime.Now;
            Provider = Providers.SQL;
        }

        /// <summary>
        /// Disposes only the designer container. The provider field is not touched here, so the
        /// connection is released only by Close.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Cache keyed by a type's full name and filled lazily by SimpleObject.GetProperties.
        /// Entries are never removed, so all objects of one class bound to this session share one
        /// array.
        /// </summary>
        public Dictionary<string, PropertyInfo[]> Properties
        {
            get
            {
                return _Properties;
            }
        }

        /// <summary>
        /// We cache properties from the business object class as they are pretty much constant for the current runtime instance
        /// </summary>
		private Dictionary<string, PropertyInfo[]> _Properties = new Dictionary<string, PropertyInfo[]>();
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        /// <summary>
        /// Open handles only SQL; any other value makes Open throw DBException.
        /// </summary>
        public enum Providers
        {
            Undefined = 0,
            SQLCe = 1,
            SQL = 2,
            Remote = 3,

            SQLite = 4
        }

        private string _Catalog;
        private DateTime _Created;
        private string _DataSource;
        private string _Password;
        private int _Port;
        private string _UserID;
        /// <summary>
        /// Starts true. The setter copies each new value to the provider while one is open.
        /// </summary>
        private bool _KeepOpen = true;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The live connection; null means closed, and IsOpen reports exactly that.
        /// </summary>
        private DataProvider provider;

        /// <summary>
        /// Like the other settable connection properties below, it stores the value and passes it
        /// straight to the provider if one is open; with no provider the value is only stored.
        /// </summary>
        public string Catalog
        {
            get
            {
                return _Catalog;
            }
            set
            {
                _Catalog = value;
                if (provider != null)
                {
                    provider.Catalog = value;
                }
            }
        }

        /// <summary>
        /// Set once from local time in the constructors and never changed afterwards.
        /// </summary>
        public DateTime Created
        {
            get
            {
                return _Created;
            }
        }

        public string DataSource
        {
            get
            {
                return _DataSource;
            }
            set
            {
                _DataSource = value;
                if (provider != null)
                {
                    provider.DataSource = value;
                }
            }
        }

        /// <summary>
        /// Working schema used by CreateUpdateSchema(Version, Type[]), which disposes it and sets
        /// it to null when it finishes. A DataSet assigned here before that call is applied in
        /// place of one built from the types.
        /// </summary>
        public DataSet Dictionary { get; set; }

        public bool IsOpen
        {
            get
            {
                return provider != null;
            }
        }

        public bool KeepOpen
        {
            get
            {
                return _KeepOpen;
            }
            set
            {
                // The field stores the given value, and the open provider receives it too.
                _KeepOpen = value;
                if (provider != null)
                {
                    provider.KeepOpen = value;
                }
            }
        }

        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
                if (provider != null)
                {
                    provider.Password = value;
                }
            }
        }

        public int Port
        {
            get
            {
                return _Port;
            }
            set
            {
                _Port = value;
                if (provider != null)
                {
                    provider.Port = value;
                }
            }
        }

        /// <summary>
        /// Plain auto-property. Open does nothing while a provider exists, so a change made while
        /// open takes effect only after Close and a new Open.
        /// </summary>
        public Providers Provider { get; set; }

        public string UserID
        {
            get
            {
                return _UserID;
            }
            set
            {
                _UserID = value;
                if (provider != null)
                {
                    provider.UserID = value;
                }
            }
        }

        /// <summary>
        /// Optional second provider. ExecSQL, AppendRecord, DeleteRecords and UpdateRecords send
        /// their operation here first and only trace any failure, and Close shuts it down after the
        /// main provider. The read methods, ApplyUpdates and CreateUpdateSchema do not use it.
        /// </summary>
        private DataProvider mirror = null;

        /// <summary>
        /// Returns at once when already open. Otherwise it creates an SQLProvider, links it back to
        /// this session and opens it. Any other Provider value throws before a provider is
        /// assigned, so IsOpen stays false.
        /// </summary>
        public void Open()
        {
            if (!IsOpen)
            {
                Trace.WriteLine("Open database");
                if (Provider == Providers.SQL)
                {
                    if (provider != null)
                    {
                        provider.Dispose();
                    }
                    provider = new SeltaTro.Data.SQLProvider();
                }
                else
                {
                    throw new DBException("The selected provider is not supported");
                }
                // The provider is already in the field at this point, so if provider.Open throws,
                // IsOpen still reports true and later calls skip opening.
                provider.Session = this;
                provider.Open();
            }
        }

        /// <summary>
        /// Sets the provider's KeepOpen to false before closing it, which overrides any value the
        /// session passed on. The session's own _KeepOpen field stays as it was.
        /// </summary>
        public void Close()
        {
            if (IsOpen)
            {
                Trace.WriteLine("Close database");
                provider.KeepOpen = false;
                provider.Close();
                provider.Dispose();
                // Clearing the field makes IsOpen false, so the next data call reopens the
                // connection.
                provider = null;
                // The main provider has already been released here; mirror errors are only traced,
                // so Close does not throw because of the mirror.
                try
                {
                    if (mirror != null)
                    {
                        Trace.WriteLine("Close database mirror");
                        mirror.KeepOpen = false;
                        mirror.Close();
                        mirror.Dispose();
                        mirror = null;
                    }
                }
                catch (Exception x)
                {
                    Trace.WriteLine(x.ToString());
                }
            }
        }


        /// <summary>
        /// Opens when needed and hands the whole table to the provider. Open runs before the null
        /// check, so a null table still opens the connection before the exception.
        /// </summary>
        public void ApplyUpdates(DataTable table)
        {
            Open();
            if (table == null)
            {
                throw new DBException("Cannot apply updates: table is null");
            }

            if (provider != null)
            {
                provider.ApplyUpdates(table);
            }

        }

        /// <summary>
        /// Runs the statement on the mirror first and then on the main provider, and returns the
        /// main provider's result. The mirror's result is discarded and its errors are only traced.
        /// The 0 return is reached only if no provider is set after Open.
        /// </summary>
        public int ExecSQL(string sql, params object[] parameters)
        {
            Open();
            if (string.IsNullOrEmpty(sql))
            {
                throw new Exception("Empty sql statement");
            }
            try
            {
                if (mirror != null)
                {
                    Trace.WriteLine("ExecSQL mirror");
                    mirror.ExecSQL(sql, parameters);
                }
            }
            catch (Exception x)
            {
                Trace.WriteLine(x.ToString());
            }
            if (provider == null)
            {
                return 0;
            }
            return provider.ExecSQL(sql, parameters);
        }

        /// <summary>
        /// Quotes the name as an identifier, e.g. table Customer gives SELECT * FROM "Customer".
        /// </summary>
        public DataTable GetAllRecords(string TableName)
        {
            return GetRecords(string.Format("SELECT * FROM \"{0}\"", TableName));
        }
        /// <summary>
        /// Fills the given table in place using its own TableName, so that name must match the
        /// database table.
        /// </summary>
        public void GetAllRecords(DataTable table)
        {
            GetRecords(table, string.Format("SELECT * FROM \"{0}\"", table.TableName));
        }
        /// <summary>
        /// AcceptChanges marks every fetched row Unchanged, so the table's row states track only
        /// edits made after the fetch.
        /// </summary>
        public DataTable GetRecords(string sql, params object[] parameters)
        {
            Open();
            if (string.IsNullOrEmpty(sql))
            {
                throw new Exception("Empty sql statement");
            }
            if (provider == null)
            {
                return null;
            }
            DataTable t = provider.GetRecords(sql, parameters);
            t.AcceptChanges();
            return t;
        }
        /// <summary>
        /// Open runs before the null check, so the table is cleared only when no provider is open.
        /// </summary>
        public void GetRecords(DataTable table, string sql, params object[] parameters)
        {
            if (string.IsNullOrEmpty(sql))
            {
                throw new Exception("Empty sql statement");
            }
            if (table == null)
            {
                throw new Exception("Please pass a table!");
            }
            Open();
            if (provider == null)
            {
                table.Rows.Clear();
                return;
            }
            provider.GetRecords(table, sql, parameters);
            table.AcceptChanges();
        }

        public DataSet GetSchema()
        {
            Open();
            return provider.GetSchema();
        }

        /// <summary>
        /// Columns is a semicolon-separated list, e.g. "Name;Age" becomes {"Name","Age"}, matched
        /// to values by position.
        /// </summary>
        public object AppendRecord(string TableName, string Columns, params object[] values)
        {
            return AppendRecord(TableName, Columns.Split(';'), values);
        }
        /// <summary>
        /// Sends the insert to the mirror first, tracing any error, then returns the main
        /// provider's result unchanged. CreateRow reads that result as an int count of added rows.
        /// </summary>
        public object AppendRecord(string TableName, string[] Columns, params object[] values)
        {
            Open();
            try
            {
                if (mirror != null)
                {
                    Trace.WriteLine("AppendRecord mirror");
                    mirror.AppendRecord(TableName, Columns, values);
                }
            }
            catch (Exception x)
            {
                Trace.WriteLine(x.ToString());
            }
            return provider.AppendRecord(TableName, Columns, values);
        }

        /// <summary>
        /// Same semicolon splitting as AppendRecord; the key values pair with the key columns by
        /// position.
        /// </summary>
        public int DeleteRecords(string TableName, string KeyColumns, params object[] values)
        {
            return DeleteRecords(TableName, KeyColumns.Split(';'), values);
        }
        /// <summary>
        /// Mirror first with errors traced, then the main provider, whose count is returned.
        /// </summary>
        public int DeleteRecords(string TableName, string[] KeyColumns, params object[] values)
        {
            Open();
            try
            {
                if (mirror != null)
                {
                    Trace.WriteLine("DeleteRecords mirror");
                    mirror.DeleteRecords(TableName, KeyColumns, values);
                }
            }
            catch (Exception x)
            {
                Trace.WriteLine(x.ToString());
            }

            return provider.DeleteRecords(TableName, KeyColumns, values);
        }

        /// <summary>
        /// Goes through ExecSQL, so the delete also reaches the mirror when one is set.
        /// </summary>
        public int ClearTable(string TableName)
        {
            return ExecSQL(string.Format("DELETE FROM \"{0}\"", TableName));
        }

        /// <summary>
        /// Semicolon-separated key column names, split the same way as in AppendRecord.
        /// </summary>
        public DataRow FindRecord(string TableName, string KeyColumns, params object[] keys)
        {
            return FindRecord(TableName, KeyColumns.Split(';'), keys);
        }

        /// <summary>
        /// A read, so the mirror is skipped. Callers such as FindObject and OnSave treat a null
        /// result as no matching row.
        /// </summary>
        public DataRow FindRecord(string TableName, string[] KeyColumns, params object[] keys)
        {
            Open();
            return provider.FindRecord(TableName, KeyColumns, keys);
        }

        /// <summary>
        /// Splits the key column list on semicolons and forwards the call.
        /// </summary>
        public int UpdateRecords(string TableName, DataRow row, string KeyColumns, params object[] values)
        {
            return UpdateRecords(TableName, row, KeyColumns.Split(';'), values);
        }
        /// <summary>
        /// Mirror first with errors traced, then the main provider, whose count is returned.
        /// </summary>
        public int UpdateRecords(string TableName, DataRow row, string[] KeyColumns, params object[] values)
        {
            Open();
            try
            {
                if (mirror != null)
                {
                    Trace.WriteLine("UpdateRecords mirror");
                    mirror.UpdateRecords(TableName, row, KeyColumns, values);
                }
            }
            catch (Exception x)
            {
                Trace.WriteLine(x.ToString());
            }
            return provider.UpdateRecords(TableName, row, KeyColumns, values);

        }

        /// <summary>
        /// Builds an aggregate query from the enum member's name, e.g. column Id of table Orders
        /// and a member named F gives SELECT F("Id") FROM Orders; the table name is not quoted
        /// here. The result is -1 when the aggregate is DBNull. The (int) cast unboxes, so a value
        /// boxed as any type other than Int32 throws InvalidCastException.
        /// </summary>
        public int GetScalarValue(string TableName, string ColumnName, ScalarTypes type)
        {
            int value = -1;
            string sql = string.Format("SELECT {0}(\"{1}\") FROM {2}", type.ToString(), ColumnName, TableName);
            DataTable t = GetRecords(sql);
            if ((t != null || t.Rows.Count == 1))
            {
                DataRow dr = t.Rows[0];
                if (!dr.IsNull(0))
                {
                    value = (int)dr[0]; ;
                }
                t.Dispose();
            }
            return value;
        }

        /// <summary>
        /// Does not open when closed. It must run on the same open connection as the insert before
        /// it (see CreateRow), so a closed session throws.
        /// </summary>
        public int GetIdentity()
        {
            if (provider == null)
            {
                throw new Exception("Cannot perform this operation on a closed connection");
            }

            return provider.GetIdentity();

        }

        /// <summary>
        /// Splits the semicolon-separated key column list and forwards the call.
        /// </summary>
        public T FindObject<T>(string KeyColumns, params object[] keys)
        {
            return FindObject<T>(KeyColumns.Split(';'), keys);
        }
        /// <summary>
        /// Looks up only SimpleObject types; for any other T it returns default(T) without a query.
        /// A found row becomes an object through the (Session, DataRow) constructor.
        /// </summary>
        public T FindObject<T>(string[] KeyColumns, params object[] keys)
        {
            Type type = typeof(T);
            if (typeof(SimpleObject).IsAssignableFrom(type))
            {
                DataRow row = FindRecord(GetTableName(type), KeyColumns, keys);
                if (row == null)
                {
                    return default(T);
                }
                return (T)CreateInstance(type, this, row);
            }
            return default(T);
        }
        /// <summary>
        /// Non-generic form of the lookup above; it returns null both for a missing row and for a
        /// type that is not a SimpleObject.
        /// </summary>
        public object FindObject(Type T, string[] KeyColumns, params object[] keys)
        {
            if (typeof(SimpleObject).IsAssignableFrom(T))
            {
                DataRow row = FindRecord(GetTableName(T), KeyColumns, keys);
                if (row == null)
                {
                    return null;
                }
                return CreateInstance(T, this, row);
            }
            return null;
        }

        /// <summary>
        /// Loads every row of the type's table and wraps each one with CreateInstance. The cast to
        /// SimpleObject throws InvalidCastException if the type is not one.
        /// </summary>
        public List<SimpleObject> GetObjects(Type type)
        {
            List<SimpleObject> l = new List<SimpleObject>();
            foreach (DataRow dr in GetAllRecords(GetTableName(type)).Rows)
            {
                l.Add((SimpleObject)CreateInstance(type, this, dr));
            }
            return l;
        }
        public List<SimpleObject> GetObjects(Type type, string[] KeyColumns, params object[] KeyValues)
        {
            List<SimpleObject> l = new List<SimpleObject>();
            string sql = string.Format("SELECT * FROM \"{0}\" WHERE ", GetTableName(type));
            for (int i = 0; i < KeyColumns.Length; i++)
            {
                if (i == 0)
                {
                    sql = sql + string.Format("{0}=@Param{1}", KeyColumns[i], i + 1);
                }
                else
                {
                    sql = sql + string.Format(" AND {0}=@Param{1}", KeyColumns[i], i + 1);
                }
            }
            foreach (DataRow dr in GetRecords(sql, KeyValues).Rows)
            {
                l.Add((SimpleObject)CreateInstance(type, this, dr));
            }
            return l;
        }
        /// <summary>
        /// Runs the caller's SQL as given; its parameters are passed through to GetRecords.
        /// </summary>
        public List<SimpleObject> GetObjects(Type type, string sql, params object[] KeyValues)
        {
            List<SimpleObject> l = new List<SimpleObject>();
            foreach (DataRow dr in GetRecords(sql, KeyValues).Rows)
            {
                l.Add((SimpleObject)CreateInstance(type, this, dr));
            }
            return l;
        }

        /// <summary>
        /// The fetched table is disposed in finally. By then each object has already copied its
        /// values through SetProperty.
        /// </summary>
        public List<T> GetObjects<T>()
        {
            DataTable t = null;
            try
            {
                List<T> l = new List<T>();
                t = GetAllRecords(GetTableName(typeof(T)));
                foreach (DataRow dr in t.Rows)
                {
                    l.Add((T)CreateInstance(typeof(T), this, dr));
                }
                return l;
            }
            finally
            {
                if (t != null)
                {
                    t.Dispose();
                }
            }
        }

        /// <summary>
        /// Finds the (Session, DataRow) constructor itself instead of using CreateInstance; if T
        /// lacks it, ci is null and the failing Invoke is rethrown as DBException. The outer catch
        /// wraps every exception again, including that DBException, so only the message text is
        /// kept.
        /// </summary>
        public List<T> GetObjects<T>(string sql, params object[] parameters)
        {
            DataTable t = null;
            // The finally block sets KeepOpen to false.
            KeepOpen = true;
            try
            {
                ConstructorInfo ci = typeof(T).GetConstructor(new Type[] { typeof(Session), typeof(DataRow) });
                List<T> l = new List<T>();
                t = GetRecords(sql, parameters);

                foreach (DataRow dr in t.Rows)
                {
                    try
                    {
                        T o = (T)ci.Invoke(new object[] { this, dr });
                        l.Add(o);
                    }
                    catch (Exception x)
                    {
                        throw new DBException(x.Message);
                    }
                }
                return l;
            }
            catch (Exception x)
            {
                throw new DBException(x.Message);
            }
            finally
            {
                KeepOpen = false;
                if (t != null)
                {
                    t.Dispose();
                }
            }
        }

        /// <summary>
        /// Needs a public constructor that takes only a Session; for SimpleObject that constructor
        /// marks the object new and runs AfterConstruction.
        /// </summary>
        public object CreateObject<T>()
        {
            ConstructorInfo ci = typeof(T).GetConstructor(new Type[] { typeof(Session) });
            return ci.Invoke(new object[] { this });

        }

        /// <summary>
        /// Picks the constructor from the runtime types of the arguments, e.g. (session, row) asks
        /// for (Session, DataRow) or a constructor whose parameters those types can be assigned to.
        /// A null argument puts null into the types array, which GetConstructor rejects with
        /// ArgumentNullException. The error text always names the (Session, DataRow) form, whatever
        /// arguments were passed.
        /// </summary>
        public object CreateInstance(Type t, params object[] args)
        {
            Type[] types = new Type[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                types[i] = args[i] == null ? null : args[i].GetType();
            }

            ConstructorInfo ci = t.GetConstructor(types);

            if (ci == null)
            {
                throw new DBException(string.Format("Type '{0}' does not implement '{0}'(Session session, DataRow row)", t.Name));
            }

            return ci.Invoke(args);
        }

        /// <summary>
        /// Rejects a null schema or one without tables even when closed. It does not open the
        /// connection, so with no open provider it does nothing.
        /// </summary>
        public void CreateUpdateSchema(DataSet schema)
        {
            if (schema == null || schema.Tables.Count < 1)
            {
                throw new DBException("Schema is empty");
            }
            if (provider != null)
            {
                provider.CreateUpdateSchema(schema);
            }
        }
        /// <summary>
        /// Builds Dictionary from the business object types only when Dictionary is null, throwing
        /// on a type that is not a SimpleObject or on a repeated name. The schema goes to the
        /// provider only if one is already open, and Dictionary is disposed and cleared whenever no
        /// exception occurs.
        /// </summary>
        public void CreateUpdateSchema(Version databaseVersion, Type[] BusinessObjects)
        {
            Trace.WriteLine(string.Format("Create/update schema version {0}", databaseVersion.ToString()));
            if (Dictionary == null)
            {
                Dictionary = new System.Data.DataSet();
                Type baseType = typeof(SimpleObject);
                foreach (Type t in BusinessObjects)
                {
                    if (!baseType.IsAssignableFrom(t))
                    {
                        throw new DBException(string.Format("Type '{0}' is not a business object", t.Name));
                    }
                    if (Dictionary.Tables.IndexOf(t.Name) >= 0)
                    {
                        throw new DBException(string.Format("Type '{0}' appears twice", t.Name));
                    }
                    AddBusinessObjectToSchema(Dictionary, t);
                }
            }
            if (provider != null)
            {
                Trace.WriteLine(string.Format("Create/update schema using provider '{0}'", provider.GetType().FullName));
                provider.CreateUpdateSchema(Dictionary);
            }
            Dictionary.Dispose();
            Dictionary = null;

        }

        /// <summary>
        /// A Persistent attribute's Name replaces the class name, e.g. class Customer with a
        /// Persistent attribute whose Name is Clients maps to table Clients. Inherited attributes
        /// count too.
        /// </summary>
        public string GetTableName(Type type)
        {
            if (Attribute.IsDefined(type, typeof(Persistent)))
            {
                object[] attrs = type.GetCustomAttributes(typeof(Persistent), true);
                if (attrs != null && attrs.Length > 0)
                    return ((Persistent)attrs[0]).Name;
            }
            return type.Name;
        }
        /// <summary>
        /// Same rule as GetTableName, applied to a property: the Persistent Name if present, else
        /// the property name.
        /// </summary>
        string GetColumnName(PropertyInfo pi)
        {
            if (Attribute.IsDefined(pi, typeof(Persistent)))
            {
                object[] attrs = pi.GetCustomAttributes(typeof(Persistent), true);
                if (attrs != null && attrs.Length > 0)
                    return ((Persistent)attrs[0]).Name;
            }
            return pi.Name;
        }
        /// <summary>
        /// For a property whose type is a business object, returns the first property of that type
        /// marked PrimaryKey, or null. The order comes from reflection's GetProperties, which is
        /// not guaranteed.
        /// </summary>
        PropertyInfo GetKeyPropertyInfo(PropertyInfo pi)
        {
            //Get key property information
            foreach (PropertyInfo p in pi.PropertyType.GetProperties())
            {
                object[] attrsKeys = p.GetCustomAttributes(typeof(PrimaryKey), true);
                if (attrsKeys != null && attrsKeys.Length > 0)
                {
                    //Found it!
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// Maps a property type to a DataColumn type. A referenced business object maps to the type
        /// of its key, found recursively. Every type not listed, including nullable ones such as
        /// int?, gives null, which AddBusinessObjectToSchema turns into an error.
        /// </summary>
        private Type GetDataType(PropertyInfo pi)
        {
            if (typeof(SimpleObject).IsAssignableFrom(pi.PropertyType))
            {
                //Get key property information
                PropertyInfo ki = GetKeyPropertyInfo(pi);
                return GetDataType(ki);
            }
            if (pi.PropertyType == typeof(string))
            {
                return typeof(string);
            }
            if (pi.PropertyType == typeof(Guid))
            {
                return typeof(Guid);
            }
            if (pi.PropertyType == typeof(Boolean) || pi.PropertyType == typeof(Boolean))
            {
                return typeof(Boolean);
            }
            if (pi.PropertyType == typeof(DateTime))
            {
                return typeof(DateTime);
            }
            if (pi.PropertyType == typeof(float))
            {
                return typeof(float);
            }
            if (pi.PropertyType == typeof(double))
            {
                return typeof(double);
            }
            if (pi.PropertyType == typeof(decimal))
            {
                return typeof(decimal);
            }
            // TimeSpan is stored as a number of seconds, matching the conversions in GetProperty
            // and SetProperty.
            if (pi.PropertyType == typeof(TimeSpan))
            {
                return typeof(float);
            }
            if (pi.PropertyType == typeof(int))
            {
                return typeof(int);
            }
            if (pi.PropertyType == typeof(byte))
            {
                return typeof(byte);
            }
            if (pi.PropertyType == typeof(short))
            {
                return typeof(short);
            }
            if (pi.PropertyType == typeof(System.Int32))
            {
                return typeof(System.Int32);
            }
            if (pi.PropertyType == typeof(long))
            {
                return typeof(long);
            }
            return null;
        }
        /// <summary>
        /// Makes one DataTable per class with a column for each public property that is not
        /// NonPersistent. Each column is added to the table first and typed at the end of its loop
        /// pass. Any error in a pass is traced and rethrown as DBException with only its message.
        /// </summary>
        private void AddBusinessObjectToSchema(DataSet ds, Type objType)
        {
            DataTable table = new DataTable(GetTableName(objType));
            PropertyInfo[] properties = objType.GetProperties();
            for (int i = 0; i < properties.Length; i++)
            {
                try
                {
                    PropertyInfo pi = properties[i];

                    if (Attribute.IsDefined(pi, typeof(NonPersistent)))
                        continue;

                    DataColumn c = new DataColumn(GetColumnName(pi));

                    table.Columns.Add(c);

                    Type t = GetDataType(pi);
                    int maxLength = -1;
                    int seed = 1;
                    int step = 1;
                    bool autoInc = false;

                    //If some Business Object property type is another Business Object in this Session, use that object's primary key field as type
                    if (typeof(SimpleObject).IsAssignableFrom(pi.PropertyType))
                    {
                        PropertyInfo ki = GetKeyPropertyInfo(pi);
                        if (ki == null)
                        {
                            throw new DBException(string.Format("Type {0} does not have a primary key", pi.PropertyType.FullName));
                        }
                        //Replace type with primary key
                        pi = ki;
                    }
                    else
                    {
                        // A reference column never becomes this table's key. Otherwise at most one
                        // property may carry PrimaryKey, so a second key property throws here,
                        // although GetKeyColumns can list several.
                        object[] attrsKeys = pi.GetCustomAttributes(typeof(PrimaryKey), true);
                        if (attrsKeys != null && attrsKeys.Length > 0)
                        {
                            //Is a primary key
                            if (table.PrimaryKey.Length == 0)
                            {
                                table.PrimaryKey = new DataColumn[1] { c };
                            }
                            else
                            {
                                //Two keys???
                                throw new DBException(string.Format("Business object '{0}' has two primary key fields", objType.Name));
                            }
                        }

                    }
                    // For a reference column, pi now points at the referenced class's key, so that
                    // property's Size and AutoIncrement attributes shape this column. Strings
                    // without Size get a maximum length of 50.
                    if (t == typeof(string))
                    {
                        //See if there's a Size attribute
                        object[] attrsSize = pi.GetCustomAttributes(typeof(Size), true);
                        if (attrsSize != null && attrsSize.Length > 0)
                        {
                            maxLength = ((Size)attrsSize[0]).MaxLength;
                        }
                        else
                        {
                            maxLength = 50;
                        }
                    }

                    // AutoIncrement is honoured only on integer column types; seed and step come
                    // from the attribute, and both stay 1 otherwise.
                    if (t == typeof(int) || t == typeof(byte) || t == typeof(short) || t == typeof(int) || t == typeof(long))
                    {
                        //See if there's an AutoIncrementAttribute
                        object[] attrsAdd = pi.GetCustomAttributes(typeof(AutoIncrement), true);
                        if (attrsAdd != null && attrsAdd.Length > 0)
                        {
                            AutoIncrement ai = (AutoIncrement)attrsAdd[0];
                            autoInc = true;
                            seed = ai.Seed;
                            step = ai.Step;
                        }
                    }

                    // Checked after the column was added, but the exception aborts the whole
                    // table, so the half-built column is never used.
                    if (t == null)
                    {
                        throw new DBException(string.Format("Business Object '{0}' Property '{1}' type {2} not supported", objType.Name, pi.Name, pi.PropertyType.Name));
                    }

                    c.DataType = t;
                    c.MaxLength = maxLength;
                    c.AutoIncrement = autoInc;
                    c.AutoIncrementSeed = seed;
                    c.AutoIncrementStep = step;
                }
                catch (Exception x)
                {
                    Trace.WriteLine(x.Message);
                    throw new DBException(x.Message);
                }
            }
            // A class with no key property fails the build; the DataSet receives the table only
            // after every check has passed.
            if (table.PrimaryKey == null || table.PrimaryKey.Length == 0)
            {
                throw new DBException(string.Format("Type {0} does not have a primary key", objType.FullName));
            }
            ds.Tables.Add(table);
        }


    }


    /// <summary>
    /// Base class for persisted business objects: public properties map to columns, a property
    /// marked PrimaryKey identifies the row, and the given Session does all the database work.
    /// </summary>
    public class SimpleObject
    {
        /// <summary>
        /// Constructor for a new, unsaved object. IsNewObject becomes true and AfterConstruction
        /// runs; a subclass override of it runs before the subclass's own constructor body.
        /// </summary>
        public SimpleObject(Session Session)
        {
            _Session = Session;
            _IsNewObject = true;
            AfterConstruction();
        }

        /// <summary>
        /// Constructor used when loading. IsNewObject stays false and AfterConstruction is not
        /// called; a null row leaves every property at its default.
        /// </summary>
        public SimpleObject(Session Session, DataRow row)
        {
            _Session = Session;
            if (row != null)
            {
                LoadDataFromRow(row);
            }
        }

        /// <summary>
        /// If the class has a DefaultProperty attribute naming one of its properties, that
        /// property's value is returned as text. Otherwise, or when the value is null, the result
        /// is the type's full name from the base ToString.
        /// </summary>
        public override string ToString()
        {
            string sRetval = base.ToString();

            Type t = GetType();
            if (Attribute.IsDefined(t, typeof(DefaultProperty)))
            {
                object[] attrDefault = t.GetCustomAttributes(typeof(DefaultProperty), true);
                if (attrDefault != null && attrDefault.Length > 0)
                {
                    DefaultProperty dp = (DefaultProperty)attrDefault[0];
                    PropertyInfo pi = t.GetProperty(dp.Name);
                    if (pi != null)
                    {
                        object o = pi.GetValue(this, null);
                        if (o != null)
                            sRetval = o.ToString();
                    }
                }

            }
            return sRetval;
        }

        /// <summary>
        /// Same rule as Session.GetTableName, applied to the runtime type so that each subclass
        /// maps to its own table.
        /// </summary>
        private string GetTableName()
        {
            Type t = GetType();
            if (Attribute.IsDefined(t, typeof(Persistent)))
            {
                object[] attrs = t.GetCustomAttributes(typeof(Persistent), true);
                if (attrs != null && attrs.Length > 0)
                    return ((Persistent)attrs[0]).Name;
            }
            return t.Name;
        }
        private string GetColumnName(PropertyInfo pi)
        {
            if (Attribute.IsDefined(pi, typeof(Persistent)))
            {
                object[] attrs = pi.GetCustomAttributes(typeof(Persistent), true);
                if (attrs != null && attrs.Length > 0)
                    return ((Persistent)attrs[0]).Name;
            }
            return pi.Name;
        }

        /// <summary>
        /// The hh format is the 12-hour clock with no AM/PM marker.
        /// </summary>
        private void WriteEvent(string msg)
        {
            Trace.WriteLine(string.Format("{0:hh:mm:ss} {1}: {2}", DateTime.Now, GetType().FullName, msg));
        }

        /// <summary>
        /// Reads the session's cache and fills it on the first use for each class, so only the
        /// first object of a class pays for reflection. It needs a non-null Session.
        /// </summary>
        protected PropertyInfo[] GetProperties()
        {
            //We cache properties from the business object class as they are pretty much constant for the current runtime instance
            if (Session.Properties.ContainsKey(GetType().FullName))
            {
                return Session.Properties[GetType().FullName];
            }
            //Finds all public properties
            PropertyInfo[] l = GetType().GetProperties();
            Session.Properties.Add(GetType().FullName, l);
            return l;


        }
        /// <summary>
        /// Copies each column whose name matches a persistent property; properties with no column
        /// are skipped, so a SELECT of only some columns still loads. IsLoading stays true through
        /// OnLoad and is reset in finally even if OnLoad throws.
        /// </summary>
        private void LoadDataFromRow(DataRow row)
        {
            try
            {
                _IsLoading = true;
                DataTable table = row.Table;

                foreach (PropertyInfo pi in GetProperties())
                {
                    try
                    {

                        if (table.Columns.IndexOf(GetColumnName(pi)) >= 0 && !Attribute.IsDefined(pi, typeof(NonPersistent)))
                        {
                            DataColumn c = table.Columns[GetColumnName(pi)];
                            if (typeof(SimpleObject).IsAssignableFrom(pi.PropertyType))
                            {
                                //Type being referenced is another business object, need to load it
                                if (!row.IsNull(c))
                                {
                                    // A reference column holds only the key. The referenced row is
                                    // fetched with a separate FindRecord and built into an object
                                    // whose own constructor loads its references the same way, so
                                    // one load can start a chain of queries.
                                    object keyvalue = row[c];
                                    //Get key property
                                    PropertyInfo ki = GetKeyPropertyInfo(pi);
                                    string TableName = Session.GetTableName(pi.PropertyType);
                                    DataRow r = Session.FindRecord(TableName, GetColumnName(ki), keyvalue);
                                    if (r != null)
                                    {
                                        //Create instance of business object
                                        object o = Session.CreateInstance(pi.PropertyType, Session, r);
                                        SetProperty(pi.Name, o);
                                    }
                                    // The looked-up table is disposed once the referenced object
                                    // has copied its values.
                                    r.Table.Dispose();
                                }
                            }
                            else
                            {
                                SetProperty(pi.Name, row[c]);
                            }
                        }
                    }
                    catch (Exception x)
                    {
                        // A failure for one property, such as a conversion error in SetProperty,
                        // is traced with Write (no newline), and that property keeps its earlier
                        // value.
                        Trace.Write(x.Message);
                    }
                }

                OnLoad();

            }
            finally
            {
                _IsLoading = false;
            }
        }

        private PropertyInfo GetKeyPropertyInfo(PropertyInfo pi)
        {
            //Get key property information
            foreach (PropertyInfo p in pi.PropertyType.GetProperties())
            {
                object[] attrsKeys = p.GetCustomAttributes(typeof(PrimaryKey), true);
                if (attrsKeys != null && attrsKeys.Length > 0)
                {
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// Inserts a row from each property that is neither NonPersistent nor AutoIncrement. Null
        /// values, DateTime.MinValue and Guid.Empty are left out, so those columns are not named in
        /// the insert.
        /// </summary>
        protected virtual void CreateRow()
        {
            PropertyInfo[] properties = GetProperties();
            List<string> names = new List<string>();
            List<object> values = new List<object>();
            foreach (PropertyInfo pi in properties)
            {
                bool hasColumn = !Attribute.IsDefined(pi, typeof(NonPersistent)) && !(Attribute.IsDefined(pi, typeof(AutoIncrement)));
                if (hasColumn)
                {
                    string ColumnName = GetColumnName(pi);
                    object value = GetProperty(pi.Name);

                    if (pi.PropertyType == typeof(DateTime))
                    {
                        if ((value != null) && ((DateTime)value == DateTime.MinValue))
                        {
                            value = null;
                        }
                    }
                    else if (pi.PropertyType == typeof(Guid))
                    {
                        if ((value != null) && ((Guid)value == Guid.Empty))
                        {
                            value = null;
                        }
                    }


                    if (hasColumn && (value != null))
                    {
                        names.Add(ColumnName);
                        // A referenced object is saved first so that its key exists before this
                        // row stores it; the column receives that key value, not the object.
                        if (typeof(SimpleObject).IsAssignableFrom(pi.PropertyType))
                        {
                            //Get key property
                            PropertyInfo ki = GetKeyPropertyInfo(pi);
                            SimpleObject o = (SimpleObject)pi.GetValue(this, null);
                            if (o == null)
                            {
                                values.Add(null);
                            }
                            else
                            {
                                //Save the referenced object if it doesn't exist yet
                                o.Save();
                                values.Add(ki.GetValue(o, null));
                            }
                        }
                        else
                        {
                            values.Add(value);
                        }
                    }
                }
            }
            // AppendRecord gives the number of rows added; the new identity is read back with
            // GetIdentity, and every AutoIncrement property is set to it converted to its own type.
            // The connection is kept open in between, since a new session has no @@IDENTITY;
            // GetIdentity then closes it as before.
            bool keepOpen = Session.KeepOpen;
            Session.KeepOpen = true;
            bool added = (int)Session.AppendRecord(GetTableName(), names.ToArray(), values.ToArray()) > 0;
            Session.KeepOpen = keepOpen;
            int identity = added ? Session.GetIdentity() : -1;
            // When no row was added, GetIdentity is not called and the AutoIncrement properties
            // keep their values.
            if (identity >= 0)
            {
                //set auto increment value
                foreach (PropertyInfo pi in properties)
                {
                    if (Attribute.IsDefined(pi, typeof(AutoIncrement)))
                    {
                        pi.SetValue(this, Convert.ChangeType(identity, pi.PropertyType), null);
                    }
                }
            }
        }

        /// <summary>
        /// Writes property values into the fetched row, skipping columns that are missing or
        /// ReadOnly, then sends the row with the object's key. Unlike CreateRow, null, MinValue and
        /// Guid.Empty become DBNull, so clearing a property clears the column.
        /// </summary>
        protected virtual void UpdateRow(DataRow row)
        {
            DataTable table = row.Table;
            foreach (PropertyInfo pi in GetProperties())
            {
                try
                {
                    if (table.Columns.IndexOf(GetColumnName(pi)) >= 0 && !Attribute.IsDefined(pi, typeof(NonPersistent)))
                    {
                        DataColumn c = table.Columns[GetColumnName(pi)];
                        if (!c.ReadOnly)
                        {
                            object value = GetProperty(pi.Name);

                            if (typeof(SimpleObject).IsAssignableFrom(pi.PropertyType))
                            {
                                //Type being referenced is another business object, need to get key property
                                PropertyInfo ki = GetKeyPropertyInfo(pi);
                                SimpleObject o = (SimpleObject)pi.GetValue(this, null);
                                if (o == null)
                                {
                                    row[c] = DBNull.Value;
                                }
                                else
                                {
                                    //Save the referenced object
                                    o.Save();
                                    row[c] = ki.GetValue(o, null);
                                }
                            }
                            else
                            {
                                if (pi.PropertyType == typeof(DateTime) && value != null && (DateTime)value == DateTime.MinValue)
                                    value = DBNull.Value;
                                if (pi.PropertyType == typeof(Guid) && value != null && (Guid)value == Guid.Empty)
                                    value = null;
                                if (value == null)
                                    row[c] = DBNull.Value;
                                else
                                    row[c] = value;
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    Trace.WriteLine(x.Message);
                    throw new DBException(x.Message);
                }
            }
            // The key columns and values come from the object's current properties, matched by
            // index.
            Session.UpdateRecords(GetTableName(), row, GetKeyColumns(), GetKeyValues());
        }

        /// <summary>
        /// Lists every PrimaryKey property in reflection order; GetKeyValues walks the same list,
        /// so the two arrays line up by index.
        /// </summary>
        public virtual string[] GetKeyColumns()
        {
            List<string> l = new List<string>();
            foreach (PropertyInfo pi in GetProperties())
            {
                if (Attribute.IsDefined(pi, typeof(PrimaryKey)))
                {
                    l.Add(GetColumnName(pi));
                }
            }
            return l.ToArray();
        }


        /// <summary>
        /// Throws only for a null key. Value-type keys are never null, so e.g. an int key of 0 is
        /// passed as it is.
        /// </summary>
        public virtual object[] GetKeyValues()
        {
            List<object> l = new List<object>();
            foreach (PropertyInfo pi in GetProperties())
            {
                if (Attribute.IsDefined(pi, typeof(PrimaryKey)))
                {
                    object o = pi.GetValue(this, null);
                    if (o == null)
                    {
                        throw new DBException(string.Format("Key value '{0}' is null", pi.Name));
                    }
                    l.Add(o);
                }
            }
            return l.ToArray();
        }

        /// <summary>
        /// TimeSpan values come back as total seconds in a double, e.g. 90 seconds gives 90.0; an
        /// unknown property name gives null.
        /// </summary>
        protected virtual object GetProperty(string Name)
        {
            PropertyInfo pi = this.GetType().GetProperty(Name);
            if (pi == null)
            {
                return null;
            }
            else
            {
                if (pi.PropertyType == typeof(TimeSpan))
                    return ((TimeSpan)pi.GetValue(this, null)).TotalSeconds;
                else
                    return pi.GetValue(this, null);
            }
        }
        /// <summary>
        /// A null value is ignored and leaves the property unchanged. TimeSpan is rebuilt from
        /// seconds; other values go through Convert.ChangeType, e.g. a long 5 from a row becomes
        /// int 5 for an int property.
        /// </summary>
        protected virtual void SetProperty(string Name, object Value)
        {
            if (Value != null)
            {
                PropertyInfo pi = this.GetType().GetProperty(Name);
                if (pi != null)
                {
                    if (pi.PropertyType == typeof(TimeSpan))
                    {
                        pi.SetValue(this, TimeSpan.FromSeconds((float)Value), null);
                    }
                    else
                    {
                        pi.SetValue(this, Convert.ChangeType(Value, pi.PropertyType), null);
                    }
                }
            }
        }

        /// <summary>
        /// Calls the virtual OnDelete so subclasses can extend or replace deletion.
        /// </summary>
        public void Delete()
        {
            OnDelete();
        }

        #region Event handlers
        /// <summary>
        /// Deletes by the object's current key; the object in memory is left as it is.
        /// </summary>
        public virtual void OnDelete()
        {
            Session.DeleteRecords(GetTableName(), GetKeyColumns(), GetKeyValues());
        }

        public virtual void OnLoad()
        {
        }

        /// <summary>
        /// Chooses between insert and update by looking for a row with the current key, not by
        /// IsNewObject. For example, a new object whose key matches an existing row updates that
        /// row, and changing a key before Save inserts a new row.
        /// </summary>
        public virtual void OnSave()
        {
            string[] Keys = GetKeyColumns();
            object[] KeyValues = GetKeyValues();
            string TableName = GetTableName();
            DataRow row = Session.FindRecord(TableName, Keys, KeyValues);
            if (row == null)
            {
                CreateRow();
            }
            else
            {
                UpdateRow(row);
            }
        }

        /// <summary>
        /// IsSaving is true during OnSave and is reset even on failure; IsNewObject turns false
        /// only after OnSave returns normally.
        /// </summary>
        public void Save()
        {
            try
            {
                _IsSaving = true;
                OnSave();
                _IsNewObject = false;
            }
            finally
            {
                _IsSaving = false;
            }
        }
        #endregion


        /// <summary>
        /// Default hook only writes a trace line; subclasses override it to set initial values on
        /// new objects.
        /// </summary>
        public virtual void AfterConstruction()
        {
            WriteEvent("AfterConstruction");
        }

        /// <summary>
        /// protected method to implement setting the value for a property
        /// </summary>
        /// <param name="propertyName">the name of the property to set</param>
        /// <param name="propertyValueHolder">reference to the property holding value</param>
        /// <param name="newValue">the new value</param>
        public void SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            // Assigns newValue to the caller's backing field through the ref parameter.
            propertyValueHolder = newValue;
        }


        private Session _Session;
        private bool _IsNewObject;
        private bool _IsLoading;
        private bool _IsSaving;

        /// <summary>
        /// NonPersistent keeps this property out of schemas, loading and saving; without it
        /// AddBusinessObjectToSchema would find no column type for Session and throw.
        /// </summary>
        [NonPersistent]
        public Session Session
        {
            get
            {
                return _Session;
            }
        }
        /// <summary>
        /// True only for objects made with the Session-only constructor until their first
        /// successful Save.
        /// </summary>
        protected bool IsNewObject
        {
            get
            {
                return _IsNewObject;
            }
        }
        protected bool IsLoading
        {
            get
            {
                return _IsLoading;
            }
        }
        protected bool IsSaving
        {
            get
            {
                return _IsSaving;
            }
        }
    }

    /// <summary>
    /// Property attribute giving a string column's maximum length. AddBusinessObjectToSchema reads
    /// it only for string columns and uses 50 when it is absent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class Size : Attribute
    {
        protected Size()
        {
        }
        public Size(int size)
        {
            _MaxLength = size;
        }
        /// <summary>
        /// The protected constructor leaves this default of 50 in place.
        /// </summary>
        private int _MaxLength = 50;
        public int MaxLength
        {
            get
            {
                return _MaxLength;
            }
            set
            {
                _MaxLength = value;
            }
        }
    }
}
