using System.IO;
using System.Collections.Generic;

namespace SeltaTro.Data
{
	public class XlsExport : CSVExport
	{
		/// <summary>
		/// Exports List&lt;T&gt; to CSV file with specified filename
		/// </summary>
		/// <typeparam name="T">Return type of List&lt;T&gt;</typeparam>
		/// <param name="data">List&lt;T&gt; to export</param>
		/// <param name="filename">Name of resulted CSV File</param>
		public override bool ExportData<T>(List<T> data, string filename)
		{
			// Any extension is replaced, and a name without one gets .csv appended, so
			// "report.xls" is written as "report.csv".
			string new_filename = Path.ChangeExtension(filename, ".csv");
			return base.ExportData<T>(data, new_filename);
		}
	}
}
