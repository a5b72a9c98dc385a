/*
 * Picks one of its arguments at random and returns it unchanged. Before picking, it returns any
 * error argument it finds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class RandomFunction : IFunctionDefinition
    {
        public string Name { get { return "RANDOM"; } }

        public IEnumerable<string> Aliases { get { return new string[] { "PICKRANDOM" }; } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return int.MaxValue; } }

        private static readonly Random _random = new Random();

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            foreach (object arg in args)
            {
                if (arg is FunctionError) return arg;
            }

            // Filter out nulls
            var validArgs = args.Where(x => (x is string s && !string.IsNullOrWhiteSpace(s)) || x != null).ToArray();

            // Only nulls are removed, so every non-null argument stays a candidate. If all
            // arguments are null the result is null.
            if (validArgs.Length == 0) return null;

            // The upper bound of Next is exclusive, so with 3 candidates the index is 0, 1 or 2.
            int index = _random.Next(0, validArgs.Length);
            return validArgs[index];
        }
    }
}
