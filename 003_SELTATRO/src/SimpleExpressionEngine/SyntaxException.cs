/*
 * Exception that carries only a message, used for expression syntax errors.
 */
using System;

namespace SimpleExpressionEngine
{
	public class SyntaxException : Exception
	{
		public SyntaxException(string message) : base(message)
		{
		}
	}
}
