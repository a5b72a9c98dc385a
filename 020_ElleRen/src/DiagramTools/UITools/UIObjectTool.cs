/*
 * Shared base for tools that place user-interface widgets on a diagram, either at a point or by
 * dragging out a rectangle. GetDefaultCommand builds, for a location and the item under it, one
 * combined command that creates a widget and may add it to a container. Dragging runs across
 * MouseDown, MouseMove and MouseUp: the press clears createdNewEntity, the first large enough move
 * creates and selects a widget, and later moves and the release resize it. Subclasses supply only
 * CreateNewUIObject and their types.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using System.Drawing;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Properties;
namespace ElleRen.DiagramTools.UITools
{
    public abstract class UIObjectTool : Tool
    {
        /// <summary>
        /// Set once a drag has created an element during the current press; MouseDown clears it,
        /// and MouseUp adjusts bounds only while it is set.
        /// </summary>
        private bool createdNewEntity;
        public UIObjectTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override Command GetDefaultCommand(System.Drawing.PointF location, ConcreteDiagramItem overItem)
        {
            List<Command> commands = new List<Command>();
            ConcreteUIObject newUIObject = CreateNewUIObject();
            newUIObject.Location = location;
            // Uses NotVisible project visibility, whereas the drag path in MouseMove takes the
            // visibility from settings.
            commands.Add(new CreateCommand(newUIObject, Control.Diagram, ElementProjectVisibility.NotVisible));
            TryToAddToContainer(commands, newUIObject, overItem, location);
            return new CombinedCreateCommand("CreateElement", commands, newUIObject);
        }
        protected abstract ElleRen.Core.DiagramItems.UserInterface.ConcreteUIObject CreateNewUIObject();
        public override void MouseDown(EnhancedMouseEventArgs e)
        {
            base.MouseDown(e);
            createdNewEntity = false;
        }
        public override void MouseMove(EnhancedMouseEventArgs e)
        {
            base.MouseMove(e);
            // Uses the positions as they stand after base.MouseMove. Both offsets must exceed 10:
            // a drag from (100,100) to (111,111) creates a widget, but one ending at (110,150)
            // does not, and a drag up or to the left never does.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && (endPosition.X - startPosition.X > 10) && (endPosition.Y - startPosition.Y > 10))
            {
                if (!createdNewEntity)
                {
                    ConcreteUIObject item = CreateNewUIObject();
                    Control.Diagram.Model.Project.Execute(new CreateCommand(item, Control.Diagram, Settings.Default.DefaultElementProjectVisibility));
                    Control.Selection.Element = item;
                    Control.Selection.Element.Bounds = GetCurrentDrawedBounds();
                    // Prevents a second creation on later moves of the same press.
                    createdNewEntity = true;
                    if (e.OverItem != null && e.OverItem.IsContainer)
                    {
                        item.Container = (ConcreteUIObject)(object)e.OverItem;
                    }
                }
                // Runs on every qualifying move, so the selected element follows the dragged
                // rectangle, with both PreferredBounds and Bounds set.
                if (Control.Selection.Element != null)
                {
                    RectangleF bounds = GetCurrentDrawedBounds();
                    Control.Selection.Element.PreferredBounds = bounds;
                    Control.Selection.Element.Bounds = bounds;
                    Control.Invalidate();
                }
            }
        }
        public override void MouseUp(EnhancedMouseEventArgs e)
        {
            base.MouseUp(e);
            if (e.Button == System.Windows.Forms.MouseButtons.Left && Control.Selection.Element != null && createdNewEntity)
            {
                Control.Selection.Element.Bounds = GetCurrentDrawedBounds();
                Control.Invalidate();

            }
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUIObject);
        }
        public override Type GetElementType()
        {
            return typeof(UIObject);
        }
        public override ConcreteDiagramItem GetElement()
        {
            return CreateNewUIObject();
        }
    }
}
