/*
 * Creates a composite state named with no stereotype, casts its diagram element to
 * ConcreteUmlCompositeState and gives it its default size. The two getters report the model and
 * diagram types used to match this tool.
 */
using System;

using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools
{
    public class CompositeStateTool 
		: EntityTool<ConcreteUmlCompositeState>
    {
        public CompositeStateTool(CanvasProcessor canvas)
            : base(canvas)
        { }

        #region ITool Members
        public override ConcreteUmlCompositeState CreateNewEntity()
        {
            // The cast throws if CreateTypedDiagramElement ever returns another diagram type.
            ConcreteUmlCompositeState newComposite = (ConcreteUmlCompositeState)(new UmlCompositeState(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlCompositeState), null))).CreateTypedDiagramElement();
			newComposite.SetDefaultSize();

			return newComposite;
        }

        public override Type GetElementType()
        {
            return typeof(UmlCompositeState);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlCompositeState);
        }
        #endregion
    }
}
