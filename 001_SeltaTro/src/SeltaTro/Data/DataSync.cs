/*
 * Runs a background loop that repeatedly synchronizes tables between the Local and Remote
 * sessions, one DataSyncJob at a time. Each job loads both tables and marks their rows unchanged,
 * then copies rows by primary key in the job's direction and can mirror deletions. It writes back
 * only the resulting changes through ApplyUpdates. Row, delete and job events let handlers skip
 * rows or abort a pass. SyncTables fills _CopiedRows and DoDeleteAfterCopy reads it, so a
 * delete-after-copy pass must follow the sync pass whose rows it removes.
 */
using SeltaTro.Utility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Data.SqlClient;
using BackgroundWorker = SeltaTro.Utility.BackgroundWorker;

namespace SeltaTro.Data
{
	public class DataSync : Component
	{
		protected enum DataSource
		{
			Local,
			Remote
		}

		public delegate void SyncJobEventHandler(DataSyncJobEventArgs args);
		public delegate void SyncRowEventHandler(DataSyncRowEventArgs args);
		public delegate void SyncProgressEventHandler(DataSync sync, int progress);

		public event SyncJobEventHandler BeforeJob;
		public event SyncJobEventHandler AfterJob;
		public event SyncJobEventHandler OnJobError;

		public event SyncRowEventHandler BeforeRow;
		public event SyncRowEventHandler AfterRow;
		public event SyncRowEventHandler OnDataError;

		public event SyncRowEventHandler BeforeDelete;
		public event SyncRowEventHandler AfterDelete;

		public event SyncProgressEventHandler ProgressChanged;

		private bool _Started = false;
		private List<DataSyncJob> _Jobs = new List<DataSyncJob>();
		private double _Interval = 1;
		/// <summary>
		/// Source rows handled by the latest SyncTables call, keyed by reference. Each SyncTables
		/// call clears it first, and DoDeleteAfterCopy reads it.
		/// </summary>
		private Dictionary<DataRow, bool> _CopiedRows = new Dictionary<DataRow, bool>();

		public DataSync()
		{
			InitializeComponent();
		}

		public DataSync(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Pause in seconds after each job that was not skipped, converted to milliseconds for
		/// Thread.Sleep, so 1.5 gives 1500 ms. Zero or negative values fall back to 1.
		/// </summary>
		public double Interval
		{
			get { return _Interval; }
			set
			{
				if (value > 0)
				{
					_Interval = value;
				}
				else
				{
					_Interval = 1;
				}
			}
		}

		public Control InvokeThrough { get; set; }

		public List<DataSyncJob> Jobs
		{
			get { return _Jobs; }
		}

		public Session Local { get; set; }

		public Session Remote { get; set; }

		public bool Started
		{
			get { return _Started; }
		}

		/// <summary>
		/// Checks both sessions before launching the worker and does nothing if already started.
		/// Started stays true until the worker's completion handler clears it.
		/// </summary>
		public void Start()
		{
			if (!Started)
			{
				if (Local == null)
				{
					throw new DBException("Local session cannot be empty");
				}
				if (Remote == null)
				{
					throw new DBException("Remote session cannot be empty");
				}

				backgroundWorker1.InvokeThrough = InvokeThrough;
				backgroundWorker1.RunWorkerAsync();
				_Started = true;
			}
		}

		/// <summary>
		/// Only requests cancellation, which the loop checks between jobs and rows. Started remains
		/// true until the worker actually completes.
		/// </summary>
		public void Stop()
		{
			if (Started)
			{
				backgroundWorker1.CancelAsync();
			}
		}

		/// <summary>
		/// With no configured jobs, one job is created per local table that has a primary key,
		/// because row matching uses DataRowCollection.Find. Each pass opens both sessions and runs
		/// every active job in order. An exception while opening is traced and the next pass
		/// begins.
		/// </summary>
		private void backgroundWorker1_DoWork()
		{
			if (Jobs.Count < 1)
			{
				using (DataSet schema = Local.GetSchema())
				{
					foreach (DataTable table in schema.Tables)
					{
						if (table.PrimaryKey.Length > 0)
						{
							Jobs.Add(new DataSyncJob(table));
						}
					}
				}
			}

			Local.KeepOpen = true;
			Remote.KeepOpen = true;
			while (!backgroundWorker1.CancellationPending)
			{
				Trace.WriteLine("********************");
				try
				{
					Local.Open();
					Remote.Open();

					for (int i = 0; i < Jobs.Count; i++)
					{
						if (backgroundWorker1.CancellationPending)
						{
							break;
						}

						DataSyncJob job = Jobs[i];
						if (job.Active)
						{
							DoJob(job);
						}
					}
				}
				catch (Exception E)
				{
					Trace.WriteLine(E.Message);
				}
			}
		}

		/// <summary>
		/// An empty select command falls back to GetAllRecords for the job's table name.
		/// TableName's setter normally fills both commands.
		/// </summary>
		protected virtual DataTable GetRecords(DataSyncJob job, DataSource source)
		{
			if (source == DataSource.Local)
			{
				Trace.WriteLine(string.Format("Local: '{0}'", job.LocalSelectCommand));
				if (string.IsNullOrEmpty(job.LocalSelectCommand))
				{
					return Local.GetAllRecords(job.TableName);
				}
				return Local.GetRecords(job.LocalSelectCommand);
			}

			Trace.WriteLine(string.Format("Remote: '{0}'", job.RemoteSelectCommand));
			if (string.IsNullOrEmpty(job.RemoteSelectCommand))
			{
				return Remote.GetAllRecords(job.TableName);
			}
			return Remote.GetRecords(job.RemoteSelectCommand);
		}

		protected void DoAfterJob(DataSyncJobEventArgs args)
		{
			if (AfterJob != null)
			{
				AfterJob(args);
			}
		}

		protected void DoBeforeJob(DataSyncJobEventArgs args)
		{
			if (BeforeJob != null)
			{
				BeforeJob(args);
			}
		}

		protected void DoJobError(DataSyncJobEventArgs args)
		{
			if (OnJobError != null)
			{
				OnJobError(args);
			}
		}

		protected void DoJobError(DataSyncJob job, string errorMessage)
		{
			DataSyncJobEventArgs args = new DataSyncJobEventArgs(this);
			args.Job = job;
			args.Error = new DBException(errorMessage);
			DoJobError(args);
		}

		/// <summary>
		/// BeforeJob may set Skip to bypass the job entirely, including the pause. After loading,
		/// AcceptChanges marks every row unchanged, so GetChanges later returns only rows the sync
		/// added, modified or deleted. Local-to-remote copying and deletion mirroring run first and
		/// are applied to Remote before remote-to-local copying, then local changes are applied.
		/// Any failure, including load errors prefixed with Local or Remote, is traced and raised
		/// through OnJobError, and both tables are disposed in every case.
		/// </summary>
		private void DoJob(DataSyncJob job)
		{
			DataSyncJobEventArgs args = new DataSyncJobEventArgs(this);

			try
			{
				args.Job = job;
				DoBeforeJob(args);

				//do not do job
				if (args.Skip)
				{
					return;
				}

				Trace.WriteLine(string.Format("Starting Job '{0}'", job.TableName));

				DataTable table;

				try
				{
					args.Local = this.GetRecords(job, DataSource.Local);
					if (args.Local != null)
					{
						args.Local.AcceptChanges();
					}
				}
				catch (Exception E)
				{
					throw new DBException(string.Format("Local: {0}", E.Message));
				}

				try
				{
					args.Remote = this.GetRecords(job, DataSource.Remote);
					if (args.Remote != null)
					{
						args.Remote.AcceptChanges();
					}
				}
				catch (Exception E)
				{
					throw new DBException(string.Format("Remote: {0}", E.Message));
				}

				if (job.Direction == DataSyncDirection.Both || job.Direction == DataSyncDirection.LocalToRemote)
				{
					Trace.WriteLine("-- >> Local To Remote << --");
					SyncTables(job, args.Local, args.Remote, DataSyncDirection.LocalToRemote);
					if (job.RemoveDeletedRecords)
					{
						RemoveDeletedRecords(job, args.Local, args.Remote);
					}
				}

				table = args.Remote.GetChanges();
				if (table != null)
				{
					Trace.WriteLine("--> Apply changes to remote table <--");
					Remote.ApplyUpdates(table);
				}

				if (job.Direction == DataSyncDirection.Both || job.Direction == DataSyncDirection.RemoteToLocal)
				{
					Trace.WriteLine("-- >> Remote To Local << --");
					SyncTables(job, args.Remote, args.Local, DataSyncDirection.RemoteToLocal);
				}

				table = args.Local.GetChanges();
				if (table != null)
				{
					Trace.WriteLine("--> Apply changes to local table <--");
					Local.ApplyUpdates(table);
				}

				// Runs only for one-way jobs and deletes from the side that was just copied from,
				// using the rows the preceding SyncTables call recorded.
				if (job.DeleteAfterCopy)
				{
					if (job.Direction == DataSyncDirection.LocalToRemote)
					{
						DoDeleteAfterCopy(job, args.Local, Local);
					}
					if (job.Direction == DataSyncDirection.RemoteToLocal)
					{
						DoDeleteAfterCopy(job, args.Remote, Remote);
					}
				}

				DoAfterJob(args);

			}
			catch (Exception E)
			{
				Trace.WriteLine(string.Format("Job '{0}': {1}", job.TableName, E.Message));
				args.Error = E;
				DoJobError(args);
			}
			finally
			{

				if (args.Local != null)
				{
					args.Local.Dispose();
				}
				if (args.Remote != null)
				{
					args.Remote.Dispose();
				}

				if (!args.Skip)
				{
					Trace.WriteLine(string.Format("Job '{0}' ended", job.TableName));
					Thread.Sleep((int)(Interval * 1000));
				}
			}
		}

		/// <summary>
		/// Clears Started so a later Start can launch the worker again.
		/// </summary>
		private void backgroundWorker1_WorkComplete()
		{
			_Started = false;
		}

		/// <summary>
		/// Forwards only the percentage and drops the user state.
		/// </summary>
		private void backgroundWorker1_ProgressChanged(int progressPercentage, object userState)
		{
			if (this.ProgressChanged != null)
			{
				ProgressChanged(this, progressPercentage);
			}
		}

		/// <summary>
		/// Update destinationTable to remove records that does not exist on sourceTable 
		/// </summary>
		/// <param name="job"></param>
		/// <param name="source"></param>
		/// <param name="destination"></param>
		private void RemoveDeletedRecords(DataSyncJob job, DataTable source, DataTable destination)
		{
			// Walks the destination from the end so indexes stay valid if Delete removes a row
			// outright, as it does for rows still in Added state. Each destination key is read
			// with the source's primary key column names and looked up in the source. Rows missing
			// from the source are deleted unless BeforeDelete sets Skip. Unchanged rows are only
			// marked deleted, so GetChanges carries the deletion to ApplyUpdates.
			DataSyncRowEventArgs args = new DataSyncRowEventArgs(this);
			args.Job = job;

			for (int destIndex = destination.Rows.Count - 1; destIndex >= 0; destIndex--)
			{
				if (backgroundWorker1.CancellationPending)
				{
					break;
				}

				DataRow destinationRow = destination.Rows[destIndex];
				object[] keyValue = new object[source.PrimaryKey.Length];

				for (int k = 0; k < source.PrimaryKey.Length; k++)
				{
					DataColumn column = source.PrimaryKey[k];
					keyValue[k] = destinationRow[column.ColumnName];
				}

				if (source.Rows.Find(keyValue) == null)
				{
					args.Destination = destinationRow;
					args.Skip = false;
					if (BeforeDelete != null)
					{
						BeforeDelete(args);
					}

					if (!args.Skip)
					{
						destinationRow.Delete();

						if (AfterDelete != null)
						{
							AfterDelete(args);
						}
					}
				}
			}
		}

		protected void DoAfterDelete(DataSyncRowEventArgs args)
		{
			if (AfterDelete != null)
			{
				AfterDelete(args);
			}
		}

		protected void DoAfterRow(DataSyncRowEventArgs args)
		{
			if (AfterRow != null)
			{
				AfterRow(args);
			}
		}

		protected void DoBeforeDelete(DataSyncRowEventArgs args)
		{
			if (BeforeDelete != null)
			{
				BeforeDelete(args);
			}
		}

		protected void DoBeforeRow(DataSyncRowEventArgs args)
		{
			if (BeforeRow != null)
			{
				BeforeRow(args);
			}
		}

		protected void DoDataError(DataSyncRowEventArgs args)
		{
			if (OnDataError != null)
			{
				OnDataError(args);
			}
		}

		/// <summary>
		/// Returns column names in primary key order, matching the value order from GetKeyValues,
		/// so DeleteRecords can pair them by index.
		/// </summary>
		private string[] GetKeyColumns(DataTable Table)
		{
			List<string> result = new List<string>();

			foreach (DataColumn column in Table.PrimaryKey)
			{
				result.Add(column.ColumnName);
			}

			return result.ToArray();
		}

		/// <summary>
		/// Returns the row's values in its table's primary key order; a table without a primary key
		/// yields an empty array.
		/// </summary>
		private object[] GetKeyValues(DataRow row)
		{
			List<object> result = new List<object>();

			foreach (DataColumn column in row.Table.PrimaryKey)
			{
				result.Add(row[column]);
			}

			return result.ToArray();
		}

		/// <summary>
		/// Allows Source to be DeleteAfterCopy.
		/// </summary>
		/// <param name="job"></param>
		/// <param name="source"></param>
		/// <param name="session"></param>
		protected void DoDeleteAfterCopy(DataSyncJob job, DataTable source, Session session)
		{
			// Bidirectional jobs and null tables are reported through OnJobError. Only rows
			// recorded in _CopiedRows are deleted, directly in the session by key rather than
			// through the DataTable. Rows that SyncTables skipped or failed on stay. BeforeDelete
			// may Skip a row or Abort the remaining ones.
			if (job.Direction == DataSyncDirection.Both)
			{
				DoJobError(job, "DeleteAfterCopy not valid with bidirectional copy");
				return;
			}

			if (source == null)
			{
				DoJobError(job, "Source is null");
				return;
			}

			DataSyncRowEventArgs args = new DataSyncRowEventArgs(this);
			args.Job = job;
			args.Direction = job.Direction;

			foreach (DataRow row in source.Rows)
			{
				if (backgroundWorker1.CancellationPending)
				{
					return;
				}

				if (!_CopiedRows.ContainsKey(row))
				{
					continue;
				}

				args.Source = row;
				args.Skip = false;
				DoBeforeDelete(args);
				if (args.Abort)
				{
					return;
				}

				if (!args.Skip)
				{
					Trace.WriteLine("-->> DELETE AFTER COPY <<--");
					string[] columns = GetKeyColumns(source);
					object[] values = GetKeyValues(row);
					session.DeleteRecords(source.TableName, columns, values);
					DoAfterDelete(args);
				}
			}
		}

		/// <summary>
		/// Copies source rows into the destination by primary key, walking the source from the end.
		/// Missing rows are appended with their full ItemArray, so both tables need the same column
		/// order. Existing rows are overwritten only when some column differs. Each per-row
		/// exception goes to OnDataError, whose handler may set Abort to stop the table.
		/// </summary>
		protected void SyncTables(DataSyncJob job, DataTable source, DataTable destination, DataSyncDirection direction)
		{
			if (source == null)
			{
				DoJobError(job, "Source is null");
				return;
			}

			if (destination == null)
			{
				DoJobError(job, "Destination is null");
				return;
			}

			DataSyncRowEventArgs args = new DataSyncRowEventArgs(this);
			args.Job = job;
			args.Direction = direction;
			_CopiedRows.Clear();

			for (int srcIndex = source.Rows.Count - 1; srcIndex >= 0; srcIndex--)
			{
				if (backgroundWorker1.CancellationPending)
				{
					break;
				}

				DataRow sourceRow = source.Rows[srcIndex];

				try
				{
					// The key comes from the source's primary key and is found in the destination,
					// so the destination needs a primary key in the same column order.
					object[] keyValue = new object[source.PrimaryKey.Length];

					for (int k = 0; k < source.PrimaryKey.Length; k++)
					{
						DataColumn column = source.PrimaryKey[k];
						keyValue[k] = sourceRow[column];
					}

					DataRow destinationRow = destination.Rows.Find(keyValue);

					args.Source = sourceRow;
					args.Destination = destinationRow;
					args.Error = null;
					args.Skip = false;

					// BeforeRow sees the matched destination row, which is null when absent. Abort
					// stops the whole table, and Skip leaves the row out of _CopiedRows.
					DoBeforeRow(args);
					if (args.Abort)
					{
						Trace.WriteLine("-- >> Aborted << --");
						break;
					}
					else if (args.Skip)
					{
						Trace.WriteLine("-- >> Skipped << --");
						continue;
					}

					if (destinationRow == null)
					{
						Trace.WriteLine("-- >> Append << --");
						destinationRow = destination.NewRow();
						destinationRow.ItemArray = sourceRow.ItemArray;
						args.Destination = destinationRow;
						destination.Rows.Add(destinationRow);
					}
					else //update destination to source
					{
						for (int i = 0; i < source.Columns.Count; i++)
						{
							DataColumn column = source.Columns[i];

							object sourceValue = sourceRow[column.ColumnName];
							object destinationValue = destinationRow[column.ColumnName];

							// Decimal and double values are compared as doubles, so 1.50m and 1.5
							// count as equal. Null values stay DBNull.
							if ((column.DataType == typeof(decimal) || column.DataType == typeof(double)) && !(sourceValue is DBNull) && !(destinationValue is DBNull))
							{
								sourceValue = Convert.ToDouble(sourceValue);
								destinationValue = Convert.ToDouble(destinationValue);
							}

							// For strings, DBNull and an empty string are treated alike, so that
							// difference alone never triggers an update.
							if (column.DataType == typeof(string))
							{
								if (sourceValue is DBNull)
								{
									sourceValue = "";
								}
								if (destinationValue is DBNull)
								{
									destinationValue = "";
								}
							}

							// The first differing column copies the whole row and ends the
							// comparison. Rows with no difference stay unchanged, so GetChanges
							// leaves them out.
							if (!object.Equals(sourceValue, destinationValue))
							{
								Trace.WriteLine("-- >> Update << --");
								destinationRow.ItemArray = sourceRow.ItemArray;
								break;
							}
						}
					}
					// Recorded even when no update was needed, so delete-after-copy also removes
					// rows that already matched.
					_CopiedRows[sourceRow] = true;
					DoAfterRow(args);
					if (args.Abort)
					{
						break;
					}
				}
				catch (Exception E)
				{
					args.Error = E;
					DoDataError(args);
					if (args.Abort)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.backgroundWorker1 = new BackgroundWorker(this.components);
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.InvokeThrough = null;
			this.backgroundWorker1.DoWork += new BackgroundWorker.ThreadEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.WorkComplete += new BackgroundWorker.ThreadEventHandler(this.backgroundWorker1_WorkComplete);
			this.backgroundWorker1.ProgressChanged += new BackgroundWorker.ProgressEventHandler(this.backgroundWorker1_ProgressChanged);

		}

		private System.ComponentModel.IContainer components;
		// Worker thread object.
		private BackgroundWorker backgroundWorker1;
		#endregion
	}
}
