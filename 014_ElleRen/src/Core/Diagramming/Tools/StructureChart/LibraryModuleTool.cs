/*
 * Creates structure-chart library modules: the project names a LibraryModule model element, which
 * is wrapped in a ConcreteLibraryModule diagram element with zero position and size, given the
 * tool's stereotypes and returned in a CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.StructureChart;
using ElleRen.Core.Projecting;

using System;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.Diagramming.Tools.StructureChart
{

    public class LibraryModuleTool : EntityTool<ConcreteLibraryModule>
    {
        
        public LibraryModuleTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteLibraryModule> CreateNewEntity()
        {
            // The name is chosen from the type and the first stereotype before AddStereotypeTo
            // runs, and FirstOrDefault passes null if the collection is empty.
            ConcreteLibraryModule newElement = new LibraryModule(Canvas.Project, Canvas.Project.GetDefaultName(typeof(LibraryModule), stereotypes.FirstOrDefault()))
                .CreateTypedDiagramElement(RectangleF.Empty);
            
            AddStereotypeTo(newElement);

            CreationResult<ConcreteLibraryModule> result = new(newElement);
            return result;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteLibraryModule);
        }

        public override Type GetElementType()
        {
            return typeof(LibraryModule);
        }

    }
}
