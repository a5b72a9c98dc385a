/*
 * Editor kinds: diagram, matrix or requirement table.
 */
namespace ElleRen.Forms
{
    public enum EditorType { Diagram, Matrix, RequirementTable };
}
