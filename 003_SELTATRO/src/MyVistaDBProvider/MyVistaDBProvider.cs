/*
 * Adapts the VistaDB ADO.NET provider to the IUniProvider contract, so a universal data layer can
 * create VistaDB connections, commands, adapters and command builders through one interface.
 * MyVistaDBProvider hands out native objects and translates parameter types through
 * VistaDBTypeMapping. VistaDBTypeMapping fills its two static tables once, in its static
 * constructor. VistaDBCommandBuilderWrapper forwards statement generation to a native command
 * builder and answers the builder settings VistaDB lacks with fixed values. Connection-string
 * metadata is built once into a static cache and copied on every request.
 */
using System.Data;
using System.Data.Common;
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using VistaDB;
using VistaDB.Provider;
using Devart.Data.Universal;

namespace MyVistaDBProvider {
	/// <summary>
	/// Most members either return fixed capability values or forward to the native VistaDB classes;
	/// the only per-instance state is the reported assembly version.
	/// </summary>
	public class MyVistaDBProvider : IUniProvider {
		/// <summary>
		/// Shared by all instances; filled on the first descriptor request and never rebuilt
		/// afterwards.
		/// </summary>
		private static UniPropertyDescriptorCollection connectionPropertyDescriptors;
		private string assemblyVersion = "Not available";

		public string ProviderName { get { return "VistaDB5"; } }
		public string ProviderPrefix { get { return "VDB"; } }
		/// <summary>
		/// Parameters use this prefix and must be named, since AllowUnnamedParameters reports
		/// false.
		/// </summary>
		public char ParameterPlaceholder { get { return '@'; } }
		public bool AllowUnnamedParameters { get { return false; } }
		public bool PortSupported { get { return true; } }
		public bool DatabaseSupported { get { return true; } }
		public string WebAssemblyName { get { return "System.Web"; } }
		public string ProviderAssemblyVersion { get { return assemblyVersion; } }
		public string ProviderDescription { get { return "VistaDB ADO.NET Data Provider"; } }

		public DbProviderFactory GetProviderFactory() {
			return VistaDBProviderFactory.Instance;
		}

		public RowUpdatingEventArgs CreateRowUpdatingEventArgs(RowUpdatingEventArgs e) {
			// Rebuilds the arguments as the VistaDB subclass from the row, command, statement type
			// and table mapping of the generic ones.
			return new VistaDBRowUpdatingEventArgs(e.Row, e.Command, e.StatementType, e.TableMapping);
		}

		public IDbConnection CreateConnection() {
			IDbConnection result = new VistaDBConnection();
			// Records the version of the assembly that defines the connection class, so
			// ProviderAssemblyVersion shows "Not available" until the first connection is created.
			assemblyVersion = result.GetType().Assembly.GetName().Version.ToString();
			return result;
		}

		public IDbCommand CreateCommand() {
			return new VistaDBCommand();
		}

		public IDbDataAdapter CreateDataAdapter() {
			return new VistaDBDataAdapter();
		}

		public IUniCommandBuilder CreateCommandBuilder() {
			return new VistaDBCommandBuilderWrapper();
		}

		public void DeriveParameters(IDbCommand command) {
			// The 'as' cast yields null for a command from another provider, and that null is
			// passed to the native builder as is.
			VistaDBCommandBuilder.DeriveParameters(command as VistaDBCommand);
		}

		/// <summary>
		/// A parameter from another provider is left unchanged without error; for a VistaDB
		/// parameter, an unregistered universal type makes the mapping throw ArgumentException
		/// before anything is assigned.
		/// </summary>
		public void SetNativeDbType(IDbDataParameter nativeParameter, UniDbType uniDbType) {
			VistaDBParameter npar = nativeParameter as VistaDBParameter;
			if (npar != null) {
				npar.VistaDBType = VistaDBTypeMapping.GetSpecificType(uniDbType);
				return;
			}
		}

		/// <summary>
		/// Throws ArgumentException when the parameter is not a VistaDB one, and also when its
		/// native type has no default entry in the reverse table.
		/// </summary>
		public UniDbType GetUniDbType(IDbDataParameter nativeParameter) {
			VistaDBParameter npar = nativeParameter as VistaDBParameter;
			if (npar != null)
				return VistaDBTypeMapping.GetUniDbType(npar.VistaDBType);
			throw new ArgumentException("nativeParameter");
		}

		/// <summary>
		/// Values pass through unchanged in both directions, and FormatSql below likewise returns
		/// the SQL without applying any macros.
		/// </summary>
		public object ConvertProviderValue(UniConnection connection, object value, IDbDataParameter nativeParameter) {
			return value;
		}

		public object ConvertUniValue(object value) {
			return value;
		}

		/// <summary>
		/// Returns the same value as the reader's GetValue for column i; a reader from another
		/// provider is rejected with ArgumentException.
		/// </summary>
		public object GetProviderSpecificValue(IDataReader nativeReader, int i) {
			VistaDBDataReader reader = nativeReader as VistaDBDataReader;
			if (reader != null)
				return reader.GetValue(i);
			throw new ArgumentException("nativeReader");
		}

		public string FormatSql(string sql, IDbConnection innerConnection, UniMacroCollection userMacros) {
			return sql;
		}

		object IUniProvider.CreateConnectionStringBuilder() {
			return new VistaDBConnectionStringBuilder();
		}

		/// <summary>
		/// The native string is parsed outside the try, so a failure there propagates; failures
		/// while switching pooling off or writing the string back are swallowed and leave the
		/// connection string unchanged.
		/// </summary>
		void IUniProvider.DisablePooling(IDbConnection nativeConnection) {
			VistaDBConnectionStringBuilder builder = new VistaDBConnectionStringBuilder();
			builder.ConnectionString = nativeConnection.ConnectionString;
			try {
				builder.Pooling = false;
				nativeConnection.ConnectionString = builder.ToString();
			}
			catch {
			}
		}

		/// <summary>
		/// Ignores the refresh keyword and its value, so every call yields the same seven entries.
		/// </summary>
		UniPropertyDescriptorCollection IUniProvider.GetConnectionStringPropertyDescriptors(ref string refreshKeyword, object refreshKeywordValue) {
			// Each descriptor gives a keyword, a category, a description, a value type and a
			// default value.
			if (connectionPropertyDescriptors == null) {
				UniPropertyDescriptorCollection desc = new UniPropertyDescriptorCollection();
				desc.Add(new UniPropertyDescriptor("Connection Timeout", "Advanced", "The time (in seconds) to wait for a connection to open, 'Connect Timeout=X' in the ConnectionString.", typeof(int), 15));
				desc.Add(new UniPropertyDescriptor("Data Source", "Source", "Current data source, 'Data Source=X' in the connection string", typeof(string), string.Empty));
				desc.Add(new UniPropertyDescriptor("Max Pool Size", "Pooling", "The maximum number of connections allowed in the pool", typeof(int), 100));
				desc.Add(new UniPropertyDescriptor("Min Pool Size", "Pooling", "The minimum number of connections allowed in the pool", typeof(int), 0));
				desc.Add(new UniPropertyDescriptor("Password", "Security", "The user password.", typeof(string), string.Empty));
				desc.Add(new UniPropertyDescriptor("Pooling", "Pooling", "When true, the connection object is drawn from the approptiate pool, or, if necessary, is created and added to the appropriate pool", typeof(bool), true));
				desc.Add(new UniPropertyDescriptor("Open Mode", "Source", "The mode for opening the database.", typeof(int), VistaDB.VistaDBDatabaseOpenMode.NonexclusiveReadWrite));
				connectionPropertyDescriptors = desc;
			}

			// Copies the cached entries into a fresh collection, so a caller that adds or removes
			// entries does not alter the shared cache.
			UniPropertyDescriptorCollection res = new UniPropertyDescriptorCollection();
			foreach (UniPropertyDescriptor props in connectionPropertyDescriptors)
				res.Add(props);
			return res;
		}

		System.Collections.IDictionary IUniProvider.GetConnectionStringSynonyms() {
			// Keys compare case-insensitively, so "PWD" resolves to "Password" and "server" to
			// "Data Source".
			return new Hashtable(StringComparer.InvariantCultureIgnoreCase) {
				{"pwd", "Password"},
				{"Host", "Data Source"},
				{"Server", "Data Source"},
				{"Connect timeout", "Connection Timeout"}
			};
		}
	}

	/// <summary>
	/// Forwards statement generation, schema refresh, quoting and conflict handling to one native
	/// VistaDB command builder; other settings return fixed values and discard writes, and only
	/// CatalogLocation is stored here.
	/// </summary>
	class VistaDBCommandBuilderWrapper : IUniCommandBuilder, IDisposable {
		private VistaDBCommandBuilder commandBuilder = new VistaDBCommandBuilder();
		private CatalogLocation catalogLocation = CatalogLocation.Start;

		void IDisposable.Dispose() {
			commandBuilder.Dispose();
		}

		public IDbCommand GetInsertCommand() {
			return commandBuilder.GetInsertCommand();
		}

		public IDbCommand GetUpdateCommand() {
			return commandBuilder.GetUpdateCommand();
		}

		public IDbCommand GetDeleteCommand() {
			return commandBuilder.GetDeleteCommand();
		}

		public void RefreshSchema() {
			commandBuilder.RefreshSchema();
		}

		public IDbDataAdapter DataAdapter {
			get { return commandBuilder.DataAdapter; }
			// The cast throws InvalidCastException for an adapter that is not a
			// VistaDBDataAdapter.
			set { commandBuilder.DataAdapter = (VistaDBDataAdapter)value; }
		}

		public string QuotePrefix {
			get { return commandBuilder.QuotePrefix; }
			set { commandBuilder.QuotePrefix = value; }
		}

		public string QuoteSuffix {
			get { return commandBuilder.QuoteSuffix; }
			set { commandBuilder.QuoteSuffix = value; }
		}

		/// <summary>
		/// Always reports true and discards assignments, as UseSchema and UseCatalog below also do.
		/// </summary>
		public bool Quoted {
			get { return true; }
			set { }
		}

		public ConflictOption ConflictOption {
			get { return commandBuilder.ConflictOption; }
			set { commandBuilder.ConflictOption = value; }
		}

		protected string GetParameterName(int parameterOrdinal) {
			// Ordinal 3 gives "@p3"; GetParameterPlaceholder builds the identical text.
			return '@' + "p" + parameterOrdinal;
		}

		protected string GetParameterName(string parameterName) {
			// Adds '@' only when missing: "id" becomes "@id", "@id" is kept, and an empty name
			// becomes "@".
			return parameterName.Length > 0 && parameterName[0] == '@' ? parameterName : '@' + parameterName;
		}

		protected string GetParameterPlaceholder(int parameterOrdinal) {
			return '@' + "p" + parameterOrdinal;
		}

		public string UpdatingTable {
			get { return string.Empty; }
			set { }
		}

		public string UpdatingFields {
			get { return string.Empty; }
			set { }
		}

		public string RefreshingFields {
			get { return string.Empty; }
			set { }
		}

		public Devart.Common.RefreshRowMode RefreshMode {
			get { return default(Devart.Common.RefreshRowMode); }
			set { }
		}

		public CatalogLocation CatalogLocation {
			get { return catalogLocation; }
			set { catalogLocation = value; }
		}

		public bool UseSchema {
			get { return true; }
			set { }
		}

		public bool UseCatalog {
			get { return true; }
			set { }
		}
	}

	/// <summary>
	/// Both tables are keyed by the integer values of the enums: uniType maps each registered
	/// universal type forward, and specType maps a VistaDB type back only for pairs registered as
	/// default.
	/// </summary>
	class VistaDBTypeMapping {
		static private Hashtable uniType;
		static private Hashtable specType;
		static VistaDBTypeMapping() {
			uniType = new Hashtable(50);
			specType = new Hashtable(50);

			// A later assignment to the same key overwrites the earlier one, so repeating a pair
			// leaves the tables as they were.
			AssignNative((UniDbType)13, (VistaDBType)14);
			AssignNative((UniDbType)28, (VistaDBType)3);
			AssignNative((UniDbType)7, (VistaDBType)1);
			AssignNative((UniDbType)2, (VistaDBType)25);
			AssignNative((UniDbType)2, (VistaDBType)25);
			AssignNative((UniDbType)5, (VistaDBType)17);
			AssignNative((UniDbType)6, (VistaDBType)9, false);
			AssignNative((UniDbType)9, (VistaDBType)14, false);
			AssignNative((UniDbType)11, (VistaDBType)28, false);
			// Reverse example: VistaDB type 28 is registered from universal 11 and 18 without
			// default and from 12 with default, so GetUniDbType returns 12 for it.
			AssignNative((UniDbType)12, (VistaDBType)28);
			AssignNative((UniDbType)13, (VistaDBType)14);
			AssignNative((UniDbType)14, (VistaDBType)13);
			AssignNative((UniDbType)15, (VistaDBType)22);
			AssignNative((UniDbType)24, (VistaDBType)9);
			AssignNative((UniDbType)16, (VistaDBType)10);
			AssignNative((UniDbType)1, (VistaDBType)11);
			AssignNative((UniDbType)25, (VistaDBType)9, false);
			AssignNative((UniDbType)23, (VistaDBType)13);
			AssignNative((UniDbType)21, (VistaDBType)3, false);
			AssignNative((UniDbType)19, (VistaDBType)1, false);
			AssignNative((UniDbType)26, (VistaDBType)27);
			AssignNative((UniDbType)29, (VistaDBType)3, false);
			AssignNative((UniDbType)27, (VistaDBType)24);
			AssignNative((UniDbType)17, (VistaDBType)27, false);
			AssignNative((UniDbType)18, (VistaDBType)28, false);
			AssignNative((UniDbType)31, (VistaDBType)24, false);
			AssignNative((UniDbType)4, (VistaDBType)25, false);
			AssignNative((UniDbType)8, (VistaDBType)5);
			AssignNative((UniDbType)20, (VistaDBType)5, false);
			AssignNative((UniDbType)3, (VistaDBType)9, false);
		}

		static void AssignNative(UniDbType uniDbType, VistaDBType nativeType) {
			AssignNative(uniDbType, nativeType, true);
		}

		static void AssignNative(UniDbType uniDbType, VistaDBType nativeType, bool isDefault) {
			// The forward entry is written every time; only the reverse entry depends on
			// isDefault.
			uniType[(int)uniDbType] = nativeType;
			if (isDefault)
				specType[(int)nativeType] = (int)uniDbType;
		}

		/// <summary>
		/// Throws ArgumentException for a VistaDB type that never appeared in a default pair.
		/// </summary>
		public static UniDbType GetUniDbType(VistaDBType nativeType) {
			if (specType.ContainsKey((int)nativeType))
				return (UniDbType)specType[(int)nativeType];
			throw new ArgumentException(string.Format("{0} data type is not supported by dotConnect Universal", nativeType.ToString()));
		}

		/// <summary>
		/// Throws ArgumentException for a universal type that was never registered.
		/// </summary>
		public static VistaDBType GetSpecificType(UniDbType uniDbType) {
			if (uniType.ContainsKey((int)uniDbType))
				return (VistaDBType)uniType[(int)uniDbType];
			throw new ArgumentException(string.Format("{0} data type id not supported by VistaDB Data Provider", uniDbType.ToString()));
		}
	}
}
