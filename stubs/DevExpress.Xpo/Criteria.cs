// Stand-in for DevExpress.Data.Filtering: the criteria the code builds, turned into a parameterised SQL condition.
using System;
using System.Collections.Generic;

namespace DevExpress.Data.Filtering {
	public abstract class CriteriaOperator {
		/// <summary>The SQL condition; column names a property's column, parameter adds a value and names its placeholder.</summary>
		internal abstract string ToSql(Func<string, string> column, Func<object, string> parameter);
	}

	/// <summary>
	/// Only two operator types exist in this stub; DevExpress's BinaryOperatorType also has
	/// NotEqual, Greater, Less and the other comparisons.
	/// </summary>
	public enum BinaryOperatorType { Equal, Like }

	public class BinaryOperator : CriteriaOperator {
		public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal) { }

		public BinaryOperator(string propertyName, object value, BinaryOperatorType operatorType) {
			PropertyName = propertyName;
			Value = value;
			OperatorType = operatorType;
		}

		internal string PropertyName { get; private set; }
		internal object Value { get; private set; }
		internal BinaryOperatorType OperatorType { get; private set; }

		internal override string ToSql(Func<string, string> column, Func<object, string> parameter) {
			if (Value == null && OperatorType == BinaryOperatorType.Equal)
				return column(PropertyName) + " IS NULL";
			return column(PropertyName) + (OperatorType == BinaryOperatorType.Like ? " LIKE " : " = ") + parameter(Value);
		}
	}

	public enum GroupOperatorType { And }

	/// <summary>Its operands joined by AND, the one group operator there is; null operands are left out.</summary>
	public class GroupOperator : CriteriaOperator {
		private readonly CriteriaOperator[] operands;

		/// <summary>
		/// The operator type is ignored here, since this stub's enum has only And, whereas
		/// DevExpress's GroupOperatorType also has Or.
		/// </summary>
		public GroupOperator(GroupOperatorType operatorType, params CriteriaOperator[] operands) {
			this.operands = operands;
		}

		internal override string ToSql(Func<string, string> column, Func<object, string> parameter) {
			List<string> parts = new List<string>();
			foreach (CriteriaOperator operand in operands)
				if (operand != null)
					parts.Add("(" + operand.ToSql(column, parameter) + ")");
			return parts.Count == 0 ? "1=1" : string.Join(" AND ", parts);
		}
	}

	/// <summary>The property equal to any of the values; no values match nothing.</summary>
	public class InOperator : CriteriaOperator {
		private readonly List<object> values = new List<object>();

		public InOperator(string propertyName, System.Collections.IEnumerable values) {
			PropertyName = propertyName;
			foreach (object value in values)
				this.values.Add(value);
		}

		internal string PropertyName { get; private set; }

		internal override string ToSql(Func<string, string> column, Func<object, string> parameter) {
			if (values.Count == 0)
				return "1=0";
			return column(PropertyName) + " IN (" + string.Join(", ", values.ConvertAll(v => parameter(v))) + ")";
		}
	}

	public class OperandProperty : CriteriaOperator {
		public OperandProperty(string propertyName) { PropertyName = propertyName; }

		internal string PropertyName { get; private set; }

		internal override string ToSql(Func<string, string> column, Func<object, string> parameter) { return column(PropertyName); }
	}

	public class OperandValue : CriteriaOperator {
		public OperandValue(object value) { Value = value; }

		internal object Value { get; private set; }

		internal override string ToSql(Func<string, string> column, Func<object, string> parameter) { return parameter(Value); }
	}

	/// <summary>A function by name; "Like" is the one the code calls.</summary>
	public class FunctionOperator : CriteriaOperator {
		private readonly CriteriaOperator[] operands;

		public FunctionOperator(string functionName, params CriteriaOperator[] operands) {
			FunctionName = functionName;
			this.operands = operands;
		}

		internal string FunctionName { get; private set; }

		internal override string ToSql(Func<string, string> column, Func<object, string> parameter) {
			// Any function but a two-operand Like throws in this stub, whereas DevExpress handles
			// many built-in and custom functions.
			if (!string.Equals(FunctionName, "Like", StringComparison.OrdinalIgnoreCase) || operands.Length != 2)
				throw new NotSupportedException(string.Format("Function '{0}' with {1} operands is not supported.", FunctionName, operands.Length));
			return operands[0].ToSql(column, parameter) + " LIKE " + operands[1].ToSql(column, parameter);
		}
	}
}

// Namespaces the code imports without using a type of them.
namespace DevExpress.Data { internal static class NamespaceDoc { } }
namespace DevExpress.Data.Linq { internal static class NamespaceDoc { } }
namespace DevExpress.Data.Helpers { internal static class NamespaceDoc { } }
