/*
 * A diagram tool that draws a required-interface connector whose far end is its own interface-end
 * item rather than an existing diagram element. CreateRelationship builds the connector and the
 * end together and links them both ways. While the mouse is dragged, the end item is re-centred
 * under the cursor. On release, that end is selected and connected to whatever lies beneath it
 * through SelectionTool, and the edited relation is then cleared. Clicking directly on an entity
 * instead yields an AddRequiredInterfaceCommand.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using System.Linq;

namespace ElleRen.DiagramTools.UmlTools
{
    public class RequiredInterfaceTool : BaseTools.RelationTool
    {
        /// <summary>
        /// Returns false, so the tool does not demand an existing item at the end of the drag.
        /// </summary>
        public override bool MustBeDefinedEndItem
        {
            get { return false; }
        }

        public RequiredInterfaceTool(SimDiagramControl control)
			: base(control)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            var item = new UmlRequiredInterfaceConnector(Control.Project, "");
            
            if (!string.IsNullOrEmpty(this.Stereotype))
            {
                item.Stereotypes.Add(Stereotype.ToString());
            }

            // Both the connector and its end get the current diagram as parent before they are
            // linked.
            var concreteItem = (ConcreteUmlRequiredInterfaceConnector)item.GetConcreteItem();
            concreteItem.ParentDiagram = Control.Diagram;
            // The end item starts with empty bounds; its position is set later by
            // UpdateEndPosition.
            var interfaceEnd = new UmlRequiredInterfaceEnd(Control.Project, "").GetConcreteItem(Rectangle.Empty);
            interfaceEnd.ParentDiagram = Control.Diagram;
            // The link is made both ways: each item lists the other as an attached part, and the
            // connector's ToItem is the end, so Connect and UpdateEndPosition can reach the end
            // through AttachedParts.
            interfaceEnd.AddAttachedPart(concreteItem);
            concreteItem.AddAttachedPart(interfaceEnd);
            concreteItem.ToItem = interfaceEnd;            
            return concreteItem;
        }

        public override Command GetDefaultCommand(PointF location, ConcreteDiagramItem overItem)
        {
            // Over an entity the default action adds a required interface to it; anywhere else the
            // base tool decides.
            if (overItem is ConcreteEntity)
            {
                return new AddRequiredInterfaceCommand((ConcreteEntity)overItem, Control.Diagram, Control);
            }
            return base.GetDefaultCommand(location, overItem);
        }

        public override void MouseMove(EnhancedMouseEventArgs e)
        {
            // The base handler runs first, and the end item is then moved to the new mouse
            // position.
            base.MouseMove(e);
            UpdateEndPosition(e);
        }

        public override void MouseUp(EnhancedMouseEventArgs e)
        {
            // The order matters: the end is moved to the release point before Connect looks for an
            // element under it. editedRelation is cleared last, so later moves leave this
            // connector alone.
            base.MouseUp(e);            
            UpdateEndPosition(e);
            Connect(e);
            editedRelation = null;
        }

        private void Connect(EnhancedMouseEventArgs e)
        {
            // Selecting the end item makes it the element that ConnectWithElement tries to attach.
            // A null command means nothing was connected, and nothing is executed.
            ConcreteDiagramItem endPart = (ConcreteDiagramItem)editedRelation.AttachedParts.FirstOrDefault();
            if (endPart != null)
            {
                Control.Selection.Element = endPart;
                ConnectCommand connectCommand = SelectionTool.ConnectWithElement(e, Control);
                if (connectCommand != null)
                {
                    Control.Project.Execute(connectCommand);
                }                
            }
            
        }
        private void UpdateEndPosition(EnhancedMouseEventArgs e)
        {
            // The end moves only while a button is held. It is centred on the cursor: a 20×10 end
            // with the mouse at (100, 50) gets bounds at (90, 45) and keeps its size.
            if (e.Button != MouseButtons.None)
            {
                if (editedRelation != null)
                {
                    ConcreteDiagramItem endPart = (ConcreteDiagramItem)editedRelation.AttachedParts.FirstOrDefault();
                    if (endPart != null)
                    {
                        endPart.Bounds = new RectangleF(e.X - endPart.Bounds.Width / 2, e.Y - endPart.Bounds.Height / 2,
                            endPart.Bounds.Width, endPart.Bounds.Height);
                    }
                }
            }
        }

        public override bool IsSymmetric()
        {
            return false;
        }

        public override System.Type GetElementType()
        {
            return typeof(UmlRequiredInterfaceConnector);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlRequiredInterfaceConnector);
        }
    }
}
