/*
 * Creates a UmlComponent named for the "component" stereotype, adds that same stereotype to it and
 * returns its typed diagram element in a CreationResult. No default size is set.
 */
using System;

using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.Uml
{
    public class ComponentTool
        : EntityTool<ConcreteUmlComponent>
    {
        public ComponentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters):
            base(canvas, definition, parameters)
        { }

        #region ITool Members

        public override CreationResult<ConcreteUmlComponent> CreateNewEntity()
		{
			// The literal used for naming matches the stereotype added on the next line, so the
			// name and the tag agree.
			UmlComponent newComponent = new UmlComponent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlComponent), "component"));
			newComponent.AddStereotype("component");
			return new CreationResult<ConcreteUmlComponent>(newComponent.CreateTypedDiagramElement());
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
