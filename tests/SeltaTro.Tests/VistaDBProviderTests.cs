/*
 * Opens a fresh VistaDB5 database file through the universal connection, creates a table and
 * inserts two rows with named parameters. It then checks how TOP, ORDER BY, an '@' inside a quoted
 * literal, a repeated parameter name and schema loading come back.
 */
using System;
using System.Data;
using System.IO;
using Devart.Data.Universal;
using Xunit;

namespace SeltaTro.Tests
{
    public class VistaDBProviderTests
    {
        private static UniConnection NewDatabase()
        {
            // Registered as Manager's Program does at start.
            if (ProviderManager.GetProvider("VistaDB5") is null)
                ProviderManager.Register(new MyVistaDBProvider.MyVistaDBProvider());
            UniConnection cnn = new UniConnection();
            cnn.Provider = "VistaDB5";
            // A GUID-named temp file gives each test its own database.
            cnn.DataSource = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vdb5");
            // Appends open, pooling and transaction options to the connection string the
            // connection already holds.
            cnn.ConnectionString = string.Format("{0};Open Mode=NonExclusiveReadWrite;Pooling=True;Transaction Mode=Ignore", cnn.ConnectionString);
            return cnn;
        }

        private static UniCommand Command(UniConnection cnn, string sql, params object[] values)
        {
            UniCommand cmd = new UniCommand();
            cmd.Connection = cnn;
            // With ParameterCheck on, the parameters are taken from the SQL text, so
            // Parameters.Count drives the loop. Values are bound by position, and values must have
            // at least that many entries.
            cmd.ParameterCheck = true;
            cmd.CommandText = sql;
            for (int i = 0; i < cmd.Parameters.Count; i++)
                cmd.Parameters[i].Value = values[i];
            return cmd;
        }

        [Fact]
        public void CreatesInsertsAndReadsBackWithTop()
        {
            using (UniConnection cnn = NewDatabase())
            {
                cnn.Open();
                cnn.Open();
                Command(cnn, "CREATE TABLE \"Ticket\" (\"Number\" INT, \"Product\" VARCHAR(20), \"Gross\" INT, \"Net\" INT)").ExecuteNonQuery();
                // @Weight appears twice, yet three values are passed, so the test relies on a
                // repeated name giving one parameter. Gross and Net both get 900 or 700, which the
                // Gross=Net count of 2 below confirms.
                string insert = "INSERT INTO [Ticket] ([Number], [Product], [Gross], [Net]) VALUES (@Number, @Product, @Weight, @Weight)";
                Assert.Equal(1, Command(cnn, insert, 1, "Sand", 900).ExecuteNonQuery());
                Assert.Equal(1, Command(cnn, insert, 2, "Gravel", 700).ExecuteNonQuery());

                // Both rows have Net over 100, and descending Number with TOP 1 leaves only row 2,
                // Gravel. The '@' in the quoted literal must not become a parameter, so Min is the
                // first one.
                UniCommand select = Command(cnn, "SELECT TOP 1 * FROM \"Ticket\" WHERE \"Product\" NOT LIKE 'x@%' AND \"Net\" > @Min ORDER BY \"Number\" DESC", 100);
                Assert.Equal("Min", select.Parameters[0].ParameterName);
                DataTable table = new DataTable();
                using (UniDataAdapter da = new UniDataAdapter(select))
                {
                    da.Fill(table);
                    da.FillSchema(table, SchemaType.Source);
                }
                Assert.Equal("Ticket", table.TableName);
                Assert.Single(table.Rows);
                Assert.Equal("Gravel", table.Rows[0]["Product"]);
                Assert.Equal(700, Convert.ToInt32(table.Rows[0]["Gross"]));
                Assert.Equal(2, (int)Command(cnn, "SELECT COUNT(*) FROM \"Ticket\" WHERE \"Gross\"=\"Net\"").ExecuteScalar());
                File.Delete(cnn.DataSource);
            }
        }
    }
}
