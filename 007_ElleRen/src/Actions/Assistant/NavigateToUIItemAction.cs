/*
 * Moves the mouse cursor to the control that runs a named command, choosing the ribbon or the
 * classic menu from the main form's GUI style. In ribbon mode it finds the item by name and
 * switches to the item's tab if needed. For an item outside any group, it also opens the owner's
 * drop-down; it then glides the cursor to the item's center. In menu mode it builds the chain of
 * menu items leading to the command and hands it to the menu bar. Glides use 20-pixel steps with
 * 50 ms pauses.
 */
using GarreTix.Common.Gui;
using ElleRen.Core.CommandProcessing;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.ClassicMenu;
using System.Linq;
using System;
using GarreTix.Common.Geometry;
using GarreTix.Common.Drawing;
using ElleRen.Configuration;

namespace ElleRen.Actions.Assistant
{
    public class NavigateToUIItemAction : ApplicationAction
    {
        private string uiActionName;
        public NavigateToUIItemAction(CommandContext context, string uiActionName)
            : base(context)
        {
            this.uiActionName = uiActionName;
        }

        protected override void PerformAction()
        {
            if (!(Context.Processor.MainApplicationForm is MainForm))
                return;

            // Any other GUI style leaves the cursor where it is.
            if (Context.Processor.MainApplicationForm.GuiStyle == GuiStyle.Ribbon)
                this.NavigateToRibbonItem();
            else if (Context.Processor.MainApplicationForm.GuiStyle == GuiStyle.Menu)
                this.NavigateToMenuItem();
        }

        private void NavigateToMenuItem()
        {
            BetterMenuBar menuBar = ((MainForm)Context.Processor.MainApplicationForm).GetMainMenu();
            // An empty or null path leaves the menu untouched.
            var path = FindPathToMenuItem(menuBar.Menu, this.uiActionName);
            if (path != null && path.Count > 0)
            {
                menuBar.NavigateToMenuItem(path);
            }
        }

        /// <summary>
        /// Searches menu.Items depth first. A direct child whose StaticItem tag has a definition
        /// named actionName ends the scan as the only entry. A recursive result is appended only
        /// when it holds more than one item. Items whose tag is not a StaticItem are still searched
        /// recursively.
        /// </summary>
        private List<Item> FindPathToMenuItem(Item menu, string actionName)
        {
            List<Item> path = new List<Item>();

            foreach (Item item in menu.Items)
            {
                StaticItem staticItem = item.Tag as StaticItem;
                if (staticItem != null && staticItem.Definition != null)
                {
                    if (staticItem.Definition.Name == actionName)
                    {
                        path.Add(item);
                        break;
                    }
                }

                var subPath = FindPathToMenuItem(item, actionName);
                if (subPath != null && subPath.Count > 1)
                {
                    path.AddRange(subPath);
                    break;
                }
            }

            return path;
        }

        /// <summary>
        /// Example: called on File with actionName found under File &gt; Export &gt; Image, it
        /// returns [File]; Export does not match, so the recursion returns [Export, Image]. That
        /// count of 2 is above 1, so the result is [File, Export, Image].
        /// </summary>
        private List<ToolStripMenuItem> FindPathToMenuItem(ToolStripMenuItem parent, string actionName)
        {
            List<ToolStripMenuItem> path = new List<ToolStripMenuItem>();
            // Starting with the parent makes every result at least one item long, so a count above
            // one means the action was found at or below the parent.
            path.Add(parent);

            foreach (ToolStripMenuItem item in parent.DropDownItems.OfType<ToolStripMenuItem>())
            {
                StaticItem staticItem = item.Tag as StaticItem;
                if (staticItem != null && staticItem.Definition != null)
                {
                    if (staticItem.Definition.Name == actionName)
                    {
                        path.Add(item);
                        break;
                    }
                }

                var subPath = FindPathToMenuItem(item, actionName);
                if (subPath != null && subPath.Count > 1)
                {
                    path.AddRange(subPath);
                    break;
                }
            }

            return path;
        }

        private void NavigateToRibbonItem()
        {
            GarreTix.Ribbon.RibbonControl.RibbonBar ribbon = ((MainForm)Context.Processor.MainApplicationForm).GetRibbon();
            GarreTix.Ribbon.RibbonControl.RibbonItem ribbonItem = ribbon.FindItem(this.uiActionName);
            if (ribbonItem != null)
            {
                // Grouped items sit on a tab body. An ungrouped item with an owner lives in the
                // owner's drop-down, so the cursor first goes to the owner, then the drop-down is
                // opened.
                if (ribbonItem.ParentGroup != null)
                {
                    this.NavigateToRibbonItem(ribbon, ribbonItem);
                }
                else if (ribbonItem.Owner != null)
                {
                    this.NavigateToRibbonItem(ribbon, ribbonItem.Owner);
                    ribbonItem.Owner.OpenDropDown();

                    // Drop-down item bounds are converted through the drop-down's coordinates, not
                    // the ribbon body.
                    Rectangle itemScreenRect = ribbon.DropDown.RectangleToScreen(ribbonItem.Bounds);
                    Point point = DrawingUtils.GetCenterOfRectangle(itemScreenRect);
                    this.NavigateToPosition(point);
                }
            }
        }

        private void NavigateToRibbonItem(GarreTix.Ribbon.RibbonControl.RibbonBar ribbon, GarreTix.Ribbon.RibbonControl.RibbonItem item)
        {
            // Requires item.ParentGroup to be non-null. A tab that is already active is not
            // switched.
            GarreTix.Ribbon.RibbonControl.RibbonTab parentTab = item.ParentGroup.Owner;
            if (parentTab != null && ribbon.ActiveTab != parentTab)
            {
                // The cursor reaches the tab header first; the tab is then activated and the
                // ribbon refreshed, so the item's bounds on that tab are read afterwards.
                this.MoveCursorToTab(ribbon, parentTab);
                ribbon.ActiveTab = parentTab;
                ribbon.Refresh();
            }

            Rectangle itemScreenRect = ribbon.Body.RectangleToScreen(item.Bounds);
            Point point = DrawingUtils.GetCenterOfRectangle(itemScreenRect);
            this.NavigateToPosition(point);
        }

        public void NavigateToPosition(Point targetPoint)
        {
            Point screenPoint = Cursor.Position;
            Line line = new Line(screenPoint, targetPoint);

            // Example: a 100-pixel line gives Ceiling(100 / 20) = 5 steps, so the cursor visits 6
            // points about 20 pixels apart, roughly 300 ms in all.
            int steps = this.GetStepsForLength(line.GetLength());
            for (int i = 0; i <= steps; ++i)
            {
                PointF midPoint = line.GetPointOfLine((float)i / (float)steps);
                Cursor.Position = Point.Round(midPoint);
                System.Threading.Thread.Sleep(50);
            }

            Application.DoEvents();
        }

        private int GetStepsForLength(double length)
        {
            return (int)Math.Ceiling(length / 20);
        }

        private void MoveCursorToTab(GarreTix.Ribbon.RibbonControl.RibbonBar ribbon, GarreTix.Ribbon.RibbonControl.RibbonTab tab)
        {
            // Header bounds are relative to the ribbon header, so they are converted to screen
            // coordinates through it.
            Rectangle tabScreenRect = ribbon.Header.RectangleToScreen(tab.Header.HeaderBounds);
            Point point = DrawingUtils.GetCenterOfRectangle(tabScreenRect);
            this.NavigateToPosition(point);
        }
    }
}
