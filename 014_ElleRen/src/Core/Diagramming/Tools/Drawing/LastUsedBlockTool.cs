/*
 * Creates a universal block, and when the canvas shows a QuickDiagram that has a last-used box
 * type, runs a ConvertElementCommand with that type on the new block's model element.
 * CreateNewEntity builds the element, runs that command, applies the default size and returns the
 * specification in a CreationResult. The two type getters report the universal block types.
 */
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Model;
using System;

namespace ElleRen.Core.Diagramming.Tools.Drawing
{
    public class LastUsedBlockTool : EntityTool<IConcreteDiagramElement>
    {
        public LastUsedBlockTool(CanvasProcessor canvas,ToolDefinition definition,SpecificBlockToolParameters parameters)
            :base(canvas,definition,parameters)
        {
            
        }

        public override CreationResult<IConcreteDiagramElement> CreateNewEntity()
        {
            // The name is the project's default name for UniversalBlock, with an empty string as
            // the second argument.
            var newElement = new UniversalBlock(Canvas.Project,Canvas.Project.GetDefaultName(typeof(UniversalBlock), "")).CreateTypedDiagramElement();

            // This base element is captured before any conversion runs, and its specification is
            // what gets sized and returned.
            ConcreteDiagramElementBase baseBlockElement = newElement.BaseElement;

            // On any other diagram type, or when LastUsedBoxType is null, the block stays a plain
            // universal block.
            if (Canvas.Diagram is QuickDiagram diag && diag.LastUsedBoxType is not null)
            {
                Commands.Command command = new ConvertElementCommand(
                    [newElement.ModelElement.Base], 
                    ((QuickDiagram)Canvas.Diagram).LastUsedBoxType.Type);
                command.Execute();
            }

            // The default size is applied after the command runs, so it is set on the
            // specification whichever branch was taken.
            baseBlockElement.Specification.SetDefaultSize();
            return new CreationResult<IConcreteDiagramElement>(baseBlockElement.Specification);
        }

        public override Type GetElementType()
        {
            return typeof(UniversalBlock);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUniversalBlock);
        }
    }
}
