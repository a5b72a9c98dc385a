/*
 * Declares a calculation function: its name, aliases, allowed argument count range, and execution
 * against the engine for a calling cell.
 */
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public interface IFunctionDefinition
	{
		string Name { get; }
		IEnumerable<string> Aliases { get; }
		int MinArgs { get; }
		int MaxArgs { get; }
		object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey);
	}
}
