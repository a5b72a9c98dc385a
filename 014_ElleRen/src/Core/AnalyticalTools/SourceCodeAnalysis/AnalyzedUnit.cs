/*
 * A tree node for analysis results. Each unit has a kind fixed by its constructor, counts of code
 * lines and comment lines, and child units in SubUnits.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting.SourceCodeAnalysis;

namespace ElleRen.Core.AnalyticalTools.SourceCodeAnalysis
{
    public class AnalyzedUnit
    {
        public AnalyzedUnit(AnalyzedUnitType type)
        {
            Type = type;
        }

        public string Name { get; set; }
        public int SourceCodeLines { get; set; }
        public int CommentLines { get; set; }
        public List<AnalyzedUnit> SubUnits { get; set; } = new List<AnalyzedUnit>();
        public AnalyzedUnitType Type { get; set; }
        /// <summary>
        /// Links the unit to an analysis item. This class never sets it.
        /// </summary>
        public SourceCodeAnalysisItem Owner { get; set; }
    }
}
