using System;
namespace SimpleExpressionEngine
{
	/// <summary>
	/// Every node returns a boxed object; arithmetic nodes convert their operands to double, while
	/// other nodes may yield strings, dates, bools or ints.
	/// </summary>
	public abstract class Node
	{
		public abstract object Eval(IContext ctx);
	}

	public class NodeVariable : Node
	{
		public NodeVariable(string variableName)
		{
			_variableName = variableName;
		}

		public override object Eval(IContext ctx)
		{
			// The variable is looked up in the context on every Eval, so results follow changes in
			// the context.
			return ctx.ResolveVariable(_variableName);
		}

		string _variableName;
	}

	public class NodeFunctionCall : Node
	{
		public NodeFunctionCall(string functionName, Node[] arguments)
		{
			_functionName = functionName;
			_arguments = arguments;
		}

		public override object Eval(IContext ctx)
		{
			// Arguments are evaluated left to right before the call, and zero arguments give an
			// empty array.
			var args = new object[_arguments.Length];
			for (int i = 0; i < _arguments.Length; i++)
				args[i] = _arguments[i].Eval(ctx);

			return ctx.CallFunction(_functionName, args);
		}

		string _functionName;
		Node[] _arguments;
	}

	class NodeUnary : Node
	{
		public NodeUnary(Node rhs, System.Func<double, double> op)
		{
			_rhs = rhs;
			_op = op;
		}

		public override object Eval(IContext ctx)
		{
			var rhs = _rhs.Eval(ctx);
			return _op(Convert.ToDouble(rhs));
		}

		Node _rhs;
		System.Func<double, double> _op;
	}

	class NodeBinary : Node
	{
		public NodeBinary(Node lhs, Node rhs, Func<double, double, double> op)
		{
			_lhs = lhs;
			_rhs = rhs;
			_op = op;
		}

		public override object Eval(IContext ctx)
		{
			// The left operand is evaluated before the right one.
			var lhs = _lhs.Eval(ctx);
			var rhs = _rhs.Eval(ctx);
			return _op(Convert.ToDouble(lhs), Convert.ToDouble(rhs));
		}

		Node _lhs;
		Node _rhs;
		Func<double, double, double> _op;
	}

	class NodeNumber : Node
	{
		public NodeNumber(double number)
		{
			_number = number;
		}

		public override object Eval(IContext ctx)
		{
			return _number;
		}

		double _number;
	}

	class NodeStringLiteral : Node
	{
		public NodeStringLiteral(string literal)
		{
			_literal = literal;
		}

		public override object Eval(IContext ctx)
		{
			return _literal;
		}

		string _literal;
	}
}
