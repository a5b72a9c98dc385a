/*
 * Places a constraint definition on the canvas. A new SysMLConstraintDefinition takes the
 * project's default name for its type and becomes a ConcreteSysMLConstraintDefinition, which is
 * then sized. The type getters report that model and diagram pair.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Creates a ConstraintDefinition element.
    /// </summary>
    public class ConstraintDefinitionTool : EntityTool<ConcreteSysMLConstraintDefinition>
    {
        public ConstraintDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLConstraintDefinition> CreateNewEntity()
        {
            // The diagram element is created from RectangleF.Empty, which has zero width and
            // height. SetDefaultSize must therefore run before the element is handed back in the
            // CreationResult.
            ConcreteSysMLConstraintDefinition element = (new SysMLConstraintDefinition(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLConstraintDefinition), null)))
                .CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLConstraintDefinition>(element);
        }

        /// <summary>
        /// If the model or diagram class changes, update both getters together.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLConstraintDefinition);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLConstraintDefinition);
        }
    }
}
