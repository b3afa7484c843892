/*
 * Static data-access layer for the unattended workflow. It turns a Database settings object into a
 * Devart UniConnection, runs parameterised queries and commands, and saves the answers collected
 * by an UnattendedSequence as table rows. Answers reach SQL through GetParameterValue, which finds
 * the step whose FieldName matches a parameter or column name and converts its Entry by field
 * type. SaveRecord checks for an existing row by the table's keys and then either runs the
 * configured Update or inserts. For some schemas and tables the insert is built in code, with
 * values merged from related rows, computed weights and charges, and capture of preauthorised card
 * payments through a shared static processor. The GetRecords, ExecSQL and ExecScalar helpers open
 * the connection they are given and close it in a finally block, so work that continues on the
 * same connection must open it again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using Devart.Data.Universal;
using System.IO;
using System.Diagnostics;
using AuthorizeNet;

namespace Unattended
{
    /// <summary>
    /// Holds no instance state; the only shared state is the static processor field, so every
    /// method is called on the type itself.
    /// </summary>
    public class Repository
    {
        /// <summary>
        /// Builds the connection from the settings but does not open it. With a null db the
        /// connection is returned with no properties set. Extra db.Parameters text is appended
        /// verbatim after a semicolon, so it must already be valid key=value pairs for the
        /// provider.
        /// </summary>
        public static UniConnection GetConnection(Database.Database db)
        {
            UniConnection cnn = new UniConnection();
            if (db != null)
            {
                cnn.Provider = db.Provider;
                cnn.Database = db.Name;
                // VistaDB5 is file based, so the file name becomes the data source; every other
                // provider uses the server name.
                if (db.Provider == "VistaDB5")
                {
                    cnn.DataSource = db.FileName;
                }
                else
                {
                    cnn.DataSource = db.Server;
                }
                cnn.UserId = db.UserId;
                cnn.Password = db.Password;
                if (!String.IsNullOrEmpty(db.Parameters))
                {
                    cnn.ConnectionString = string.Format("{0};{1}", cnn.ConnectionString, db.Parameters);
                }
                if (db.Provider == "VistaDB5")
                {
                    // VistaDB5 always gets these open, pooling and transaction options, added
                    // after any user Parameters.
                    cnn.ConnectionString = string.Format("{0};Open Mode=NonExclusiveReadWrite;Pooling=True;Transaction Mode=Ignore", cnn.ConnectionString);
                }
                // A port of 0 or less keeps the provider default. SQL Server takes the port inside
                // the data source, e.g. server "db01" with port 1433 becomes "db01,1433"; other
                // providers use the Port property.
                if (db.Port > 0)
                {
                    if (db.Provider == "SQL Server")
                    {
                        cnn.DataSource = string.Format("{0},{1}", cnn.DataSource, db.Port);
                    }
                    else
                    {
                        cnn.Port = db.Port;
                    }
                }
                // SQL Server with no user id switches to Windows authentication by adding
                // Integrated Security=SSPI.
                if (db.Provider == "SQL Server")
                {
                    if (String.IsNullOrEmpty(db.UserId))
                    {
                        cnn.ConnectionString = string.Format("{0};Integrated Security=SSPI", cnn.ConnectionString);
                    }
                }
            }
            // Traces the final connection string with the Password and Pwd keys removed. If the
            // builder cannot parse the string, only a placeholder message is traced and the
            // connection is still returned.
            try
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = cnn.ConnectionString;
                builder.Remove("Password");
                builder.Remove("Pwd");
                Trace.WriteLine(builder.ConnectionString);
            }
            catch (Exception)
            {
                Trace.WriteLine("Connection string could not be logged");
            }
            return cnn;
        }
        /// <summary>
        /// Uses a throwaway connection for the settings and returns the first row, or null when
        /// nothing matches; the connection is disposed on return.
        /// </summary>
        public static DataRow GetRecord(Database.Database db, String SQL, params object[] parameters)
        {
            using (UniConnection cnn = GetConnection(db))
            {
                return GetRecord(cnn, SQL, parameters);
            }
        }
        /// <summary>
        /// Only the first row is returned; further rows are ignored, and an empty result gives
        /// null.
        /// </summary>
        public static DataRow GetRecord(UniConnection connection, string SQL, params object[] parameters)
        {
            DataTable table = GetRecords(connection, SQL, parameters);
            if ((table == null) || (table.Rows.Count < 1))
            {
                return null;
            }
            return table.Rows[0];
        }
        /// <summary>
        /// Same as the connection overload, on a throwaway connection that is disposed on return.
        /// </summary>
        public static DataTable GetRecords(Database.Database db, String SQL, params object[] parameters)
        {
            using (UniConnection cnn = GetConnection(db))
            {
                return GetRecords(cnn, SQL, parameters);
            }
        }
        /// <summary>
        /// Opens the connection, fills a new DataTable and closes the connection in finally, even
        /// on error, so callers that go on using the same connection must reopen it. The binding
        /// loop relies on the command having built its Parameters from the SQL text once
        /// CommandText is set (ParameterCheck is on). Values bind by position: the params array
        /// needs at least as many values as the command has parameters, in the same order, and
        /// extra values are ignored.
        /// </summary>
        public static DataTable GetRecords(UniConnection connection, String SQL, params object[] parameters)
        {
            connection.Open();
            try
            {
                Trace.WriteLine(string.Format("GetRecords: '{0}'", SQL));
                DataTable table = new DataTable();
                using (UniCommand cmd = new UniCommand())
                {
                    cmd.Connection = connection;
                    cmd.ParameterCheck = true;
                    cmd.CommandText = SQL;
                    using (UniDataAdapter da = new UniDataAdapter(cmd))
                    {
                        Trace.WriteLine(string.Format("{0} parameters", cmd.Parameters.Count));
                        // A null array, as opposed to an empty one, skips binding entirely and the
                        // command runs with its parameters unset.
                        if (parameters != null)
                        {
                            Trace.WriteLine(string.Format("{0} parameters values given", parameters.Length));
                            for (int i = 0; i < cmd.Parameters.Count; i++)
                            {
                                // A null value is bound as DBNull.Value so it reaches the database
                                // as SQL NULL.
                                if (parameters[i] == null)
                                    cmd.Parameters[i].Value = DBNull.Value;
                                else
                                    cmd.Parameters[i].Value = parameters[i];
                            }
                        }
                        else
                        {
                            Trace.WriteLine("Caller did not provide parameters");
                        }
                        // FillSchema runs after Fill to add the source's column metadata, such as
                        // types and keys, to the table already filled.
                        da.Fill(table);
                        da.FillSchema(table, SchemaType.Source);
                    }
                }
                return table;
            }
            finally
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Runs a non-query on a throwaway connection and returns the row count reported by the
        /// provider.
        /// </summary>
        public static int ExecSQL(Database.Database db, string SQL, params object[] parameters)
        {
            using (UniConnection cnn = GetConnection(db))
            {
                return ExecSQL(cnn, SQL, parameters);
            }
        }
        /// <summary>
        /// Same positional binding rules as GetRecords; opens the given connection and closes it in
        /// finally.
        /// </summary>
        public static int ExecSQL(UniConnection connection, String SQL, params object[] parameters)
        {
            connection.Open();
            try
            {
                using (UniCommand cmd = new UniCommand())
                {
                    cmd.Connection = connection;
                    cmd.ParameterCheck = true;
                    cmd.CommandText = SQL;
                    if (parameters != null)
                    {
                        for (int i = 0; i < cmd.Parameters.Count; i++)
                        {
                            if (parameters[i] == null)
                                cmd.Parameters[i].Value = DBNull.Value;
                            else
                                cmd.Parameters[i].Value = parameters[i];
                        }
                    }
                    return cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Binds by name instead of by position: each parameter in the SQL gets the answer of the
        /// step whose FieldName equals the parameter name, or DBNull when no step has an answer.
        /// Configured Insert statements run through this overload.
        /// </summary>
        public static int ExecSQL(UniConnection connection, String sql, Database.UnattendedSequence Sequence)
        {
            connection.Open();
            try
            {
                using (UniCommand cmd = new UniCommand())
                {
                    cmd.Connection = connection;
                    cmd.ParameterCheck = true;
                    cmd.CommandText = sql;
                    Trace.Write(cmd.CommandText);
                    for (int i = 0; i < cmd.Parameters.Count; i++)
                    {
                        cmd.Parameters[i].Value = GetParameterValue(cmd.Parameters[i].ParameterName, Sequence);
                        // Only traces; a DBNull value renders as an empty string here.
                        Trace.WriteLine(string.Format("{0}='{1}'",
                        cmd.Parameters[i].ParameterName,
                        cmd.Parameters[i].Value.ToString()));
                    }
                    return cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Returns the first column of the first row, as ExecuteScalar does, with the same
        /// positional binding and open/close behaviour as ExecSQL.
        /// </summary>
        public static object ExecScalar(UniConnection connection, String SQL, params object[] parameters)
        {
            connection.Open();
            try
            {
                using (UniCommand cmd = new UniCommand())
                {
                    cmd.Connection = connection;
                    cmd.ParameterCheck = true;
                    cmd.CommandText = SQL;
                    if (parameters != null)
                    {
                        for (int i = 0; i < cmd.Parameters.Count; i++)
                        {
                            if (parameters[i] == null)
                                cmd.Parameters[i].Value = DBNull.Value;
                            else
                                cmd.Parameters[i].Value = parameters[i];
                        }
                    }
                    return cmd.ExecuteScalar();
                }
            }
            finally
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Looks up the answer for a field name. Steps are scanned in order and the first whose
        /// FieldName matches exactly (case-sensitive) and has a non-empty Entry, or is an Image
        /// field, wins; a matching step with an empty Entry is skipped and the scan goes on. No
        /// match yields DBNull.Value, which callers test for instead of null.
        /// </summary>
        private static object GetParameterValue(string Name, Database.UnattendedSequence Sequence)
        {
            Trace.WriteLine(string.Format("Get Parameter '{0}' value", Name));
            foreach (Database.SequenceStep step in Sequence.Steps)
            {
                if (!string.IsNullOrEmpty(step.FieldName))
                {
                    if (step.FieldName == Name)
                    {
                        if (!String.IsNullOrEmpty(step.Entry) || (step.FieldType == Database.FieldDataType.Image))
                        {
                            Trace.WriteLine(string.Format("Parameter '{0}': '{1}'", Name, step.Entry));
                            // The Entry text is converted by the step's FieldType. Double and
                            // DateTime parsing use the current culture, and a malformed entry
                            // makes the conversion throw, which reaches the caller.
                            if (step.FieldType == Database.FieldDataType.Double)
                            {
                                return Convert.ToDouble(step.Entry);
                            }
                            else if (step.FieldType == Database.FieldDataType.DateTime)
                            {
                                return DateTime.Parse(step.Entry);
                            }
                            else if (step.FieldType == Database.FieldDataType.Boolean)
                            {
                                // Booleans accept TRUE or FALSE in any case, otherwise a number:
                                // "1" or "-5" gives true, "0" gives false, and text such as "yes"
                                // throws FormatException.
                                if (step.Entry.ToUpper() == "FALSE")
                                    return false;
                                if (step.Entry.ToUpper() == "TRUE")
                                    return true;
                                return Convert.ToInt32(step.Entry) != 0;
                            }
                            else if (step.FieldType == Database.FieldDataType.Integer)
                            {
                                return Convert.ToInt32(step.Entry);
                            }
                            else if (step.FieldType == Database.FieldDataType.Image)
                            {
                                // An Image step matches even with an empty Entry. With no image it
                                // yields DBNull; otherwise the image is passed to the Bitmap
                                // constructor and saved as JPEG bytes for a binary column.
                                if (step.Image == null)
                                {
                                    return DBNull.Value;
                                }
                                using (Bitmap image = new Bitmap(step.Image))
                                {
                                    using (MemoryStream ms = new MemoryStream())
                                    {
                                        image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                                        return ms.ToArray();
                                    }
                                }
                            }
                            // Text fields and any other field type pass the Entry through
                            // unchanged as a string.
                            return step.Entry;
                        }
                    }
                }
            }
            Trace.WriteLine(string.Format("Parameter '{0}' not found", Name));
            return DBNull.Value;
        }
        /// <summary>
        /// Returns the rows for a list or gallery prompt, or null when the lookup table, display
        /// field or value field is not configured. A List prompt without a custom Select gets a
        /// generated query; e.g. display "Name", value "Oid", table "Customer" and filter
        /// "Active=1" give SELECT "Name", "Oid" FROM "Customer" WHERE Active=1 ORDER BY "Name". Any
        /// other case runs LookupTable.Select as written.
        /// </summary>
        public static DataTable GetItems(Database.SequenceStep Step)
        {
            if ((Step == null) || (Step.LookupTable == null) || String.IsNullOrEmpty(Step.LookupDisplayField) || String.IsNullOrEmpty(Step.LookupValueField))
            {
                return null;
            }
            string SQL;
            if ((Step.PromptType == Database.PromptType.List) && (String.IsNullOrEmpty(Step.LookupTable.Select)))
            {
                SQL = string.Format("SELECT \"{0}\", \"{1}\" FROM \"{2}\"", Step.LookupDisplayField, Step.LookupValueField, Step.LookupTable.TableName);
                if (!String.IsNullOrEmpty(Step.LookupFilter))
                {
                    // The filter is inserted as raw SQL; any @names in it are bound below from the
                    // sequence answers.
                    SQL += " WHERE " + Step.LookupFilter;
                }
                SQL = string.Format("{0} ORDER BY \"{1}\"", SQL, Step.LookupDisplayField);
            }
            else
            {
                SQL = Step.LookupTable.Select;
            }
            Trace.WriteLine("GetItems: " + SQL);
            using (UniConnection cnn = Repository.GetConnection(Step.LookupTable.Database))
            {
                cnn.Open();
                try
                {
                    DataTable table = new DataTable();
                    using (UniCommand cmd = new UniCommand())
                    {
                        cmd.Connection = cnn;
                        cmd.ParameterCheck = true;
                        cmd.CommandText = SQL;
                        using (UniDataAdapter da = new UniDataAdapter(cmd))
                        {
                            // Parameters in either query are bound by name from the step's
                            // sequence, so the list can depend on earlier answers.
                            foreach (UniParameter parameter in cmd.Parameters)
                            {
                                parameter.Value = GetParameterValue(parameter.ParameterName, Step.Sequence);
                            }
                            da.Fill(table);
                            da.FillSchema(table, SchemaType.Source);
                        }
                    }
                    Trace.WriteLine(string.Format("{0} items found", table.Rows.Count));
                    return table;
                }
                finally
                {
                    cnn.Close();
                }
            }
        }
        /// <summary>
        /// Returns the text shown for a step's answer. For List and Gallery prompts the stored
        /// Entry is a lookup value, so the display field of the row whose value field equals it is
        /// fetched. An empty Entry gives an empty string, incomplete lookup settings give the raw
        /// Entry, and no matching row gives the literal "Not found". Other prompt types return
        /// Entry unchanged; a null step gives "Empty Step".
        /// </summary>
        public static string GetValue(Database.SequenceStep Step)
        {
            if (Step == null)
            {
                return "Empty Step";
            }
            if ((Step.PromptType == Database.PromptType.List) || (Step.PromptType == Database.PromptType.Gallery))
            {
                if (String.IsNullOrEmpty(Step.Entry))
                {
                    return string.Empty;
                }
                if ((Step.LookupTable == null) || String.IsNullOrEmpty(Step.LookupValueField) || String.IsNullOrEmpty(Step.LookupDisplayField) || String.IsNullOrEmpty(Step.LookupTable.TableName))
                {
                    return Step.Entry;
                }
                using (UniConnection cnn = GetConnection(Step.LookupTable.Database))
                {
                    string SQL = string.Format("SELECT \"{0}\" FROM \"{1}\" WHERE \"{2}\"=@Value", Step.LookupDisplayField, Step.LookupTable.TableName, Step.LookupValueField);
                    Trace.WriteLine(SQL);
                    DataTable table = GetRecords(cnn, SQL, Step.Entry);
                    if ((table == null) || (table.Rows.Count < 1))
                    {
                        return "Not found";
                    }
                    // Reads the display column by name from the first matching row; a null value
                    // there gives an empty string.
                    return table.Rows[0][Step.LookupDisplayField].ToString();
                }
            }
            else
            {
                return Step.Entry;
            }
        }
        /// <summary>
        /// Reports whether the sequence's record already exists by counting rows that match every
        /// key column. It runs on the caller's open connection and neither opens nor closes it.
        /// Without keys it returns false, so SaveRecord inserts.
        /// </summary>
        private static Boolean RecordExists(UniConnection connection, Database.UnattendedSequence Sequence)
        {
            if ((connection == null) || (Sequence == null) || (Sequence.Table == null) || String.IsNullOrEmpty(Sequence.Table.Keys))
            {
                return false;
            }
            using (UniCommand cmd = new UniCommand())
            {
                cmd.Connection = connection;
                cmd.ParameterCheck = true;
                string SQL = string.Format("SELECT COUNT(*) FROM \"{0}\" WHERE", Sequence.Table.TableName);
                // Keys is a semicolon-separated list; e.g. "Oid;Site" on table "Ticket" gives
                // SELECT COUNT(*) FROM "Ticket" WHERE "Oid"=@Oid AND "Site"=@Site, each parameter
                // then bound from the answer of the same name.
                string[] keys = Sequence.Table.Keys.Split(';');
                for (int i = 0; i < keys.Length; i++)
                {
                    string key = keys[i];
                    if (!string.IsNullOrEmpty(key))
                    {
                        Trace.WriteLine(string.Format("key: {0}", key));
                        if (i > 0)
                        {
                            SQL = string.Format("{0} AND \"{1}\"=@{1}", SQL, key);
                        }
                        else
                        {
                            SQL = string.Format("{0} \"{1}\"=@{1}", SQL, key);
                        }
                    }
                }
                Trace.Write(SQL);
                cmd.CommandText = SQL;
                for (int i = 0; i < cmd.Parameters.Count; i++)
                {
                    cmd.Parameters[i].Value = GetParameterValue(cmd.Parameters[i].ParameterName, Sequence);
                    Trace.WriteLine(string.Format("{0}='{1}'",
                    cmd.Parameters[i].ParameterName,
                    cmd.Parameters[i].Value.ToString()));
                }
                // True only when exactly one row matches; zero rows or several rows both send
                // SaveRecord down the insert path.
                int n = (int)cmd.ExecuteScalar();
                return (n == 1);
            }
        }
        /// <summary>
        /// One processor instance is shared by every call. ConfigureProcessor writes credentials
        /// and environment into it before captures, and when no complete credential row is found it
        /// keeps whatever an earlier call set.
        /// </summary>
        static AuthorizeNETProcessor processor = new AuthorizeNETProcessor();
        /// <summary>
        /// Chooses how a new record is written. Under SolleNia, the Inbound, Ticket and Truck
        /// tables (names compared case-insensitively) use the code-built inserts only when the
        /// table has no configured Insert statement; under ScaleIt, Orders always uses
        /// InsertScaleitOrder. Everything else runs Table.Insert with parameters bound by name from
        /// the answers.
        /// </summary>
        private static bool InsertRecord(UniConnection connection, Database.UnattendedSequence Sequence, Database.Database.DbSchema Schema)
        {
            if (Schema == Database.Database.DbSchema.SolleNia)
            {
                if ((Sequence.Table.TableName.ToUpper() == "INBOUND") && (string.IsNullOrEmpty(Sequence.Table.Insert)))
                {
                    return InsertInbound(connection, Sequence);
                }
                if ((Sequence.Table.TableName.ToUpper() == "TICKET") && (string.IsNullOrEmpty(Sequence.Table.Insert)))
                {
                    return InsertTicket(connection, Sequence);
                }
                if ((Sequence.Table.TableName.ToUpper() == "TRUCK") && (string.IsNullOrEmpty(Sequence.Table.Insert)))
                {
                    return InsertTruck(connection, Sequence);
                }
            }
            if (Schema == Database.Database.DbSchema.ScaleIt)
            {
                if (Sequence.Table.TableName.ToUpper() == "ORDERS")
                {
                    return InsertScaleitOrder(connection, Sequence);
                }
            }
            // Reports true whenever ExecSQL does not throw, whatever the affected row count.
            ExecSQL(connection, Sequence.Table.Insert, Sequence);
            return true;
        }
        private static int GetNextRunningNo(UniConnection connection, int Department)
        {
            ExecSQL(connection, "UPDATE \"Departments\" SET \"LastRunningNo\"=\"LastRunningNo\" + 1 WHERE \"ID\"=@DepartmentID", Department);
            DataRow row = GetRecord(connection, "SELECT \"LastRunningNo\" FROM \"Departments\" WHERE \"ID\"=@DepartmentID", Department);
            if ((row == null) || row.IsNull("LastRunningNo"))
            {
                return 0;
            }
            return Convert.ToInt32(row["LastRunningNo"]);
        }
        private static int GetDepartmentID(Database.UnattendedSequence Sequence)
        {
            int DepartmentID = 1;
            // GetParameterValue returns DBNull rather than null when no step matches. Both null
            // and DBNull keep the default of 1.
            object depart = GetParameterValue("DepartmentID", Sequence);
            if ((depart != null) && (depart != DBNull.Value))
            {
                // A non-numeric DepartmentID answer makes Convert.ToInt32 throw.
                DepartmentID = Convert.ToInt32(depart);
            }
            return DepartmentID;
        }
        private static bool InsertScaleitOrder(UniConnection connection, Database.UnattendedSequence Sequence)
        {
            int DepartmentID = GetDepartmentID(Sequence);
            int RunningNo = GetNextRunningNo(connection, DepartmentID);
            Guid id = Guid.NewGuid();
            string SQL = string.Format("INSERT INTO \"Orders\"(\"Status\",\"VehicleID\",\"VehicleRefNo\",\"VehicleRegNo\",\"VehicleWeightID\",\"ClientID\",\"ClientRefNo\",\"ClientName\",\"ClientAddress1\",\"ClientAddress2\",\"ClientGroupID\",\"ProjectID\",\"ProjectRefNo\",\"ProjectName\",\"S1_DateTime\",\"S2_DateTime\",\"DepartmentID\",\"DepRunningNo\",Finished_DateTime,VehicleDriver, Oid) VALUES(@Status,@VehicleID,@VehicleRefNo,@VehicleRegNo,@VehicleWeightID,@ClientID,@ClientRefNo,@ClientName,@ClientAddress1,@ClientAddress2,@ClientGroupID,@ProjectID,@ProjectRefNo,@ProjectName,@TimeIn,CURRENT_TIMESTAMP,{0},{1},CURRENT_TIMESTAMP,@VehicleDriver,'{2}')", DepartmentID, RunningNo, id);
            ExecSQL(connection, SQL, Sequence);
            DataRow row = GetRecord(connection, "SELECT ID FROM \"Orders\" WHERE \"Oid\"=@Oid", id);
            if (row == null)
            {
                // Without the header ID the order line could not be linked, so the method stops
                // here.
                throw new Exception("Unable to retrieve record identity");
            }
            int OrderID = Convert.ToInt32(row[0]);
            // The weighing number is derived from how many lines the order already has.
            int WheighingNo = Convert.ToInt32(ExecScalar(connection, "SELECT COUNT(\"ID\")+1 FROM [OrderLines] WHERE [OrderID]=@OrderID", OrderID)) + 1;
            // OrderID and the weighing number are formatted in; product, weights and times come
            // from the answers, with @TimeIn also used for the header's S1 time.
            SQL = string.Format("INSERT INTO \"OrderLines\"(\"OrderID\",\"WheighingNo\",\"ProductID\",\"S1_Weight\",\"S2_Weight\",\"S2_DateTime\",\"S1_DateTime\",ProductUnitPrice,BaseAmount,ProductName,ProductRefNo) VALUES({0},{1},@ProductID,@WeightIn,@WeightOut,@TimeOut,@TimeIn,@ProductUnitPrice,@BaseAmount,@ProductName,@ProductRefNo)", OrderID, WheighingNo);
            ExecSQL(connection, SQL, Sequence);
            return true;
        }
        private static String BuildSQL(DataRow row)
        {
            DataTable table = row.Table;
            StringBuilder SQL = new StringBuilder();
            SQL.AppendFormat("INSERT INTO \"{0}\" (", table.TableName);
            int n = 0;
            for (int i = 0; i < table.Columns.Count; i++)
            {
                DataColumn column = table.Columns[i];
                if (!row.IsNull(column))
                {
                    // n counts emitted columns so only the first has no leading comma; the VALUES
                    // list applies the same null test in the same column order, so both lists stay
                    // aligned.
                    if (n > 0)
                    {
                        SQL.AppendFormat(",\"{0}\"", column.ColumnName);
                    }
                    else
                    {
                        SQL.AppendFormat("\"{0}\"", column.ColumnName);
                    }
                    n++;
                }
            }
            SQL.AppendLine(")");
            n = 0;
            SQL.Append("VALUES (");
            for (int i = 0; i < table.Columns.Count; i++)
            {
                DataColumn column = table.Columns[i];
                if (!row.IsNull(column))
                {
                    if (n > 0)
                    {
                        SQL.AppendFormat(",@{0}", column.ColumnName);
                    }
                    else
                    {
                        SQL.AppendFormat("@{0}", column.ColumnName);
                    }
                    n++;
                }
            }
            SQL.AppendLine(");");
            return SQL.ToString();
        }
        /// <summary>
        /// Records an image file against an inbound or ticket row by inserting a TicketDocument row
        /// that points to it. Nothing happens for a null database or row, and any error is traced
        /// and swallowed so the caller carries on.
        /// </summary>
        public static void LinkImage(Database.Database db, DataRow row, string FileName)
        {
            try
            {
                if ((db == null) || (row == null))
                {
                    return;
                }
                // The stored path is relative: current year, month and day, without zero padding,
                // then the bare file name, e.g. C:\cam\shot.jpg becomes
                // <year>\<month>\<day>\shot.jpg, with month 3 written as 3, not 03.
                string relativepath = string.Format(@"{0}\{1}\{2}\{3}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Path.GetFileName(FileName));
                using (UniConnection cnn = Repository.GetConnection(db))
                {
                    cnn.Open();
                    Guid oid = Guid.NewGuid();
                    string inbound = null;
                    string ticket = null;
                    // Rows from the Inbound table fill the Inbound link; rows from any other table
                    // are treated as tickets. The unused link stays null and is bound as DBNull.
                    if (row.Table.TableName.ToUpper() == "INBOUND")
                    {
                        inbound = row["Oid"].ToString();
                    }
                    else
                    {
                        ticket = row["Oid"].ToString();
                    }
                    string SQL = "INSERT INTO \"TicketDocument\" (Oid,Active,DateAdded,Description,FileName,Inbound,Ticket) VALUES (@Oid,1,@DateAdded,@Description,@FileName,@Inbound,@Ticket)";
                    // Values bind positionally to @Oid, @DateAdded, @Description, @FileName,
                    // @Inbound and @Ticket, in that order.
                    Repository.ExecSQL(cnn, SQL, new object[] { oid, DateTime.Now, "Camera image", relativepath, inbound, ticket });
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Inserts a DataRow through BuildSQL, binding each parameter from the row column of the
        /// same name. It opens the connection itself because the GetRecords and ExecSQL helpers run
        /// before it close the connection on return; it leaves the connection open afterwards.
        /// </summary>
        private static bool WriteRecord(UniConnection connection, DataRow row)
        {
            connection.Open();
            using (UniCommand cmd = new UniCommand())
            {
                cmd.Connection = connection;
                cmd.ParameterCheck = true;
                cmd.CommandText = Repository.BuildSQL(row);
                Trace.Write(cmd.CommandText);
                for (int i = 0; i < cmd.Parameters.Count; i++)
                {
                    cmd.Parameters[i].Value = row[cmd.Parameters[i].ParameterName];
                    Trace.WriteLine(string.Format("{0}={1}",
                    cmd.Parameters[i].ParameterName,
                    cmd.Parameters[i].Value.ToString()));
                }
                cmd.ExecuteNonQuery();
            }
            return true;
        }
        /// <summary>
        /// Finds the truck for a row: by the Truck reference (Oid) when set, otherwise the truck
        /// with that TruckNumber that has Active=1 and no GCRecord. Returns the first match or
        /// null. The row must have both Truck and TruckNumber columns, or IsNull throws.
        /// </summary>
        private static DataRow GetTruck(UniConnection connection, DataRow row)
        {
            DataTable table = null;
            if (!row.IsNull("Truck"))
            {
                table = Repository.GetRecords(connection, "SELECT * FROM \"Truck\" WHERE \"Oid\"=@Oid", row["Truck"]);
            }
            else if (!row.IsNull("TruckNumber"))
            {
                table = Repository.GetRecords(connection, "SELECT * FROM \"Truck\" WHERE \"TruckNumber\"=@TruckNumber AND \"Active\"=1 AND \"GCRecord\" IS NULL", row["TruckNumber"]);
            }
            if ((table != null) && (table.Rows.Count > 0))
            {
                return table.Rows[0];
            }
            return null;
        }
        /// <summary>
        /// Looks up the rail car whose Oid is in the row's RailCarOwner column; null when that
        /// column is null or nothing matches.
        /// </summary>
        private static DataRow GetRailCar(UniConnection connection, DataRow row)
        {
            DataTable table = null;
            if (!row.IsNull("RailCarOwner"))
            {
                table = Repository.GetRecords(connection, "SELECT * FROM \"RailCar\" WHERE \"Oid\"=@RailCar", row["RailCarOwner"]);
            }
            if ((table != null) && (table.Rows.Count > 0))
            {
                return table.Rows[0];
            }
            return null;
        }
        /// <summary>
        /// Loads the container whose Oid is in the row's Container column, or returns null.
        /// </summary>
        private static DataRow GetContainer(UniConnection connection, DataRow row)
        {
            DataTable table = null;
            if (!row.IsNull("Container"))
            {
                table = Repository.GetRecords(connection, "SELECT * FROM \"Container\" WHERE \"Oid\"=@Oid", row["Container"]);
            }
            if ((table != null) && (table.Rows.Count > 0))
            {
                return table.Rows[0];
            }
            return null;
        }
        /// <summary>
        /// Finds an open inbound entry, trying only the first non-null key in this order: the
        /// Inbound reference (when the table has that column), then AccessCard, then Truck, then
        /// TruckNumber. The reference lookup skips the Active and GCRecord conditions that the
        /// other three apply.
        /// </summary>
        private static DataRow GetInbound(UniConnection connection, DataRow row)
        {
            DataTable table = null;
            if ((row.Table.Columns.IndexOf("Inbound") >= 0) && !row.IsNull("Inbound"))
            {
                table = Repository.GetRecords(connection, "SELECT * FROM \"Inbound\" WHERE \"Oid\"=@Oid", row["Inbound"]);
            }
            else if (!row.IsNull("AccessCard"))
            {
                table = Repository.GetRecords(connection, "SELECT * FROM \"Inbound\" WHERE \"AccessCard\"=@AccessCard AND \"Active\"=1 AND \"GCRecord\" IS NULL", row["AccessCard"]);
            }
            else if (!row.IsNull("Truck"))
            {
                table = Repository.GetRecords(connection, "SELECT * FROM \"Inbound\" WHERE \"Truck\"=@Truck AND \"Active\"=1 AND \"GCRecord\" IS NULL", row["Truck"]);
            }
            else if (!row.IsNull("TruckNumber"))
            {
                table = Repository.GetRecords(connection, "SELECT * FROM \"Inbound\" WHERE \"TruckNumber\"=@TruckNumber AND \"Active\"=1 AND \"GCRecord\" IS NULL", row["TruckNumber"]);
            }
            if ((table != null) && (table.Rows.Count > 0))
            {
                return table.Rows[0];
            }
            return null;
        }
        /// <summary>
        /// Loads the access card whose Oid is in the row's AccessCard column, or returns null.
        /// </summary>
        private static DataRow GetAccessCard(UniConnection connection, DataRow row)
        {
            DataTable table = null;
            if (!row.IsNull("AccessCard"))
            {
                table = Repository.GetRecords(connection, "SELECT * FROM \"AccessCard\" WHERE \"Oid\"=@Oid", row["AccessCard"]);
            }
            if ((table != null) && (table.Rows.Count > 0))
            {
                return table.Rows[0];
            }
            return null;
        }
        /// <summary>
        /// Creates a detached row for the table and fills it from the answers. OptimisticLockField
        /// and GCRecord stay null so BuildSQL leaves them out. Before the answer is applied,
        /// Boolean columns start false, Active starts true and Oid gets a new Guid string; a
        /// matching answer then overrides these defaults.
        /// </summary>
        private static DataRow PopulateValues(DataTable data, Database.UnattendedSequence Sequence)
        {
            Trace.WriteLine("Populating values");
            DataRow row = data.NewRow();
            for (int n = 0; n < data.Columns.Count; n++)
            {
                DataColumn column = data.Columns[n];
                try
                {
                    if (column.ColumnName == "OptimisticLockField")
                        continue;
                    if (column.ColumnName == "GCRecord")
                        continue;
                    if (column.DataType == typeof(Boolean))
                    {
                        row[column] = false;
                    }
                    if (column.ColumnName == "Active")
                    {
                        row[column] = true;
                    }
                    if (column.ColumnName == "Oid")
                    {
                        row[column] = Guid.NewGuid().ToString();
                    }
                    object value = GetParameterValue(column.ColumnName, Sequence);
                    // Guid, string and DateTime columns take the answer as it is; other types go
                    // through Convert.ChangeType, e.g. Entry "12.5" on a Double field becomes the
                    // double 12.5 and then 12.5m in a decimal column. A failed conversion is
                    // traced and the column keeps its default.
                    if (value != DBNull.Value)
                    {
                        try
                        {
                            if ((column.DataType == typeof(Guid)) ||
                                (column.DataType == typeof(string)) ||
                                (column.DataType == typeof(DateTime)))
                            {
                                row[column] = value;
                            }
                            else
                            {
                                row[column] = Convert.ChangeType(value, column.DataType);
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(string.Format("column {0} error: {1}", column.ColumnName, ex.Message));
                        }
                    }
                }
                catch (Exception ex)
                {
                    string msg = string.Format("Error populating {0}: {1}", column.ColumnName, ex.Message);
                    Trace.WriteLine(msg);
                    throw new Exception(msg);
                }
            }
            return row;
        }
        /// <summary>
        /// Copies one column only when the destination is still null and the source has a value, so
        /// whatever was filled first wins; callers therefore call it in priority order, after the
        /// answers: inbound entry, access card, truck. A column missing from either row makes the
        /// indexer throw, which is traced and ignored.
        /// </summary>
        private static void CopyColumn(string name, DataRow source, DataRow destination)
        {
            try
            {
                if (destination.IsNull(name) && !source.IsNull(name))
                {
                    destination[name] = source[name];
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Creates an inbound entry for the SolleNia schema from the answers, merged with data from
        /// the access card and truck, then writes it and stores it in Sequence.Record.
        /// </summary>
        private static Boolean InsertInbound(UniConnection connection, Database.UnattendedSequence Sequence)
        {
            // get the schema
            String SQL = string.Format("SELECT * FROM \"{0}\" WHERE \"Oid\" IS NULL", Sequence.Table.TableName);
            // The WHERE clause matches no row, so the result carries only the table's columns; no
            // columns means the table could not be read.
            DataTable dataTable = GetRecords(connection, SQL);
            if ((dataTable == null) || (dataTable.Columns.Count < 1))
            {
                throw new Exception("Dynamic SQL builder failed.");
            }
            DataRow row = PopulateValues(dataTable, Sequence);
            // Date and time default to now when not answered; DateIn keeps only the date part.
            if (row.IsNull("DateIn")) row["DateIn"] = DateTime.Now.Date;
            if (row.IsNull("InTime")) row["InTime"] = DateTime.Now;
            // A truck can hold only one open inbound entry; a match on the reference, card, truck
            // or number rejects the new one.
            DataRow inbound = GetInbound(connection, row);
            if (inbound != null)
            {
                throw new Exception("Truck is already in the inbound truck list.");
            }
            // Card data fills only fields still empty, so values answered in the sequence win over
            // the card.
            DataRow accessCard = GetAccessCard(connection, row);
            if (accessCard != null)
            {
                CopyColumn("Truck", accessCard, row);
                CopyColumn("TruckNumber", accessCard, row);
                CopyColumn("Customer", accessCard, row);
                CopyColumn("Driver", accessCard, row);
                CopyColumn("Product", accessCard, row);
                CopyColumn("Vendor", accessCard, row);
                CopyColumn("LoadPoint", accessCard, row);
                CopyColumn("SalesOrder", accessCard, row);
                CopyColumn("PurchaseOrder", accessCard, row);
                CopyColumn("Hauler", accessCard, row);
            }
            DataRow truck = GetTruck(connection, row);
            if (truck != null)
            {
                // The truck's Oid becomes the reference when none was given, e.g. when the truck
                // was found by its number.
                if (row.IsNull("Truck")) row["Truck"] = truck["Oid"];
                CopyColumn("TruckNumber", truck, row);
                CopyColumn("Customer", truck, row);
                CopyColumn("Hauler", truck, row);
            }
            // ScaleIn comes from the scale whose ScaleId equals the ScaleId answer, or from the
            // first scale with no GCRecord when there is no answer; the DBNull passed to that
            // second query is ignored because it has no parameters. ScaleIn stays null when no
            // scale is found.
            if (row.IsNull("ScaleIn"))
            {
                object value = GetParameterValue("ScaleId", Sequence);
                DataRow scale = null;
                if (value != DBNull.Value)
                {
                    scale = GetRecord(connection, "SELECT * FROM \"Scale\" WHERE \"ScaleId\"=@ScaleId AND \"GCRecord\" IS NULL", value);
                }
                else
                {
                    scale = GetRecord(connection, "SELECT TOP 1 * FROM \"Scale\" WHERE \"GCRecord\" IS NULL", value);
                }
                if (scale != null)
                {
                    row["ScaleIn"] = scale["Oid"];
                }
            }
            // A ticket number is assigned here only when none was answered and the database's
            // GenerateTicket setting is TicketNumber.Ticket.
            if (row.IsNull("TicketNumber"))
            {
                if ((Sequence.Table != null) &&
                    (Sequence.Table.Database != null) &&
                    (Sequence.Table.Database.GenerateTicket == Database.Database.TicketNumber.Ticket))
                {
                    row["TicketNumber"] = GetNextTicketNumber(connection);
                }
            }
            // The row is attached to its table, then inserted with only its non-null columns.
            dataTable.Rows.Add(row);
            WriteRecord(connection, row);
            Sequence.Record = row;
            return true;
        }
        /// <summary>
        /// Registers a truck for the SolleNia schema from the answers. TruckNumber and Tare must be
        /// answered; KeyedTare, TareDate and LegalGross get defaults when not.
        /// </summary>
        private static Boolean InsertTruck(UniConnection connection, Database.UnattendedSequence Sequence)
        {
            // get the schema
            String SQL = string.Format("SELECT * FROM \"{0}\" WHERE \"Oid\" IS NULL", Sequence.Table.TableName);
            DataTable dataTable = GetRecords(connection, SQL);
            if ((dataTable == null) || (dataTable.Columns.Count < 1))
            {
                throw new Exception("Dynamic SQL builder failed.");
            }
            DataRow row = PopulateValues(dataTable, Sequence);
            if (row.IsNull("TruckNumber"))
            {
                throw new Exception("Truck Number is required.");
            }
            if (row.IsNull("Tare"))
            {
                throw new Exception("Tare is required.");
            }
            if (row.IsNull("KeyedTare")) row["KeyedTare"] = false;
            if (row.IsNull("TareDate")) row["TareDate"] = DateTime.Now;
            if (row.IsNull("LegalGross")) row["LegalGross"] = 0;
            dataTable.Rows.Add(row);
            WriteRecord(connection, row);
            Sequence.Record = row;
            // When an AccessCard answer exists, that card is linked to the new truck; the values
            // bind positionally to @Truck (the new Oid), @TruckNumber and @AccessCard.
            object accessCard = GetParameterValue("AccessCard", Sequence);
            if (accessCard != DBNull.Value)
            {
                SQL = "UPDATE \"AccessCard\" SET \"Truck\"=@Truck, \"TruckNumber\"=@TruckNumber WHERE \"Oid\"=@AccessCard";
                ExecSQL(connection, SQL, row["Oid"], row["TruckNumber"], accessCard);
            }
            return true;
        }
        /// <summary>
        /// Computes a ticket row with the same rules as the ticket insert but does not save it.
        /// Returns null when the sequence, table or database is missing; failures are logged as
        /// error events and rethrown.
        /// </summary>
        public static DataRow GenerateTicket(Database.UnattendedSequence Sequence)
        {
            try
            {
                if (Sequence == null)
                {
                    Trace.WriteLine("Empty sequence");
                    return null;
                }
                if (Sequence.Table == null)
                {
                    Trace.WriteLine("Empty table");
                    return null;
                }
                if (Sequence.Table.Database == null)
                {
                    Trace.WriteLine("Empty database");
                    return null;
                }
                using (UniConnection connection = GetConnection(Sequence.Table.Database))
                {
                    connection.Open();
                    return CreateTicket(connection, Sequence);
                }
            }
            catch (Exception ex)
            {
                LogEvent(Database.ScaleEvent.EventSeverity.Error, ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Builds the ticket row: answers first, then gaps filled from the open inbound entry,
        /// access card and truck, then weights, quantity, charges, tax and scales computed from the
        /// related product, sales order, customer, hauling rate and tax code. A column already set
        /// by an answer is never overwritten by a computed value. The row is attached to the schema
        /// table but not written.
        /// </summary>
        private static DataRow CreateTicket(UniConnection connection, Database.UnattendedSequence Sequence)
        {
            // get the schema
            double WeightIn = 0;
            double WeightOut = 0;
            double Gross = 0;
            double Tare = 0;
            bool Keyed = false;
            bool StoredTare = false;
            double ExtraTare = 0;
            double Net = 0;
            double Tons = 0;
            double Qty = 0;
            decimal UnitPrice = 0;
            decimal MinCharge = 0;
            decimal Amount = 0;
            decimal DelivFee = 0;
            decimal SubTotal = 0;
            decimal TaxAmt = 0;
            decimal Total = 0;
            // Direction 2 is the starting value; a product's DefaultDirection or the inbound
            // weights change it to 0 or 1 below.
            int detectedDirection = 2;
            String SQL = string.Format("SELECT * FROM \"{0}\" WHERE \"Oid\" IS NULL", Sequence.Table.TableName);
            DataTable dataTable = GetRecords(connection, SQL);
            if ((dataTable == null) || (dataTable.Columns.Count < 1))
            {
                throw new Exception("Dynamic SQL builder failed.");
            }
            DataRow row = PopulateValues(dataTable, Sequence);
            if (row.IsNull("TicketDate")) row["TicketDate"] = DateTime.Now.Date;
            if (row.IsNull("TicketTime")) row["TicketTime"] = DateTime.Now;
            // An open inbound entry supplies the first weighing (weight, date, time, scale), the
            // ticket number and Reserved1 to Reserved26 for anything not answered.
            DataRow inbound = GetInbound(connection, row);
            if (inbound != null)
            {
                CopyColumn("AccessCard", inbound, row);
                CopyColumn("Truck", inbound, row);
                CopyColumn("TruckNumber", inbound, row);
                CopyColumn("Customer", inbound, row);
                CopyColumn("Driver", inbound, row);
                CopyColumn("Product", inbound, row);
                CopyColumn("Vendor", inbound, row);
                CopyColumn("LoadPoint", inbound, row);
                CopyColumn("SalesOrder", inbound, row);
                CopyColumn("PurchaseOrder", inbound, row);
                CopyColumn("Hauler", inbound, row);
                CopyColumn("WeightIn", inbound, row);
                CopyColumn("DateIn", inbound, row);
                CopyColumn("InTime", inbound, row);
                CopyColumn("ScaleIn", inbound, row);
                CopyColumn("Payment", inbound, row);
                CopyColumn("CustomerLocation", inbound, row);
                CopyColumn("TicketNumber", inbound, row);

                // Links the ticket to its inbound entry; InsertTicket later uses this link to
                // close the entry.
                if (row.IsNull("Inbound")) row["Inbound"] = inbound["Oid"];
                for (int i = 1; i <= 26; i++)
                {
                    CopyColumn(string.Format("Reserved{0}", i), inbound, row);
                }
            }
            DataRow accessCard = GetAccessCard(connection, row);
            if (accessCard != null)
            {
                CopyColumn("Truck", accessCard, row);
                CopyColumn("TruckNumber", accessCard, row);
                CopyColumn("Customer", accessCard, row);
                CopyColumn("Driver", accessCard, row);
                CopyColumn("Product", accessCard, row);
                CopyColumn("Vendor", accessCard, row);
                CopyColumn("LoadPoint", accessCard, row);
                CopyColumn("SalesOrder", accessCard, row);
                CopyColumn("PurchaseOrder", accessCard, row);
                CopyColumn("Hauler", accessCard, row);
            }
            DataRow truck = GetTruck(connection, row);
            if (truck != null)
            {
                if (row.IsNull("Truck")) row["Truck"] = truck["Oid"];
                CopyColumn("TruckNumber", truck, row);
                CopyColumn("Customer", truck, row);
                CopyColumn("Hauler", truck, row);
                // Stored tare from the truck is used only when there is no inbound entry and no
                // tare answer, and a truck with a null KeyedTare counts as keyed. With a tare
                // answer, that answer is the tare.
                if (inbound == null)
                {
                    if (row.IsNull("Tare"))
                    {
                        StoredTare = true;
                        if (!truck.IsNull("Tare")) Tare = Convert.ToDouble(truck["Tare"]);
                        if (truck.IsNull("KeyedTare")) Keyed = true;
                        else Keyed = Convert.ToBoolean(truck["KeyedTare"]);
                    }
                    else Tare = Convert.ToDouble(row["Tare"]);
                }
            }
            // A rail car's tare is added to any truck tare, e.g. truck 20000 plus car 60000 gives
            // 80000; its keyed flag is ORed in, and a null KeyedTare on the car sets keyed.
            // RailCarOwner is overwritten with the car's Oid and RailCar with its number.
            DataRow railCar = GetRailCar(connection, row);
            if (railCar != null)
            {
                row["RailCarOwner"] = railCar["Oid"];
                if (!railCar.IsNull("RailCarNumber")) row["RailCar"] = railCar["RailCarNumber"];
                if (inbound == null)
                {
                    if (row.IsNull("Tare"))
                    {
                        StoredTare = true;
                        if (!railCar.IsNull("Tare")) Tare += Convert.ToDouble(railCar["Tare"]);
                        if (railCar.IsNull("KeyedTare")) Keyed = true;
                        else Keyed |= Convert.ToBoolean(railCar["KeyedTare"]);
                    }
                }
            }
            // A container's tare becomes extra tare, subtracted on top of the tare; an ExtraTare
            // answer replaces it below.
            DataRow container = GetContainer(connection, row);
            if (container != null)
            {
                if (!container.IsNull("Tare"))
                {
                    ExtraTare = Convert.ToDouble(container["Tare"]);
                }
            }
            // Tax applies to the material amount unless the product has an IsTaxable column
            // holding false.
            bool ApplyTax = true;
            // With a null Product the value binds as DBNull, nothing matches and the unit price
            // stays 0.
            DataRow product = GetRecord(connection, "SELECT * FROM \"Product\" WHERE \"Oid\"=@Oid", row["Product"]);
            if (product != null)
            {
                // The product's unit of measure overwrites any Units value; a sales order item can
                // override it next.
                if (!product.IsNull("UnitOfMeasure")) row["Units"] = product["UnitOfMeasure"];
                if (!product.IsNull("UnitPrice")) UnitPrice = Convert.ToDecimal(product["UnitPrice"]);
                if (!product.IsNull("MinimumCharge")) MinCharge = Convert.ToDecimal(product["MinimumCharge"]);
                try
                {
                    if ((product.Table.Columns.IndexOf("IsTaxable") >= 0) && (!product.IsNull("IsTaxable")))
                    {
                        ApplyTax = Convert.ToBoolean(product["IsTaxable"]);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
                try
                {
                    // DefaultDirection is stored one higher than the direction code: 1 gives 0, 2
                    // gives 1, and 0 or less keeps 2. Unreadable values are traced and ignored.
                    if ((product.Table.Columns.IndexOf("DefaultDirection") >= 0) && (!product.IsNull("DefaultDirection")))
                    {
                        short v = Convert.ToInt16(product["DefaultDirection"]);
                        if (v > 0)
                        {
                            detectedDirection = v - 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }
            DataRow salesOrder = GetRecord(connection, "SELECT * FROM \"SalesOrder\" WHERE \"Oid\"=@Oid", row["SalesOrder"]);
            if (salesOrder != null)
            {
                Trace.WriteLine("*** SALES ORDER ***");
                CopyColumn("TaxCode", salesOrder, row);
            }
            // Unit price precedence, from lowest to highest: product, sales order item, customer
            // inventory, each later match replacing the earlier price.
            DataRow salesOrderItem = GetRecord(connection, "SELECT * FROM \"SalesOrderItem\" WHERE \"SalesOrder\"=@SalesOrder AND \"Product\"=@Product", row["SalesOrder"], row["Product"]);
            if (salesOrderItem != null)
            {
                if (!salesOrderItem.IsNull("Units")) row["Units"] = salesOrderItem["Units"];
                if (!salesOrderItem.IsNull("UnitPrice")) UnitPrice = Convert.ToDecimal(salesOrderItem["UnitPrice"]);
            }
            // Customer data fills only empty columns, so a TaxCode already copied from the sales
            // order takes priority.
            DataRow customer = GetRecord(connection, "SELECT * FROM \"Customer\" WHERE \"Oid\"=@Oid", row["Customer"]);
            if (customer != null)
            {
                Trace.WriteLine("*** CUSTOMER ***");
                CopyColumn("HaulingRate", customer, row);
                CopyColumn("Header", customer, row);
                CopyColumn("TaxCode", customer, row);
                CopyColumn("Terms", customer, row);
                CopyColumn("PrintFormat", customer, row);
            }
            DataRow customerInventory = GetRecord(connection, "SELECT * FROM \"CustomerInventory\" WHERE \"Active\"=1 AND \"Customer\"=@Customer AND \"Product\"=@Product", row["Customer"], row["Product"]);
            if (customerInventory != null)
            {
                if (!customerInventory.IsNull("UnitPrice")) UnitPrice = Convert.ToDecimal(customerInventory["UnitPrice"]);
            }
            // WeightIn comes from the answer or else from the row, where the inbound entry may
            // have supplied the first weight. WeightOut and ExtraTare come only from answers;
            // without one they stay 0 or the container tare.
            object value = GetParameterValue("WeightIn", Sequence);
            if (value == DBNull.Value)
            {
                if (!row.IsNull("WeightIn")) WeightIn = Convert.ToDouble(row["WeightIn"]);
            }
            else
            {
                WeightIn = Convert.ToDouble(value);
            }

            value = GetParameterValue("WeightOut", Sequence);
            if (value != DBNull.Value)
            {
                WeightOut = Convert.ToDouble(value);
            }
            value = GetParameterValue("ExtraTare", Sequence);
            if (value != DBNull.Value)
            {
                ExtraTare = Convert.ToDouble(value);
            }
            if ((WeightIn < 0) || (WeightOut < 0))
            {
                throw new Exception("Weight cannot be negative");
            }
            // Without an inbound entry the larger weight is gross, and the smaller becomes tare
            // only when no stored tare was found, e.g. 20000 in and 60000 out with no stored tare
            // give gross 60000 and tare 20000.
            if (inbound == null)
            {
                if (WeightOut > WeightIn)
                {
                    Gross = WeightOut;
                    if ((Tare == 0) && (WeightIn > 0))
                    {
                        Tare = WeightIn;
                    }
                }
                else
                {
                    Gross = WeightIn;
                    if ((Tare == 0) && (WeightOut > 0))
                    {
                        Tare = WeightOut;
                    }
                }
            }
            else
            {
                // With an inbound entry both weights are known, so gross and tare come straight
                // from them and direction follows which is larger: 1 when WeightOut is larger,
                // otherwise 0, replacing the product default.
                if (WeightOut > WeightIn)
                {
                    Gross = WeightOut;
                    Tare = WeightIn;
                    detectedDirection = 1;
                }
                else
                {
                    Gross = WeightIn;
                    Tare = WeightOut;
                    detectedDirection = 0;
                }
            }
            // Net is kept positive; e.g. gross 60000, tare 20000 and extra tare 500 give 39500,
            // and Tons is 39500 / 2000 = 19.75, rounded to two places.
            Net = Math.Abs(Gross - Tare - ExtraTare);
            Tons = Math.Round(Net / 2000, 2);
            // Quantity is net divided by the unit's Tonnage, 2000 when that is null; e.g. net
            // 39500 with Tonnage 1 gives 39500. A Tonnage of 0 or less, or no Units at all, falls
            // back to tons; a Units value with no matching unit row leaves quantity 0.
            if (!row.IsNull("Units"))
            {
                DataRow unit = GetRecord(connection, "SELECT * FROM \"UnitOfMeasure\" WHERE \"Oid\"=@Units", row["Units"]);
                if (unit != null)
                {
                    double Tonnage = 2000;
                    if (!unit.IsNull("Tonnage"))
                    {
                        Tonnage = Convert.ToDouble(unit["Tonnage"]);
                    }
                    if (Tonnage > 0)
                    {
                        Qty = Math.Round(Net / Tonnage, 2);
                    }
                    else
                    {
                        Qty = Tons;
                    }
                }
            }
            else
            {
                Qty = Tons;
            }
            // Computed weights enter the row only where no answer set them; a computed gross comes
            // with KeyedGross false, and a computed tare with the KeyedTare and StoredTare flags
            // found above.
            if (row.IsNull("Gross"))
            {
                row["Gross"] = Gross;
                row["KeyedGross"] = false;
            }
            if (row.IsNull("Tare"))
            {
                row["Tare"] = Tare;
                row["KeyedTare"] = Keyed;
                row["StoredTare"] = StoredTare;
            }
            if (row.IsNull("ExtraTare"))
            {
                row["ExtraTare"] = ExtraTare;
            }
            if (row.IsNull("Net"))
            {
                row["Net"] = Net;
            }
            if (row.IsNull("Tons"))
            {
                row["Tons"] = Tons;
            }
            if (row.IsNull("Direction"))
            {
                row["Direction"] = detectedDirection;
            }
            // An answered Quantity stays in the row and, rounded to two places, replaces the
            // computed one for pricing.
            if (row.IsNull("Quantity"))
            {
                row["Quantity"] = Qty;
            }
            else
            {
                Qty = Math.Round(Convert.ToDouble(row["Quantity"]), 2);
            }
            // Amount is quantity times unit price, with the product minimum as a floor and no
            // rounding here, e.g. 20 units at 12.50 give 250.00, and a minimum of 300 would raise
            // it to 300.
            Amount = (decimal)Qty * UnitPrice;
            if (Amount < MinCharge) Amount = MinCharge;
            // Delivery is quantity times the hauling rate, rounded half away from zero to cents,
            // with the rate's own minimum as a floor; without a hauling rate it stays 0.
            DataRow haulingRate = GetRecord(connection, "SELECT * FROM \"HaulingRate\" WHERE \"Oid\"=@Oid", row["HaulingRate"]);
            if (haulingRate != null)
            {
                decimal haulRate = 0;
                decimal haulMinCharge = 0;
                if (!haulingRate.IsNull("HaulRate")) haulRate = Convert.ToDecimal(haulingRate["HaulRate"]);
                if (!haulingRate.IsNull("MinimumCharge")) haulMinCharge = Convert.ToDecimal(haulingRate["MinimumCharge"]);
                DelivFee = Math.Round((decimal)Qty * haulRate, 2, MidpointRounding.AwayFromZero);
                if (DelivFee < haulMinCharge) DelivFee = haulMinCharge;
            }
            SubTotal = Math.Round(Amount + DelivFee, 2, MidpointRounding.AwayFromZero);
            // The tax base is the amount when the product is taxable, plus the delivery fee unless
            // the tax code's TaxDelivery is false; TaxRate is a percentage. E.g. amount 250,
            // delivery 40 and rate 7 give base 290, tax 20.30 and total 310.30. No tax code means
            // no tax.
            DataRow taxCode = GetRecord(connection, "SELECT * FROM \"SalesTaxes\" WHERE \"Oid\"=@Oid", row["TaxCode"]);
            if (taxCode != null)
            {
                bool TaxDeliveryFee = true;
                if (!taxCode.IsNull("TaxDelivery")) TaxDeliveryFee = Convert.ToBoolean(taxCode["TaxDelivery"]);
                decimal TaxTotal = 0;
                if (ApplyTax) TaxTotal = Amount;
                if (TaxDeliveryFee) TaxTotal += DelivFee;
                if (!taxCode.IsNull("TaxRate"))
                {
                    decimal taxRate = Convert.ToDecimal(taxCode["TaxRate"]) / 100;
                    TaxAmt = Math.Round(TaxTotal * taxRate, 2, MidpointRounding.AwayFromZero);
                }
            }
            Total = Math.Round(SubTotal + TaxAmt, 2, MidpointRounding.AwayFromZero);
            if (row.IsNull("UnitPrice"))
            {
                row["UnitPrice"] = UnitPrice;
            }
            if (row.IsNull("Amount"))
            {
                row["Amount"] = Amount;
            }
            // Amount1 is filled only in tables that have that column.
            if ((dataTable.Columns.IndexOf("Amount1") >= 0) && (row.IsNull("Amount1")))
            {
                row["Amount1"] = Amount;
            }
            if (row.IsNull("Delivery"))
            {
                row["Delivery"] = DelivFee;
            }
            if (row.IsNull("SubTotal"))
            {
                row["SubTotal"] = SubTotal;
            }
            if (row.IsNull("SalesTax"))
            {
                row["SalesTax"] = TaxAmt;
            }
            if (row.IsNull("Total"))
            {
                row["Total"] = Total;
            }
            // A new ticket starts with nothing paid, so the balance due equals the total.
            if (row.IsNull("AmountPaid"))
            {
                row["AmountPaid"] = 0;
            }
            if (row.IsNull("BalanceDue"))
            {
                row["BalanceDue"] = Total;
            }
            // ScaleOut follows the same scale choice that InsertInbound uses for ScaleIn.
            if (row.IsNull("ScaleOut"))
            {
                value = GetParameterValue("ScaleId", Sequence);
                DataRow scale = null;
                if (value != DBNull.Value)
                {
                    scale = GetRecord(connection, "SELECT * FROM \"Scale\" WHERE \"ScaleId\"=@ScaleId AND \"GCRecord\" IS NULL", value);
                }
                else
                {
                    scale = GetRecord(connection, "SELECT TOP 1 * FROM \"Scale\" WHERE \"GCRecord\" IS NULL", value);
                }
                if (scale != null)
                {
                    row["ScaleOut"] = scale["Oid"];
                }
            }
            dataTable.Rows.Add(row);
            return row;
        }
        /// <summary>
        /// Saves a SolleNia ticket and applies its side effects: ticket number, the insert, closing
        /// the inbound entry or updating the truck, inventory changes and card captures. Returns
        /// false only when no row was built.
        /// </summary>
        private static Boolean InsertTicket(UniConnection connection, Database.UnattendedSequence Sequence)
        {
            DataRow row = CreateTicket(connection, Sequence);
            if (row != null)
            {
                long ticketNumber = 0;
                if (!row.IsNull("TicketNumber"))
                {
                    ticketNumber = Convert.ToInt64(row["TicketNumber"]);
                }
                // A null or zero ticket number is replaced by the next sequencer value.
                // GetNextTicketNumber closes the connection, and WriteRecord reopens it.
                if (ticketNumber == 0)
                {
                    row["TicketNumber"] = GetNextTicketNumber(connection);
                }
                // Sequence.Record is set before the insert, so it holds the row even if the write
                // throws.
                Sequence.Record = row;
                WriteRecord(connection, row);
                // Setting GCRecord to 0 removes the inbound entry from GetInbound's card, truck
                // and number lookups, which require GCRecord to be null.
                if (!row.IsNull("Inbound"))
                {
                    ExecSQL(connection, "UPDATE \"Inbound\" SET \"GCRecord\"=0 WHERE \"Oid\"=@Oid", row["Inbound"]);
                }
                // With no inbound entry the ticket's tare is saved on the truck and the truck
                // records this ticket as its last; the values bind positionally to @Tare, @Keyed,
                // @Oid and then @LastTicket, @Oid.
                if ((row.IsNull("Inbound")) && (!row.IsNull("Truck")))
                {
                    if (!row.IsNull("Tare"))
                    {
                        ExecSQL(connection, "UPDATE \"Truck\" SET \"Tare\"=@Tare,\"KeyedTare\"=@Keyed WHERE \"Oid\"=@Oid", row["Tare"], row["KeyedTare"], row["Truck"]);

                    }
                    ExecSQL(connection, "UPDATE \"Truck\" SET \"LastTicket\"=@LastTicket WHERE \"Oid\"=@Oid", row["Oid"], row["Truck"]);
                }

                // Direction 0 adds the quantity to product and load point inventory; any other
                // direction, including the default 2, subtracts it.
                int direction = 0;
                if (!row.IsNull("Direction")) direction = Convert.ToInt32(row["Direction"]);
                if (!row.IsNull("Product"))
                {
                    if (direction == 0)
                    {
                        ExecSQL(connection, "UPDATE \"Product\" SET \"Inventory\"=\"Inventory\"+@Quantity WHERE \"Oid\"=@Oid", row["Quantity"], row["Product"]);
                    }
                    else
                    {
                        ExecSQL(connection, "UPDATE \"Product\" SET \"Inventory\"=\"Inventory\"-@Quantity WHERE \"Oid\"=@Oid", row["Quantity"], row["Product"]);
                    }
                }

                if (!row.IsNull("LoadPoint"))
                {
                    if (direction == 0)
                    {
                        ExecSQL(connection, "UPDATE \"LoadPoint\" SET \"Inventory\"=\"Inventory\"+@Quantity WHERE \"Oid\"=@Oid", row["Quantity"], row["LoadPoint"]);
                    }
                    else
                    {
                        ExecSQL(connection, "UPDATE \"LoadPoint\" SET \"Inventory\"=\"Inventory\"-@Quantity WHERE \"Oid\"=@Oid", row["Quantity"], row["LoadPoint"]);
                    }
                }

                // Capture errors are logged inside CapturePayments and do not undo the saved
                // ticket.
                CapturePayments(connection, row);

                return true;
            }
            return false;
        }
        /// <summary>
        /// Captures preauthorised card payments for a ticket at its Total. The ticket needs Payment
        /// and Header; Payment and Oid are cast to Guid, so those columns must hold Guid values,
        /// otherwise the cast throws and is logged. Each CreditCard row marked IsPreauth for the
        /// payment and holding a TransactionId is captured: success sets Status 2 with the
        /// processor's code and description, failure Status 5 with its error message, and both
        /// clear IsPreauth and store the amount. Exceptions are logged as error events and not
        /// rethrown.
        /// </summary>
        private static void CapturePayments(UniConnection connection, DataRow Ticket)
        {
            try
            {
                if (Ticket.IsNull("Payment"))
                {
                    return;
                }
                if (Ticket.IsNull("Header"))
                {
                    return;
                }
                Guid pid = (Guid)Ticket["Payment"];
                Guid inbound = (Guid)Ticket["Oid"];
                DataTable table = GetRecords(connection, "SELECT * FROM [CreditCard] WHERE [IsPreauth]=1 AND [Payment]=@Payment", pid);
                if ((table == null) || (table.Rows.Count < 1))
                {
                    return;
                }
                // The processor is configured once for the ticket's Header company before any
                // capture; the same credentials serve every card row.
                ConfigureProcessor(connection, Ticket["Header"].ToString());
                foreach (DataRow row in table.Rows)
                {
                    if (!Ticket.IsNull("Total"))
                    {
                        if (!row.IsNull("TransactionId"))
                        {
                            decimal amount = Convert.ToDecimal(Ticket["Total"]);
                            string id = row["TransactionId"].ToString();
                            if (processor.Capture(amount, id))
                            {
                                string message = string.Format("{0}: {1}", processor.MessageCode, processor.Description);
                                ExecSQL(connection, "UPDATE [CreditCard] SET [IsPreauth]=0,[Status]=2,[Amount]=@Amount,[Message]=@Message WHERE [Oid]=@Oid", amount, message, row["Oid"]);
                            }
                            else
                            {
                                ExecSQL(connection, "UPDATE [CreditCard] SET [IsPreauth]=0,[Status]=5,[Amount]=@Amount,[Message]=@Message WHERE [Oid]=@Oid", amount, processor.ErrorMessage, row["Oid"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogEvent(Database.ScaleEvent.EventSeverity.Error, ex.ToString());
            }
        }
        /// <summary>
        /// Loads the first credential row for the company that has no GCRecord. UserName, Password
        /// and Sandbox must all be set, otherwise the processor is left unchanged; Sandbox 1
        /// selects the sandbox environment and any other value production. Errors are logged, not
        /// thrown.
        /// </summary>
        private static void ConfigureProcessor(UniConnection connection, string company)
        {
            try
            {
                DataTable table = GetRecords(connection, "SELECT * FROM [PaymentAuthorizationCredentials] WHERE [GCRecord] IS NULL AND [Company]=@Company", company);
                if ((table == null) || (table.Rows.Count < 1))
                {
                    return;
                }
                DataRow row = table.Rows[0];
                if (row.IsNull("UserName"))
                {
                    return;
                }
                if (row.IsNull("Password"))
                {
                    return;
                }
                if (row.IsNull("Sandbox"))
                {
                    return;
                }
                processor.ApiLoginID = row["UserName"].ToString();
                processor.ApiTransactionKey = row["Password"].ToString();
                if (Convert.ToInt32(row["Sandbox"]) == 1)
                {
                    processor.Environment = AuthorizeNet.Environment.SANDBOX;
                }
                else
                {
                    processor.Environment = AuthorizeNet.Environment.PRODUCTION;
                }
            }
            catch (Exception ex)
            {
                LogEvent(Database.ScaleEvent.EventSeverity.Error, ex.ToString());
            }
        }
        /// <summary>
        /// Runs the table's configured Update with parameters bound by name from the answers, on
        /// the caller's open connection. With no Update statement there is nothing to run and it
        /// reports success.
        /// </summary>
        private static Boolean UpdateRecord(UniConnection connection, Database.UnattendedSequence Sequence, Database.Database.DbSchema Schema)
        {
            using (UniCommand cmd = new UniCommand())
            {
                cmd.Connection = connection;
                cmd.ParameterCheck = true;
                cmd.CommandText = Sequence.Table.Update;
                if (String.IsNullOrEmpty(cmd.CommandText))
                {
                    return true;
                }
                Trace.Write(cmd.CommandText);
                for (int i = 0; i < cmd.Parameters.Count; i++)
                {
                    cmd.Parameters[i].Value = GetParameterValue(cmd.Parameters[i].ParameterName, Sequence);
                    Trace.WriteLine(string.Format("{0}='{1}'",
                    cmd.Parameters[i].ParameterName,
                    cmd.Parameters[i].Value.ToString()));
                }
                cmd.ExecuteNonQuery();
                return true;
            }
        }
        /// <summary>
        /// Traces every message, then sends errors to EventLogger.LogError and all other severities
        /// to LogInfo.
        /// </summary>
        private static void LogEvent(Database.ScaleEvent.EventSeverity Severity, String Message)
        {
            Trace.WriteLine(Message);
            if (Severity == Database.ScaleEvent.EventSeverity.Error)
            {
                EventLogger.LogError(Message);
            }
            else
            {
                EventLogger.LogInfo(Message);
            }
        }
        /// <summary>
        /// Saves a sequence's answers to its table: an existing record, meaning exactly one key
        /// match, is updated; otherwise one is inserted. A missing sequence, table or database
        /// counts as success with nothing saved. Exceptions are logged as error events and
        /// rethrown.
        /// </summary>
        public static Boolean SaveRecord(Database.UnattendedSequence Sequence)
        {
            try
            {
                if (Sequence == null)
                {
                    Trace.WriteLine("Empty sequence");
                    return true;
                }
                if (Sequence.Table == null)
                {
                    Trace.WriteLine("Empty table");
                    return true;
                }
                if (Sequence.Table.Database == null)
                {
                    Trace.WriteLine("Empty database");
                    return true;
                }
                using (UniConnection connection = GetConnection(Sequence.Table.Database))
                {
                    // RecordExists and UpdateRecord do not open the connection themselves, so it
                    // must be open before they run.
                    connection.Open();
                    if (RecordExists(connection, Sequence))
                    {
                        return UpdateRecord(connection, Sequence, Sequence.Table.Database.Schema);
                    }
                    else
                    {
                        return InsertRecord(connection, Sequence, Sequence.Table.Database.Schema);
                    }
                }
            }
            catch (Exception ex)
            {
                LogEvent(Database.ScaleEvent.EventSeverity.Error, ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Fills a lookup step's Entry from a table: the row whose LookupKey equals the answer to
        /// the field named by LookupDisplayField supplies LookupValueField. More than one match
        /// throws; no match falls back to DefaultValue, and returns false when there is none.
        /// </summary>
        public static Boolean DoLookup(Database.SequenceStep Step)
        {
            if ((Step == null) ||
                (Step.LookupTable == null) ||
                (String.IsNullOrEmpty(Step.LookupKey)) ||
                (String.IsNullOrEmpty(Step.LookupValueField)))
            {
                return false;
            }
            Trace.WriteLine(string.Format("Sequence '{0}' Lookup Step {1} Table '{2}' Key '{3}' Value '{4}' Return '{5}' Entry {6}",
                        Step.Sequence.Name, Step.StepNumber, Step.LookupTable.TableName, Step.LookupKey, Step.LookupDisplayField, Step.LookupValueField, Step.Entry));
            using (UniConnection connection = GetConnection(Step.LookupTable.Database))
            {
                connection.Open();
                using (UniCommand cmd = new UniCommand())
                {
                    cmd.Connection = connection;
                    cmd.ParameterCheck = true;
                    // E.g. value field "Name", table "Driver", key "Badge" and filter "Active=1"
                    // give SELECT "Name","Badge" FROM "Driver" WHERE "Badge"=@Value AND Active=1;
                    // the key is selected as well so its value can be tested on the result row.
                    string SQL = string.Format("SELECT \"{0}\",\"{2}\" FROM \"{1}\" WHERE \"{2}\"=@Value", Step.LookupValueField, Step.LookupTable.TableName, Step.LookupKey);
                    if (!String.IsNullOrEmpty(Step.LookupFilter))
                    {
                        SQL = string.Format("{0} AND {1}", SQL, Step.LookupFilter);
                    }
                    cmd.CommandText = SQL;
                    for (int i = 0; i < cmd.Parameters.Count; i++)
                    {
                        // @Value is fed from the answer named in LookupDisplayField, not from this
                        // step; any other @name in the filter is bound from the answer of that
                        // name.
                        if (cmd.Parameters[i].ParameterName == "Value")
                        {
                            cmd.Parameters[i].Value = GetParameterValue(Step.LookupDisplayField, Step.Sequence);
                        }
                        else
                        {
                            cmd.Parameters[i].Value = GetParameterValue(cmd.Parameters[i].ParameterName, Step.Sequence);
                        }
                        Trace.WriteLine(string.Format("{0}='{1}'",
                        cmd.Parameters[i].ParameterName,
                        cmd.Parameters[i].Value.ToString()));
                    }
                    using (DataTable table = new DataTable())
                    {
                        using (UniDataAdapter da = new UniDataAdapter(cmd))
                        {
                            da.Fill(table);
                            da.FillSchema(table, SchemaType.Source);
                        }
                        // The lookup must be unambiguous: several rows throw, a single row with a
                        // non-null key sets Entry, and a null key returns false without changing
                        // Entry.
                        if ((table != null) && (table.Rows.Count > 1))
                        {
                            throw new Exception(string.Format("sequence {0} Step {1} more than one result for lookup", Step.Sequence.Name, Step.StepNumber));
                        }
                        if ((table != null) && (table.Rows.Count == 1))
                        {
                            DataRow row = table.Rows[0];
                            if (!row.IsNull(Step.LookupKey))
                            {
                                Step.Entry = row[Step.LookupValueField].ToString();
                                Trace.WriteLine("Value: " + Step.Entry);
                                return true;
                            }
                            Trace.WriteLine("Empty value");
                            return false;
                        }
                        else
                        {
                            Trace.WriteLine("Not found");
                            if (String.IsNullOrEmpty(Step.DefaultValue))
                            {
                                return false;
                            }
                            Step.Entry = Step.DefaultValue;
                            return true;
                        }
                    }
                }
            }
        }
        public static void GetParamValues(List<object> Parameters, Database.SequenceStep Step)
        {
            string search = Step.LookupFilter;
            while (search.IndexOf('@') > 0)
            {
                int n = search.IndexOf('@');
                search = search.Substring(n + 1, search.Length - n - 1);
                n = search.IndexOf(' ');
                string field;
                if (n < 0)
                {
                    field = search;
                }
                else
                {
                    field = search.Substring(0, n);
                }
                object value = GetParameterValue(field, Step.Sequence);
                Parameters.Add(value);
                if (n < 0)
                {
                    search = string.Empty;
                }
                else
                {
                    // n equals the name length here, so this keeps the text from the space onward.
                    search = search.Substring(n, search.Length - field.Length);
                }
            }
        }
        /// <summary>
        /// Checks an answer against a validation table. Only AlphaKeyboard and NumberKeyboard
        /// prompts are checked; other prompts pass, as do steps without a validation table or key.
        /// A null step, or a validation table without a database, fails. Exactly one matching row
        /// passes, none fails, and more than one throws.
        /// </summary>
        public static Boolean ValidateStep(Database.SequenceStep Step)
        {
            if (Step == null)
            {
                return false;
            }
            if ((Step.ValidationTable == null) || (string.IsNullOrEmpty(Step.ValidationKey)))
            {
                return true;
            }
            if (Step.ValidationTable.Database == null)
            {
                return false;
            }
            List<object> Parameters = new List<object>();
            // Entry goes first because @Value precedes the filter's parameters in the SQL and
            // values bind by position.
            Parameters.Add(Step.Entry);
            if ((Step.PromptType == Database.PromptType.AlphaKeyboard) || (Step.PromptType == Database.PromptType.NumberKeyboard))
            {
                string SQL = string.Format("SELECT * FROM \"{0}\" WHERE \"{1}\"=@Value", Step.ValidationTable.TableName, Step.ValidationKey);
                if (!String.IsNullOrEmpty(Step.LookupFilter))
                {
                    SQL = string.Format("{0} AND {1}", SQL, Step.LookupFilter);
                    GetParamValues(Parameters, Step);
                }
                using (UniConnection connection = GetConnection(Step.ValidationTable.Database))
                {
                    DataTable table = GetRecords(connection, SQL, Parameters.ToArray());
                    if ((table != null) && (table.Rows.Count > 1))
                    {
                        throw new Exception(string.Format("sequence {0} Step {1} more than one result matches validation", Step.Sequence.Name, Step.StepNumber));
                    }
                    return ((table != null) && (table.Rows.Count > 0));
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Runs the lookup table's Select, binding parameters by name from the answers, and returns
        /// the first column of the first row as text. No row, no column or a null value give "0"; a
        /// step without a lookup table or database gives an empty string.
        /// </summary>
        public static string GetScalarValue(Database.SequenceStep Step)
        {
            if ((Step == null) || (Step.LookupTable == null) || (Step.LookupTable.Database == null))
            {
                return string.Empty;
            }
            using (UniConnection connection = GetConnection(Step.LookupTable.Database))
            {
                Trace.WriteLine(Step.LookupTable.Select);
                connection.Open();
                using (UniCommand cmd = new UniCommand(Step.LookupTable.Select, connection))
                {
                    cmd.ParameterCheck = true;
                    using (DataTable table = new DataTable())
                    {
                        using (UniDataAdapter da = new UniDataAdapter(cmd))
                        {
                            foreach (UniParameter parameter in cmd.Parameters)
                            {
                                parameter.Value = GetParameterValue(parameter.ParameterName, Step.Sequence);
                            }
                            da.Fill(table);
                            da.FillSchema(table, SchemaType.Source);
                        }
                        if ((table.Rows.Count < 1) || (table.Columns.Count < 1))
                        {
                            return "0";
                        }
                        DataColumn column = table.Columns[0];
                        DataRow row = table.Rows[0];
                        if (row.IsNull(column))
                        {
                            return "0";
                        }
                        return row[column].ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Builds the DataSet named "Data" for a report: a Fields table of answers, the sequence's
        /// record found by its keys (Oid when none are configured), that record's values merged
        /// into Fields, and the TicketDocument rows linked to the record. When the table or
        /// database is missing only Fields is returned.
        /// </summary>
        public static DataSet GetReportData(Database.UnattendedSequence Sequence)
        {
            DataSet ds = new DataSet("Data");
            AddFields(Sequence, ds);
            if ((Sequence == null) ||
                (Sequence.Table == null) ||
                (Sequence.Table.Database == null) ||
                (String.IsNullOrEmpty(Sequence.Table.TableName)))
            {
                return ds;
            }
            string key = Sequence.Table.Keys;
            if (String.IsNullOrEmpty(key))
            {
                key = "Oid";
            }
            using (UniConnection connection = GetConnection(Sequence.Table.Database))
            {
                connection.Open();
                using (UniCommand cmd = new UniCommand())
                {
                    cmd.Connection = connection;
                    cmd.ParameterCheck = true;
                    // Same key clause as RecordExists, e.g. key "Oid" on table "Ticket" gives
                    // SELECT * FROM "Ticket" WHERE "Oid"=@Oid.
                    string SQL = string.Format("SELECT * FROM \"{0}\" WHERE", Sequence.Table.TableName);
                    string[] keys = key.Split(';');
                    for (int i = 0; i < keys.Length; i++)
                    {
                        string name = keys[i];
                        if (!string.IsNullOrEmpty(name))
                        {
                            Trace.WriteLine(string.Format("key: {0}", name));
                            if (i > 0)
                            {
                                SQL = string.Format("{0} AND \"{1}\"=@{1}", SQL, name);
                            }
                            else
                            {
                                SQL = string.Format("{0} \"{1}\"=@{1}", SQL, name);
                            }
                        }
                    }
                    Trace.Write(SQL);
                    cmd.CommandText = SQL;
                    for (int i = 0; i < cmd.Parameters.Count; i++)
                    {
                        cmd.Parameters[i].Value = GetParameterValue(cmd.Parameters[i].ParameterName, Sequence);
                    }
                    // The record table is named after the database table, so report layouts
                    // address it by that name.
                    DataTable data = new DataTable(Sequence.Table.TableName);
                    using (UniDataAdapter da = new UniDataAdapter(cmd))
                    {
                        da.Fill(data);
                        da.FillSchema(data, SchemaType.Source);
                    }
                    ds.Tables.Add(data);
                    // Non-null record columns not already in Fields are added to its single row,
                    // so an answer wins over the stored value of the same name.
                    DataTable fields = ds.Tables["Fields"];
                    if ((data != null) && (data.Rows.Count > 0) && (fields != null) && (fields.Rows.Count > 0))
                    {
                        DataRow row = data.Rows[0];
                        DataRow fieldsRow = fields.Rows[0];
                        foreach (DataColumn column in data.Columns)
                        {
                            if (!row.IsNull(column))
                            {
                                if ((fields.Columns.IndexOf(column.ColumnName) == -1))
                                {
                                    Trace.WriteLine(string.Format("{0}={1}", column.ColumnName, row[column]));
                                    fields.Columns.Add(column.ColumnName, column.DataType);
                                    fieldsRow[column.ColumnName] = row[column.ColumnName];
                                }
                            }
                        }
                    }
                    DataTable images = GetImages(connection, data);
                    if (images != null)
                    {
                        ds.Tables.Add(images);
                    }
                    connection.Open();
                }
                GetDetails(connection, Sequence, ds);
            }
            return ds;
        }
        /// <summary>
        /// Returns TicketDocument rows linked to the first data row's Oid as either inbound or
        /// ticket. With no data row it runs a query on a constant Oid instead. Errors are traced
        /// and yield null, so a report still builds without document rows.
        /// </summary>
        private static DataTable GetImages(UniConnection connection, DataTable data)
        {
            try
            {
                if (connection == null)
                {
                    return null;
                }
                if ((data == null) || (data.Rows.Count < 1))
                {
                    return GetRecords(connection, "SELECT * FROM \"TicketDocument\" WHERE \"Oid\" = '80409F6D-A40D-4283-B146-7B5CF8620B8A'");
                }
                DataRow row = data.Rows[0];
                return GetRecords(connection, "SELECT * FROM \"TicketDocument\" WHERE \"Inbound\"=@Oid OR \"Ticket\"=@Oid", row["Oid"]);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Builds a report DataSet from sample data the same way as GetReportData, but with the
        /// first row of the table instead of the keyed record. Any error is traced and the DataSet
        /// built so far is returned.
        /// </summary>
        public static DataSet GetSampleData(Database.UnattendedSequence Sequence)
        {
            DataSet ds = new DataSet();
            ds.DataSetName = "Data";
            AddFields(Sequence, ds);
            try
            {
                if ((Sequence == null) ||
                    (Sequence.Table == null) ||
                    (Sequence.Table.Database == null) ||
                    (String.IsNullOrEmpty(Sequence.Table.TableName)))
                {
                    return ds;
                }
                using (UniConnection connection = GetConnection(Sequence.Table.Database))
                {
                    DataTable data = GetRecords(connection, string.Format("SELECT TOP 1 * FROM \"{0}\"", Sequence.Table.TableName));
                    // Named by Table rather than TableName, which is the name GetDetailParameter
                    // looks for.
                    data.TableName = Sequence.Table.Table;
                    ds.Tables.Add(data);
                    DataTable images = GetImages(connection, null);
                    if (images != null)
                    {
                        ds.Tables.Add(images);
                    }
                    DataTable fields = ds.Tables["Fields"];
                    if ((data != null) && (data.Rows.Count > 0) && (fields != null) && (fields.Rows.Count > 0))
                    {
                        DataRow row = data.Rows[0];
                        DataRow fieldsRow = fields.Rows[0];
                        foreach (DataColumn column in data.Columns)
                        {
                            if (!row.IsNull(column))
                            {
                                if ((fields.Columns.IndexOf(column.ColumnName) == -1))
                                {
                                    Trace.WriteLine(string.Format("{0}={1}", column.ColumnName, row[column]));
                                    fields.Columns.Add(column.ColumnName, column.DataType);
                                    fieldsRow[column.ColumnName] = row[column.ColumnName];
                                }
                            }
                        }
                    }
                    GetDetails(connection, Sequence, ds);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
            return ds;
        }
        /// <summary>
        /// Runs the table's configured Select and returns all its rows; null when the table,
        /// database or table name is not set.
        /// </summary>
        public static DataTable GetSampleData(Database.UnattendedTable Table)
        {
            if ((Table == null) ||
               (Table.Database == null) ||
               (String.IsNullOrEmpty(Table.TableName)))
            {
                return null;
            }
            using (UniConnection connection = GetConnection(Table.Database))
            {
                return GetRecords(connection, Table.Select);
            }
        }
        /// <summary>
        /// Returns the first row of the named table, or null for a missing database or name.
        /// </summary>
        public static DataTable GetSampleData(Database.Database db, string TableName)
        {
            if ((db == null) || (string.IsNullOrEmpty(TableName)))
            {
                return null;
            }
            using (UniConnection connection = GetConnection(db))
            {
                string SQL = string.Format("SELECT TOP 1 * FROM \"{0}\"", TableName);
                return GetRecords(connection, SQL);
            }
        }
        /// <summary>
        /// Reads a field from the first row of the sequence's record table in the DataSet, found by
        /// Table.Table. Returns DBNull when the table, row, column or value is missing, or on any
        /// error.
        /// </summary>
        private static object GetDetailParameter(Database.SequenceStep Step, DataSet ds, string FieldName)
        {
            if ((Step == null) || (ds == null) || (string.IsNullOrEmpty(FieldName)))
            {
                return DBNull.Value;
            }
            try
            {
                if (ds.Tables.IndexOf(Step.Sequence.Table.Table) >= 0)
                {
                    DataTable table = ds.Tables[Step.Sequence.Table.Table];
                    if ((table.Rows.Count > 0) && (table.Columns.IndexOf(FieldName) >= 0))
                    {
                        DataRow row = table.Rows[0];
                        if (!row.IsNull(FieldName))
                        {
                            return row[FieldName];
                        }
                    }
                }
                return DBNull.Value;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                return DBNull.Value;
            }
        }
        /// <summary>
        /// Adds one table per lookup step whose table is not yet in the DataSet, so table names
        /// stay unique. A Lookup step matches LookupKey against the record's value for
        /// LookupDisplayField; a List step matches LookupValueField against the record's value for
        /// the step's FieldName. The filter is wrapped in parentheses so any OR inside it stays
        /// within the AND.
        /// </summary>
        private static void GetDetailTables(UniConnection connection, Database.UnattendedSequence Sequence, DataSet ds)
        {
            if ((connection == null) || (Sequence == null) || (ds == null))
            {
                return;
            }
            foreach (Database.SequenceStep step in Sequence.Steps)
            {
                if ((step.LookupTable != null) &&
                    (!string.IsNullOrEmpty(step.LookupTable.TableName)) &&
                    (ds.Tables.IndexOf(step.LookupTable.Table) < 0))
                {
                    if ((step.PromptType == Database.PromptType.Lookup) && (!string.IsNullOrEmpty(step.LookupKey)))
                    {
                        string SQL = string.Format("SELECT * FROM \"{0}\" WHERE \"{1}\"=@Value", step.LookupTable.TableName, step.LookupKey);
                        if (!String.IsNullOrEmpty(step.LookupFilter))
                        {
                            SQL = string.Format("{0} AND ({1})", SQL, step.LookupFilter);
                        }
                        DataTable data = GetRecords(connection, SQL, GetDetailParameter(step, ds, step.LookupDisplayField));
                        data.TableName = step.LookupTable.Table;
                        ds.Tables.Add(data);
                    }
                    if ((step.PromptType == Database.PromptType.List) && (!string.IsNullOrEmpty(step.LookupValueField)))
                    {
                        string SQL = string.Format("SELECT * FROM \"{0}\" WHERE \"{1}\"=@Value", step.LookupTable.TableName, step.LookupValueField);
                        if (!String.IsNullOrEmpty(step.LookupFilter))
                        {
                            SQL = string.Format("{0} AND ({1})", SQL, step.LookupFilter);
                        }
                        DataTable data = GetRecords(connection, SQL, GetDetailParameter(step, ds, step.FieldName));
                        data.TableName = step.LookupTable.Table;
                        ds.Tables.Add(data);
                    }
                }
            }
        }
        /// <summary>
        /// Adds a one-row Fields table with a column per distinct FieldName in the steps, and does
        /// nothing when Fields already exists. Signature steps store their image in a Bitmap
        /// column, all others the text from GetValue, which may query the database for list
        /// answers. When two steps share a field name, the later step's value replaces the earlier
        /// one.
        /// </summary>
        private static void AddFields(Database.UnattendedSequence Sequence, DataSet ds)
        {
            if ((Sequence == null) ||
                (ds == null) ||
                (ds.Tables.IndexOf("Fields") >= 0))
            {
                return;
            }
            Trace.WriteLine("*** Add Fields ***");
            DataTable table = new DataTable("Fields");
            DataRow row = table.NewRow();
            table.Rows.Add(row);
            foreach (Database.SequenceStep step in Sequence.Steps)
            {
                if (!string.IsNullOrEmpty(step.FieldName))
                {
                    string value = GetValue(step);
                    if (table.Columns.IndexOf(step.FieldName) < 0)
                    {
                        if (step.PromptType == Database.PromptType.Signature)
                        {
                            table.Columns.Add(step.FieldName, typeof(System.Drawing.Bitmap));
                        }
                        else
                        {
                            table.Columns.Add(step.FieldName, typeof(string));
                        }
                    }
                    if (step.PromptType == Database.PromptType.Signature)
                    {
                        row[step.FieldName] = step.Image;
                    }
                    else
                    {
                        row[step.FieldName] = value;
                        Trace.WriteLine(string.Format("Field '{0}'={1}", step.FieldName, row[step.FieldName]));
                    }
                }
            }
            ds.Tables.Add(table);
            Trace.WriteLine("*** Fields Added ***");
        }
        private static void GetDetails(UniConnection connection, Database.UnattendedSequence Sequence, DataSet ds)
        {
        }
        /// <summary>
        /// Opens a connection and returns the provider's schema collection with the given name,
        /// such as table or column metadata.
        /// </summary>
        public static DataTable GetSchema(Database.Database db, string collection)
        {
            using (UniConnection connection = GetConnection(db))
            {
                connection.Open();
                return connection.GetSchema(collection);
            }
        }
        /// <summary>
        /// With no database returns 1 without touching any connection; otherwise uses a throwaway
        /// connection.
        /// </summary>
        public static int GetNextTicketNumber(Database.Database db)
        {
            if (db == null)
            {
                return 1;
            }
            using (UniConnection connection = GetConnection(db))
            {
                return GetNextTicketNumber(connection);
            }
        }
        /// <summary>
        /// Reads SiteId from the first XpoSiteId row; empty when there is no row or the value is
        /// null.
        /// </summary>
        private static string GetSiteId(UniConnection connection)
        {
            string SQL = "SELECT \"SiteId\" FROM \"XpoSiteId\"";
            DataTable table = Repository.GetRecords(connection, SQL);
            if ((table != null) && (table.Rows.Count > 0))
            {
                DataRow row = table.Rows[0];
                if (!row.IsNull("SiteId"))
                {
                    return row["SiteId"].ToString();
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns the next ticket number from the XpoSequencer row whose SequenceId starts with
        /// "TicketNumber@". Without such a row it inserts one with counter 1, named with the site
        /// id, and returns 1; otherwise it returns counter + 1 and writes it back, e.g. counter
        /// 1041 gives 1042. Errors are traced and the current n is returned, 0 when the read
        /// failed. The connection is closed on the way out.
        /// </summary>
        public static int GetNextTicketNumber(UniConnection connection)
        {
            connection.Open();
            int n = 0;
            try
            {
                String SQL = "SELECT \"counter\" FROM \"XpoSequencer\" WHERE \"SequenceId\" LIKE 'TicketNumber@%'";
                DataTable data = GetRecords(connection, SQL);
                if ((data == null)||(data.Rows.Count < 1))
                {
                    n = 1;
                    string SequenceId = string.Format("TicketNumber@{0}", Repository.GetSiteId(connection));
                    SQL = "INSERT INTO \"XpoSequencer\"(\"Oid\",\"SequenceId\",\"Counter\",\"OptimisticLockField\") VALUES (@Oid,@SequenceId,1,0)";
                    ExecSQL(connection, SQL, Guid.NewGuid(), SequenceId);
                }
                else
                {
                    DataRow row = data.Rows[0];
                    if (row.IsNull("counter"))
                    {
                        n = 1;
                    }
                    else
                    {
                        n = Convert.ToInt32(row["counter"]) + 1;
                    }
                    // The new value is written to every row matching the pattern, not only the row
                    // that was read.
                    SQL = string.Format("UPDATE \"XpoSequencer\" SET \"counter\"={0} WHERE \"SequenceId\" LIKE 'TicketNumber@%'", n);
                    ExecSQL(connection, SQL);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            finally
            {
                connection.Close();
            }
            return n;
        }
        /// <summary>
        /// Returns the largest PreAuthAmount among the product's pricing rows whose MinWeight to
        /// MaxWeight range includes the weight, both ends included. E.g. weight 15000 with bands
        /// 0-20000 at 50 and 10000-40000 at 80 gives 80. No database, a weight of 0 or less, or no
        /// matching row gives 0, and rows with a null amount are skipped.
        /// </summary>
        public static decimal GetPreauthAmount(Database.Database db, Guid Product, double Weight)
        {
            if ((db == null) || (Weight <= 0))
            {
                return 0;
            }
            string SQL = string.Format("SELECT * FROM [ProductPricing] WHERE [Product]=@Product AND [MinWeight]<=@Weight AND [MaxWeight]>=@Weight");
            DataTable table = GetRecords(db, SQL, Product, Weight);
            if ((table == null) || (table.Rows.Count < 1))
            {
                return 0;
            }
            decimal amt = 0;
            decimal max = 0;
            foreach(DataRow row in table.Rows)
            {
                if (!row.IsNull("PreAuthAmount"))
                {
                    amt = Convert.ToDecimal(row["PreAuthAmount"]);
                    if (amt > max)
                    {
                        max = amt;
                    }
                }
            }
            return max;
        }
    }
}
