/*
 * Creates diagram entities in two ways, with subclasses supplying each new entity through
 * CreateNewEntity. GetDefaultCommand wraps one entity, placed at a point, sized by tool settings
 * and snapped to the grid, together with any container step, into one combined create command. A
 * left-button drag wider and taller than 10 units instead creates the entity at once in MouseMove,
 * resizes it with the pointer and snaps its final bounds in MouseUp. The createdNewEntity flag,
 * cleared in MouseDown, links these steps: MouseMove creates at most once per press, and MouseUp
 * finishes only when a drag created something.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.DiagramTools.Settings;
using EnhancedMouseEventArgs = ElleRen.Controls.EnhancedMouseEventArgs;

namespace ElleRen.DiagramTools.BaseTools
{
    public abstract class EntityTool : Tool
    {
        /// <summary>
        /// True once MouseMove has created an entity by dragging during the current press;
        /// MouseDown clears it.
        /// </summary>
        private bool createdNewEntity;
        /// <summary>
        /// The entity made by the current drag, set in MouseMove and cleared in MouseDown;
        /// GetElement does not return it.
        /// </summary>
        private ConcreteDiagramItem createdItem;

        protected bool CreatedNewEntity
        {
            get { return createdNewEntity; }
            set { createdNewEntity = value; }
        }

        protected ConcreteDiagramItem CreatedItem
        {
            get { return createdItem; }
            set { createdItem = value; }
        }

        /// <summary>
        /// Gets a flag that specifies whether can create multiple elements or item with this (after creation return to default).
        /// </summary>
        public override bool AllowMultipleElementInsert { get { return true; } }

        public EntityTool(SimDiagramControl control)
            : base(control)
        {
        }

        /// <summary>
        /// Starts from the base default size at the origin and runs it through the tool settings,
        /// so a ByLastElement or Custom setting replaces it.
        /// </summary>
        public override SizeF GetDefaultSize()
        {
            var rect = new RectangleF(Point.Empty, base.GetDefaultSize());
            var bounds = ApplyDefaultToolSettings(rect);
            return bounds.Size;
        }

        public override void MouseDown(EnhancedMouseEventArgs e)
        {
            // Clearing the drag state before the base handles the press keeps an entity from an
            // earlier gesture from being resized or finished again.
            createdNewEntity = false;
            createdItem = null;
            base.MouseDown(e);
        }

        public override Command GetDefaultCommand(PointF location, ConcreteDiagramItem overItem)
        {
            TryUseDefaultTool();
            var cmds = new List<Command>();
            // Order matters: the location is set first, the tool-settings size is applied next,
            // and only then does the grid snap the location and the size in two separate steps.
            var entity = CreateNewEntity();
            entity.Location = location;
            entity.Bounds = ApplyDefaultToolSettings(entity.Bounds);
            entity.Bounds = Control.GridSettings.ApplyOnlyForLocation(entity.Bounds);
            entity.Bounds = Control.GridSettings.ApplyOnlyForSize(entity.Bounds);
            cmds.Add(new CreateCommand(entity, Control.Diagram, Properties.Settings.Default.DefaultElementProjectVisibility));


            // The same command list is passed in, so anything added for placing the entity into
            // the item under the pointer runs inside the one combined command.
            TryToAddToContainer(cmds, entity, overItem, location);

            return new CombinedCreateCommand("CreateElement", cmds, entity);
        }

        /// <summary>
        /// Changes only the size, never the location. ByLastElement copies the size of the diagram
        /// item with the newest CreationDate and keeps the size unchanged on an empty diagram;
        /// Custom uses the setting's DefaultSize; any other setting type or size type returns the
        /// bounds as given.
        /// </summary>
        private RectangleF ApplyDefaultToolSettings(RectangleF bounds)
        {
            var result = bounds;
            var setting = ToolSettingManager.Instance.GetSettingsFor(this, Name);
            if (setting is ShapeToolSetting)
            {
                var tool = (ShapeToolSetting)setting;
                switch (tool.SizeType)
                {
                    case DefaultSizeType.ByLastElement:
                        var last = Control.Diagram.AllItems.OrderByDescending(x => x.CreationDate).FirstOrDefault();
                        if (last != null)
                        {
                            result.Size = last.Bounds.Size;
                        }

                        break;
                    case DefaultSizeType.Custom:
                        result.Size = tool.DefaultSize;

                        break;
                }
            }

            return result;
        }

        public override void MouseMove(EnhancedMouseEventArgs e)
        {
            base.MouseMove(e);

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ApplyConstraints(e);

                // begin drag & drop creation
                if (Math.Abs(endPosition.X - startPosition.X) > 10 && Math.Abs(endPosition.Y - startPosition.Y) > 10)
                {
                    if (!createdNewEntity)
                    {
                        var c = CreateNewEntity();
                        createdItem = c;
                        // Unlike a click, the drag creates the entity right away on the project
                        // and selects it, so every later move resizes it through
                        // Control.Selection.Element.
                        Control.Diagram.Model.Project.Execute(new CreateCommand(c, Control.Diagram, Properties.Settings.Default.DefaultElementProjectVisibility));
                        Control.Selection.Element = c;

                        Control.Selection.Element.Bounds = GetCurrentDrawedBounds();
                        createdNewEntity = true;

                        // When the pointer is over an item, the new entity is offered to the items
                        // under it as a container; on success its relative location is updated
                        // from the container's top-left corner.
                        if (e.OverItem != null)
                        {
                            var item = Control.Selection.Element;
                            var added = SelectionTool.TryToAddToContainer(Control.Diagram, e.OverItems, new List<ConcreteDiagramItem>() { item });
                            if (added)
                            {
                                item.UpdateRelativeLocation(e.OverItem.Bounds.Location);
                            }
                        }
                    }

                    // Each move after creation sets both PreferredBounds and Bounds to the drawn
                    // rectangle and repaints the control.
                    if (Control.Selection.Element != null)
                    {
                        var newB = GetCurrentDrawedBounds();
                        Control.Selection.Element.PreferredBounds = newB;
                        Control.Selection.Element.Bounds = newB;
                        Control.Invalidate();
                    }
                }
            }
        }

        public override void MouseUp(EnhancedMouseEventArgs e)
        {
            // IsLocked is held true during the base MouseUp only when no drag created an entity,
            // then restored to its earlier value.
            var lastLock = IsLocked;
            if (!createdNewEntity)
            {
                IsLocked = true;
            }

            base.MouseUp(e);
            IsLocked = lastLock;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (Control.Selection.Element != null)
                {
                    ApplyConstraints(e);
                    if (createdNewEntity)
                    {
                        // Width and height are signed differences, so a drag up and to the left
                        // also works: start (100,100) and end (40,60) pass -60 and -40 to
                        // GetNormalizedRectangle, and the result is then snapped to the grid as a
                        // whole.
                        var bounds = Control.GridSettings.Apply(DrawingUtils.GetNormalizedRectangle(
                            startPosition.X, startPosition.Y, endPosition.X - startPosition.X, endPosition.Y - startPosition.Y));
                        Control.Selection.Element.Bounds = bounds;

                        // Notification happens only after the final bounds are set, and only for
                        // an entity created by dragging.
                        Control.NotifyNewItemCreated(Control.Selection.Element);
                        Control.Invalidate();
                    }
                }

            }
        }

        /// <summary>
        /// Returns a fresh entity on each call rather than the one created by a drag.
        /// </summary>
        public override ConcreteDiagramItem GetElement()
        {
            return CreateNewEntity();
        }

        /// <summary>
        /// Must return a new concrete entity on each call; GetDefaultCommand and MouseMove use the
        /// result directly without checking it.
        /// </summary>
        public abstract ConcreteEntity CreateNewEntity();
    }
}
