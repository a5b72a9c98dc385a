using System;

using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools
{
    /// <summary>
    /// Every component created here carries the "component" stereotype.
    /// </summary>
    public class ComponentTool
        : EntityTool<ConcreteUmlComponent>
    {
        public ComponentTool(CanvasProcessor canvas):
            base(canvas)
        { }

        #region ITool Members

        public override ConcreteUmlComponent CreateNewEntity()
		{
			// The stereotype text is also passed when asking for the default name, so naming
			// depends on it.
			UmlComponent newComponent = new UmlComponent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlComponent), "component"));
			newComponent.AddStereotype("component");
			return newComponent.CreateTypedDiagramElement();
        }

        public override Type GetElementType()
        {
            return typeof(UmlComponent);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlComponent);
        }

        #endregion
    }
}
