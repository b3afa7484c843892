// Stand-in for DevExpress XPO's Session: persistent objects on ADO.NET, SQLite for "XpoProvider=VistaDB5" files, SqlClient otherwise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;
using Mono.Data.Sqlite;

namespace DevExpress.Xpo.DB {
	/// <summary>
	/// Only Ascending exists here, and SortProperty drops the direction it is given, so every sort
	/// runs ascending. XPO also has Descending and orders by it.
	/// </summary>
	public enum SortingDirection { Ascending }
}

namespace DevExpress.Xpo.DB.Exceptions {
	public class UnableToOpenDatabaseException : Exception {
		internal UnableToOpenDatabaseException(string message, Exception innerException) : base(message, innerException) { }
	}
}

namespace DevExpress.Xpo {
	/// <summary>A property to sort by, ascending: the one direction there is.</summary>
	public class SortProperty {
		public SortProperty(string propertyName, DB.SortingDirection direction) {
			PropertyName = propertyName;
		}

		internal string PropertyName { get; private set; }
	}

	public class SortingCollection : List<SortProperty> {
		public SortingCollection(params SortProperty[] sortProperties) : base(sortProperties) { }
	}

	/// <summary>
	/// One connection and an identity map: a row is one object per session. Each class has a table of its
	/// name with an identity Oid, a GCRecord set when the object is deleted and an OptimisticLockField
	/// counting its saves, by which a query sees rows another session changed.
	/// </summary>
	public class Session : Component, ISupportInitialize {
		private static readonly Random gcRecords = new Random();
		private readonly List<XPObject> objects = new List<XPObject>();
		private readonly Dictionary<Type, Dictionary<int, XPObject>> identities = new Dictionary<Type, Dictionary<int, XPObject>>();
		private readonly HashSet<Type> tables = new HashSet<Type>();
		private DbConnection connection;
		private bool sqlite;

		public Session() { Dictionary = new XPDictionary(); }

		public string ConnectionString { get; set; }
		public XPDictionary Dictionary { get; private set; }

		public void Connect() {
			lock (this) {
				if (connection != null && connection.State == ConnectionState.Open)
					return;
				Disconnect();
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
				object provider, file;
				sqlite = builder.TryGetValue("XpoProvider", out provider) && string.Equals(Convert.ToString(provider), "VistaDB5", StringComparison.OrdinalIgnoreCase);
				builder.Remove("XpoProvider");
				if (sqlite && builder.TryGetValue("Data Source", out file))
					connection = new SqliteConnection("Data Source=" + Convert.ToString(file).Replace('\\', Path.DirectorySeparatorChar));
				else
					connection = new SqlConnection(builder.ConnectionString);
				try {
					connection.Open();
				}
				catch (Exception e) {
					Disconnect();
					throw new DB.Exceptions.UnableToOpenDatabaseException("Unable to open the database: " + e.Message, e);
				}
			}
		}

		public void Disconnect() {
			lock (this) {
				if (connection != null) {
					connection.Dispose();
					// Connected again, a session starts a new identity map: the same Oid may be another row there.
					objects.Clear();
					identities.Clear();
				}
				connection = null;
				tables.Clear();
			}
		}

		public T FindObject<T>(CriteriaOperator criteria) {
			List<XPObject> found = Select(Dictionary.GetClassInfo(typeof(T)), criteria, null, 1, false, false);
			return found.Count > 0 ? (T)(object)found[0] : default(T);
		}

		public ICollection GetObjects(XPClassInfo classInfo, CriteriaOperator criteria, SortingCollection sorting, int topSelectedRecords, bool selectDeleted, bool force) {
			return Select(classInfo, criteria, sorting, topSelectedRecords, selectDeleted, force);
		}

		/// <summary>Reads the object's row again; with forceAggregatesReload its aggregated children too.</summary>
		public void Reload(object theObject, bool forceAggregatesReload) {
			XPObject obj = (XPObject)theObject;
			lock (this) {
				if (obj.Oid > 0)
					Select(Dictionary.GetClassInfo(obj.GetType()), new BinaryOperator("Oid", obj.Oid), null, 1, true, true);
				foreach (XPCollection collection in obj.Collections) {
					collection.Reload();
					if (forceAggregatesReload && collection.Aggregated)
						foreach (XPObject child in collection.Snapshot())
							Reload(child, true);
				}
			}
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }

		protected override void Dispose(bool disposing) {
			if (disposing)
				Disconnect();
			base.Dispose(disposing);
		}

		internal void Register(XPObject obj) {
			lock (this)
				objects.Add(obj);
		}

		internal List<XPObject> ObjectsOf(Type type) {
			lock (this)
				return objects.FindAll(type.IsInstanceOfType);
		}

		internal List<XPObject> Select(XPClassInfo info, CriteriaOperator criteria, SortingCollection sorting, int top, bool selectDeleted, bool force) {
			lock (this) {
				EnsureTable(info);
				List<object> values = new List<object>();
				List<string> where = new List<string>();
				if (criteria != null)
					where.Add("(" + criteria.ToSql(p => Column(info, p), v => Parameter(values, v)) + ")");
				if (!selectDeleted)
					where.Add("\"GCRecord\" IS NULL");
				List<string> order = new List<string>();
				if (sorting != null)
					foreach (SortProperty sort in sorting)
						order.Add(Column(info, sort.PropertyName));
				order.Add("\"Oid\"");
				string limit = top > 0 ? Parameter(values, top) : null;
				string sql = string.Format("SELECT {0}* FROM {1}{2} ORDER BY {3}{4}",
					limit != null && !sqlite ? "TOP (" + limit + ") " : string.Empty, Quote(info.TableName),
					where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : string.Empty,
					string.Join(", ", order), limit != null && sqlite ? " LIMIT " + limit : string.Empty);
				List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
				using (DbCommand command = Command(sql, values))
				using (DbDataReader reader = command.ExecuteReader())
					while (reader.Read()) {
						Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
						for (int i = 0; i < reader.FieldCount; i++)
							row[reader.GetName(i)] = reader.GetValue(i);
						rows.Add(row);
					}
				return rows.ConvertAll(row => Materialize(info, row, force));
			}
		}

		/// <summary>The object of a row from the identity map, read into only when new, forced, or saved since by another session.</summary>
		private XPObject Materialize(XPClassInfo info, Dictionary<string, object> row, bool force) {
			int oid = Convert.ToInt32(row["Oid"]);
			int lockField = row["OptimisticLockField"] is DBNull ? 0 : Convert.ToInt32(row["OptimisticLockField"]);
			XPObject obj = Find(info.ClassType, oid);
			if (obj == null) {
				obj = (XPObject)Activator.CreateInstance(info.ClassType, this);
				obj.Oid = oid;
				Identities(info.ClassType)[oid] = obj;
			}
			else if (!force && obj.LockField == lockField)
				return obj;
			obj.Loading = true;
			try {
				obj.LockField = lockField;
				obj.IsDeleted = !(row["GCRecord"] is DBNull);
				object value;
				foreach (XPMemberInfo member in info.Members)
					if (row.TryGetValue(member.MappingField, out value))
						member.SetValue(obj, FromDb(member, value));
			}
			finally {
				obj.Loading = false;
			}
			return obj;
		}

		private object FromDb(XPMemberInfo member, object value) {
			Type type = Nullable.GetUnderlyingType(member.MemberType) ?? member.MemberType;
			if (value is DBNull)
				return member.MemberType.IsValueType && Nullable.GetUnderlyingType(member.MemberType) == null ? Activator.CreateInstance(type) : null;
			if (member.IsReference)
				return GetObjectByOid(type, Convert.ToInt32(value));
			if (type.IsEnum)
				return Enum.ToObject(type, Convert.ToInt64(value));
			if (type == typeof(Guid))
				return value is Guid ? value : value is byte[] ? new Guid((byte[])value) : new Guid(Convert.ToString(value));
			if (type == typeof(byte[]))
				return value;
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		private XPObject GetObjectByOid(Type type, int oid) {
			XPObject obj = Find(type, oid);
			if (obj != null)
				return obj;
			List<XPObject> found = Select(Dictionary.GetClassInfo(type), new BinaryOperator("Oid", oid), null, 1, true, false);
			return found.Count > 0 ? found[0] : null;
		}

		private XPObject Find(Type type, int oid) {
			XPObject obj;
			return Identities(type).TryGetValue(oid, out obj) ? obj : null;
		}

		private Dictionary<int, XPObject> Identities(Type type) {
			Dictionary<int, XPObject> map;
			if (!identities.TryGetValue(type, out map))
				identities.Add(type, map = new Dictionary<int, XPObject>());
			return map;
		}

		/// <summary>Writes the object, new objects it refers to first, then its aggregated children and its new associated ones.</summary>
		internal void Save(XPObject obj, HashSet<XPObject> saving) {
			lock (this) {
				if (obj.IsDeleted || !saving.Add(obj))
					return;
				XPClassInfo info = Dictionary.GetClassInfo(obj.GetType());
				EnsureTable(info);
				obj.Saving = true;
				try {
					foreach (XPMemberInfo member in info.Members) {
						XPObject target = member.IsReference ? (XPObject)member.GetValue(obj) : null;
						if (target != null && target.Oid <= 0)
							Save(target, saving);
					}
					List<object> values = new List<object>();
					List<string> columns = new List<string>();
					List<string> placeholders = new List<string>();
					foreach (XPMemberInfo member in info.Members) {
						columns.Add(Quote(member.MappingField));
						placeholders.Add(Parameter(values, member.GetValue(obj)));
					}
					columns.Add("\"OptimisticLockField\"");
					placeholders.Add(Parameter(values, obj.LockField + 1));
					if (obj.Oid <= 0) {
						string sql = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", Quote(info.TableName), string.Join(", ", columns), string.Join(", ", placeholders));
						object oid;
						if (sqlite) {
							Execute(sql, values);
							using (DbCommand command = Command("SELECT last_insert_rowid()", new List<object>()))
								oid = command.ExecuteScalar();
						}
						else
							using (DbCommand command = Command(sql + "; SELECT CAST(SCOPE_IDENTITY() AS INT)", values))
								oid = command.ExecuteScalar();
						obj.Oid = Convert.ToInt32(oid);
						Identities(info.ClassType)[obj.Oid] = obj;
					}
					else {
						List<string> assignments = new List<string>();
						for (int i = 0; i < columns.Count; i++)
							assignments.Add(columns[i] + " = " + placeholders[i]);
						// The UPDATE matches the row by Oid alone, so a row that another session
						// has saved since is overwritten without notice. XPO compares
						// OptimisticLockField in its UPDATE and throws a LockingException when no
						// row matches.
						Execute(string.Format("UPDATE {0} SET {1} WHERE \"Oid\" = {2}", Quote(info.TableName), string.Join(", ", assignments), Parameter(values, obj.Oid)), values);
					}
					obj.LockField++;
					foreach (XPCollection collection in obj.Collections)
						foreach (XPObject child in collection.Snapshot())
							if (collection.Aggregated || child.Oid <= 0)
								Save(child, saving);
				}
				finally {
					obj.Saving = false;
				}
			}
		}

		/// <summary>Marks the row deleted (GCRecord) and counts it as a save, and the aggregated children with it.</summary>
		internal void Delete(XPObject obj) {
			lock (this) {
				if (obj.IsDeleted)
					return;
				obj.IsDeleted = true;
				XPClassInfo info = Dictionary.GetClassInfo(obj.GetType());
				if (obj.Oid > 0) {
					List<object> values = new List<object>();
					Execute(string.Format("UPDATE {0} SET \"GCRecord\" = {1}, \"OptimisticLockField\" = COALESCE(\"OptimisticLockField\", 0) + 1 WHERE \"Oid\" = {2}", Quote(info.TableName), Parameter(values, gcRecords.Next(1, int.MaxValue)), Parameter(values, obj.Oid)), values);
					obj.LockField++;
				}
				foreach (System.Reflection.PropertyInfo property in info.AggregatedCollections)
					foreach (XPObject child in ((XPCollection)property.GetValue(obj, null)).Snapshot())
						Delete(child);
			}
		}

		/// <summary>Creates the class's table and adds the columns it lacks, once per connection.</summary>
		private void EnsureTable(XPClassInfo info) {
			if (connection == null || connection.State != ConnectionState.Open)
				Connect();
			if (tables.Contains(info.ClassType))
				return;
			string columns = string.Format("\"Oid\" {0} PRIMARY KEY, \"OptimisticLockField\" INT NULL, \"GCRecord\" INT NULL", sqlite ? "INTEGER" : "INT IDENTITY(1,1)");
			List<object> values = new List<object>();
			if (sqlite)
				Execute(string.Format("CREATE TABLE IF NOT EXISTS {0} ({1})", Quote(info.TableName), columns), values);
			else
				Execute(string.Format("IF OBJECT_ID({0}, N'U') IS NULL CREATE TABLE {1} ({2})", Parameter(values, info.TableName), Quote(info.TableName), columns), values);
			HashSet<string> existing = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			using (DbCommand command = Command(string.Format("SELECT * FROM {0} WHERE 1 = 0", Quote(info.TableName)), new List<object>()))
			using (DbDataReader reader = command.ExecuteReader())
				for (int i = 0; i < reader.FieldCount; i++)
					existing.Add(reader.GetName(i));
			foreach (XPMemberInfo member in info.Members)
				if (existing.Add(member.MappingField))
					Execute(string.Format("ALTER TABLE {0} ADD {1} {2} NULL", Quote(info.TableName), Quote(member.MappingField), ColumnType(member)), new List<object>());
			tables.Add(info.ClassType);
		}

		private string ColumnType(XPMemberInfo member) {
			Type type = Nullable.GetUnderlyingType(member.MemberType) ?? member.MemberType;
			if (member.IsReference || type.IsEnum || type == typeof(int) || type == typeof(short) || type == typeof(byte))
				return "INT";
			if (type == typeof(string))
				// Text compares without case, as under the default collations of VistaDB and SQL Server.
				return (member.Size > 0 ? "NVARCHAR(" + member.Size + ")" : sqlite ? "TEXT" : "NVARCHAR(MAX)") + (sqlite ? " COLLATE NOCASE" : string.Empty);
			if (type == typeof(bool))
				return "BIT";
			if (type == typeof(long))
				return "BIGINT";
			if (type == typeof(float) || type == typeof(double))
				return "FLOAT";
			if (type == typeof(decimal))
				return "DECIMAL(28,8)";
			if (type == typeof(DateTime))
				return "DATETIME";
			if (type == typeof(Guid))
				return "UNIQUEIDENTIFIER";
			if (type == typeof(char))
				return "NCHAR(1)";
			return sqlite ? "BLOB" : "VARBINARY(MAX)";
		}

		private string Column(XPClassInfo info, string propertyName) {
			if (propertyName == "Oid" || propertyName == "GCRecord")
				return Quote(propertyName);
			XPMemberInfo member = info.FindMember(propertyName);
			if (member == null)
				throw new ArgumentException(string.Format("{0} has no persistent property '{1}'.", info.ClassType.Name, propertyName));
			return Quote(member.MappingField);
		}

		private static string Quote(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }

		/// <summary>Adds a value, an object as its Oid and an enum as its number, and gives its placeholder.</summary>
		private static string Parameter(List<object> values, object value) {
			if (value is XPObject)
				value = ((XPObject)value).Oid;
			else if (value is Enum)
				value = Convert.ToInt32(value);
			values.Add(value ?? DBNull.Value);
			return "@p" + (values.Count - 1);
		}

		/// <summary>A command on the connection, opened again after a Disconnect.</summary>
		private DbCommand Command(string sql, List<object> values) {
			if (connection == null || connection.State != ConnectionState.Open)
				Connect();
			DbCommand command = connection.CreateCommand();
			command.CommandText = sql;
			for (int i = 0; i < values.Count; i++) {
				DbParameter parameter = command.CreateParameter();
				parameter.ParameterName = "@p" + i;
				parameter.Value = values[i];
				command.Parameters.Add(parameter);
			}
			return command;
		}

		private void Execute(string sql, List<object> values) {
			using (DbCommand command = Command(sql, values))
				command.ExecuteNonQuery();
		}
	}
}
