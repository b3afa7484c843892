/*
 * Defines the token kinds an expression scanner can yield and IContext, through which evaluation
 * resolves variables and calls functions by name.
 */
namespace SimpleExpressionEngine {
	using RemObjects.SDK;
	
	
	public enum Token {
		
		EOF = 0,
		
		Add = 1,
		
		Subtract = 2,
		
		Multiply = 3,
		
		Divide = 4,
		
		OpenParens = 5,
		
		CloseParens = 6,
		
		Comma = 7,
		
		Identifier = 8,
		
		Number = 9,
		
		Literal = 10,
	}
	
	public interface IContext {
		
		object ResolveVariable(string name);
		
		object CallFunction(string name, object[] arguments);
	}
}
