/*
 * Serializable file kind of analysis item, adding no members to its base.
 */
using System;

namespace ElleRen.Core.Projecting.SourceCodeAnalysis
{
    [Serializable]
    public class SourceCodeAnalysisFile : SourceCodeAnalysisItem
    {
    }
}
