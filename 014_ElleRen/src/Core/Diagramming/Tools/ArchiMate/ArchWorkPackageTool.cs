/*
 * Creates ArchiMate work package elements on a canvas, using "implementation" as the default
 * stereotype. CreateNewEntity asks the project for a default name, builds the model and diagram
 * elements, sizes the diagram element, and applies stereotypes last.
 */
using System;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchWorkPackageTool : EntityTool<ConcreteArchWorkPackage>
    {
        public ArchWorkPackageTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
            // Either a missing Stereotype or one with an empty Name triggers the "implementation"
            // default.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                this.Stereotypes.Add("implementation");
            }
        }

        public override CreationResult<ConcreteArchWorkPackage> CreateNewEntity()
        {
            var newElement = new ArchWorkPackage(this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(ArchWorkPackage), null));

            // Starts from RectangleF.Empty, with zero position and size, before SetDefaultSize
            // gives the element dimensions.
            var concrete = newElement.CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            concrete.SetDefaultSize();
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchWorkPackage>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchWorkPackage);
        }

        public override Type GetElementType()
        {
            return typeof(ArchWorkPackage);
        }
    }
}
