/*
 * Creates a row or column of boxes from a dragged area and text with one entry per line,
 * optionally linking neighbours with relations. While dragging, the area is drawn as a chain
 * preview whose orientation comes from its aspect ratio. On release the area is stored and an edit
 * box is opened over it. ConfirmText then splits the text into lines, sizes the slots with
 * CalculateChainElementSize and gets one box per line from the box tool. It adds a relation
 * between each pair of neighbours and puts all items into the diagram with a single command.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using System.Drawing;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Gui;
using ElleRen.Core.DiagramItems;
using System.Windows.Forms;
using ElleRen.Core.Visualisation.ContextMenu;
using ElleRen.Core.Visualisation.ContextMenu.Items;
using ElleRen.Core.DiagramItems.Special;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Er;
using ElleRen.Core.Utils;
using ElleRen.Visualisation;
using ElleRen.Core.Commands;
using ElleRen.Core.Visualisation;

namespace ElleRen.DiagramTools.CommonTools
{
    public class ChainTool : Tool
    {
        /// <summary>
        /// Gives one new box per entered line.
        /// </summary>
        Tool boxTool;
        /// <summary>
        /// When null, the boxes are spaced 20 apart with no relations. When set, the boxes are
        /// linked and the gaps are half a box wide.
        /// </summary>
        RelationTool relationTool;
        /// <summary>
        /// The press point, which is one corner of the dragged rectangle.
        /// </summary>
        PointF areaStart;
        /// <summary>
        /// Area saved on release so that ConfirmText can lay out the items inside it.
        /// </summary>
        RectangleF areaBounds;

        public Tool BoxTool
        {
            get { return boxTool; }
        }

        public RelationTool RelationTool
        {
            get { return relationTool; }
        }

        public ChainTool(SimDiagramControl control)
            : base(control)
        {
        }

        /// <summary>
        /// Without a relation tool, the chain holds only boxes.
        /// </summary>
        public ChainTool(SimDiagramControl control,Tool tool)
            : this(control)
        {
            boxTool = tool;
        }

        public ChainTool(SimDiagramControl control, EntityTool entityTool, RelationTool relationTool)
            : this(control)
        {
            boxTool = entityTool;
            this.relationTool = relationTool;
        }

        public override void MouseDown(EnhancedMouseEventArgs e)
        {
            base.MouseDown(e);
            areaStart = new PointF(e.X, e.Y);
        }

        public override void MouseMove(EnhancedMouseEventArgs e)
        {
            base.MouseMove(e);

            if (e.Button == MouseButtons.Left)
            {
                DiagramDrawer drawer = new DiagramDrawer(false);
                drawer.DrawArea = Control.DrawArea;
                drawer.Zoom = Control.Zoom;
                // The previous preview rectangle, padded by 4 and converted to screen coordinates,
                // is invalidated first so the old outline is erased.
                Rectangle oldBounds = drawer.RectangleToScreen(DrawingUtils.InflateRectangle(Control.SelectionBounds, 4));
                Control.Invalidate(oldBounds);

                RectangleF newBounds = DrawingUtils.GetRectangleFromTwoPoints(areaStart, new Point(e.X, e.Y));
                Control.SelectionBounds = newBounds;

                // The preview assumes three elements, so its orientation can differ from the final
                // layout, which uses the real line count.
                ChainElementSize elementSize = CalculateChainElementSize(newBounds, 3);
                if (relationTool == null)
                {
                    if (elementSize.Orientation == Orientation.Horizontal)
                    {
                        Control.SelectionAreaType = SelectionAreaType.ChainHorizontal;
                    }
                    else
                    {
                        Control.SelectionAreaType = SelectionAreaType.ChainVertical;
                    }
                }
                else
                {
                    if (elementSize.Orientation == Orientation.Horizontal)
                    {
                        Control.SelectionAreaType = SelectionAreaType.ChainWithRelationHorizontal;
                    }
                    else
                    {
                        Control.SelectionAreaType = SelectionAreaType.ChainWithRelationVertical;
                    }
                }

                
                Rectangle newDrawBounds = drawer.RectangleToScreen(DrawingUtils.InflateRectangle(newBounds, 4));
                Control.Invalidate(newDrawBounds);
            }
        }

        public override void MouseUp(EnhancedMouseEventArgs e)
        {
            base.MouseUp(e);

            // The selection rectangle is saved before it is cleared, because ConfirmText needs it
            // after the preview is gone.
            areaBounds = Control.SelectionBounds;
            Control.SelectionBounds = RectangleF.Empty;
            Control.SelectionAreaType = SelectionAreaType.None;
            Control.ShowEditBox(this, Rectangle.Round(areaBounds));
        }

        /// <summary>
        /// Holds the sizes CalculateChainElementSize computes for both axes. ElementSize and
        /// SpaceSize repeat the values of the chosen axis.
        /// </summary>
        class ChainElementSize
        {
            private Orientation orientation;
            private int spaceSize;
            private int elementSize;
            private int spaceWidth;
            private int elementWidth;
            private int spaceHeight;
            private int elementHeight;

            public Orientation Orientation
            {
                get { return orientation; }
                set { orientation = value; }
            }
            public int SpaceSize
            {
                get { return spaceSize; }
                set { spaceSize = value; }
            }
            public int ElementSize
            {
                get { return elementSize; }
                set { elementSize = value; }
            }
            public int SpaceWidth
            {
                get { return spaceWidth; }
                set { spaceWidth = value; }
            }
            public int ElementWidth
            {
                get { return elementWidth; }
                set { elementWidth = value; }
            }
            public int SpaceHeight
            {
                get { return spaceHeight; }
                set { spaceHeight = value; }
            }
            public int ElementHeight
            {
                get { return elementHeight; }
                set { elementHeight = value; }
            }
        }

        public override Type GetConcreteElementType()
        {
            return null;
        }

        public override Type GetElementType()
        {
            return null;
        }

        public override void ConfirmText(string text)
        {
            base.ConfirmText(text);
            // The helper tools are pointed at this control before they create any items.
            boxTool.Control = Control;
            if (relationTool != null)
            {
                relationTool.Control = Control;
            }

            // Blank lines are dropped, so only non-empty lines become boxes.
            String[] items = text.Split(new String[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            ChainElementSize size = CalculateChainElementSize(areaBounds, items.Length);

            int space = size.SpaceSize;
            int element = size.ElementSize;
            // Room for one box per line plus one relation between each pair of neighbours; for 4
            // lines, 4 + 3 = 7.
            int count = items.Length * 2 - 1;

            List<ConcreteDiagramItem> elements = new List<ConcreteDiagramItem>(count);
            ConcreteDiagramItem lastElement = null;

            int i = 0;
            foreach (String s in items)
            {
                // A null result is skipped and does not advance i, so no empty slot is left.
                ConcreteDiagramItem newElement = boxTool.GetElement();
                if (newElement != null)
                {
                    if (size.Orientation == Orientation.Horizontal)
                    {
                        // Each box starts (element + space) * i along the chain and takes the full
                        // size of the other axis. With element 86 and space 20, the boxes start at
                        // X+0, X+106 and X+212.
                        newElement.Bounds = new RectangleF(areaBounds.X + (element + space) * i, areaBounds.Y,
                            element, areaBounds.Height);
                    }
                    else
                    {
                        newElement.Bounds = new RectangleF(areaBounds.X, areaBounds.Y + (element + space) * i,
                            areaBounds.Width, element);
                    }
                    // The box name is the line with surrounding whitespace trimmed.
                    newElement.Name = s.Trim();
                    elements.Add(newElement);

                    if (relationTool != null && lastElement != null)
                    {
                        // Each relation runs from the previous box to the new one. UpdatePoints is
                        // called once both ends are set.
                        ConcreteRelation relation = relationTool.CreateRelationship();
                        relation.FromItem = lastElement;
                        relation.ToItem = newElement;
                        relation.UpdatePoints();
                        elements.Add(relation);
                    }

                    lastElement = newElement;
                    i++;
                }
            }

            // All boxes and relations are added in one command.
            AddDiagramItemsCommand command = new AddDiagramItemsCommand(Control.Diagram, elements, false, false);
            Control.Project.Execute(command);
            Control.Invalidate();
        }

        /// <summary>
        /// Splits the area into count slots along both axes and picks the axis with the larger
        /// slot.
        /// </summary>
        private ChainElementSize CalculateChainElementSize(RectangleF areaBounds, int count)
        {
            ChainElementSize size = new ChainElementSize();

            if (relationTool == null)
            {
                size.SpaceWidth = 20;
                size.SpaceHeight = 20;
                // Example with no relation tool: a 300x100 area and 3 items give a width of (300 -
                // 40) / 3 = 86 and a height of (100 - 40) / 3 = 20, so the layout is horizontal.
                size.ElementWidth = (int)((areaBounds.Width - (count - 1) * size.SpaceWidth) / count);
                size.ElementHeight = (int)((areaBounds.Height - (count - 1) * size.SpaceHeight) / count);
            }
            else
            {
                // With relations, each gap is half a box, so the divisor is count + (count - 1) /
                // 2. For 3 items across 400 this is 400 / 4 = 100, with gaps of 50, and 3*100 +
                // 2*50 = 400.
                size.ElementWidth = (int)(areaBounds.Width / ((count - 1) / 2.0f + count));
                size.SpaceWidth = size.ElementWidth / 2;

                size.ElementHeight = (int)(areaBounds.Height / ((count - 1) / 2.0f + count));
                size.SpaceHeight = size.ElementHeight / 2;
            }

            // Equal sizes fall to the vertical branch.
            if (size.ElementWidth > size.ElementHeight)
            {
                size.Orientation = Orientation.Horizontal;
                size.ElementSize = size.ElementWidth;
                size.SpaceSize = size.SpaceWidth;
            }
            else
            {
                size.Orientation = Orientation.Vertical;
                size.ElementSize = size.ElementHeight;
                size.SpaceSize = size.SpaceHeight;
            }

            return size;
        }
    }
}
