/*
 * Creates enumeration views. A UmlEnumeration gets a default name from the project, using the
 * stereotype from Parameters when present. It is given the tool's stereotypes, turned into its
 * typed diagram element and returned in a CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Uml
{
    public class EnumerationTool : EntityTool<ConcreteUmlEnumeration>
    {

        public EnumerationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteUmlEnumeration> CreateNewEntity()
        {
            // Null Parameters pass a null stereotype to the name lookup.
            var enumeration = new UmlEnumeration(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlEnumeration), Parameters?.Stereotype));
            // The tool's stereotypes are added; without any nothing is added.
            AddStereotypeTo(enumeration);
            var view = enumeration.CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            return new CreationResult<ConcreteUmlEnumeration>(view);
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
