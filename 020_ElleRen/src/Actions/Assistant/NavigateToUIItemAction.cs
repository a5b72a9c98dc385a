/*
 * Moves the mouse cursor visibly, in small timed steps, to the control that runs a named UI
 * action, following the main form's GUI style. For the classic menu, it searches the menu tree for
 * the item whose StaticItem tag has a definition with that name. It then glides over each item on
 * that path and opens drop-downs on the way. For the ribbon, it finds the item, switches to its
 * tab when needed and glides to its center. An item with no group but with an owner is reached by
 * opening the owner's drop-down first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Gui;
using ElleRen.ClassicMenu;
using ElleRen.Core.CommandProcessing;
using GarreTix.Ribbon;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Extensions;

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

        #region Protected methods

        protected override void PerformAction()
        {            
            // Both navigation paths cast the form to MainForm to get the menu or ribbon, so any
            // other form ends the action here.
            if (!(Context.Processor.MainApplicationForm is MainForm))
            {
                return;
            }
         
            // Any GUI style other than Ribbon or Menu leaves the cursor where it is.
            if (Context.Processor.MainApplicationForm.GuiStyle == GuiStyle.Ribbon)
            {
                NavigateToRibbonItem();
            }
            else if(Context.Processor.MainApplicationForm.GuiStyle == GuiStyle.Menu)
            {
                NavigateToMenuItem();                
            }            
        }

        #endregion

        #region Navigating to Menu Item

        private void NavigateToMenuItem()
        {
            MenuStrip menu = ((MainForm)Context.Processor.MainApplicationForm).GetMainMenu();

            List<ToolStripMenuItem> path = FindPathToMenuItem(menu, uiActionName);
            // An empty path means no item matched, so the cursor does not move.
            if (path != null && path.Count > 0)
            {
                foreach (ToolStripMenuItem menuItem in path)
                {
                    // Bounds are relative to the owning strip, so they are converted to screen
                    // coordinates before the center is taken.
                    Point position = ((DrawingUtils.GetCenterOfRectangle(menuItem.Owner.RectangleToScreen(menuItem.Bounds))));

                    NavigateToPosition(position);
                    if (menuItem.HasDropDown)
                    {
                        // Opening the drop-down puts the next item of the path on screen, so its
                        // bounds can be used in the next pass.
                        menuItem.ShowDropDown();
                    }
                    // Lets pending window messages run so the opened drop-down is shown before the
                    // cursor moves on.
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Depth-first search from the top-level items, where the first match wins. It returns the
        /// items from the top level down to the match, or an empty list when nothing matches.
        /// </summary>
        private List<ToolStripMenuItem> FindPathToMenuItem(MenuStrip menu, string actionName)
        {
            List<ToolStripMenuItem> path = new List<ToolStripMenuItem>();

            foreach (ToolStripMenuItem menuItem in menu.Items.OfType<ToolStripMenuItem>())
            {
                if (menuItem.Tag is StaticItem && ((StaticItem)menuItem.Tag).Definition != null
                    && ((StaticItem)menuItem.Tag).Definition.Name == actionName)
                {
                    path.Add(menuItem);
                    break;
                }

                List<ToolStripMenuItem> childPath = FindPathToMenuItem(menuItem, actionName);
                // The recursive call always puts menuItem first, so a count of one means nothing
                // matched below it, and more than one means a match was found.
                if (childPath != null && childPath.Count > 1)
                {
                    path.AddRange(childPath);
                    break;

                }
            }

            return path;
        }

        /// <summary>
        /// Returns the parent followed by the path to the first matching descendant, or only the
        /// parent when nothing under it matches.
        /// </summary>
        private List<ToolStripMenuItem> FindPathToMenuItem(ToolStripMenuItem parent, string actionName)
        {
            List<ToolStripMenuItem> path = new List<ToolStripMenuItem>();

            // Adding the parent first lets callers use a count above one as the found signal.
            path.Add(parent);

            foreach (ToolStripMenuItem menuItem in parent.DropDownItems.OfType<ToolStripMenuItem>())
            {
                if (menuItem.Tag is StaticItem && ((StaticItem)menuItem.Tag).Definition != null
                    && ((StaticItem)menuItem.Tag).Definition.Name == actionName)
                {
                    path.Add(menuItem);
                    break;
                }

                List<ToolStripMenuItem> childPath = FindPathToMenuItem(menuItem, actionName);
                if (childPath != null && childPath.Count > 1)
                {
                    path.AddRange(childPath);
                    break;
                    
                }
            }

            return path;
        }

        #endregion

        #region Ribbon Navigating

        private void NavigateToRibbonItem()
        {
            RibbonBar ribbon = ((MainForm)Context.Processor.MainApplicationForm).GetRibbon();

            RibbonItem item = ribbon.FindItem(uiActionName);

            if (item != null)
            {
                // An item in a group is reached directly. An item with only an owner sits inside
                // that owner's drop-down.
                if (item.ParentGroup != null)
                {
                    NavigateToRibbonItem(ribbon, item);
                }
                else if(item.Owner != null)
                {
                    NavigateToRibbonItem(ribbon, (RibbonItem)item.Owner);

                    // The drop-down must be open before the item's bounds are measured against
                    // ribbon.DropDown below.
                    item.Owner.OpenDropDown();
                    Point itemLocation = DrawingUtils.GetCenterOfRectangle(ribbon.DropDown.RectangleToScreen(item.Bounds));

                    NavigateToPosition(itemLocation);
                }                
            }           
        }

        private void NavigateToRibbonItem(RibbonBar ribbon, RibbonItem item)
        {
            RibbonTab tab = item.ParentGroup.Owner;
            // Switches tabs only when needed. The cursor first glides to the tab header, then the
            // tab is activated and the ribbon refreshed before the item's position is taken.
            if(tab != null && ribbon.ActiveTab != tab)
            {
                MoveCursorToTab(ribbon, tab);
                ribbon.ActiveTab = tab;
                ribbon.Refresh();
            }
            
            Point p = DrawingUtils.GetCenterOfRectangle(ribbon.Body.RectangleToScreen(item.Bounds));
            NavigateToPosition(p);
        }

        #endregion

        #region Helper Methods 

        /// <summary>
        /// Glides the cursor along the line to the target, using one step per 20 pixels of length,
        /// rounded up, with at least one step. It passes the fractions 0, 1/steps, and so on up to
        /// 1 to GetPointOfLine and pauses 50 ms at each point. For example, 100 pixels gives 5
        /// steps, 6 positions and about 300 ms of blocking.
        /// </summary>
        public void NavigateToPosition(Point targetPoint)
        {
            Line cursorToNavigitePoint = new Line(Cursor.Position, targetPoint);

            // Math.Max keeps a zero-length move at one step, so the division by steps below never
            // divides by zero.
            int steps = Math.Max(1, GetStepsForLength(cursorToNavigitePoint.GetLength()));

            for (int i = 0; i <= steps; i++)
            {
                Cursor.Position= Point.Round(cursorToNavigitePoint.GetPointOfLine((float)i/(float)steps));
                Thread.Sleep(50);
            }

            Application.DoEvents();
        }

        private int GetStepsForLength(double length)
        {
            
            // Example: a length of 45 gives 45/20 = 2.25, rounded up to 3 steps.
            int steps = (int)Math.Ceiling(length/20);
                        
            return steps;
        }

        private void MoveCursorToTab(RibbonBar ribbon, RibbonTab tab)
        {
            // Header bounds are relative to the ribbon header, hence the conversion through
            // ribbon.Header below.
            Rectangle tabBounds = ((RibbonHeaderItem)tab.Header).HeaderBounds;

            Point center = DrawingUtils.GetCenterOfRectangle(ribbon.Header.RectangleToScreen(tabBounds));

            NavigateToPosition(center);
        }

        #endregion
        
    }
}
