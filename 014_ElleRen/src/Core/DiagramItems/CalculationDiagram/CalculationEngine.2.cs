/*
 * Declares an element contract with a single asynchronous processing step, and the token kinds of
 * calculation formulas, from numbers and cell references to functions, ranges and inputs.
 */
using ElleRen.Core.Helpers;
using ElleRen.Core.Topology;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
	public interface ICdCalculationElement
	{
		Task ProcessAsync();
	}

	public enum TokenType
	{
		Number = 0,
		CellReference,
		Operator,
		Function,
		FunctionName,
		FunctionCall,
		LeftParen,
		RightParen,
		ArgumentSeparator,
		StringLiteral,
		Error,
		Range,
		InputCellReference,
		Input,
		InputArray
	}
}
