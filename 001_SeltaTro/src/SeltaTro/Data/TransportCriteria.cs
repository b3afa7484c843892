/*
 * Describes one filter condition: a property name, a comparison operator and a value held as text,
 * with no evaluation logic here.
 */
using System;

namespace SeltaTro.Data
{
	/// <summary>
	/// Summary description for Criteria.
	/// </summary>
	[Exportable(false, "")]
	public class TransportCriteria
	{
		public enum ComparisonType
		{
			Equal,
			NotEqual,
			GreaterThan,
			LessThan,
			GreaterThanOrEqualTo,
			LessThanOrEqualTo
		}

		public ComparisonType Comparison { get; set; }
		public string Property { get; set; }
		public string Value { get; set; }
	}
}
