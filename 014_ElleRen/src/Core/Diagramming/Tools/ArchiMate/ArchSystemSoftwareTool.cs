/*
 * Creates ArchiMate system software elements on a canvas, with "technology" as the default
 * stereotype. Construction records that default when needed. Each CreateNewEntity call builds,
 * sizes and stereotypes a fresh element named by the project.
 */
using System;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchSystemSoftwareTool : EntityTool<ConcreteArchSystemSoftware>
    {
        public ArchSystemSoftwareTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
            // For example, a Stereotype whose Name is "" counts as missing and leads to
            // "technology" being added, and a null Stereotype does the same.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                this.Stereotypes.Add("technology");
            }
        }

        public override CreationResult<ConcreteArchSystemSoftware> CreateNewEntity()
        {
            var newElement = new ArchSystemSoftware(this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(ArchSystemSoftware), null));

            var concrete = newElement.CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            // The default size replaces the empty rectangle the element was made with.
            concrete.SetDefaultSize();
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchSystemSoftware>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchSystemSoftware);
        }

        public override Type GetElementType()
        {
            return typeof(ArchSystemSoftware);
        }
    }
}
