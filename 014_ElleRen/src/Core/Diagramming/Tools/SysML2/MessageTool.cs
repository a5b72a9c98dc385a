/*
 * Provides the canvas tool that draws SysML messages as directed relations. Each one gets an
 * unnamed model with the tool's stereotype. While the primary pen drags a message that touches a
 * lifeline, the tool keeps the message horizontal. It copies one endpoint's Y to the other and
 * records the moved end's offset within its attached item.
 */
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.SysML2;

public class MessageTool : Base.RelationTool
{
    #region MessageTool Constructors...
    public MessageTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters )
        : base( canvas, definition, parameters )
    { }
    #endregion

    #region MessageTool Property Overrides...
    public override ConcreteRelation CreateRelationship()
    {
        SysMLMessage model = new SysMLMessage( Canvas.Project, "" );
        AddStereotypeTo( model );
        // The cast expects the message model's diagram element to be a ConcreteSysMLMessage.
        return ( ConcreteSysMLMessage )model.CreateDiagramElement();
    }
    #endregion

    #region Type Methods...
    public override Type GetConcreteElementType()
    {
        return typeof( ConcreteSysMLMessage );
    }
    public override Type GetElementType()
    {
        return typeof( SysMLMessage );
    }
    #endregion

    #region MessageTool Methods...
    public override bool IsSymmetric()
    {
        return false;
    }
    public override void PenMove( PenEventArgs e )
    {
        base.PenMove( e );
        if( e.Mode != PenMode.Primary )
            return;

        ConcreteRelation ret = (Canvas.ActiveElement as ConcreteDiagramElementBase)?.Get<ConcreteRelation>();
        if( ret == null )
            return;

        // Continues when at least one end is attached to a lifeline node; a message between two
        // non-lifeline items is left as drawn.
        if( ret.FromItem is not IConcreteSysMLLifelineNode && ret.ToItem is not IConcreteSysMLLifelineNode )
            return;

        // When reversed, the end point follows the start's height, otherwise the start follows the
        // end. For example, with start Y 120 and target bounds Y 100, the end's local position
        // becomes 20.
        if( IsReversedDirection )
        {
            ret.EndPoint = new PointF( ret.EndPoint.X, ret.StartPoint.Y );
            if( ret.ToItem != null )
                ret.EndAbsoluteLocalPosition = ret.StartPoint.Y - ret.ToItem.Bounds.Y;
        }
        else
        {
            ret.StartPoint = new PointF( ret.StartPoint.X, ret.EndPoint.Y );
            if( ret.FromItem != null )
                ret.StartAbsoluteLocalPosition = ret.EndPoint.Y - ret.FromItem.Bounds.Y;
        }
    }
    #endregion
}
