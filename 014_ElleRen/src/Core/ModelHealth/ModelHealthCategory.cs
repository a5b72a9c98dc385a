/*
 * Lists the categories of health rules; the three diagram categories are set explicitly to 7, 8
 * and 9, after Custom at 6.
 */
namespace ElleRen.Core.ModelHealth
{
    public enum ModelHealthCategory
    {
        Completeness,
        Consistency,
        Naming,
        Diagram,
        Relationship,
        Documentation,
        Custom,
        DiagramLayout = 7,
        DiagramReadability = 8,
        DiagramStyle = 9
    }
}
