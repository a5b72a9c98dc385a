/*
 * Places a constraint usage on the canvas. The model element is a SysMLConstraintUsage, and its
 * diagram side is the type named ConcreteSysMLConstraint. CreateNewEntity names the model element
 * from the project default, builds the diagram element from an empty rectangle and then sizes it.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Creates a Constraint element.
    /// </summary>
    public class ConstraintTool : EntityTool<ConcreteSysMLConstraint>
    {
        public ConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLConstraint> CreateNewEntity()
        {
            // The default name is requested for SysMLConstraintUsage, the same type that
            // GetElementType reports.
            ConcreteSysMLConstraint element = (new SysMLConstraintUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLConstraintUsage), null)))
                .CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLConstraint>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLConstraint);
        }

        /// <summary>
        /// The model type reported here is the usage class, not a class named after the concrete
        /// ConcreteSysMLConstraint.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(SysMLConstraintUsage);
        }
    }
}
