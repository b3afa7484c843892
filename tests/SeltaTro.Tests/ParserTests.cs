/*
 * Checks that Parser.Parse builds a tree whose Eval reads variables and calls functions through an
 * IContext. The test Context answers both, so each result shows the arithmetic and how the
 * arguments arrived.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using SimpleExpressionEngine;
using Xunit;

namespace SeltaTro.Tests
{
    public class ParserTests
    {
        // Variables come back boxed as a station's fields give them: text, int or double.
        class Context : IContext
        {
            public Dictionary<string, object> Variables = new Dictionary<string, object>();

            public object ResolveVariable(string name)
            {
                return Variables[name];
            }

            /// <summary>
            /// Only ABS is computed. Every other call echoes its name and arguments joined by '|',
            /// which shows how the arguments were split.
            /// </summary>
            public object CallFunction(string name, object[] arguments)
            {
                if (name == "ABS")
                    return Math.Abs(Convert.ToDouble(arguments[0]));
                return name + "(" + string.Join("|", arguments) + ")";
            }
        }

        static object Eval(string text, Context context = null)
        {
            return Parser.Parse(text).Eval(context ?? new Context());
        }

        [Fact]
        public void WizardExpressionsEvaluateOverTextAndIntegerFields()
        {
            var context = new Context();
            context.Variables["GROSSWT"] = "12.5";
            context.Variables["TAREWT"] = 20;
            context.Variables["WEIGHTIN"] = 3.0;

            // The text "12.5" minus the int 20 is -7.5, so ABS gives 7.5. Text and int fields are
            // turned into numbers for arithmetic.
            Assert.Equal(7.5, Eval("ABS(GROSSWT-TAREWT)", context));
            Assert.Equal(-20.0, Eval("-TAREWT", context));
            Assert.Equal("MAX(12.5|3)", Eval("MAX(GROSSWT, WEIGHTIN)", context));
        }

        [Fact]
        public void PrecedenceUnaryMinusAndParentheses()
        {
            Assert.Equal(7.0, Eval("1+2*3"));
            // Operators group from the left: (10-4)-3 is 3 and (8/4)/2 is 1. Grouping from the
            // right would give 9 and 4.
            Assert.Equal(3.0, Eval("10-4-3"));
            Assert.Equal(1.0, Eval("8/4/2"));
            Assert.Equal(9.0, Eval("(1+2)*3"));
            Assert.Equal(-6.0, Eval("2*-3"));
            Assert.Equal(4.0, Eval("--4"));
            Assert.Equal(2.0, Eval(" + 2 "));
        }

        [Fact]
        public void FunctionCallsTakeNoneOrSeveralArgumentsAndStringLiterals()
        {
            Assert.Equal("NOW()", Eval("NOW()"));
            // 3+4 arrives as 7, while the quoted comma and parentheses stay inside one text
            // argument.
            Assert.Equal("F(1|G(2)|7|A, (B))", Eval("F(1, G(2), 3+4, \"A, (B)\")"));
        }

        [Fact]
        public void NumbersReadTheSameInAnyCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so these pass only if numbers are read without
            // the current culture. The finally puts the thread's culture back.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(1.5, Eval("1.5"));
                Assert.Equal(0.25, Eval(".25"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BadInputThrowsSyntaxException()
        {
            // Parse itself must throw, before any Eval runs.
            foreach (var text in new[] { "1+", "(1+2", "F(1,2", "1 2", "\"ABC", "1.2.3", "2#3" })
                Assert.Throws<SyntaxException>(() => Parser.Parse(text));
        }
    }
}
