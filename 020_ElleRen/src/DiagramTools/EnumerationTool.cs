using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools
{
    public class EnumerationTool : EntityTool<ConcreteUmlEnumeration>
    {

        public EnumerationTool(CanvasProcessor canvas) : base(canvas)
        {
        }

        public EnumerationTool(CanvasProcessor canvas, string stereotype) : base(canvas)
        {
            this.stereotype = stereotype;
        }

        public override ConcreteUmlEnumeration CreateNewEntity()
        {
            // The view comes from the model itself via CreateTypedDiagramElement, with empty
            // bounds and no SetDefaultSize call, unlike the other tools.
            var view = new UmlEnumeration(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlEnumeration),stereotype)
                ).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            // A stereotype is added only when one was chosen; null or empty adds nothing.
            if (!string.IsNullOrEmpty(stereotype))
            {
                view.AddStereotype(Stereotype);
            }
            return view;
        }

        public override System.Type GetElementType()
        {
            return typeof(UmlEnumeration);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlEnumeration);
        }
    }
}
