/*
 * Kinds of application profile files, numbered 0 to 16, plus alias names that reuse existing
 * values.
 */
namespace ElleRen.Core
{
    public enum ApplicationProfileFileKind
    {
        DefaultNames = 0,
        DefaultTaggedValues = 1,
        Stereotypes = 2,
        ConnectionStrings = 3,
        Graphics = 4,
        DocumentationTemplates = 5,
        SourceCodeTemplates = 6,
        BuiltInSourceCodeTemplates = 7,
        Filters = 8,
        InteractiveDocumentationTemplates = 9,
        StyleSets = 10,
        Reports = 11,
        DiagramTemplates = 12,
        TypeSets = 13,
        Surveys = 14,
        SourceCodeTemplateSettings = 15,
        SimulationVariableSets = 16,
        /// <summary>
        /// Report, DiagramTemplate and ShapeFile below equal Reports (11), DiagramTemplates (12)
        /// and Graphics (4); a switch cannot list both names of a pair as cases.
        /// </summary>
        Report = Reports,
        DiagramTemplate = DiagramTemplates,
        // the graphics editor's shape files
        ShapeFile = Graphics
    }
}
