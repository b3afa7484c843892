/*
 * Recursive-descent parser. Parse wraps the string in a Tokenizer, which already holds the first
 * token, and every level reads and advances that one shared tokenizer. ParseAddSubtract calls
 * ParseMultiplyDivide, which calls ParseUnary, which calls ParseLeaf; parentheses and function
 * arguments recurse back to ParseAddSubtract. ParseExpression then requires EOF.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SimpleExpressionEngine
{
	/// <summary>
	/// Builds a Node tree from an expression. Precedence, lowest first: + and -, then * and /,
	/// then unary + and -, then numbers, string literals, variables, function calls NAME(a,b,...)
	/// and parentheses.
	/// </summary>
	public class Parser
	{
		Parser(Tokenizer tokenizer)
		{
			_tokenizer = tokenizer;
		}

		Node ParseExpression()
		{
			var expr = ParseAddSubtract();

			// Leftover tokens are rejected: "1 2" parses 1, then finds a Number token instead of
			// EOF and throws.
			if (_tokenizer.Token != Token.EOF)
				throw new SyntaxException("Unexpected characters at end of expression");

			return expr;
		}

		Node ParseAddSubtract()
		{
			var lhs = ParseMultiplyDivide();

			while (true)
			{
				Func<double, double, double> op = null;
				if (_tokenizer.Token == Token.Add)
					op = (a, b) => a + b;
				else if (_tokenizer.Token == Token.Subtract)
					op = (a, b) => a - b;
				else
					return lhs;

				_tokenizer.NextToken();
				// Looping instead of recursing builds a left-leaning tree, so 8-3-2 becomes
				// (8-3)-2 = 3, not 8-(3-2) = 7; ParseMultiplyDivide does the same for * and /.
				lhs = new NodeBinary(lhs, ParseMultiplyDivide(), op);
			}
		}

		Node ParseMultiplyDivide()
		{
			var lhs = ParseUnary();

			while (true)
			{
				Func<double, double, double> op = null;
				if (_tokenizer.Token == Token.Multiply)
					op = (a, b) => a * b;
				else if (_tokenizer.Token == Token.Divide)
					op = (a, b) => a / b;
				else
					return lhs;

				_tokenizer.NextToken();
				lhs = new NodeBinary(lhs, ParseUnary(), op);
			}
		}

		Node ParseUnary()
		{
			// Unary plus creates no node, so "+-5" gives just NodeUnary(negate) over 5.
			if (_tokenizer.Token == Token.Add)
			{
				_tokenizer.NextToken();
				return ParseUnary();
			}

			if (_tokenizer.Token == Token.Subtract)
			{
				_tokenizer.NextToken();
				// Unary minus binds tighter than * and /, so -2*3 parses as (-2)*3.
				return new NodeUnary(ParseUnary(), a => -a);
			}

			return ParseLeaf();
		}

		Node ParseLeaf()
		{
			if (_tokenizer.Token == Token.Number)
			{
				var node = new NodeNumber(_tokenizer.Number);
				_tokenizer.NextToken();
				return node;
			}

			if (_tokenizer.Token == Token.Literal)
			{
				var node = new NodeStringLiteral(_tokenizer.Literal);
				_tokenizer.NextToken();
				return node;
			}

			if (_tokenizer.Token == Token.OpenParens)
			{
				_tokenizer.NextToken();
				var node = ParseAddSubtract();
				if (_tokenizer.Token != Token.CloseParens)
					throw new SyntaxException("Missing close parenthesis");
				_tokenizer.NextToken();
				return node;
			}

			if (_tokenizer.Token == Token.Identifier)
			{
				var name = _tokenizer.Identifier;
				_tokenizer.NextToken();

				// An identifier not followed by "(" is a variable; otherwise it is a function
				// call.
				if (_tokenizer.Token != Token.OpenParens)
					return new NodeVariable(name);

				_tokenizer.NextToken();
				var arguments = new List<Node>();
				// An immediate ")" gives a call with zero arguments, as in f().
				if (_tokenizer.Token != Token.CloseParens)
				{
					while (true)
					{
						// Each argument is a full expression and commas separate them, so f(1,2+3)
						// has two arguments.
						arguments.Add(ParseAddSubtract());
						if (_tokenizer.Token != Token.Comma)
							break;
						_tokenizer.NextToken();
					}
				}

				if (_tokenizer.Token != Token.CloseParens)
					throw new SyntaxException("Missing close parenthesis");
				_tokenizer.NextToken();

				return new NodeFunctionCall(name, arguments.ToArray());
			}

			throw new SyntaxException($"Unexpected token: {_tokenizer.Token}");
		}

		/// <summary>
		/// The only way in, since the constructor is private.
		/// </summary>
		public static Node Parse(string str)
		{
			return new Parser(new Tokenizer(new StringReader(str))).ParseExpression();
		}

		Tokenizer _tokenizer;
	}
}
