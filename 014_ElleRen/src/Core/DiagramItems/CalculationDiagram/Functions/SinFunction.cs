/*
 * Returns the sine of a number in radians; any argument that is not already a double, including
 * integers and text, yields #VALUE!.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class SinFunction : IFunctionDefinition
	{
		public string Name => "SIN";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 1;
		public int MaxArgs => 1;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
	if (args[0] is not double val) return new FunctionError("#VALUE!");
			return Math.Sin(val);
		}
	}
}
