// Stand-in for Devart dotConnect Universal: UniConnection and UniCommand over the providers registered in ProviderManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Devart.Common {
	public enum RefreshRowMode { }

	/// <summary>Lets UniConnection give DbConnection's read-only Database and DataSource setters.</summary>
	public abstract class ConnectionBase : System.Data.Common.DbConnection {
		public override string Database { get { return DatabaseName; } }
		public override string DataSource { get { return DataSourceName; } }
		internal abstract string DatabaseName { get; }
		internal abstract string DataSourceName { get; }
	}
}

namespace Devart.Data.Universal {
	/// <summary>Type codes as the providers cast them.</summary>
	public enum UniDbType { }

	/// <summary>Macros a provider may expand in FormatSql; none are defined here.</summary>
	public class UniMacroCollection { }

	public interface IUniProvider {
		string ProviderName { get; }
		string ProviderPrefix { get; }
		char ParameterPlaceholder { get; }
		bool AllowUnnamedParameters { get; }
		bool PortSupported { get; }
		bool DatabaseSupported { get; }
		string WebAssemblyName { get; }
		string ProviderAssemblyVersion { get; }
		string ProviderDescription { get; }
		DbProviderFactory GetProviderFactory();
		RowUpdatingEventArgs CreateRowUpdatingEventArgs(RowUpdatingEventArgs e);
		IDbConnection CreateConnection();
		IDbCommand CreateCommand();
		IDbDataAdapter CreateDataAdapter();
		IUniCommandBuilder CreateCommandBuilder();
		void DeriveParameters(IDbCommand command);
		void SetNativeDbType(IDbDataParameter nativeParameter, UniDbType uniDbType);
		UniDbType GetUniDbType(IDbDataParameter nativeParameter);
		object ConvertProviderValue(UniConnection connection, object value, IDbDataParameter nativeParameter);
		object ConvertUniValue(object value);
		object GetProviderSpecificValue(IDataReader nativeReader, int i);
		string FormatSql(string sql, IDbConnection innerConnection, UniMacroCollection userMacros);
		object CreateConnectionStringBuilder();
		void DisablePooling(IDbConnection nativeConnection);
		UniPropertyDescriptorCollection GetConnectionStringPropertyDescriptors(ref string refreshKeyword, object refreshKeywordValue);
		IDictionary GetConnectionStringSynonyms();
	}

	public interface IUniCommandBuilder {
		IDbCommand GetInsertCommand();
		IDbCommand GetUpdateCommand();
		IDbCommand GetDeleteCommand();
		void RefreshSchema();
		IDbDataAdapter DataAdapter { get; set; }
		string QuotePrefix { get; set; }
		string QuoteSuffix { get; set; }
		bool Quoted { get; set; }
		ConflictOption ConflictOption { get; set; }
		string UpdatingTable { get; set; }
		string UpdatingFields { get; set; }
		string RefreshingFields { get; set; }
		Devart.Common.RefreshRowMode RefreshMode { get; set; }
		CatalogLocation CatalogLocation { get; set; }
		bool UseSchema { get; set; }
		bool UseCatalog { get; set; }
	}

	/// <summary>A connection-string property a provider describes; nothing reads one back, so it keeps no values.</summary>
	public class UniPropertyDescriptor {
		public UniPropertyDescriptor(string name, string category, string description, Type type, object defaultValue) { }
	}

	public class UniPropertyDescriptorCollection : List<UniPropertyDescriptor> { }

	/// <summary>The providers a UniConnection can open, by name.</summary>
	public static class ProviderManager {
		private static readonly Dictionary<string, IUniProvider> providers = new Dictionary<string, IUniProvider>(StringComparer.OrdinalIgnoreCase);

		public static void Register(IUniProvider provider) {
			lock (providers)
				providers.Add(provider.ProviderName, provider);
		}

		public static IUniProvider GetProvider(string providerName) {
			IUniProvider provider;
			lock (providers)
				return providerName != null && providers.TryGetValue(providerName, out provider) ? provider : null;
		}

		public static string[] GetProviderNames(bool registeredOnly) {
			lock (providers)
				return new List<string>(providers.Keys).ToArray();
		}
	}

	public class UniConnection : Devart.Common.ConnectionBase {
		private readonly DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
		internal IUniProvider UniProvider;
		internal IDbConnection Inner;

		/// <summary>
		/// Only the parameterless constructor exists in this stub, unlike Devart's UniConnection,
		/// which also has one that takes a connection string.
		/// </summary>
		public UniConnection() { }

		public override string ConnectionString {
			get { return builder.ConnectionString; }
			set { builder.ConnectionString = value; }
		}

		public string Provider { get { return Get("Provider"); } set { builder["Provider"] = value; } }
		public new string Database { get { return Get("Database"); } set { builder["Database"] = value; } }
		public new string DataSource { get { return Get("Data Source"); } set { builder["Data Source"] = value; } }
		public string UserId { get { return Get("User Id"); } set { builder["User Id"] = value; } }
		public string Password { get { return Get("Password"); } set { builder["Password"] = value; } }
		public int Port { get { return string.IsNullOrEmpty(Get("Port")) ? 0 : int.Parse(Get("Port")); } set { builder["Port"] = value; } }

		internal override string DatabaseName { get { return Database; } }
		internal override string DataSourceName { get { return DataSource; } }

		private string Get(string key) {
			object value;
			return builder.TryGetValue(key, out value) ? Convert.ToString(value) : string.Empty;
		}

		public override string ServerVersion { get { return Inner == null ? string.Empty : ((DbConnection)Inner).ServerVersion; } }
		public override ConnectionState State { get { return Inner == null ? ConnectionState.Closed : Inner.State; } }

		/// <summary>Opens through the provider named by Provider, its synonyms turned to its own keys; an open connection stays as it is.</summary>
		public override void Open() {
			if (State == ConnectionState.Open)
				return;
			if (Inner == null) {
				UniProvider = ProviderManager.GetProvider(Provider);
				if (UniProvider == null)
					throw new InvalidOperationException(string.Format("Provider '{0}' is not registered.", Provider));
				IDictionary synonyms = UniProvider.GetConnectionStringSynonyms();
				DbConnectionStringBuilder native = new DbConnectionStringBuilder();
				foreach (string key in builder.Keys)
					if (!string.Equals(key, "Provider", StringComparison.OrdinalIgnoreCase))
						native[synonyms != null && synonyms.Contains(key) ? (string)synonyms[key] : key] = builder[key];
				Inner = UniProvider.CreateConnection();
				Inner.ConnectionString = native.ConnectionString;
			}
			Inner.Open();
		}

		public override void Close() {
			if (Inner != null)
				Inner.Close();
		}

		public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
		public override DataTable GetSchema(string collectionName) { Open(); return ((DbConnection)Inner).GetSchema(collectionName); }
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return (DbTransaction)Inner.BeginTransaction(isolationLevel); }
		protected override DbCommand CreateDbCommand() { return new UniCommand(null, this); }

		protected override void Dispose(bool disposing) {
			if (disposing && Inner != null) {
				Inner.Dispose();
				Inner = null;
			}
			base.Dispose(disposing);
		}
	}

	public class UniCommand : DbCommand {
		private readonly UniParameterCollection parameters = new UniParameterCollection();
		private string commandText;
		private bool parameterCheck;

		public UniCommand() { }
		public UniCommand(string commandText, UniConnection connection) { CommandText = commandText; Connection = connection; }

		/// <summary>When set, Parameters holds one parameter per distinct @name of CommandText.</summary>
		public bool ParameterCheck {
			get { return parameterCheck; }
			set { parameterCheck = value; ParseParameters(); }
		}

		public override string CommandText {
			get { return commandText; }
			set { commandText = value; ParseParameters(); }
		}

		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		public new UniConnection Connection { get; set; }
		public new UniParameterCollection Parameters { get { return parameters; } }
		protected override DbConnection DbConnection { get { return Connection; } set { Connection = (UniConnection)value; } }
		protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
		protected override DbTransaction DbTransaction { get; set; }

		/// <summary>Names in order of first use, without '@', skipping those inside string literals.</summary>
		private void ParseParameters() {
			if (!parameterCheck || commandText == null)
				return;
			parameters.Clear();
			bool literal = false;
			for (int i = 0; i < commandText.Length; i++) {
				char c = commandText[i];
				if (c == '\'')
					literal = !literal;
				else if (c == '@' && !literal) {
					int start = i + 1;
					while (i + 1 < commandText.Length && (char.IsLetterOrDigit(commandText[i + 1]) || commandText[i + 1] == '_'))
						i++;
					string name = commandText.Substring(start, i + 1 - start);
					if (name.Length > 0 && !parameters.Contains(name))
						parameters.Add(new UniParameter(name, null));
				}
			}
		}

		private IDbCommand Native() {
			if (Connection == null || Connection.Inner == null)
				throw new InvalidOperationException("The connection is not open.");
			IUniProvider provider = Connection.UniProvider;
			IDbCommand command = provider.CreateCommand();
			command.Connection = Connection.Inner;
			command.CommandText = provider.FormatSql(CommandText, Connection.Inner, null);
			command.CommandType = CommandType;
			command.CommandTimeout = CommandTimeout;
			foreach (UniParameter p in parameters) {
				IDbDataParameter native = command.CreateParameter();
				native.ParameterName = provider.ParameterPlaceholder + p.ParameterName.TrimStart(provider.ParameterPlaceholder);
				native.Value = provider.ConvertUniValue(p.Value ?? DBNull.Value);
				native.Direction = p.Direction;
				command.Parameters.Add(native);
			}
			return command;
		}

		public override int ExecuteNonQuery() {
			using (IDbCommand command = Native())
				return command.ExecuteNonQuery();
		}

		public override object ExecuteScalar() {
			using (IDbCommand command = Native())
				return command.ExecuteScalar();
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return (DbDataReader)Native().ExecuteReader(behavior); }
		/// <summary>
		/// Prepare and Cancel do nothing in this stub, so a running command is never stopped,
		/// unlike Devart's UniCommand, whose Cancel tries to stop it.
		/// </summary>
		public override void Prepare() { }
		public override void Cancel() { }
		protected override DbParameter CreateDbParameter() { return new UniParameter(); }
	}

	public class UniParameter : DbParameter {
		internal UniParameter() { }
		internal UniParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }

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

	public class UniParameterCollection : DbParameterCollection {
		private readonly List<UniParameter> items = new List<UniParameter>();

		public new UniParameter this[int index] { get { return items[index]; } set { items[index] = value; } }
		public override int Count { get { return items.Count; } }
		public override object SyncRoot { get { return items; } }
		public override int Add(object value) { items.Add((UniParameter)value); return items.Count - 1; }
		public override void AddRange(Array values) { foreach (object value in values) Add(value); }
		public override void Clear() { items.Clear(); }
		public override bool Contains(object value) { return items.Contains(value as UniParameter); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		public override int IndexOf(object value) { return items.IndexOf(value as UniParameter); }
		public override int IndexOf(string parameterName) { return items.FindIndex(p => string.Equals(p.ParameterName, parameterName.TrimStart('@'), StringComparison.OrdinalIgnoreCase)); }
		public override void Insert(int index, object value) { items.Insert(index, (UniParameter)value); }
		public override void Remove(object value) { items.Remove(value as UniParameter); }
		public override void RemoveAt(int index) { items.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return items[index]; }
		protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
		protected override void SetParameter(int index, DbParameter value) { items[index] = (UniParameter)value; }
		protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (UniParameter)value; }
	}

	public class UniDataAdapter : DbDataAdapter {
		/// <summary>
		/// Only this constructor exists in this stub, unlike Devart's UniDataAdapter, which also
		/// has a parameterless one and one that takes command text and a connection.
		/// </summary>
		public UniDataAdapter(UniCommand selectCommand) { SelectCommand = selectCommand; }

		/// <summary>Besides the columns' schema, an unnamed table takes the name of the source table.</summary>
		protected override DataTable FillSchema(DataTable dataTable, SchemaType schemaType, IDbCommand command, CommandBehavior behavior) {
			DataTable result = base.FillSchema(dataTable, schemaType, command, behavior);
			if (result == null || !string.IsNullOrEmpty(result.TableName))
				return result;
			bool closed = command.Connection.State == ConnectionState.Closed;
			if (closed)
				command.Connection.Open();
			try {
				using (IDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo)) {
					DataTable schema = reader.GetSchemaTable();
					if (schema != null && schema.Rows.Count > 0 && schema.Columns.Contains("BaseTableName"))
						result.TableName = Convert.ToString(schema.Rows[0]["BaseTableName"]);
				}
			}
			finally {
				if (closed)
					command.Connection.Close();
			}
			return result;
		}
	}
}
