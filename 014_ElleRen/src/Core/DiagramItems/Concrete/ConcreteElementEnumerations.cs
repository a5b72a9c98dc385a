/*
 * Declares enums for relationship anchoring, line points, angle restriction and direction, and
 * border element placement, plus interfaces for collapsing and for labeled or border-named
 * elements.
 */
namespace ElleRen.Core.DiagramItems.Concrete
{
    public enum RelationshipAnchorType { Border = 0, FullArea = 1 }
    public enum RelationPointType { StartPoint = 0, EndPoint = 1 }
    public enum LineAngleRestriction { None = 0, FromPreviousPoint = 1, FromNextPoint = 2 }
    public enum LineDirection { Left = 0, Right, Up, Down }
    /// <summary>
    /// Left is 0, so a default position is Left, not Unknown; Unknown only appears when set
    /// explicitly as -1.
    /// </summary>
    public enum BorderElementPosition { Unknown = -1, Left = 0, Right, Top, Bottom }
    public enum BorderElementAlignment { Center = 0, Inside, Outside }

    
    public interface ICollapsable : Projecting.IConcreteDiagramElement
    {
        bool IsCollapsed { get; set; }
    }

	
	
	
    public interface IConcreteLabeledElement
    {
        Labels.ElementLabel NameLabel { get; set; }

        bool HasFixedNameCaption();
    }
	

    public interface IConcreteBorderNamedElement : IConcreteLabeledElement, IConcreteEntity
    {
        System.Drawing.PointF NamePosition { get; set; }
        System.Drawing.PointF NameRelativePosition { get; set; }
    }
}
