/*
 * Creates ArchiMate service elements on a canvas, defaulting their stereotype to "business". The
 * constructor sets that default only when the parameters carry no named stereotype. Each
 * CreateNewEntity call then creates, sizes and stereotypes one element.
 */
using System;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchServiceTool : EntityTool<ConcreteArchService>
    {
        public ArchServiceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                this.Stereotypes.Add("business");
            }
        }

        public override CreationResult<ConcreteArchService> CreateNewEntity()
        {
            // GetDefaultName is passed the model type and null, and the name it returns becomes
            // the element's initial name.
            var newElement = new ArchService(this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(ArchService), null));

            var concrete = newElement.CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            // Sizing happens after creation because the element starts from an empty rectangle.
            concrete.SetDefaultSize();
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchService>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchService);
        }

        public override Type GetElementType()
        {
            return typeof(ArchService);
        }
    }
}
