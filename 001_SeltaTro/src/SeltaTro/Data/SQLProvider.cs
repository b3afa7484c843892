/*
 * Runs the DataProvider operations against SQL Server through one shared SqlConnection. Each
 * public data method calls Open, which checks the existing connection, creates the catalog if it
 * is missing, brings the tables in line with Session.Dictionary, builds the connection string and
 * opens it. A finally block then calls Close, which leaves the connection open when KeepOpen is
 * set. CreateUpdateSchema compares the wanted DataSet with the one GetSchema reads back from
 * INFORMATION_SCHEMA and the sys views. Values are bound by position as @Param1, @Param2 and so
 * on, and most failures surface as DBException, while DeleteRecords and FindRecord trace them and
 * return -1 or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SeltaTro.Data
{
    public class SQLProvider : DataProvider, IDisposable
    {
        /// <summary>
        /// The one connection every command in this class runs on. Open sets its ConnectionString
        /// each time it has to reopen, and Close shuts it only when KeepOpen is false.
        /// </summary>
        private SqlConnection connection;
        /// <summary>
        /// True only while CreateDatabase is running CreateUpdateSchema. The nested Open calls made
        /// by that update see it set and skip a second schema update.
        /// </summary>
        private bool updatingSchema;

        public SQLProvider()
        {
            this.connection = new SqlConnection();
        }

        /// <summary>
        /// Runs the base Dispose first and then releases the shared connection, so no command here
        /// can run afterwards.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            connection.Dispose();
        }

        /// <summary>
        /// A connection in any state other than Open is left as it is. With KeepOpen set, the
        /// connection stays open between calls, and the next Open returns early and reuses it.
        /// </summary>
        public override void Close()
        {
            if (connection.State == ConnectionState.Open && !KeepOpen)
            {
                Trace.WriteLine("Close SQL Connection");
                connection.Close();
            }
        }

        /// <summary>
        /// Works only on a connection that is already open; a closed one is left untouched. It runs
        /// a small catalog query, and if that throws for any reason, it logs the error and closes
        /// the connection so Open builds a fresh one instead of reusing a dead link.
        /// </summary>
        private void ValidateConnection()
        {
            try
            {
                if (connection.State == ConnectionState.Open)
                {
                    Trace.WriteLine(string.Format("Validating '{0}'", connection.ConnectionString));
                    using (SqlCommand cmd = new SqlCommand("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE <> 'VIEW'", connection))
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    using (DataTable tables = new DataTable())
                    {
                        Trace.WriteLine("Query database");
                        adapter.Fill(tables);
                        Trace.WriteLine("Validation succeeded");
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                connection.Close();
            }
        }
        
        public override void Open()
        {
            ValidateConnection();
            // A Broken connection cannot be reused, so it is closed here and then reopened further
            // down.
            if (connection.State == ConnectionState.Broken)
            {
                connection.Close();
            }
            // An open connection that passed validation is reused as it is. Changes to DataSource,
            // Catalog or the credentials therefore take effect only after the connection has been
            // closed.
            if (connection.State == ConnectionState.Open)
            {
                return;
            }
            Trace.WriteLine("Open SQL Connection");
            if (string.IsNullOrEmpty(DataSource))
            {
                throw new DBException("DataSource cannot be empty on a SQL Server connection");
            }
            if (string.IsNullOrEmpty(Catalog))
            {
                throw new DBException("Catalog cannot be empty on a SQL Server connection");
            }
            if (Port < 0)
            {
                throw new DBException(string.Format("Invalid SQL Server port: {0}", Port));
            }
            // Only on Windows CE are both UserID and Password required. On other platforms an
            // empty UserID falls through to integrated security when the string is built below.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                if (string.IsNullOrEmpty(UserID))
                {
                    throw new DBException("UserID cannot be empty on a SQL Server connection");
                }
                if (string.IsNullOrEmpty(Password))
                {
                    throw new DBException("Password cannot be empty on a SQL Server connection");
                }
            }
            // Runs before the connection string is set and uses its own connection to master. It
            // may also run CreateUpdateSchema, whose ExecSQL and GetRecords calls come back into
            // Open, so this whole method is reentrant while a schema update is under way.
            CreateDatabase();
            // Example: DataSource "srv", Port 1433, Catalog "App" and an empty UserID give
            // "Connection Timeout=5;Data Source=srv,1433;Initial Catalog=App;Integrated
            // Security=SSPI;Pooling=false". A Port of 0 leaves out the ",1433" part.
            string cs = "Connection Timeout=5";
            if (Port > 0)
            {
                cs = string.Format("{0};Data Source={1},{2}", cs, DataSource, Port);
            }
            else
            {
                cs = string.Format("{0};Data Source={1}", cs, DataSource);
            }
            cs = string.Format("{0};Initial Catalog={1}", cs, Catalog);
            if (string.IsNullOrEmpty(UserID))
            {
                cs = string.Format("{0};Integrated Security=SSPI;Pooling=false", cs);
            }
            else
            {
                cs = string.Format("{0};User ID={1};Password={2}", cs, UserID, Password);
            }
            this.connection.ConnectionString = cs;
            // The nested Open calls made during the schema update may already have opened this
            // connection, so it is opened only if it is still not open.
            if (connection.State != ConnectionState.Open)
            {
                Trace.WriteLine("Opening connection");
                connection.Open();
                Trace.WriteLine("Connection open");
            }
        }

        /// <summary>
        /// A linear scan of the table's PrimaryKey array using exact, case-sensitive name equality.
        /// A table with no key always gives false.
        /// </summary>
        private bool IsPrimaryKey(DataTable table, string column)
        {
            foreach (DataColumn key in table.PrimaryKey)
            {
                if (key.ColumnName == column)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Every test is a separate if, so the last match wins, though no CLR type matches more
        /// than one test. Float, double and TimeSpan all share numeric(19, 5). A string with the
        /// DataColumn default MaxLength of -1 becomes nvarchar(4000), and MaxLength 50 becomes
        /// nvarchar(50). A type not listed here leaves the empty string.
        /// </summary>
        private string GetTypeName(DataColumn column)
        {
            string typeName = string.Empty;
            if (column.DataType == typeof(byte))
            {
                typeName = "tinyint";
            }
            if (column.DataType == typeof(short))
            {
                typeName = "smallint";
            }
            if (column.DataType == typeof(int))
            {
                typeName = "int";
            }
            if (column.DataType == typeof(long))
            {
                typeName = "bigint";
            }
            if (column.DataType == typeof(Guid))
            {
                typeName = "uniqueidentifier";
            }
            if (column.DataType == typeof(float) || column.DataType == typeof(double) || column.DataType == typeof(TimeSpan))
            {
                typeName = "numeric(19, 5)";
            }
            if (column.DataType == typeof(decimal))
            {
                typeName = "money";
            }
            if (column.DataType == typeof(bool))
            {
                typeName = "bit";
            }
            if (column.DataType == typeof(DateTime))
            {
                typeName = "datetime";
            }
            if (column.DataType == typeof(string))
            {
                if (column.MaxLength == -1)
                {
                    typeName = "nvarchar(4000)";
                }
                else
                {
                    typeName = string.Format("nvarchar({0})", column.MaxLength);
                }
            }
            return typeName;
        }

        /// <summary>
        /// Counts the columns that belong to the primary key. With a count of 1 CreateUpdateSchema
        /// writes the key inline on the column, and with more than 1 it writes a table-level
        /// PRIMARY KEY clause.
        /// </summary>
        private int KeyFieldCount(DataTable table)
        {
            int count = 0;
            for (int i = 0; i < table.Columns.Count; ++i)
            {
                DataColumn column = table.Columns[i];
                if (IsPrimaryKey(table, column.ColumnName))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Gives the CLR type a column reads back as once stored, since float and TimeSpan are
        /// written as numeric and GetSchema reads numeric as double.
        /// </summary>
        private Type StoredType(Type type)
        {
            if (type == typeof(float) || type == typeof(TimeSpan))
            {
                return typeof(double);
            }
            return type;
        }

        /// <summary>
        /// Works in two passes. The first drops tables that are no longer wanted, and columns that
        /// are missing or whose stored type has changed. The second creates new tables and adds
        /// columns that are missing or changed. Each statement goes through ExecSQL, so each one
        /// opens and closes the connection on its own. For a column that exists with the same
        /// stored type, changes to its nullability, length, key or identity are not applied.
        /// </summary>
        public override void CreateUpdateSchema(DataSet schema)
        {
            Trace.WriteLine("Creating / update schema");
            // This snapshot is taken once, before anything is dropped. A column dropped in the
            // first pass for a type change is still listed in it, which is why the second pass
            // repeats the type test instead of checking only whether the column exists.
            DataSet currentSchema = GetSchema();
            foreach (DataTable table in currentSchema.Tables)
            {
                if (schema.Tables.IndexOf(table.TableName) == -1)
                {
                    // Existing table isn't there no longer
                    string sql = string.Format("DROP TABLE [{0}]", table.TableName);
                    // Dropping the table also removes all of its rows.
                    ExecSQL(sql);
                }
                else
                {
                    DataTable newTable = schema.Tables[table.TableName];
                    foreach (DataColumn column in table.Columns)
                    {
                        // A column whose CLR type differs is dropped too, and its data is lost.
                        // The second pass applies the same type test and adds it back with the
                        // new type in this run.
                        if (newTable.Columns.IndexOf(column.ColumnName) == -1 || StoredType(column.DataType) != StoredType(newTable.Columns[column.ColumnName].DataType))
                        {
                            // Existing column isn't there no longer
                            string sql = string.Format("ALTER TABLE [{0}] DROP COLUMN [{1}]", table.TableName, column.ColumnName);
                            ExecSQL(sql);
                        }
                    }
                }
            }
            foreach (DataTable table in schema.Tables)
            {
                // The table is not in the snapshot, so it is created with every column, its
                // nullability, its key and its identity settings.
                if (currentSchema.Tables.IndexOf(table.TableName) == -1)
                {
                    // Create table
                    int keyCount = KeyFieldCount(table);
                    StringBuilder sql = new StringBuilder(); ;
                    sql.AppendLine(string.Format("CREATE TABLE [{0}]", table.TableName));
                    sql.AppendLine("(");
                    for (int i = 0; i < table.Columns.Count; ++i)
                    {
                        DataColumn column = table.Columns[i];
                        string typeName = GetTypeName(column);
                        // A column is declared NOT NULL only when its AllowDBNull is false.
                        // Otherwise no nullability is written, and the database default applies.
                        if (!column.AllowDBNull)
                        {
                            typeName += " NOT NULL";
                        }
                        if (IsPrimaryKey(table, column.ColumnName))
                        {
                            // The inline PRIMARY KEY is used only for a single-column key. A
                            // composite key is added after the column list instead.
                            if (keyCount == 1)
                            {
                                typeName += " PRIMARY KEY";
                            }
                        }
                        if (column.AutoIncrement)
                        {
                            // IDENTITY is appended after NOT NULL and PRIMARY KEY, so an int key
                            // column with seed 1 and step 1 becomes "int NOT NULL PRIMARY KEY
                            // IDENTITY(1,1)".
                            typeName = string.Format("{0} IDENTITY({1},{2})", typeName, column.AutoIncrementSeed, column.AutoIncrementStep);
                        }
                        sql.AppendFormat("  [{0}] {1}", column.ColumnName, typeName);
                        // A comma goes after every column but the last. The composite key clause
                        // adds its own leading comma.
                        if (i < (table.Columns.Count - 1))
                        {
                            sql.AppendLine(",");
                        }
                    }
                    if (keyCount > 1)
                    {
                        // The key columns are gathered in column order. Key columns A and B give
                        // "PRIMARY KEY (A, B)", and these names are written without brackets.
                        string keyColumns = string.Empty;
                        for (int i = 0; i < table.Columns.Count; ++i)
                        {
                            DataColumn column = table.Columns[i];
                            if (IsPrimaryKey(table, column.ColumnName))
                            {
                                if (keyColumns == string.Empty)
                                {
                                    keyColumns = column.ColumnName;
                                }
                                else
                                {
                                    keyColumns = string.Format("{0}, {1}", keyColumns, column.ColumnName);
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(keyColumns))
                        {
                            sql.AppendLine(",");
                            sql.AppendFormat("  PRIMARY KEY ({0})", keyColumns);
                        }
                    }
                    // Ends the last column or key line before the closing parenthesis.
                    sql.AppendLine("");
                    sql.AppendLine(");");
                    string command = sql.ToString();
                    ExecSQL(command);
                }
                else
                {
                    // The existing table comes from the snapshot taken before the first pass, so
                    // it can still list columns that were just dropped.
                    DataTable currentTable = currentSchema.Tables[table.TableName];
                    foreach (DataColumn column in table.Columns)
                    {
                        if (currentTable.Columns.IndexOf(column.ColumnName) == -1 || StoredType(currentTable.Columns[column.ColumnName].DataType) != StoredType(column.DataType))
                        {
                            // Add column
                            string sql = string.Format("ALTER TABLE [{0}] ADD [{1}] {2}", table.TableName, column.ColumnName, GetTypeName(column));
                            if (!column.AllowDBNull)
                            {
                                sql += " NOT NULL";
                            }
                            ExecSQL(sql);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds the same parts as the string Open builds, but uses the Server and Database
        /// keywords and a 3 second timeout. Only CreateDatabase uses it, to connect to "master".
        /// </summary>
        private string BuildConnectionString(string catalog)
        {
            string connectionString = string.Format("Connection Timeout=3;Database={0}", catalog);
            if (Port > 0)
            {
                connectionString = string.Format("{0};Server={1},{2}", connectionString, DataSource, Port);
            }
            else
            {
                connectionString = string.Format("{0};Server={1}", connectionString, DataSource);
            }
            if (string.IsNullOrEmpty(UserID))
            {
                connectionString = string.Format("{0};Integrated Security=SSPI;Pooling=false", connectionString);
            }
            else
            {
                connectionString = string.Format("{0};User ID={1};Password={2}", connectionString, UserID, Password);
            }
            return connectionString;
        }

        /// <summary>
        /// Opens a separate connection to master, which the using block disposes, and creates the
        /// catalog and sets its options only when DatabaseExists reports that it is missing. These
        /// statements run through the private ExecSQL overload on that master connection, not on
        /// the shared one.
        /// </summary>
        private void CreateDatabase()
        {
            using (SqlConnection db = new SqlConnection(BuildConnectionString("master")))
            {
                db.Open();
                if (!DatabaseExists(db))
                {
                    Trace.WriteLine("Creating database");
                    ExecSQL(db, "USE [master]");
                    ExecSQL(db, string.Format("CREATE DATABASE [{0}]", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET COMPATIBILITY_LEVEL = 100", this.Catalog));
                    // Full-text support is enabled on the new database only when the server
                    // reports that full-text is installed.
                    ExecSQL(db, string.Format("IF (1 = FULLTEXTSERVICEPROPERTY('IsFullTextInstalled'))\r\n                    begin\r\n                    EXEC [{0}].[dbo].[sp_fulltext_database] @action = 'enable'\r\n                    end", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET ANSI_NULL_DEFAULT OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET ANSI_NULLS OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET ANSI_PADDING OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET ANSI_WARNINGS OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET ARITHABORT OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET AUTO_CLOSE ON", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET AUTO_CREATE_STATISTICS ON", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET AUTO_SHRINK OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET AUTO_UPDATE_STATISTICS ON", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET CURSOR_CLOSE_ON_COMMIT OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET CURSOR_DEFAULT  GLOBAL", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET CONCAT_NULL_YIELDS_NULL OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET NUMERIC_ROUNDABORT OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET QUOTED_IDENTIFIER OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET RECURSIVE_TRIGGERS OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET  ENABLE_BROKER", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET AUTO_UPDATE_STATISTICS_ASYNC OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET DATE_CORRELATION_OPTIMIZATION OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET TRUSTWORTHY OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET ALLOW_SNAPSHOT_ISOLATION OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET PARAMETERIZATION SIMPLE", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET READ_COMMITTED_SNAPSHOT OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET HONOR_BROKER_PRIORITY OFF", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET  READ_WRITE", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET RECOVERY SIMPLE", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET  MULTI_USER", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET PAGE_VERIFY CHECKSUM", this.Catalog));
                    ExecSQL(db, string.Format("ALTER DATABASE [{0}] SET DB_CHAINING OFF", this.Catalog));
                    ExecSQL(db, string.Format("USE [{0}]", this.Catalog));
                }
                else
                {
                    Trace.WriteLine("Database exists");
                }
                db.Close();
            }

            // The schema update runs whenever this method runs, which is on every Open that finds
            // the connection not open, not only when the database was just created. Without a
            // Session or a Dictionary, no tables are touched.
            if (Session != null)
            {
                if (Session.Dictionary != null && !updatingSchema)
                {
                    // CreateUpdateSchema executes through ExecSQL and GetRecords, which call Open
                    // again; the flag stops those calls from starting the update again.
                    updatingSchema = true;
                    try
                    {
                        CreateUpdateSchema(this.Session.Dictionary);
                    }
                    finally
                    {
                        updatingSchema = false;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the catalog name in sys.databases with a bound parameter. A null Catalog is
        /// sent as DBNull, which matches no row. ExecuteScalar returns null when no row is found,
        /// which gives false here. Failures are rethrown as DBException, using the inner
        /// exception's message when there is one.
        /// </summary>
        public bool DatabaseExists(SqlConnection db)
        {
            try
            {
                using (SqlCommand command = new SqlCommand("SELECT database_id FROM sys.databases WHERE Name = @Name", db))
                {
                    command.Parameters.AddWithValue("@Name", (object)this.Catalog ?? DBNull.Value);
                    return (command.ExecuteScalar() != null);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlx)
            {
                if (sqlx.InnerException == null)
                {
                    throw new DBException(sqlx.Message);
                }
                throw new DBException(sqlx.InnerException.Message);
            }
            catch (System.Exception x)
            {
                throw new DBException(x.Message);
            }
        }               

        /// <summary>
        /// Runs the statement on the given connection as it is, with no Open, no Close and no
        /// exception wrapping. The caller must already have that connection open.
        /// </summary>
        private int ExecSQL(SqlConnection conn, string sql)
        {
            using (SqlCommand command = new SqlCommand(sql, conn))
            {
                return command.ExecuteNonQuery();
            }
        }

        public override int ExecSQL(string sql, params object[] parameters)
        {
            if (string.IsNullOrEmpty(sql))
            {
                throw new DBException("Empty sql");
            }
            Open();
            try
            {
                using (SqlCommand command = new SqlCommand(sql, this.connection))
                {
                    if (parameters != null && parameters.Length > 0)
                    {
                        for (int i = 0; i < parameters.Length; i++)
                        {
                            command.Parameters.Add(new SqlParameter(string.Format("@Param{0}", i + 1), parameters[i]));
                        }
                    }
                    return command.ExecuteNonQuery();
                }
            }
            catch (Exception x)
            {
                if (x.InnerException != null)
                {
                    Trace.WriteLine(x.InnerException.ToString());
                    throw new DBException(x.InnerException.ToString());
                }
                else
                {
                    Trace.WriteLine(x.ToString());
                    throw new DBException(x.ToString());
                }
            }
            finally
            {
                Close();
            }
        }
       
        /// <summary>
        /// Clears the caller's rows first, so afterwards the table holds only this result. Fill
        /// loads the rows, and FillSchema then applies key and constraint information from the
        /// source to that same table.
        /// </summary>
        public override void GetRecords(DataTable table, string sql, params object[] parameters)
        {
            Open();
            try
            {
                table.Rows.Clear();
                using (SqlCommand cmd = new SqlCommand(sql, this.connection))
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    if (parameters.Length > 0)
                    {
                        for (int i = 0; i < parameters.Length; i++)
                        {
                            var paramName = string.Format("@Param{0}", i + 1);
                            cmd.Parameters.Add(new SqlParameter(paramName, parameters[i]));
                        }
                    }
                    adapter.Fill(table);
                    adapter.FillSchema(table, System.Data.SchemaType.Source);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlx)
            {
                if (sqlx.InnerException == null)
                {
                    throw new DBException(sqlx.Message);
                }
                throw new DBException(sqlx.InnerException.Message);
            }
            catch (System.Exception x)
            {
                throw new DBException(x.Message);
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Works like the overload above, but returns a new table on every call instead of filling
        /// the caller's one.
        /// </summary>
        public override DataTable GetRecords(string sql, params object[] parameters)
        {
            Open();
            try
            {
                DataTable table = new DataTable();

                using (SqlCommand cmd = new SqlCommand(sql, this.connection))
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    if (parameters.Length > 0)
                    {
                        for (int i = 0; i < parameters.Length; i++)
                        {
                            var paramName = string.Format("@Param{0}", i + 1);
                            cmd.Parameters.Add(new SqlParameter(paramName, parameters[i]));
                        }
                    }
                    adapter.Fill(table);
                    adapter.FillSchema(table, System.Data.SchemaType.Source);
                }
                return table;
            }
            catch (System.Data.SqlClient.SqlException sqlx)
            {
                if (sqlx.InnerException == null)
                {
                    throw new DBException(sqlx.Message);
                }
                throw new DBException(sqlx.InnerException.Message);
            }
            catch (System.Exception x)
            {
                throw new DBException(x.Message);
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Builds a DataSet that describes every table except views, with their columns and their
        /// primary keys. Because each GetRecords call opens and closes the connection, reading the
        /// schema for N tables takes 1 + 2N queries.
        /// </summary>
        public override DataSet GetSchema()
        {
            DataSet schema = new DataSet();
            DataTable allTables = GetRecords("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE <> 'VIEW'", new object[0]);
            foreach (DataRow r in allTables.Rows)
            {
                if (r.IsNull("TABLE_NAME") == false)
                {
                    string TableName = (string)r["TABLE_NAME"];
                    DataTable allColumns = GetRecords("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME=@Param1", TableName);
                    DataTable table = new DataTable(TableName);
                    schema.Tables.Add(table);
                    foreach (DataRow c in allColumns.Rows)
                    {
                        if (c.IsNull("TABLE_NAME") == false &&
                           TableName == (string)c["TABLE_NAME"])
                        {
                            DataColumn column = new DataColumn();
                            table.Columns.Add(column);
                            column.ColumnName = (string)c["COLUMN_NAME"];
                            // Maps the SQL type names that GetTypeName writes back to CLR types.
                            // Numeric comes back as double, which is why float and TimeSpan
                            // columns read back as double. Any name not listed here, nvarchar
                            // included, becomes a string.
                            switch ((string)c["DATA_TYPE"])
                            {
                                case "tinyint":
                                    column.DataType = typeof(byte);
                                    break;
                                case "smallint":
                                    column.DataType = typeof(short);
                                    break;
                                case "int":
                                    column.DataType = typeof(int);
                                    break;
                                case "bigint":
                                    column.DataType = typeof(long);
                                    break;
                                case "datetime":
                                    column.DataType = typeof(DateTime);
                                    break;
                                case "float":
                                    column.DataType = typeof(float);
                                    break;
                                case "uniqueidentifier":
                                    column.DataType = typeof(System.Guid);
                                    break;
                                case "bit":
                                    column.DataType = typeof(bool);
                                    break;
                                case "numeric":
                                    column.DataType = typeof(double);
                                    break;
                                case "money":
                                    column.DataType = typeof(decimal);
                                    break;
                                default:
                                    column.DataType = typeof(string);
                                    // CHARACTER_MAXIMUM_LENGTH is null for non-character types and
                                    // -1 for (max) columns. When it is null, MaxLength keeps its
                                    // default value.
                                    if (c.IsNull("CHARACTER_MAXIMUM_LENGTH") == false)
                                    {
                                        column.MaxLength = (int)c["CHARACTER_MAXIMUM_LENGTH"];
                                    }
                                    break;
                            }
                        }
                    }
                    // Ordering by index_column_id keeps the columns of a composite key in their
                    // declared order when PrimaryKey is set below.
                    string sql = @"SELECT 
                            TableName = t.name,
                            IndexName = ind.name,
                            IndexId = ind.index_id,
                            ColumnId = ic.index_column_id,
                            ColumnName = col.name,
                            ind.*,
                            ic.*,
                            col.* 
                        FROM 
                            sys.indexes ind 
                        INNER JOIN 
                            sys.index_columns ic ON  ind.object_id = ic.object_id and ind.index_id = ic.index_id 
                        INNER JOIN 
                            sys.columns col ON ic.object_id = col.object_id and ic.column_id = col.column_id 
                        INNER JOIN 
                            sys.tables t ON ind.object_id = t.object_id 
                        WHERE 
                            ind.is_primary_key = 1
                            AND t.name = @Param1 
                        ORDER BY 
                            t.name, ind.name, ind.index_id, ic.index_column_id ";

                    DataTable keys = GetRecords(sql, TableName);
                    List<DataColumn> columns = new List<DataColumn>();
                    foreach (DataRow key in keys.Rows)
                    {
                        string columnName = (string)key["ColumnName"];
                        int columnIndex = table.Columns.IndexOf(columnName);
                        // A key column that is not among the columns read above is skipped, so the
                        // key holds only the columns that were found.
                        if (columnIndex >= 0)
                        {
                            columns.Add(table.Columns[columnIndex]);
                        }
                    }
                    table.PrimaryKey = columns.ToArray();
                }
            }
            return schema;
        }

        public override object AppendRecord(string TableName, string[] Columns, params object[] values)
        {
            StringBuilder SQLStmt = new StringBuilder();
            SQLStmt.AppendFormat("INSERT INTO [{0}](", TableName);
            if (Columns != null && Columns.Length > 0)
            {
                for (int i = 0; i < Columns.Length; ++i)
                {
                    SQLStmt.AppendFormat("[{0}]", Columns[i]);
                    if (i < (Columns.Length - 1))
                    {
                        SQLStmt.Append(",");
                    }
                }
            }
            SQLStmt.Append(") VALUES (");
            for (int i = 0; i < values.Length; ++i)
            {
                SQLStmt.Append(string.Format("@Param{0}", i + 1));
                if (i < (Columns.Length - 1))
                {
                    SQLStmt.Append(",");
                }
            }
            SQLStmt.Append(")");
            // The connection is opened only after the statement text is built. The finally block
            // disposes the command and calls Close whether the insert succeeds or fails.
            Open();
            SqlCommand cmd = new SqlCommand(SQLStmt.ToString(), this.connection);
            try
            {
                if (values != null && values.Length > 0)
                {
                    for (int i = 0; i < values.Length; ++i)
                    {
                        cmd.Parameters.Add(new SqlParameter(string.Format("@Param{0}", i + 1), values[i]));
                    }
                }
                return cmd.ExecuteNonQuery();
            }
            catch (System.Data.SqlClient.SqlException sqlx)
            {
                if (sqlx.InnerException == null)
                {
                    Trace.WriteLine(sqlx.Message);
                    throw new DBException(sqlx.Message);
                }
                Trace.WriteLine(sqlx.InnerException.Message);
                throw new DBException(sqlx.InnerException.Message);
            }
            catch (System.Exception x)
            {
                Trace.WriteLine(x.Message);
                throw new DBException(x.Message);
            }
            finally
            {
                cmd.Dispose();
                Close();
            }
        }

        public override int GetIdentity()
        {
            SqlCommand cmd = new SqlCommand("SELECT @@IDENTITY", this.connection);
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable table = new DataTable();
            try
            {
                adapter.SelectCommand = cmd;
                adapter.Fill(table);
                if (table.Rows.Count > 0)
                {
                    DataRow row = table.Rows[0];
                    if (row.IsNull(0) == false)
                    {
                        return Convert.ToInt32(row[0]);
                    }
                }
                return -1;
            }
            catch (System.Exception x)
            {
                throw new DBException(x.Message);
            }
            finally
            {
                table.Dispose();
                adapter.Dispose();
                cmd.Dispose();
                Close();
            }
        }

        public override int DeleteRecords(string TableName, string[] KeyColumns, params object[] values)
        {
            try
            {
                StringBuilder SQLStmt = new StringBuilder();
                SQLStmt.AppendFormat("DELETE FROM [{0}]", TableName);
                if (KeyColumns != null && KeyColumns.Length > 0)
                {
                    SQLStmt.Append(" WHERE ");
                    for (int i = 0; i < KeyColumns.Length; ++i)
                    {
                        SQLStmt.AppendFormat(" {0}=@Param{1}", KeyColumns[i], i + 1);
                        if (i < (KeyColumns.Length - 1))
                        {
                            SQLStmt.Append(" AND ");
                        }
                    }
                }
                string sql = SQLStmt.ToString();
                return ExecSQL(sql, values);
            }
            catch (System.Data.SqlClient.SqlException sqlx)
            {
                if (sqlx.InnerException == null)
                {
                    Trace.WriteLine(sqlx.Message);
                }
                else
                {
                    Trace.WriteLine(sqlx.InnerException.Message);
                }
                return -1;
            }
            catch (System.Exception x)
            {
                Trace.WriteLine(x.Message);
                return -1;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against each entry of KeyColumns.
        /// </summary>
        private bool IsKeyColumn(string[] KeyColumns, string ColumnName)
        {
            for (int i = 0; i < KeyColumns.Length; ++i)
            {
                if (ColumnName == KeyColumns[i])
                {
                    return true;
                }
            }
            return false;
        }

        public override int UpdateRecords(string TableName, DataRow row, string[] KeyColumns, params object[] values)
        {
            try
            {
                Open();
                DataTable Table = row.Table;
                StringBuilder SQLStmt = new StringBuilder();
                int columCount = 0;
                int nulColumns = 0;
                SQLStmt.AppendFormat("UPDATE [{0}] SET ", TableName);
                for (int i = 0; i < Table.Columns.Count; ++i)
                {
                    DataColumn c = Table.Columns[i];
                    if ((IsKeyColumn(KeyColumns, c.ColumnName) == false) && (c.ReadOnly == false))
                    {
                        // A comma is needed whenever any column, whether bound or NULL, has
                        // already been written.
                        if ((columCount > 0) || (nulColumns > 0))
                        {
                            SQLStmt.Append(",");
                        }
                        if (row.IsNull(c) == true)
                        {
                            SQLStmt.AppendFormat("[{0}]=NULL", c.ColumnName);
                            nulColumns++;
                        }
                        else
                        {
                            SQLStmt.AppendFormat("[{0}]=@Param{1}", Table.Columns[i].ColumnName, i + 1);
                            columCount++;
                        }
                    }
                }
                if (KeyColumns != null && KeyColumns.Length > 0)
                {
                    SQLStmt.Append(" WHERE ");
                    for (int i = 0; i < KeyColumns.Length; ++i)
                    {
                        SQLStmt.AppendFormat(" [{0}]=@KeyParam{1}", KeyColumns[i], i + 1);
                        if (i < (KeyColumns.Length - 1))
                        {
                            SQLStmt.Append(" AND ");
                        }
                    }
                }
                using (SqlCommand cmd = new SqlCommand(SQLStmt.ToString(), this.connection))
                {
                    // Applies the same three tests as the SET loop, so exactly one parameter is
                    // added for each @Param name in the text, and none for columns written as
                    // NULL.
                    for (int i = 0; i < Table.Columns.Count; ++i)
                    {
                        DataColumn c = Table.Columns[i];
                        if ((row.IsNull(i) == false) &&
                           (IsKeyColumn(KeyColumns, c.ColumnName) == false) &&
                           (c.ReadOnly == false))
                        {
                            cmd.Parameters.Add(new SqlParameter(string.Format("@Param{0}", i + 1), row[c]));
                        }
                    }
                    for (int i = 0; i < values.Length; ++i)
                    {
                        cmd.Parameters.Add(new SqlParameter(string.Format("@KeyParam{0}", i + 1), values[i]));
                    }
                    return cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                Close();
            }
        }

        public override DataRow FindRecord(string TableName, string[] KeyColumns, params object[] keys)
        {
            try
            {
                StringBuilder SQLStmt = new StringBuilder();
                SQLStmt.AppendFormat("SELECT * FROM [{0}]", TableName);
                if (KeyColumns != null && KeyColumns.Length > 0)
                {
                    SQLStmt.Append(" WHERE");
                    for (int i = 0; i < KeyColumns.Length; ++i)
                    {
                        SQLStmt.AppendFormat(" [{0}]=@Param{1}", KeyColumns[i], i + 1);
                        if (i < (KeyColumns.Length - 1))
                        {
                            SQLStmt.Append(" AND ");
                        }
                    }
                }
                DataTable found = GetRecords(SQLStmt.ToString(), keys);
                if (found != null)
                {
                    if (found.Rows.Count == 1)
                    {
                        return found.Rows[0];
                    }
                    else if (found.Rows.Count > 1)
                    {
                        throw new DBException("More than one row matched the given criteria");
                    }
                }
                return null;
            }
            catch (System.Data.SqlClient.SqlException sqlx)
            {
                if (sqlx.InnerException == null)
                {
                    Trace.WriteLine(sqlx.Message);
                }
                else
                {
                    Trace.WriteLine(sqlx.InnerException.Message);
                }
                return null;
            }
            catch (System.Exception x)
            {
                Trace.WriteLine(x.Message);
                return null;
            }
        }

        /// <summary>
        /// Selects the table's columns from a table of the same name so that SqlCommandBuilder can
        /// derive the INSERT, UPDATE and DELETE commands from it. Those commands need the selected
        /// columns to include a primary key or a unique column. It does not call Open.
        /// DbDataAdapter.Update opens the shared connection itself if it is closed, so Open must
        /// have set the ConnectionString beforehand. Only rows that are Added, Modified or Deleted
        /// are sent, and the failure message is rethrown as DBException.
        /// </summary>
        public override void ApplyUpdates(DataTable table)
        {
            StringBuilder SQLStmt = new StringBuilder();
            SQLStmt.Append(string.Format("SELECT [{0}]", table.Columns[0]));
            for (int i = 1; i < table.Columns.Count; i++)
            {
                SQLStmt.Append(string.Format(", [{0}]", table.Columns[i].ColumnName));
            }
            SQLStmt.AppendLine(string.Format(" FROM [{0}]", table.TableName));
            SqlCommand command = new SqlCommand(SQLStmt.ToString(), connection);
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                try
                {
                    using (SqlCommandBuilder builder = new SqlCommandBuilder(adapter))
                    {
                        adapter.DeleteCommand = builder.GetDeleteCommand();
                        adapter.InsertCommand = builder.GetInsertCommand();
                        adapter.UpdateCommand = builder.GetUpdateCommand();
                        adapter.Update(table);
                    }
                }
                catch (Exception x)
                {
                    throw new DBException(x.Message);
                }
                finally
                {
                    adapter.Dispose();
                    command.Dispose();
                }
            }
        }

    }
}
