/*
 * Creates UML expansion nodes, which can carry a stereotype. The second constructor keeps a
 * stereotype string. CreateNewEntity passes that string with the type to GetDefaultName and builds
 * the node's typed diagram element from empty bounds. It adds a stereotype when the string is
 * non-empty, then applies the default size.
 */
using System;
using System.Drawing;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Implements a tool for creating UML expansion nodes.
    /// </summary>
    public class ExpansionNodeTool : EntityTool<ConcreteUmlExpansionNode>
    {
        public ExpansionNodeTool(CanvasProcessor canvas)
            : base(canvas)
        {

        }

        /// <summary>
        /// Only this constructor assigns the stereotype field.
        /// </summary>
        public ExpansionNodeTool(CanvasProcessor canvas, string stereotype)
            : base(canvas)
        {
            this.stereotype = stereotype;
        }

        public override ConcreteUmlExpansionNode CreateNewEntity()
        {
            ConcreteUmlExpansionNode item = new UmlExpansionNode(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(UmlExpansionNode), this.stereotype)).CreateTypedDiagramElement(RectangleF.Empty);

            // Null and empty strings both skip AddStereotype, so a plain node is created without a
            // stereotype.
            if (!string.IsNullOrEmpty(stereotype))
            {
                item.AddStereotype(Stereotype);
            }
            item.SetDefaultSize();
            return item;
        }

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteUmlExpansionNode);
        }

        public override Type GetElementType()
        {
            return typeof (UmlExpansionNode);
        }
    }
}
