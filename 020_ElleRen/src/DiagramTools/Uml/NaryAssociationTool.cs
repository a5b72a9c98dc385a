/*
 * Creates UML nary associations. CreateNewEntity builds a UmlNaryAssociation in the canvas
 * project, makes its typed diagram element from empty bounds and applies the default size. The
 * type methods report the model type and the element type.
 */
using System;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Implements a tool for creating UML nary associations.
    /// </summary>
    class NaryAssociationTool : EntityTool<ConcreteUmlNaryAssociation>
    {
        public NaryAssociationTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteUmlNaryAssociation CreateNewEntity()
        {
            // The element gets an empty name, not a default name from the project as the entity
            // tools beside it do.
            ConcreteUmlNaryAssociation item = new UmlNaryAssociation(Canvas.Project,
               "").CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            item.SetDefaultSize();
            return item;
        }

        public override Type GetElementType()
        {
            return typeof(UmlNaryAssociation);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlNaryAssociation);
        }
    }
}
