/*
 * Writes DataTable rows or lists of objects as comma-separated text, and reads such text back into
 * business objects through a Session. Export writes an optional header of quoted captions, then
 * one line per row or object, quoting strings, chars, dates, time spans and any formatted value
 * holding a comma or tab. Import reads the first line as the header and maps each column to a
 * same-named public property of T. It converts each field to that property's type, finds an
 * existing object by the import key columns or creates one, and saves it. The file-name overloads
 * resolve the path with CheckFilePath and pass an opened FileStream to the stream overloads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Data;
using System.IO;
using System.Reflection;

namespace SeltaTro.Data
{
	/// <summary>
	/// Provides functionality for exporting and importing csv files.
	/// </summary>
	public class CSVExport : BaseExport
	{
		/// <summary>
		/// A comma or a tab separates fields; the export quotes a value that holds one.
		/// </summary>
		private static readonly char[] terminators = new char[] { ',','\t' };

		/// <summary>
		/// Exports the data to a file
		/// </summary>
		/// <param name="table">data to export</param>
		/// <param name="filename">file name</param>
		/// <returns>Returns false if failed</returns>
		public override bool ExportData( DataTable table, string filename )
		{
			if ( table == null )
				throw new Exception( "Table missing" );
			if ( string.IsNullOrEmpty( filename ) )
				throw new Exception( "File name missing" );
			Trace.WriteLine( "Export to file" );
			string FileName = CheckFilePath( filename );
			if ( File.Exists( FileName ) )
				File.Delete( FileName );
			// The stream overload disposes its StreamWriter, which also closes this FileStream;
			// its result is returned unchanged.
			using ( FileStream stream = new FileStream( FileName, FileMode.Create ) )
			{
				return ExportData( table, stream );
			}
		}

		/// <summary>
		/// Writes data to a stream
		/// </summary>
		/// <param name="table">data to export</param>
		/// <param name="stream">stream to write to</param>
		/// <returns>Returns false if failed</returns>
		public override bool ExportData( DataTable table, Stream stream )
		{
			if ( table == null )
				throw new Exception( "Table missing" );
			if ( stream == null )
				throw new Exception( "Invalid stream" );
			Trace.WriteLine( string.Format( "Export {0} records to stream", table.Rows.Count ) );
			string line = string.Empty;
			// Disposing the StreamWriter at the end of this block also closes the caller's stream,
			// so it can't be written to afterwards.
			using ( StreamWriter writer = new StreamWriter( stream ) )
			{
				if ( IncludeHeader )
				{
					Trace.WriteLine( "Write column headers" );
					// Header captions are always quoted, whatever the column type: captions Id and
					// Name give "Id","Name".
					for ( int x = 0; x < table.Columns.Count; x++ )
					{
						line = string.Format( "{0}\"{1}\"", line, table.Columns[x].Caption );
						if ( x < table.Columns.Count - 1 )
							line = line + ",";
					}
					writer.WriteLine( line );
					Trace.WriteLine( line );
				}
				Trace.WriteLine( "\r\nBefore Loop\r\n" );
				foreach ( DataRow row in table.Rows )
				{
					Trace.WriteLine("Before Export Rowr\r\n");
					ExportRow( row, writer );
				}
			}
			// Every path that finishes returns true; problems surface as exceptions, not as a
			// false result.
			return true;
		}

		#region ExportLIne
		/// <summary>
		/// Export row to export stream
		/// </summary>
		/// <param name="row">Row to export</param>
		/// <param name="writer">Export stream</param>
		private void ExportRow( DataRow row, StreamWriter writer )
		{
			Trace.WriteLine("Starting Export Row\r\n");
			// Export column values
			DataColumnCollection columns = row.Table.Columns;
			Trace.WriteLine("After row.Table.Columns");
			string line = string.Empty;
			string fieldData = string.Empty;
			// Every field but the last is followed by a comma, so a row of N columns always has
			// N-1 commas, even when values are empty.
			for ( int x = 0; x < columns.Count; x++ )
			{
				DataColumn column = columns[x];
				Trace.WriteLine("After DataColumn");
				object val = row[column];
				Trace.WriteLine("After row{column]");
				Type dataType = column.DataType;
				Trace.WriteLine("After dataType");
				// These types are quoted even when their text holds no separator.
				bool isStringField = ( dataType == typeof( string ) || dataType == typeof( char ) || dataType == typeof( DateTime ) || dataType == typeof( TimeSpan ));
				Trace.WriteLine("After isStringField");
				// The DataRow indexer yields DBNull.Value rather than null for a missing value,
				// and that formats as an empty string.
				if ( val != null )
				{
					object format = column.ExtendedProperties[ "DataFormat"] ;
					string sFormat = string.Empty;
					if ( format != null )
						sFormat = format.ToString();
					Trace.WriteLine("After ExtendedProperties");
					// With DataFormat N2 the inner Format builds "{0:N2}", so 1234.5 becomes
					// 1,234.50 under a culture with comma grouping, and the separator check below
					// then quotes it.
					if ( string.IsNullOrEmpty( sFormat ) )
						fieldData = string.Format( "{0}", val );
					else
						fieldData = string.Format( string.Format( "{{0:{0}}}", sFormat ), val );
					// A value holding a separator, such as a number under a decimal-comma culture,
					// is quoted as well, so it stays one field.
					if ( isStringField || fieldData.IndexOfAny( terminators ) >= 0 )
						line = string.Format( "{0}\"{1}\"", line, fieldData );
					else
						line = string.Format( "{0}{1}", line, fieldData );
				}
				if ( x < columns.Count - 1 )
					line = line + ",";
			}
			writer.WriteLine( line );
			Trace.WriteLine( line );
		}
		#endregion

		public override bool ExportData<T>( List<T> data, string filename )
		{
			string FileName = CheckFilePath( filename );
			if ( File.Exists( FileName ) )
				File.Delete( FileName );
			using ( FileStream stream = new FileStream( FileName, FileMode.Create ) )
			{
				return ExportData( data, stream );
			}
		}

		/// <summary>
		/// Cuts the first field off the line, returns it through value, and returns the rest after
		/// that field's separator. For "abc",def the opening quote is dropped, and the quote at
		/// index 3 is followed by a comma, so value is abc and the remainder is def.
		/// </summary>
		private string GetNextValue( string line, out string value )
		{
			// An empty line gives an empty value and stays empty, which ends SplitLine's loop.
			if ( string.IsNullOrEmpty( line ) )
			{
				value = string.Empty;
				return line;
			}
			string buf = line;
			Trace.WriteLine( buf );
			if ( buf[ 0 ] == '"' )
			{
				buf = buf.Remove( 0, 1 );
				Trace.WriteLine( buf );
				int index = buf.IndexOf( '"' );
				while ( index < buf.Length - 1 && buf[ index + 1 ] != ',' && buf[ index + 1] != '\t')
					index = buf.IndexOfAny( terminators, index + 1 );
				if ( index >= 0 )
				{
					value = buf.Substring( 0, index );
					buf = buf.Remove( 0, value.Length + 1 );
				}
				else
					value = string.Empty;
				// Skips past the separator after the closing quote; at the end of the line there
				// is none and the remainder is already empty.
				index = buf.IndexOfAny( terminators );
				if ( index >= 0 )
					buf = buf.Remove( 0, index + 1 );
			}
			else
			{
				int index = buf.IndexOfAny( terminators );
				// When the index is 0 (a line that starts with a separator), the value is empty.
				if ( index >= 0 )
				{
					value = buf.Substring( 0, index );
					buf = buf.Remove( 0, index + 1 );
				}
				else
				{
					// For the last field, the whole remainder is the value.
					value = buf;
					buf = string.Empty;
				}
			}
			Trace.WriteLine( buf );
			return buf;
		}

		/// <summary>
		/// Calls GetNextValue until nothing remains. Consuming a trailing comma leaves an empty
		/// remainder, so the check below adds the missing last field: a,b, gives a, b and an empty
		/// string.
		/// </summary>
		private List<string> SplitLine( string line )
		{
			string buf = line.Trim();
			List<string> values = new List<string>();
			while ( !string.IsNullOrEmpty( buf ) )
			{
				string val;
				buf = GetNextValue( buf, out val );
				values.Add( val );
			}
			if ( line.Trim().EndsWith( "," ) )
				values.Add( string.Empty );
			return values;
		}

		/// <summary>
		/// Picks the parsed value of each key column by its header position, in ImportKeys order; a
		/// key name absent from the header throws.
		/// </summary>
		private object[] GetKeyValues( string[] ImportKeys, List<string>columns,List<object>values )
		{
			List<object>keys=new List<object>();
			for ( int i = 0; i < ImportKeys.Length; i++ )
			{
				string column = ImportKeys[ i ];
				int x = columns.IndexOf( column );
				if ( x < 0 )
					throw new Exception( string.Format( "Key column '{0}' not found", column ) );
				object val = values[x];
				keys.Add( val );
			}
			return keys .ToArray();
		}

		/// <summary>
		/// Each header column must name a public property of T, matched case-sensitively. An empty
		/// field becomes null; any other field goes through Convert.ChangeType to the property
		/// type, and a failure is rethrown with the column and the field text.
		/// </summary>
		private List<object>GetValues<T>( List<string> columns, string line )
		{
			List<string> fields = SplitLine( line );
			// A blank line gives zero fields, so it is rejected here like any line whose field
			// count differs from the header.
			if ( columns.Count != fields.Count )
				throw new Exception( string.Format( "Improperly formatted line.\r\nLine: {0}\r\nExpected: {1}", line, columns ) );
			List<object> values = new List<object>();
			Type t = typeof( T );
			for ( int i = 0; i < columns.Count; i++ )
			{
				string column = columns[ i ];
				PropertyInfo import = t.GetProperty( column );
				if ( import == null )
					throw new Exception( string.Format( "Property '{0}' does not exist in type '{1}'", column, t.Name ) );
				// Get property value for this column
				try
				{
					if ( string.IsNullOrEmpty( fields[ i ] ) )
						values.Add( null );
					else
						values.Add( Convert.ChangeType( fields[ i ], import.PropertyType ) );
				}
				catch ( Exception ex )
				{
					throw new Exception( string.Format( "Error reading property '{0}' value: {1}.\r\nMessage: {2}",column, fields[i], ex.Message) );
				}
			}
			return values;
		}

		public override bool ImportData<T>( Session session, Stream stream )
		{
			// Length and Seek need a seekable stream; reading restarts from the beginning.
			if ( stream.Length < 1 )
				throw new Exception( "Empty file/stream" );
			stream.Seek( 0, SeekOrigin.Begin );
			string[] ImportKeys = GetImportKeys<T>();
			if ( ImportKeys == null )
				throw new Exception( string.Format( "No import key specified for type '{0}'", typeof( T ).Name ) );
			// All existing objects of T are loaded once, before any line is read, and FindObject
			// searches only this list.
			List<T> items = session.GetObjects<T>();
			// Read value from stream
			using ( StreamReader reader = new StreamReader(stream) )
			{
				string line = reader.ReadLine();
				List<string> columns = SplitLine( line );
				while ( !reader.EndOfStream)
				{
					line = reader.ReadLine();
					// Errors from GetValues aren't caught and end the import; objects from earlier
					// lines have already had Save called.
					List<object> values = GetValues<T>( columns, line );
					// See if we already have this obejct in the database
					SimpleObject obj = null;
					// A failed key lookup is shown to the user, and the line is then stored as a
					// new object.
					try
					{
						object[] keys = GetKeyValues( ImportKeys, columns, values);
						obj = FindObject<T>( items,ImportKeys, keys ) as SimpleObject;
					}
					catch ( Exception ex )
					{
						SeltaTro.Forms.MessageDialog.ShowMessage( "ImportData<>", ex.Message );
					}
					if ( obj == null )
						obj = session.CreateObject<T>() as SimpleObject;
					for ( int i = 0; i < columns.Count; i++ )
					{
						// Empty fields give null values and are skipped, so an existing object
						// keeps its current value for that column.
						if ( values[ i ] != null )
							SetProperty( obj, columns[ i ], values[ i ] );
					}
					obj.Save();
				}
			}
			return true;
		}

		/// <summary>
		/// Loads an csv file into repository table
		/// </summary>
		/// <typeparam name="T">type of object to load</typeparam>
		/// <param name="session">database session to use</param>
		/// <param name="filename">filename containing the data to import</param>
		/// <returns>Returns false if failed</returns>
		public override bool ImportData<T>( Session session, string filename )
		{
			// A missing file throws before anything is opened.
			string FileName = CheckFilePath( filename );
			if ( !File.Exists( FileName ) )
				throw new Exception( string.Format( "'{0}' not found.", FileName ) );
			using ( FileStream stream = new FileStream( FileName, FileMode.Open) )
			{
				return ImportData<T>( session, stream );
			}
		}
		#region Export

		/// <summary>
		/// Uses the table export's layout, but captions and formats come from GetColumns&lt;T&gt;,
		/// and each value is read through the column's PropertyInfo.
		/// </summary>
		public override bool ExportData<T>( List<T> data, Stream stream )
		{
			Trace.WriteLine( string.Format( "Export {0} records to stream", data.Count ) );
			string line = string.Empty;
			using ( StreamWriter writer = new StreamWriter( stream ) )
			{
				List<ExportColumn> columns = GetColumns<T>();
				if ( IncludeHeader )
				{
					for ( int x = 0; x < columns.Count; x++ )
					{
						line = string.Format( "{0}\"{1}\"", line, columns[ x ].Caption );
						if ( x < columns.Count - 1 )
							line = line + ",";
					}
					writer.WriteLine( line );
					Trace.WriteLine( line );
				}
				foreach ( T obj in data )
				{
					// line still holds the header text here, so it must be cleared before each
					// object.
					line = string.Empty;
					string fieldData;
					for ( int x = 0; x < columns.Count; x++ )
					{
						// Export column values
						ExportColumn column = columns[ x ];
						object val = column.pi.GetValue( obj, null );
						Type dataType = column.pi.PropertyType;
						bool isStringField = ( dataType == typeof( string ) || dataType == typeof( char ) || dataType == typeof( DateTime ) || dataType == typeof( TimeSpan ) );
						// A null property value leaves the field empty; only its separating comma
						// is written.
						if ( val != null )
						{
							if ( string.IsNullOrEmpty( column.DataFormat ) )
								fieldData = string.Format( "{0}", val );
							else
								fieldData = string.Format( string.Format( "{{0:{0}}}", column.DataFormat ), val );
							if ( isStringField || fieldData.IndexOfAny( terminators ) >= 0 )
								line = string.Format( "{0}\"{1}\"", line, fieldData );
							else
								line = string.Format( "{0}{1}", line, fieldData );
						}
						if ( x < columns.Count - 1 )
							line = line + ",";
					}
					writer.WriteLine( line );
					Trace.WriteLine( line );
				}
			}
			return true;
		}
		#endregion
	}
}
