/*
 * Creates destroy-element views for the canvas. CreateNewEntity builds a UmlDestroy named by the
 * project's default name for that type and stereotype. It wraps it in a ConcreteUmlDestroy at
 * default size. The two type getters report the model and view types the tool produces.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools
{
    public class DestroyTool : EntityTool<ConcreteUmlDestroy>
    {

        public DestroyTool(CanvasProcessor canvas) : base(canvas)
        {
        }

        public DestroyTool(CanvasProcessor canvas, string stereotype) : base(canvas)
        {
            this.stereotype = stereotype;
        }

        public override ConcreteUmlDestroy CreateNewEntity()
        {
            var view = new ConcreteUmlDestroy(new UmlDestroy(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(UmlDestroy),stereotype)));
            view.SetDefaultSize();
            // A null or empty stereotype adds none, though the name lookup above still receives
            // it.
            if (!string.IsNullOrEmpty(stereotype))
            {
                view.AddStereotype(Stereotype);
            }
            return view;
        }

        public override System.Type GetElementType()
        {
            return typeof(UmlDestroy);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlDestroy);
        }
    }
}
