/*
 * Source analysis unit kinds; Unknown is zero, so it is the default value.
 */
namespace ElleRen.Core.AnalyticalTools.SourceCodeAnalysis
{
    public enum AnalyzedUnitType
    {
        Unknown = 0,
        AnalysisItem = 1,
        Folder = 2,
        File = 3,
        Class = 4,
        Field = 5,
        Method = 6,
        Property = 7,
        Namespace = 8
    }
}
