/*
 * Puts one element of type T, plus any elements created beside it, onto the diagram, either by a
 * click or by a drag. A click goes through GetDefaultCommand, which sizes and snaps the element in
 * AdjustCreation and returns a combined command without executing it. A drag creates and executes
 * the element in PenMove, resizes it on later moves and snaps it in PenUp. The two fields hold one
 * gesture's state: PenDown clears them, PenMove sets them and PenUp reads the flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Base
{
    public abstract class EntityTool<T> : Tool, IEntityTool where T : IConcreteDiagramElement
    {
        /// <summary>
        /// True once the current drag has created its element; PenUp uses it to decide whether to
        /// snap and announce the element.
        /// </summary>
        private bool createdNewEntity;
        private T createdItem;
        /// <summary>
        /// Each call must build a new element, because every caller in this class uses the result
        /// as a fresh one.
        /// </summary>
        public abstract CreationResult<T> CreateNewEntity();

        public abstract Type GetConcreteElementType();

        public abstract Type GetElementType();

        public bool CreatedNewEntity
        {
            get { return createdNewEntity; }
            protected set { createdNewEntity = value; }
        }

        protected T CreatedItem
        {
            get { return createdItem; }
            set { createdItem = value; }
        }

        public override bool AllowMultipleElementInsert
        {
            get { return true; }
        }

        public EntityTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        /// <summary>
        /// Runs the base default size through the tool settings, with the rectangle at the origin.
        /// For example, a Custom setting of 120x60 returns 120x60, and with no shape setting the
        /// base size comes back unchanged.
        /// </summary>
        public override SizeF GetDefaultSize()
        {
            RectangleF bounds = ApplyDefaultToolSettings(new RectangleF(Point.Empty, base.GetDefaultSize()));
            return bounds.Size;
        }

        public override void PenDown(PenEventArgs e)
        {
            // Cleared before the base handler runs, so a new gesture never reuses the element from
            // the previous drag.
            createdNewEntity = false;
            createdItem = default(T); 
            base.PenDown(e);
        }

        /// <summary>
        /// Builds the command without executing it. The main create command comes first, then the
        /// additional ones, and only then is the list handed to TryToAddToContainer. The result is
        /// wrapped as a combined command even when it holds one command.
        /// </summary>
        public override Command GetDefaultCommand(PointF location, IConcreteDiagramElement overItem)
        {
            var commands = new List<ElleRen.Core.Commands.Command>();
            CreationResult<T> creation = CreateNewEntity();
            AdjustCreation(creation, location, overItem);
            IConcreteDiagramElement element = creation.CreatedElement;

            // Creation and container insertion go into one combined command, so they undo
            // together; elements created beside the main one come with it.
            commands.Add(new CreateCommand(element, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility));
            foreach (IConcreteDiagramElement additional in creation.AdditionalElements)
            {
                commands.Add(new CreateCommand(additional, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility));
            }
            TryToAddToContainer(commands, element, overItem, location);

            return new CombinedCreateCommand("CreateElement", commands, element);
        }

        /// <summary>
        /// Places a clicked element: tool settings size first, then grid snapping of location and
        /// then size, so the snapped size is the final one.
        /// </summary>
        protected virtual void AdjustCreation(CreationResult<T> creation, PointF location, IConcreteDiagramElement overItem)
        {
            IConcreteDiagramElement element = creation.CreatedElement;
            // Location is set before the size and grid steps. For example, a click at (13, 27)
            // with a Custom 100x50 setting gives (13, 27, 100, 50) before the grid is applied.
            element.Location = location;
            element.Bounds = ApplyDefaultToolSettings(element.Bounds);
            element.Bounds = Canvas.GridSettings.ApplyOnlyForLocation(element.Bounds);
            element.Bounds = Canvas.GridSettings.ApplyOnlyForSize(element.Bounds);
        }

        /// <summary>
        /// Only Size changes. Without a ShapeToolSetting, or with a size type other than Custom or
        /// ByLastElement, the bounds come back as given. ByLastElement copies the size of the
        /// element with the latest CreationDate and changes nothing on an empty diagram.
        /// </summary>
        private RectangleF ApplyDefaultToolSettings(RectangleF bounds)
        {
            RectangleF newBounds = bounds;
            ToolSetting settings = ToolSettingManager.Default.GetSettingsFor<Tool>(this, Name);
            if (settings is ShapeToolSetting)
            {
                ShapeToolSetting shapeSettings = (ShapeToolSetting)settings;
                switch (shapeSettings.SizeType)
                {
                    case DefaultSizeType.Custom:
                        newBounds.Size = shapeSettings.DefaultSize;
                        break;
                    case DefaultSizeType.ByLastElement:
                        IConcreteDiagramElement lastElement = Canvas.Diagram.AllElements.OrderByDescending(x => x.CreationDate).FirstOrDefault();
                        if (lastElement != null)
                        {
                            newBounds.Size = lastElement.Bounds.Size;
                        }
                        break;
                }
            }
            return newBounds;
        }

        public override void PenMove(PenEventArgs e)
        { 
            base.PenMove(e);
            if (e.Mode == PenMode.Primary)
            {
                ApplyConstraints(e);
                // Both axes must move more than 10. A drag from (0, 0) to (15, 5) creates nothing,
                // while one to (15, 12) does, so a purely horizontal or vertical drag never
                // creates an element.
                if (Math.Abs(endPosition.X - startPosition.X) > 10 && Math.Abs(endPosition.Y - startPosition.Y) > 10)
                {
                    if (!createdNewEntity)
                    {
                        CreationResult<T> creation = CreateNewEntity();
                        T item = creation.CreatedElement;
                        createdItem = item;
                        createdItem.Bounds = GetCurrentDrawedBounds();
                        // Executed immediately rather than returned, so the element is visible and
                        // resizable while dragging continues; elements created beside it (the
                        // regions of a conditional node) come with it, in one undo step.
                        var commands = new List<ElleRen.Core.Commands.Command> { new CreateCommand(item, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility) };
                        commands.AddRange(creation.AdditionalElements.Select(x => new CreateCommand(x, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility)));
                        // A lone create command runs unwrapped; with additional elements, all of
                        // them run as one combined command.
                        Canvas.Project.Execute(commands.Count == 1 ? commands[0] : new CombinedCreateCommand("CreateElement", commands, item));
                        Canvas.Selection.Element = item;
                        createdNewEntity = true;

                        if (e.OverElement != null)
                        {
                            // The container insertion runs as its own executed command after
                            // creation, and only when the element under the pen accepts this item.
                            if (e.OverElement.IsContainer && e.OverElement.CanBeUsedAsContainerFor(item))
                            {
                                Canvas.Project.Execute(new AddToContainerCommand(new List<IConcreteDiagramElement>() { item }, e.OverElement));
                            }
                        }
                    }

                    // Runs on every primary move past the threshold, including the move that
                    // created the item, and resizes whatever is selected to the drag rectangle.
                    if (Canvas.Selection.Element != null)
                    {
                        RectangleF currentBounds = GetCurrentDrawedBounds();

                        Canvas.Selection.Element.PreferredBounds = currentBounds;
                        Canvas.Selection.Element.Bounds = currentBounds;
                        Canvas.Invalidate();
                    }
                }
            }
        }

        public override void PenUp(PenEventArgs e)
        {
            // When this gesture created nothing, the base handler runs with IsLocked forced to
            // true. The earlier value is restored right after the call.
            bool previousLockValue = IsLocked;
            if (!createdNewEntity)
            {
                IsLocked = true;
            }
            base.PenUp(e);
            IsLocked = previousLockValue;
            if (e.Mode == PenMode.Primary)
            {
                if (Canvas.Selection.Element != null)
                {
                    ApplyConstraints(e);
                    if (createdNewEntity)
                    {
                        // Only a dragged element is snapped and announced here, using the full
                        // grid Apply rather than the separate location and size steps of
                        // AdjustCreation.
                        Canvas.Selection.Element.Bounds = Canvas.GridSettings.Apply(GetCurrentDrawedBounds());
                        Canvas.NotifyNewItemCreated(Canvas.Selection.Element, true);
                        Canvas.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new element on each call; any additional elements from the creation are
        /// dropped.
        /// </summary>
        public override IConcreteDiagramElement GetElement()
        {
            return CreateNewEntity().CreatedElement;
        }

        ICreationResult IEntityTool.CreateNewEntity()
        {
            return CreateNewEntity();
        }
    }
}
