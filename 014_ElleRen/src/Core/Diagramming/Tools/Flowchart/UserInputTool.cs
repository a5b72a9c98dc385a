/*
 * Creates flowchart user-input entities for the canvas: it builds a UserInput model in the
 * canvas's project, named by the project's default for that type, and returns its typed diagram
 * element at default size.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Flowchart;

namespace ElleRen.Core.Diagramming.Tools.Flowchart
{
    public class UserInputTool : EntityTool<ConcreteUserInput>
    {
        public UserInputTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters) { }

        public override CreationResult<ConcreteUserInput> CreateNewEntity()
        {
            // The element starts with an empty rectangle, so the SetDefaultSize call below is what
            // gives it a size.
            ConcreteUserInput diagramElement = (ConcreteUserInput)new UserInput(
                Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(UserInput)))
            .CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            diagramElement.SetDefaultSize();
            return new CreationResult<ConcreteUserInput>(diagramElement);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUserInput);
        }

        /// <summary>
        /// Gives the model type, while GetConcreteElementType gives the diagram element type.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(UserInput);
        }
    }
}
