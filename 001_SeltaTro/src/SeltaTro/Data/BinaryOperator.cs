/*
 * Criteria for comparing one property with a value, rendered as text such as "Price >= 10".
 */
namespace SeltaTro.Data
{
    public class BinaryOperator : CriteriaOperator
    {
        public enum BinaryOperatorType
        {
            Equal,
            Greater,
            GreaterOrEqual,
            Less,
            LessOrEqual
        }

        BinaryOperatorType _OperatorType;
        string _PropertyName;
        object _Value;

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
        {
            _OperatorType = type;
            _PropertyName = propertyName;
            _Value = value;
        }

        public override string ToString()
        {
            string sOperator;
            switch (_OperatorType)
            {
                case BinaryOperatorType.Greater: sOperator = ">"; break;
                case BinaryOperatorType.GreaterOrEqual: sOperator = ">="; break;
                case BinaryOperatorType.Less: sOperator = "<"; break;
                case BinaryOperatorType.LessOrEqual: sOperator = "<="; break;
                // Equal, and any value outside the enum, render as "=".
                default: sOperator = "="; break;
            }

            // The value is inserted through its own ToString, with no quoting or escaping. A
            // string value abc gives "Name = abc", and a null value leaves nothing after the
            // operator.
            return string.Format("{0} {1} {2}", _PropertyName, sOperator, _Value);
        }
    }
}
