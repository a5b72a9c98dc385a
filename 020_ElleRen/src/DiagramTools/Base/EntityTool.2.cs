/*
 * Places entities on the canvas either by a single click through GetDefaultCommand or by dragging
 * out a rectangle with the pen. Click placement builds one combined create command whose size
 * comes from the tool's size setting and whose bounds are snapped to the grid. Drag placement
 * creates the entity in PenMove once the drag passes 10 units on both axes, executes it directly
 * on the project, selects it, and resizes the selection on every later move. PenDown resets the
 * per-gesture state that PenMove and PenUp depend on, and PenUp snaps the final rectangle to the
 * grid and reports the new item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Settings;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Utils;

namespace ElleRen.DiagramTools.Base
{
    public abstract class EntityTool : Tool
    {
        /// <summary>
        /// True once the current drag has created its entity; it stops PenMove from creating a
        /// second one and tells PenUp whether to finalize bounds.
        /// </summary>
        private bool createdNewEntity = false;
        private ConcreteDiagramElement createdItem;

        public EntityTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override bool AllowMultipleElementInsert
        {
            get { return true; }
        }

        protected bool CreatedNewEntity
        {
            get { return createdNewEntity; }
            set { createdNewEntity = value; }
        }

        protected ConcreteDiagramElement CreatedItem
        {
            get { return createdItem; }
            set { createdItem = value; }
        }

        public abstract ConcreteEntity CreateNewEntity();

        public override SizeF GetDefaultSize()
        {
            // The zero location is only a placeholder, since only the Size of the adjusted
            // rectangle is returned.
            return ApplyDefaultToolSettings(new RectangleF(Point.Empty, base.GetDefaultSize())).Size;
        }

        public override void PenDown(PenEventArgs e)
        {
            // Cleared on every press so a gesture never carries over the entity from the previous
            // drag.
            createdNewEntity = false;
            createdItem = null;
            base.PenDown(e);
        }

        public override ElleRen.Core.Commands.Command GetDefaultCommand(PointF location, ConcreteDiagramElement overItem)
        {
            List<Command> commands = new List<Command>();
            var concreteEntity = CreateNewEntity();
            concreteEntity.Location = location;
            // Keeps the location just set and replaces only the size, according to the tool
            // setting.
            concreteEntity.Bounds = ApplyDefaultToolSettings(concreteEntity.Bounds);

            // Location and size are snapped to the grid in two separate passes.
            concreteEntity.Bounds = Canvas.GridSettings.ApplyOnlyForLocation(concreteEntity.Bounds);
            concreteEntity.Bounds = Canvas.GridSettings.ApplyOnlyForSize(concreteEntity.Bounds);

            // Creation goes into a list so that TryToAddToContainer can append container commands
            // when the location is over an item, and the whole list runs as one combined command.
            commands.Add(new CreateCommand(concreteEntity, Canvas.Diagram, Properties.Settings.Default.DefaultElementProjectVisibility));
            TryToAddToContainer(commands, concreteEntity, overItem, location);

            return new CombinedCreateCommand("CreateElement", commands, concreteEntity);
        }

        /// <summary>
        /// Keeps the location of the bounds and picks the size from the tool setting. ByLastElement
        /// copies the size of the diagram element with the newest CreationDate, and leaves the size
        /// unchanged if the diagram is empty. Custom uses the configured DefaultSize. Any other
        /// size type, or a setting that is not a ShapeToolSetting, leaves the size as passed in.
        /// </summary>
        private RectangleF ApplyDefaultToolSettings(RectangleF bounds)
        {
            SizeF newSize = bounds.Size;
            var setting = Settings.ToolSettingManager.Default.GetSettingsFor(this, this.Name);

            if (setting is ShapeToolSetting)
            {
                ShapeToolSetting sizeSetting = (ShapeToolSetting)setting;

                switch (sizeSetting.SizeType)
                {
                    case Settings.DefaultSizeType.ByLastElement:

                        var otherElem = Canvas.Diagram.AllElements.OrderByDescending(x => x.CreationDate).FirstOrDefault();
                        if (otherElem != null) newSize = otherElem.Bounds.Size;

                        break;

                    case Settings.DefaultSizeType.Custom:

                        newSize = sizeSetting.DefaultSize;

                        break;

                }
            }

            return new RectangleF(bounds.Location, newSize);
        }

        public override void PenMove(PenEventArgs e)
        {
            base.PenMove(e);

            if (e.Mode == PenMode.Primary)
            {
                ApplyConstraints(e);

                // Absolute deltas, so a drag in any direction counts. For example, (0,0) to
                // (-15,12) passes, while (0,0) to (30,8) does not, because Y moved only 8.
                if (Math.Abs(endPosition.X - startPosition.X) > 10 && Math.Abs(endPosition.Y - startPosition.Y) > 10)
                {
                    if (!createdNewEntity)
                    {
                        ConcreteEntity entity = CreateNewEntity();
                        createdItem = entity;

                        // Bounds are set before Execute, so the element is created already at the
                        // drawn rectangle.
                        createdItem.Bounds = GetCurrentDrawedBounds();

                        Canvas.Diagram.Folder.Project.Execute(new CreateCommand(entity, Canvas.Diagram, ElleRen.Properties.Settings.Default.DefaultElementProjectVisibility));
                        Canvas.Selection.Element = entity;

                        createdNewEntity = true;

                        if (e.OverElement != null)
                        {
                            // Tries to put the new selection into a container under the pen; on
                            // success its location is made relative to the first element under the
                            // pen.
                            if (SelectionTool.TryToAddToContainer(
                                Canvas.Diagram,
                                e.OverElements,
                                new List<ConcreteDiagramElement>() { this.Canvas.Selection.Element },
                                false))
                            {
                                entity.UpdateRelativeLocation(e.OverElement.Bounds.Location);
                            }
                        }
                    }

                    RectangleF endBounds;

                    // Each move resizes the selected element, setting both PreferredBounds and
                    // Bounds to the current drag rectangle.
                    if (Canvas.Selection.Element != null)
                    {
                        endBounds = GetCurrentDrawedBounds();

                        Canvas.Selection.Element.PreferredBounds = endBounds;
                        Canvas.Selection.Element.Bounds = endBounds;

                        Canvas.Invalidate();
                    }
                }
            }

        }


        public override void PenUp(PenEventArgs e)
        {
            // When no entity was dragged out, IsLocked is forced to true only for the duration of
            // base.PenUp, and the earlier value is restored afterwards.
            bool backUpValue = IsLocked;

            if (!createdNewEntity)
            {
                IsLocked = true;
            }

            base.PenUp(e);

            IsLocked = backUpValue;

            if (e.Mode == PenMode.Primary)
            {

                if (Canvas.Selection.Element != null)
                {
                    ApplyConstraints(e);

                    if (createdNewEntity)
                    {
                        // Start and end are normalized so that reversed drags give a positive
                        // size, and the result is snapped to the grid. For example, start (50,40)
                        // and end (20,10) give a rectangle at (20,10) of size 30x30 before
                        // snapping.
                        Canvas.Selection.Element.Bounds = Canvas.GridSettings.Apply(DrawingUtils.GetNormalizedRectangle(startPosition.X, startPosition.Y, endPosition.X - startPosition.X, endPosition.Y - startPosition.Y));

                        Canvas.NotifyNewItemCreated(Canvas.Selection.Element, true);

                        Canvas.Invalidate();
                    }

                }

            }
        }

        /// <summary>
        /// Returns a new entity on each call, not the one drawn by the current gesture.
        /// </summary>
        public override ConcreteDiagramElement GetElement()
        {
            return CreateNewEntity();
        }
    }
}
