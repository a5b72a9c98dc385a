/*
 * Kind of editor: diagram, matrix, requirement table or decision table; distinct from
 * ModelPart.EditorType.
 */
namespace ElleRen.Forms;

public enum EditorType
{
    Diagram,
    Matrix,
    RequirementTable,
    DecisionTable
}
