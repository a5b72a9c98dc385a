/*
 * Takes no arguments and returns the local current date at midnight as a DateTime rather than as a
 * serial number.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class TodayFunction : IFunctionDefinition
	{
		public string Name => "TODAY";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 0;
		public int MaxArgs => 0;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			return DateTime.Today;
		}
	}
}
