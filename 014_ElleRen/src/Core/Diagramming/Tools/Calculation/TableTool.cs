/*
 * Canvas tool that creates table nodes for calculation diagrams. CreateNewEntity names a new
 * CdTable with the project's default name for that type, gets its typed diagram element from an
 * empty rectangle and applies the default size. It copies nothing from its parameters, which stay
 * plain ToolParameters.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Diagramming.Drawing;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Calculation
{
    public class TableTool : EntityTool<ConcreteCdTable>
    {
        public TableTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) :
            base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteCdTable> CreateNewEntity()
        {
            CdTable newElement = new CdTable(Canvas.Project,
                                    Canvas.Project.GetDefaultName(typeof(CdTable)));
            // If CreateTypedDiagramElement returned anything other than a ConcreteCdTable, this
            // cast would throw InvalidCastException.
            ConcreteCdTable concreteElement = (ConcreteCdTable)newElement.CreateTypedDiagramElement(RectangleF.Empty);

            concreteElement.SetDefaultSize();

            return new CreationResult<ConcreteCdTable>(concreteElement);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCdTable);
        }

        public override Type GetElementType()
        {
            return typeof(CdTable);
        }
    }
}
