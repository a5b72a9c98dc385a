/*
 * Places user interface objects on the canvas, either by a click through GetDefaultCommand or by
 * dragging with the pen. A click builds a combined create command at the given location and may
 * add container commands to it. A drag creates the object once the drag passes 10 units right and
 * down, executes the creation directly, and resizes the object on each move. PenDown resets the
 * per-gesture flag, and PenUp sets the final bounds only if this gesture created an object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Canvas;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
    public abstract class UIObjectTool : Tool
    {
        /// <summary>
        /// Set in PenMove when the drag creates its object; it prevents duplicates and gates the
        /// resize in PenUp.
        /// </summary>
        private bool createdNewEntity = false;

        public UIObjectTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ElleRen.Core.Commands.Command GetDefaultCommand(PointF location, ConcreteDiagramElement overItem)
        {
            List<Command> commands = new List<Command>();

            ConcreteUIObject newObject = CreateNewUIObject();

            newObject.Location = location;

            // Click creation always uses Hidden project visibility, whereas the drag path in
            // PenMove uses the configured default.
            commands.Add(new CreateCommand(newObject, Canvas.Diagram, ElementProjectVisibility.Hidden));
            TryToAddToContainer(commands, newObject, overItem, location);

            return new CombinedCreateCommand("CreateElement", commands, newObject);
        }

        protected abstract ConcreteUIObject CreateNewUIObject();

        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);

            createdNewEntity = false;
        }

        public override void PenMove(PenEventArgs e)
        {
            base.PenMove(e);

            if (e.Mode == PenMode.Primary)
            {
                // Signed deltas, so only drags toward the right and down pass. For example, (0,0)
                // to (15,15) creates an object, while (0,0) to (-15,15) never does.
                if (endPosition.X - startPosition.X > 10 && endPosition.Y - startPosition.Y > 10)
                {
                    if (createdNewEntity == false)
                    {
                        ConcreteUIObject newObject = CreateNewUIObject();

                        Canvas.Diagram.Folder.Project.Execute(new CreateCommand(newObject, Canvas.Diagram, ElleRen.Properties.Settings.Default.DefaultElementProjectVisibility));
                        Canvas.Selection.Element = newObject;

                        Canvas.Selection.Element.Bounds = GetCurrentDrawedBounds();

                        createdNewEntity = true;

                        if (e.OverElement != null)
                        {
                            // The object is attached to a container under the pen by setting
                            // Container directly, not through a command.
                            if (e.OverElement.IsContainer)
                            {
                                newObject.Container = e.OverElement;
                            }
                        }
                    }

                    if (Canvas.Selection.Element != null)
                    {
                        RectangleF endBounds = GetCurrentDrawedBounds();

                        Canvas.Selection.Element.PreferredBounds = endBounds;
                        Canvas.Selection.Element.Bounds = endBounds;

                        Canvas.Invalidate();
                    }

                }
            }
        }

        public override void PenUp(PenEventArgs e)
        {
            base.PenUp(e);

			if (e.Mode == PenMode.Primary)
			{				
                // Final bounds come straight from GetCurrentDrawedBounds, without grid snapping,
                // and only for an object created in this gesture.
                if (Canvas.Selection.Element != null && createdNewEntity)
				{
					Canvas.Selection.Element.Bounds = GetCurrentDrawedBounds();
            
					Canvas.Invalidate();
				}
            }
        }

        public override Type GetConcreteElementType()
        {
            return (typeof(ConcreteUIObject));
        }

        public override Type GetElementType()
        {
            return (typeof(UIObject));
        }

        /// <summary>
        /// Returns a new object on each call, not the one drawn on the canvas.
        /// </summary>
        public override ConcreteDiagramElement GetElement()
        {
            return (CreateNewUIObject());
        }
    }
}
