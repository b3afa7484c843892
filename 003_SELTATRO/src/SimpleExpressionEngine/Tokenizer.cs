/*
 * Lexer with one character of lookahead in _currentChar and one current token. The constructor
 * reads the first of each, and the Parser calls NextToken after consuming every token. Number,
 * Identifier and Literal keep the value of the last token of that kind until one of the same kind
 * replaces it.
 */
using System.Globalization;
using System.IO;
using System.Text;

namespace SimpleExpressionEngine
{
	/// <summary>
	/// Splits an expression into tokens: + - * / ( ) , numbers, identifiers and
	/// double-quoted string literals. White space between tokens is skipped.
	/// </summary>
	class Tokenizer
	{
		public Tokenizer(TextReader reader)
		{
			_reader = reader;
			NextChar();
			NextToken();
		}

		public Token Token
		{
			get { return _currentToken; }
		}

		public double Number
		{
			get { return _number; }
		}

		public string Identifier
		{
			get { return _identifier; }
		}

		public string Literal
		{
			get { return _literal; }
		}

		void NextChar()
		{
			int ch = _reader.Read();
			// End of input becomes '\0', which NextToken treats as EOF; a NUL character inside the
			// text is treated the same way.
			_currentChar = ch < 0 ? '\0' : (char)ch;
		}

		public void NextToken()
		{
			while (char.IsWhiteSpace(_currentChar))
				NextChar();

			if (_currentChar == '\0')
			{
				_currentToken = Token.EOF;
				return;
			}

			// The operators and punctuation stand in the order of their Token values, from Add.
			int symbol = "+-*/(),".IndexOf(_currentChar);
			if (symbol >= 0)
			{
				NextChar();
				// For example ',' sits at index 6, giving Token.Add + 6.
				_currentToken = Token.Add + symbol;
				return;
			}

			if (_currentChar == '"')
			{
				var sb = new StringBuilder();
				NextChar();
				// There are no escapes: the literal runs to the next double quote, which is
				// skipped and not kept, so "ab" yields ab.
				while (_currentChar != '"')
				{
					if (_currentChar == '\0')
						throw new SyntaxException("Unterminated string literal");
					sb.Append(_currentChar);
					NextChar();
				}
				NextChar();
				_literal = sb.ToString();
				_currentToken = Token.Literal;
				return;
			}

			if (char.IsDigit(_currentChar) || _currentChar == '.')
			{
				var sb = new StringBuilder();
				// Digits and dots are gathered greedily, so "1.2.3" is one run that fails
				// TryParse. With AllowDecimalPoint and the invariant culture, ".5" parses as 0.5,
				// while signs and exponents are not accepted here.
				while (char.IsDigit(_currentChar) || _currentChar == '.')
				{
					sb.Append(_currentChar);
					NextChar();
				}
				if (!double.TryParse(sb.ToString(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _number))
					throw new SyntaxException($"Invalid number: '{sb}'");
				_currentToken = Token.Number;
				return;
			}

			if (char.IsLetter(_currentChar) || _currentChar == '_')
			{
				var sb = new StringBuilder();
				// After the first letter or underscore, digits are allowed too, so x1_b is one
				// identifier.
				while (char.IsLetterOrDigit(_currentChar) || _currentChar == '_')
				{
					sb.Append(_currentChar);
					NextChar();
				}
				_identifier = sb.ToString();
				_currentToken = Token.Identifier;
				return;
			}

			throw new SyntaxException($"Unexpected character: '{_currentChar}'");
		}

		TextReader _reader;
		char _currentChar;
		Token _currentToken;
		double _number;
		string _identifier;
		string _literal;
	}
}
