/*
 * Canvas tool for flowchart StoredData blocks. CreateNewEntity makes a StoredData model element
 * with the project's default name for the type, produces a ConcreteStoredData from an empty
 * rectangle, sizes it to its default and returns it in a CreationResult; the getters report
 * ConcreteStoredData and StoredData.
 */
using System.Drawing;

using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.Projecting;
using ElleRen.Core.Serialization.Diagrams;

namespace ElleRen.Core.Diagramming.Tools.Flowchart
{
    public class StoredDataTool : EntityTool<ConcreteStoredData>
    {
        public StoredDataTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteStoredData> CreateNewEntity()
        {
            var block = new StoredData(Canvas.Project, Canvas.Project.GetDefaultName(typeof(StoredData))).CreateTypedDiagramElement(RectangleF.Empty);

            // The default size is applied here since the starting rectangle has zero size.
            block.SetDefaultSize();

            return new CreationResult<ConcreteStoredData>(block);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteStoredData);
        }

        public override System.Type GetElementType()
        {
            return typeof(StoredData);
        }
    }
}
