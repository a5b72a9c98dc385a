/*
 * Returns a pseudo-random double from 0 up to but not including 1. It takes no arguments, and RAND
 * and RND behave the same.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class RandFunction : IFunctionDefinition
    {
        public string Name { get { return "RAND"; } }

        public IEnumerable<string> Aliases { get { return new string[] { "RND" }; } }

        public int MinArgs { get { return 0; } }

        public int MaxArgs { get { return 0; } }

        /// <summary>
        /// One generator, created once and shared by every instance, so repeated calls continue the
        /// same sequence.
        /// </summary>
        private static readonly Random _random = new Random();

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            return _random.NextDouble();
        }
    }
}
