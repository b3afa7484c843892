// Replacement for SQL Server, which can't be had here: one client connection's view of the catalogs, each catalog a
// SQLite file (<folder>/<name>.db) run by Mono.Data.Sqlite. It takes the Transact-SQL that SeltaTro's data layer and
// SqlCommandBuilder send, turns the few forms SQLite lacks into its own, and answers INFORMATION_SCHEMA and the sys
// views from the files' own tables. "master" is the catalog list itself and holds no tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer
{
	/// <summary>An error the server reports to the client, with its SQL Server error number.</summary>
	public class SqlError : Exception
	{
		public int Number { get; private set; }

		public SqlError(int number, string message) : base(message)
		{
			Number = number;
		}
	}

	/// <summary>A result column: its name, its SQL Server type and, when it reads a table's column, that table.</summary>
	public class ResultColumn
	{
		public string Name;
		public string DataType;
		public int MaxLength;
		public byte Precision;
		public byte Scale;
		public bool Nullable = true;
		public bool IsIdentity;
		public bool IsKey;
		public string BaseTable;
	}

	/// <summary>What one statement gives back: columns and rows for a query, a count for a change (-1: none).</summary>
	public class Result
	{
		public List<ResultColumn> Columns;
		public List<object[]> Rows = new List<object[]>();
		public int Count = -1;
		public byte Command;
		public string Database;
		public bool Browse;
	}

	public class Catalog : IDisposable
	{
		const string Identities = "__identity";
		readonly string folder;
		SqliteConnection connection;
		object identity = DBNull.Value;
		string viewsState;

		public string Database { get; private set; }

		/// <summary>The catalog the login asked for, where a reset connection starts again.</summary>
		public string LoginDatabase { get; set; }

		/// <summary>SET FMTONLY ON: queries give their columns without rows, changes are not made.</summary>
		public bool FormatOnly { get; private set; }

		/// <summary>SET NO_BROWSETABLE ON: a query of one table tells which table and key its columns come from.</summary>
		public bool Browse { get; private set; }

		public Catalog(string folder)
		{
			this.folder = folder;
			Directory.CreateDirectory(folder);
			Use("master");
		}

		string FileOf(string database)
		{
			return Path.Combine(folder, database + ".db");
		}

		bool Exists(string database)
		{
			return string.Equals(database, "master", StringComparison.OrdinalIgnoreCase) || File.Exists(FileOf(database));
		}

		/// <summary>Makes the named catalog the current one; the connection's session settings are reset.</summary>
		public void Use(string database)
		{
			if (!Exists(database))
			{
				throw new SqlError(911, string.Format("Database '{0}' does not exist. Make sure that the name is entered correctly.", database));
			}
			Dispose();
			bool master = string.Equals(database, "master", StringComparison.OrdinalIgnoreCase);
			connection = new SqliteConnection("Data Source=" + (master ? ":memory:" : FileOf(database)));
			connection.Open();
			Run("ATTACH DATABASE ':memory:' AS sys");
			Run("ATTACH DATABASE ':memory:' AS INFORMATION_SCHEMA");
			Run("CREATE TABLE sys.databases (name nvarchar(128), database_id int)");
			Run("CREATE TABLE sys.tables (name nvarchar(128), object_id int)");
			Run("CREATE TABLE sys.columns (object_id int, name nvarchar(128), column_id int, is_nullable bit, is_identity bit)");
			Run("CREATE TABLE sys.indexes (object_id int, name nvarchar(128), index_id int, type tinyint, is_unique bit, is_primary_key bit)");
			Run("CREATE TABLE sys.index_columns (object_id int, index_id int, index_column_id int, column_id int, key_ordinal tinyint)");
			Run("CREATE TABLE INFORMATION_SCHEMA.TABLES (TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME nvarchar(128), TABLE_TYPE nvarchar(10))");
			Run("CREATE TABLE INFORMATION_SCHEMA.COLUMNS (TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME nvarchar(128), COLUMN_NAME nvarchar(128), ORDINAL_POSITION int, COLUMN_DEFAULT nvarchar(4000), IS_NULLABLE nvarchar(3), DATA_TYPE nvarchar(128), CHARACTER_MAXIMUM_LENGTH int, NUMERIC_PRECISION tinyint, NUMERIC_SCALE int)");
			if (!master)
			{
				Run("CREATE TABLE IF NOT EXISTS main." + Identities + " (table_name text, column_name text, data_type text, PRIMARY KEY (table_name, column_name))");
			}
			Database = master ? "master" : database;
			viewsState = null;
			FormatOnly = false;
			Browse = false;
		}

		/// <summary>sp_reset_connection: a pooled connection handed to a new user starts in its login catalog, with
		/// FMTONLY and browse mode off; a connection still in that catalog keeps its SQLite connection.</summary>
		public void Reset()
		{
			if (!string.Equals(Database, LoginDatabase ?? "master", StringComparison.OrdinalIgnoreCase))
			{
				Use(LoginDatabase ?? "master");
			}
			EndRequest(true);
		}

		/// <summary>Mono's SqlClient turns FMTONLY and browse mode off after a batch but not after an RPC, so they
		/// last for the one request after the one that turned them on.</summary>
		public void EndRequest(bool carried)
		{
			if (carried)
			{
				FormatOnly = false;
				Browse = false;
			}
		}

		public void Dispose()
		{
			if (connection != null)
			{
				connection.Dispose();
				connection = null;
			}
		}

		int Run(string sql, params SqliteParameter[] parameters)
		{
			using (SqliteCommand command = new SqliteCommand(sql, connection))
			{
				command.Parameters.AddRange(parameters);
				return command.ExecuteNonQuery();
			}
		}

		/// <summary>Runs a batch: statements apart by ';', each giving one result.</summary>
		public List<Result> Execute(string batch, IDictionary<string, object> parameters)
		{
			List<Result> results = new List<Result>();
			// SqlClient's schema reads also put "SET FMTONLY ..." after a statement with no ';' between.
			foreach (string statement in Split(batch).SelectMany(s => Regex.Split(s, @"(?=\bSET\s+(?:FMTONLY|NO_BROWSETABLE)\b)", RegexOptions.IgnoreCase)).Where(s => s.Trim().Length > 0))
			{
				results.Add(ExecuteStatement(statement.Trim(), parameters));
			}
			return results;
		}

		/// <summary>The batch's statements, split at each ';' outside quotes and brackets.</summary>
		static IEnumerable<string> Split(string batch)
		{
			StringBuilder current = new StringBuilder();
			char close = '\0';
			foreach (char c in batch)
			{
				if (close != '\0')
				{
					if (c == close)
					{
						close = '\0';
					}
				}
				else if (c == '\'' || c == '"')
				{
					close = c;
				}
				else if (c == '[')
				{
					close = ']';
				}
				else if (c == ';')
				{
					if (current.ToString().Trim().Length > 0)
					{
						yield return current.ToString().Trim();
					}
					current.Clear();
					continue;
				}
				current.Append(c);
			}
			if (current.ToString().Trim().Length > 0)
			{
				yield return current.ToString().Trim();
			}
		}

		static string Unquote(string name)
		{
			return name.Trim().Trim('[', ']', '"');
		}

		Result ExecuteStatement(string sql, IDictionary<string, object> parameters)
		{
			string verb = Regex.Match(sql, @"^\w+").Value.ToUpperInvariant();
			Result result = new Result();
			Match m;
			switch (verb)
			{
				case "SET":
					m = Regex.Match(sql, @"^SET\s+(\w+)\s+(ON|OFF)\s*$", RegexOptions.IgnoreCase);
					if (m.Success && m.Groups[1].Value.ToUpperInvariant() == "FMTONLY")
					{
						FormatOnly = m.Groups[2].Value.ToUpperInvariant() == "ON";
					}
					if (m.Success && m.Groups[1].Value.ToUpperInvariant() == "NO_BROWSETABLE")
					{
						Browse = m.Groups[2].Value.ToUpperInvariant() == "ON";
					}
					return result;
				case "USE":
					Use(Unquote(sql.Substring(3)));
					result.Database = Database;
					return result;
				case "IF":
					// Only the full-text switch after a creation comes here; full-text is not installed, so it is false.
					return result;
				case "ALTER" when Regex.IsMatch(sql, @"^ALTER\s+DATABASE\b", RegexOptions.IgnoreCase):
					return result;
				case "CREATE" when Regex.IsMatch(sql, @"^CREATE\s+DATABASE\b", RegexOptions.IgnoreCase):
					string name = Unquote(Regex.Replace(sql, @"^CREATE\s+DATABASE\s+", "", RegexOptions.IgnoreCase));
					if (Exists(name))
					{
						throw new SqlError(1801, string.Format("Database '{0}' already exists. Choose a different database name.", name));
					}
					using (SqliteConnection file = new SqliteConnection("Data Source=" + FileOf(name)))
					{
						file.Open();
					}
					return result;
			}
			if (Database == "master" && (verb == "CREATE" || verb == "ALTER" || verb == "DROP" || verb == "INSERT" || verb == "UPDATE" || verb == "DELETE"))
			{
				throw new SqlError(262, "The master database holds no tables here.");
			}
			if (FormatOnly && verb != "SELECT")
			{
				return result;
			}
			if (verb == "CREATE")
			{
				return CreateTable(sql);
			}
			if (verb == "DROP")
			{
				m = Regex.Match(sql, @"^DROP\s+TABLE\s+(\S+)\s*$", RegexOptions.IgnoreCase);
				Run(sql);
				Run("DELETE FROM " + Identities + " WHERE table_name = @t", new SqliteParameter("@t", Unquote(m.Groups[1].Value)));
				return result;
			}
			if (verb == "ALTER")
			{
				// SQLite adds a column with "ADD COLUMN"; DROP COLUMN it takes as it is.
				Run(Regex.Replace(sql, @"\bADD\s+(?!COLUMN\b)", "ADD COLUMN ", RegexOptions.IgnoreCase));
				return result;
			}
			if (verb == "SELECT")
			{
				return Query(sql, parameters);
			}
			using (SqliteCommand command = Command(sql, parameters))
			{
				try
				{
					result.Count = command.ExecuteNonQuery();
				}
				catch (SqliteException x)
				{
					throw Error(x);
				}
			}
			result.Command = verb == "INSERT" ? (byte)0xC3 : verb == "DELETE" ? (byte)0xC4 : (byte)0xC5;
			if (verb == "INSERT")
			{
				m = Regex.Match(sql, @"^INSERT\s+INTO\s+(\[[^\]]+\]|""[^""]+""|\w+)", RegexOptions.IgnoreCase);
				if (IdentityColumns(Unquote(m.Groups[1].Value)).Count > 0)
				{
					using (SqliteCommand last = new SqliteCommand("SELECT last_insert_rowid()", connection))
					{
						identity = last.ExecuteScalar();
					}
				}
			}
			return result;
		}

		static SqlError Error(SqliteException x)
		{
			string message = x.Message.Replace("\r\n", " ").Replace('\n', ' ');
			if (message.Contains("no such table"))
			{
				return new SqlError(208, "Invalid object name: " + message);
			}
			if (message.Contains("no such column"))
			{
				return new SqlError(207, "Invalid column name: " + message);
			}
			if (message.Contains("UNIQUE constraint") || message.Contains("PRIMARY KEY"))
			{
				return new SqlError(2627, "Violation of PRIMARY KEY constraint: " + message);
			}
			return new SqlError(102, message);
		}

		/// <summary>Columns declared IDENTITY in the table, with the type they were declared with.</summary>
		Dictionary<string, string> IdentityColumns(string table)
		{
			Dictionary<string, string> columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			if (Database == "master")
			{
				return columns;
			}
			using (SqliteCommand command = new SqliteCommand("SELECT column_name, data_type FROM " + Identities + " WHERE table_name = @t", connection))
			{
				command.Parameters.Add(new SqliteParameter("@t", table));
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						columns[reader.GetString(0)] = reader.GetString(1);
					}
				}
			}
			return columns;
		}

		/// <summary>CREATE TABLE: an IDENTITY(seed,step) key becomes SQLite's AUTOINCREMENT key, its first value the seed.</summary>
		Result CreateTable(string sql)
		{
			string table = Unquote(Regex.Match(sql, @"^CREATE\s+TABLE\s+(\[[^\]]+\]|""[^""]+""|\w+)", RegexOptions.IgnoreCase).Groups[1].Value);
			Match identity = Regex.Match(sql, @"(\[[^\]]+\])\s+(\w+)([^,]*?)\s+IDENTITY\s*\(\s*(-?\d+)\s*,\s*(-?\d+)\s*\)", RegexOptions.IgnoreCase);
			if (identity.Success)
			{
				string constraints = Regex.Replace(identity.Groups[3].Value, @"\bPRIMARY\s+KEY\b", "", RegexOptions.IgnoreCase).Trim();
				sql = sql.Substring(0, identity.Index) + identity.Groups[1].Value + " INTEGER " + constraints + " PRIMARY KEY AUTOINCREMENT" + sql.Substring(identity.Index + identity.Length);
			}
			try
			{
				Run(sql);
			}
			catch (SqliteException x)
			{
				throw new SqlError(2714, x.Message);
			}
			if (identity.Success)
			{
				Run("INSERT INTO " + Identities + " VALUES (@t, @c, @d)", new SqliteParameter("@t", table), new SqliteParameter("@c", Unquote(identity.Groups[1].Value)), new SqliteParameter("@d", identity.Groups[2].Value.ToLowerInvariant()));
				Run("INSERT INTO sqlite_sequence (name, seq) VALUES (@t, @s)", new SqliteParameter("@t", table), new SqliteParameter("@s", long.Parse(identity.Groups[4].Value) - 1));
			}
			return new Result();
		}

		/// <summary>The statement in SQLite's words, with the parameters it names bound.</summary>
		SqliteCommand Command(string sql, IDictionary<string, object> parameters)
		{
			// TOP (n) becomes LIMIT n at the end; "alias = expression" in a select list becomes "expression AS alias".
			Match top = Regex.Match(sql, @"^SELECT\s+TOP\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase);
			if (top.Success)
			{
				sql = "SELECT" + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
			}
			sql = Regex.Replace(sql, @"(?<=(\bSELECT|,)\s*)(\w+)\s*=\s*(\w+\.\w+)(?=\s*,)", "$3 AS $2", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"@@IDENTITY\b", "@__identity", RegexOptions.IgnoreCase);
			SqliteCommand command = new SqliteCommand(sql, connection);
			command.Parameters.Add(new SqliteParameter("@__identity", identity));
			foreach (KeyValuePair<string, object> p in parameters)
			{
				if (Regex.IsMatch(sql, Regex.Escape(p.Key) + @"\b", RegexOptions.IgnoreCase))
				{
					command.Parameters.Add(new SqliteParameter(p.Key, p.Value ?? DBNull.Value));
				}
			}
			return command;
		}

		/// <summary>A SELECT: the rows, or with FMTONLY only the columns. A query of one table of the catalog tells
		/// each column's table, key and identity.</summary>
		Result Query(string sql, IDictionary<string, object> parameters)
		{
			if (Regex.IsMatch(sql, @"\b(sys|INFORMATION_SCHEMA)\.", RegexOptions.IgnoreCase))
			{
				RefreshViews();
			}
			Match single = Regex.Match(sql, @"\bFROM\s+(\[[^\]]+\]|""[^""]+""|\w+)\s*(WHERE\b|ORDER\b|$)", RegexOptions.IgnoreCase);
			string table = single.Success ? Unquote(single.Groups[1].Value) : null;
			Dictionary<string, TableColumn> declared = table == null ? new Dictionary<string, TableColumn>() : TableColumns(table).ToDictionary(c => c.Name, StringComparer.OrdinalIgnoreCase);
			Result result = new Result { Columns = new List<ResultColumn>(), Command = 0xC1, Browse = Browse };
			using (SqliteCommand command = Command(sql, parameters))
			{
				try
				{
					using (SqliteDataReader reader = command.ExecuteReader())
					{
						for (int i = 0; i < reader.FieldCount; i++)
						{
							string name = reader.GetName(i);
							TableColumn column;
							ResultColumn rc = new ResultColumn { Name = name };
							if (declared.TryGetValue(name, out column))
							{
								SetType(rc, column.Type);
								rc.Nullable = !column.NotNull;
								rc.IsKey = column.Key;
								rc.IsIdentity = column.Identity;
								rc.BaseTable = table;
							}
							else
							{
								string type = reader.GetDataTypeName(i);
								SetType(rc, string.IsNullOrEmpty(type) ? null : type);
							}
							result.Columns.Add(rc);
						}
						while (reader.Read())
						{
							object[] row = new object[reader.FieldCount];
							for (int i = 0; i < row.Length; i++)
							{
								row[i] = Value(reader, i);
							}
							if (!FormatOnly)
							{
								result.Rows.Add(row);
							}
						}
					}
				}
				catch (SqliteException x)
				{
					throw Error(x);
				}
			}
			// A column of no table takes its type from the values it holds.
			for (int i = 0; i < result.Columns.Count; i++)
			{
				if (result.Columns[i].DataType == null)
				{
					object sample = result.Rows.Select(r => r[i]).FirstOrDefault(v => v != DBNull.Value);
					SetType(result.Columns[i], sample is long ? (result.Rows.All(r => r[i] == DBNull.Value || ((long)r[i] >= int.MinValue && (long)r[i] <= int.MaxValue)) ? "int" : "bigint")
						: sample is double ? "float" : sample is byte[] ? "varbinary(max)" : sample is string ? "nvarchar(max)" : "int");
				}
			}
			result.Count = result.Rows.Count;
			return result;
		}

		/// <summary>A stored value as it was bound: numbers, text, blobs; the column's type converts it on the way out.</summary>
		static object Value(SqliteDataReader reader, int i)
		{
			try
			{
				return reader.GetValue(i);
			}
			catch (Exception)
			{
				return reader.GetString(i);
			}
		}

		/// <summary>Fills the type from a declaration such as "nvarchar(50)", "numeric(19, 5)" or "int".</summary>
		static void SetType(ResultColumn column, string declaration)
		{
			if (declaration == null)
			{
				return;
			}
			Match m = Regex.Match(declaration.ToLowerInvariant(), @"^\s*(\w+)\s*(\(\s*(\w+)\s*(,\s*(\d+)\s*)?\))?");
			string type = m.Groups[1].Value;
			column.DataType = type == "integer" ? "bigint" : type == "varchar" || type == "text" ? "nvarchar" : type == "decimal" ? "numeric" : type;
			if (m.Groups[3].Success)
			{
				int size;
				column.MaxLength = int.TryParse(m.Groups[3].Value, out size) ? size : -1;
				column.Precision = (byte)(column.DataType == "numeric" ? Math.Min(size, 38) : 0);
				column.Scale = (byte)(m.Groups[5].Success ? int.Parse(m.Groups[5].Value) : 0);
			}
			else if (column.DataType == "nvarchar" || column.DataType == "varbinary")
			{
				column.MaxLength = type == "text" ? -1 : 4000;
			}
			else if (column.DataType == "numeric")
			{
				column.Precision = 18;
			}
		}

		class TableColumn
		{
			public string Name;
			public string Type;
			public bool NotNull;
			public bool Key;
			public bool Identity;
		}

		/// <summary>The catalog's tables, but the identity list.</summary>
		List<string> Tables()
		{
			List<string> tables = new List<string>();
			using (SqliteCommand command = new SqliteCommand("SELECT name FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!' AND name <> '" + Identities + "' ORDER BY name", connection))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					tables.Add(reader.GetString(0));
				}
			}
			return tables;
		}

		/// <summary>A table's columns as declared, an IDENTITY key with the type it was declared with.</summary>
		List<TableColumn> TableColumns(string table)
		{
			List<TableColumn> columns = new List<TableColumn>();
			if (Database == "master")
			{
				return columns;
			}
			Dictionary<string, string> identities = IdentityColumns(table);
			using (SqliteCommand command = new SqliteCommand("PRAGMA main.table_info(\"" + table.Replace("\"", "\"\"") + "\")", connection))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					TableColumn column = new TableColumn { Name = Convert.ToString(reader["name"]), Type = Convert.ToString(reader["type"]), NotNull = Convert.ToInt64(reader["notnull"]) != 0, Key = Convert.ToInt64(reader["pk"]) != 0 };
					string declared;
					if (identities.TryGetValue(column.Name, out declared))
					{
						column.Type = declared;
						column.Identity = true;
						column.NotNull = true;
					}
					columns.Add(column);
				}
			}
			return columns;
		}

		/// <summary>Fills the sys and INFORMATION_SCHEMA views from the catalogs and the current catalog's tables, unless
		/// neither the catalog list nor the current catalog's tables and identities changed since they were last filled.</summary>
		void RefreshViews()
		{
			List<string> databases = new List<string> { "master" };
			databases.AddRange(Directory.GetFiles(folder, "*.db").Select(f => Path.GetFileNameWithoutExtension(f)).OrderBy(n => n, StringComparer.OrdinalIgnoreCase));
			string state = string.Join(",", databases);
			using (SqliteCommand command = new SqliteCommand(Database == "master" ? "PRAGMA main.schema_version" : "SELECT (SELECT schema_version FROM pragma_schema_version) || '/' || (SELECT COUNT(*) FROM " + Identities + ")", connection))
			{
				state += ";" + command.ExecuteScalar();
			}
			if (state == viewsState)
			{
				return;
			}
			viewsState = state;
			foreach (string view in new[] { "sys.databases", "sys.tables", "sys.columns", "sys.indexes", "sys.index_columns", "INFORMATION_SCHEMA.TABLES", "INFORMATION_SCHEMA.COLUMNS" })
			{
				Run("DELETE FROM " + view);
			}
			for (int i = 0; i < databases.Count; i++)
			{
				Run("INSERT INTO sys.databases VALUES (@n, @i)", new SqliteParameter("@n", databases[i]), new SqliteParameter("@i", i + 1));
			}
			List<string> tables = Database == "master" ? new List<string>() : Tables();
			for (int t = 0; t < tables.Count; t++)
			{
				int objectId = t + 1;
				Run("INSERT INTO sys.tables VALUES (@n, @o)", new SqliteParameter("@n", tables[t]), new SqliteParameter("@o", objectId));
				Run("INSERT INTO INFORMATION_SCHEMA.TABLES VALUES (@c, 'dbo', @n, 'BASE TABLE')", new SqliteParameter("@c", Database), new SqliteParameter("@n", tables[t]));
				Run("INSERT INTO sys.indexes VALUES (@o, @n, 1, 1, 1, 1)", new SqliteParameter("@o", objectId), new SqliteParameter("@n", "PK_" + tables[t]));
				List<TableColumn> columns = TableColumns(tables[t]);
				int keyColumn = 0;
				for (int c = 0; c < columns.Count; c++)
				{
					ResultColumn type = new ResultColumn();
					SetType(type, columns[c].Type);
					Run("INSERT INTO sys.columns VALUES (@o, @n, @c, @nl, @id)", new SqliteParameter("@o", objectId), new SqliteParameter("@n", columns[c].Name), new SqliteParameter("@c", c + 1), new SqliteParameter("@nl", !columns[c].NotNull), new SqliteParameter("@id", columns[c].Identity));
					Run("INSERT INTO INFORMATION_SCHEMA.COLUMNS VALUES (@cat, 'dbo', @t, @n, @p, NULL, @nl, @d, @l, @pr, @s)",
						new SqliteParameter("@cat", Database), new SqliteParameter("@t", tables[t]), new SqliteParameter("@n", columns[c].Name), new SqliteParameter("@p", c + 1),
						new SqliteParameter("@nl", columns[c].NotNull ? "NO" : "YES"), new SqliteParameter("@d", type.DataType),
						new SqliteParameter("@l", type.DataType == "nvarchar" || type.DataType == "varbinary" ? (object)type.MaxLength : DBNull.Value),
						new SqliteParameter("@pr", type.DataType == "numeric" ? (object)(int)type.Precision : DBNull.Value),
						new SqliteParameter("@s", type.DataType == "numeric" ? (object)(int)type.Scale : DBNull.Value));
					if (columns[c].Key)
					{
						keyColumn++;
						Run("INSERT INTO sys.index_columns VALUES (@o, 1, @k, @c, @k)", new SqliteParameter("@o", objectId), new SqliteParameter("@k", keyColumn), new SqliteParameter("@c", c + 1));
					}
				}
			}
		}
	}
}
