// Stand-in for VistaDB: the ADO.NET provider and the DDA pack call, on SQLite; a VistaDB file here is a SQLite file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace VistaDB {
	/// <summary>Type codes as the callers cast them; SQLite keeps values by their own affinity.</summary>
	public enum VistaDBType { }

	public enum VistaDBDatabaseOpenMode { NonexclusiveReadWrite }
}

namespace VistaDB.Provider {
	public class VistaDBConnection : DbConnection {
		private string connectionString = string.Empty;
		internal SqliteConnection Inner;

		public VistaDBConnection() { }

		public override string ConnectionString {
			get { return connectionString; }
			set { connectionString = value ?? string.Empty; }
		}

		/// <summary>The file named by "Data Source", with Windows separators turned to this machine's.</summary>
		public override string DataSource {
			get {
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
				object file;
				return builder.TryGetValue("Data Source", out file) ? Convert.ToString(file).Replace('\\', Path.DirectorySeparatorChar) : string.Empty;
			}
		}

		public override string Database { get { return string.Empty; } }
		public override string ServerVersion { get { return Inner == null ? string.Empty : Inner.ServerVersion; } }
		public override ConnectionState State { get { return Inner == null ? ConnectionState.Closed : Inner.State; } }

		/// <summary>Guids are kept as text, so a Guid and its string compare equal, as a UniqueIdentifier and a string do in VistaDB.</summary>
		public override void Open() {
			if (Inner == null)
				Inner = new SqliteConnection("Data Source=" + DataSource + ";BinaryGUID=False");
			Inner.Open();
		}

		public override void Close() {
			if (Inner != null)
				Inner.Close();
		}

		public override void ChangeDatabase(string databaseName) { throw new NotSupportedException("A VistaDB connection holds one database file."); }
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
		protected override DbCommand CreateDbCommand() { return new VistaDBCommand { Connection = this }; }
		public override DataTable GetSchema(string collectionName) { return Inner.GetSchema(collectionName); }

		protected override void Dispose(bool disposing) {
			if (disposing && Inner != null) {
				Inner.Dispose();
				Inner = null;
			}
			base.Dispose(disposing);
		}
	}

	public class VistaDBCommand : DbCommand {
		private static readonly Regex top = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+)\s*\)?\s+(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex count = new Regex(@"^\s*SELECT\s+COUNT\s*\(", RegexOptions.IgnoreCase);
		private readonly VistaDBParameterCollection parameters = new VistaDBParameterCollection();

		public VistaDBCommand() { }

		public override string CommandText { get; set; }
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		internal new VistaDBConnection Connection { get; set; }
		protected override DbConnection DbConnection { get { return Connection; } set { Connection = (VistaDBConnection)value; } }
		protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
		protected override DbTransaction DbTransaction { get; set; }

		/// <summary>SQLite's form of the text: "SELECT TOP n ..." becomes "SELECT ... LIMIT n".</summary>
		internal static string Translate(string sql) {
			// Example: "SELECT TOP (5) Name FROM T;" becomes "SELECT Name FROM T LIMIT 5". TOP is
			// rewritten only right after the SELECT or SELECT DISTINCT that opens the whole text.
			// A TOP in a subquery, or after any leading text, reaches SQLite unchanged, and SQLite
			// has no TOP, whereas VistaDB's T-SQL dialect accepts it there.
			return top.Replace(sql ?? string.Empty, "$1$3 LIMIT $2");
		}

		private SqliteCommand Native() {
			SqliteCommand command = new SqliteCommand(Translate(CommandText), Connection.Inner);
			command.CommandTimeout = CommandTimeout;
			foreach (DbParameter p in parameters) {
				string name = p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
				command.Parameters.Add(new SqliteParameter(name, p.Value ?? DBNull.Value));
			}
			return command;
		}

		public override int ExecuteNonQuery() {
			using (SqliteCommand command = Native())
				return command.ExecuteNonQuery();
		}

		/// <summary>A count comes back as int, as the callers read it; SQLite gives every integer as long.</summary>
		public override object ExecuteScalar() {
			using (SqliteCommand command = Native()) {
				object result = command.ExecuteScalar();
				// Only text that begins with SELECT COUNT( has its long narrowed to int. A long
				// from any other scalar query, for example SELECT MAX(Id), stays long here, where
				// VistaDB would give the column's own type.
				return result is long && count.IsMatch(CommandText) ? (object)Convert.ToInt32(result) : result;
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) {
			return new VistaDBDataReader(Native().ExecuteReader(behavior));
		}

		public override void Prepare() { }
		public override void Cancel() { }
		protected override DbParameter CreateDbParameter() { return new VistaDBParameter(); }
	}

	public class VistaDBParameter : DbParameter {
		internal VistaDBParameter() { }

		public VistaDBType VistaDBType { get; set; }
		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; } = string.Empty;
		public override int Size { get; set; }
		public override string SourceColumn { get; set; } = string.Empty;
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get; set; }
		public override void ResetDbType() { DbType = DbType.String; }
	}

	public class VistaDBParameterCollection : DbParameterCollection {
		private readonly List<DbParameter> items = new List<DbParameter>();

		public override int Count { get { return items.Count; } }
		public override object SyncRoot { get { return items; } }
		public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }
		public override void AddRange(Array values) { foreach (object value in values) Add(value); }
		public override void Clear() { items.Clear(); }
		public override bool Contains(object value) { return items.Contains((DbParameter)value); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		public override int IndexOf(object value) { return items.IndexOf((DbParameter)value); }
		public override int IndexOf(string parameterName) { return items.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), parameterName.TrimStart('@'), StringComparison.OrdinalIgnoreCase)); }
		public override void Insert(int index, object value) { items.Insert(index, (DbParameter)value); }
		public override void Remove(object value) { items.Remove((DbParameter)value); }
		public override void RemoveAt(int index) { items.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return items[index]; }
		protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
		protected override void SetParameter(int index, DbParameter value) { items[index] = value; }
		protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = value; }
	}

	public class VistaDBDataReader : DbDataReader {
		private readonly SqliteDataReader reader;

		internal VistaDBDataReader(SqliteDataReader reader) { this.reader = reader; }

		public override int Depth { get { return reader.Depth; } }
		public override int FieldCount { get { return reader.FieldCount; } }
		public override bool HasRows { get { return reader.HasRows; } }
		public override bool IsClosed { get { return reader.IsClosed; } }
		public override int RecordsAffected { get { return reader.RecordsAffected; } }
		public override object this[int ordinal] { get { return reader[ordinal]; } }
		public override object this[string name] { get { return reader[name]; } }
		public override bool GetBoolean(int ordinal) { return reader.GetBoolean(ordinal); }
		public override byte GetByte(int ordinal) { return reader.GetByte(ordinal); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return reader.GetChar(ordinal); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override string GetDataTypeName(int ordinal) { return reader.GetDataTypeName(ordinal); }
		public override DateTime GetDateTime(int ordinal) { return reader.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return reader.GetDecimal(ordinal); }
		public override double GetDouble(int ordinal) { return reader.GetDouble(ordinal); }
		public override IEnumerator GetEnumerator() { return reader.GetEnumerator(); }
		public override Type GetFieldType(int ordinal) { return reader.GetFieldType(ordinal); }
		public override float GetFloat(int ordinal) { return reader.GetFloat(ordinal); }
		public override Guid GetGuid(int ordinal) { return reader.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return reader.GetInt16(ordinal); }
		public override int GetInt32(int ordinal) { return reader.GetInt32(ordinal); }
		public override long GetInt64(int ordinal) { return reader.GetInt64(ordinal); }
		public override string GetName(int ordinal) { return reader.GetName(ordinal); }
		public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
		public override string GetString(int ordinal) { return reader.GetString(ordinal); }
		public override object GetValue(int ordinal) { return reader.GetValue(ordinal); }
		public override int GetValues(object[] values) { return reader.GetValues(values); }
		public override bool IsDBNull(int ordinal) { return reader.IsDBNull(ordinal); }
		public override bool NextResult() { return reader.NextResult(); }
		public override bool Read() { return reader.Read(); }
		public override DataTable GetSchemaTable() { return reader.GetSchemaTable(); }
		public override void Close() { reader.Close(); }
	}

	public class VistaDBRowUpdatingEventArgs : RowUpdatingEventArgs {
		public VistaDBRowUpdatingEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
			: base(dataRow, command, statementType, tableMapping) { }
	}

	public class VistaDBDataAdapter : DbDataAdapter {
		internal event EventHandler<VistaDBRowUpdatingEventArgs> RowUpdating;

		public VistaDBDataAdapter() { }

		protected override RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping) {
			return new VistaDBRowUpdatingEventArgs(dataRow, command, statementType, tableMapping);
		}

		protected override void OnRowUpdating(RowUpdatingEventArgs value) {
			if (RowUpdating != null)
				RowUpdating(this, (VistaDBRowUpdatingEventArgs)value);
		}
	}

	public class VistaDBCommandBuilder : DbCommandBuilder {
		public VistaDBCommandBuilder() {
			QuotePrefix = "\"";
			QuoteSuffix = "\"";
		}

		public new VistaDBDataAdapter DataAdapter {
			get { return (VistaDBDataAdapter)base.DataAdapter; }
			set { base.DataAdapter = value; }
		}

		/// <summary>SQLite has no stored procedures, so there is nothing to derive from.</summary>
		public static void DeriveParameters(VistaDBCommand command) {
			throw new InvalidOperationException("SQLite holds no stored procedures to derive parameters from.");
		}

		/// <summary>
		/// The body is empty, so generated parameters keep their default type and size in this
		/// stub, whereas VistaDB's builder fills them from the schema row.
		/// </summary>
		protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause) { }
		protected override string GetParameterName(int parameterOrdinal) { return "@p" + parameterOrdinal; }
		protected override string GetParameterName(string parameterName) { return "@" + parameterName; }
		protected override string GetParameterPlaceholder(int parameterOrdinal) { return "@p" + parameterOrdinal; }

		protected override void SetRowUpdatingHandler(DbDataAdapter adapter) {
			VistaDBDataAdapter vistaAdapter = (VistaDBDataAdapter)adapter;
			if (vistaAdapter == base.DataAdapter)
				vistaAdapter.RowUpdating += Updating;
			else
				vistaAdapter.RowUpdating -= Updating;
		}

		private void Updating(object sender, VistaDBRowUpdatingEventArgs e) { RowUpdatingHandler(e); }
	}

	public class VistaDBConnectionStringBuilder : DbConnectionStringBuilder {
		public bool Pooling {
			get { object value; return !TryGetValue("Pooling", out value) || Convert.ToBoolean(value); }
			set { this["Pooling"] = value; }
		}
	}

	/// <summary>The factory the provider hands out; nothing asks it to create an object, so it creates none of its own.</summary>
	public class VistaDBProviderFactory : DbProviderFactory {
		public static readonly VistaDBProviderFactory Instance = new VistaDBProviderFactory();
	}
}

namespace VistaDB.DDA {
	/// <summary>Progress report of a long operation; SQLite reports none.</summary>
	public delegate void OperationCallback(int percent);

	public interface IVistaDBDDA {
		void PackDatabase(string fileName, string password, bool option, OperationCallback callback);
	}

	public static class VistaDBEngine {
		public static class Connections {
			public static IVistaDBDDA OpenDDA() { return new SqliteDDA(); }
		}

		/// <summary>Packing a SQLite file is VACUUM: it rebuilds the file without its free pages.</summary>
		private class SqliteDDA : IVistaDBDDA {
			/// <summary>
			/// The password and option arguments are not used. The file is opened with no password,
			/// unlike VistaDB, which needs the password to open and pack an encrypted database.
			/// </summary>
			public void PackDatabase(string fileName, string password, bool option, OperationCallback callback) {
				using (SqliteConnection connection = new SqliteConnection("Data Source=" + fileName.Replace('\\', Path.DirectorySeparatorChar))) {
					connection.Open();
					using (SqliteCommand command = new SqliteCommand("VACUUM", connection))
						command.ExecuteNonQuery();
				}
			}
		}
	}
}
