/*
 * Places an enumeration usage. The model element is a SysMLEnumerationUsage, and its diagram side
 * is the type named ConcreteSysMLEnumeration. CreateNewEntity names the model element from the
 * project default, builds the diagram element at RectangleF.Empty and then sizes it.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Creates a SysML enumeration usage.
    /// </summary>
    public class EnumerationUsageTool : EntityTool<ConcreteSysMLEnumeration>
    {
        public EnumerationUsageTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLEnumeration> CreateNewEntity()
        {
            // CreateTypedDiagramElement returns ConcreteSysMLEnumeration directly, so no cast is
            // needed here.
            ConcreteSysMLEnumeration element = (new SysMLEnumerationUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLEnumerationUsage), null)))
                .CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLEnumeration>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLEnumeration);
        }

        /// <summary>
        /// Reports the usage class as the model type, while the concrete type uses the shorter
        /// name.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(SysMLEnumerationUsage);
        }
    }
}
