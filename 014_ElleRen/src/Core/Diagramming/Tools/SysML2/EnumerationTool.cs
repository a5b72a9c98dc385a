/*
 * Places an enumeration definition on the canvas. A new SysMLEnumerationDefinition takes the
 * project's default name, becomes a ConcreteSysMLEnumerationDefinition through
 * CreateTypedDiagramElement, and receives its default size. The getters report that model and
 * diagram pair.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Creates a SysML enumeration definition.
    /// </summary>
    public class EnumerationTool : EntityTool<ConcreteSysMLEnumerationDefinition>
    {
        public EnumerationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLEnumerationDefinition> CreateNewEntity()
        {
            // Naming, diagram creation and sizing happen in that order; the element is returned
            // only after SetDefaultSize has been applied to it.
            ConcreteSysMLEnumerationDefinition element = (new SysMLEnumerationDefinition(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLEnumerationDefinition), null)))
                .CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLEnumerationDefinition>(element);
        }

        /// <summary>
        /// Keep this type matched to the generic argument of EntityTool, since CreateNewEntity
        /// returns a CreationResult of that same type.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLEnumerationDefinition);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLEnumerationDefinition);
        }
    }
}
