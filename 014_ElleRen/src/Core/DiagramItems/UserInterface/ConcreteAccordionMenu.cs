/*
 * Renders a UI accordion as a vertical list of tree-node rows and lets the simulator expand and
 * collapse them. Layout walks the model's node tree depth first and fills renderingNodes with one
 * entry per visible node. Drawing and mouse hit-testing both read that list, so layout has to run
 * before either of them. Clicking an expansion triangle flips the node's collapsed flag on the
 * model and asks for a new layout, which adds or drops the child rows. Auto-sizing walks every
 * node, collapsed or not, to find the total height and the widest row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using ElleRen.Resources.Properties;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.UserInterface.Simulation;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using SkiaSharp;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface {
    [System.Serializable]
    public class ConcreteAccordionMenu : ConcreteUIObject, IGuiSimulableElement
    {
        /// <summary>
        /// Rows from the last layout in depth-first order, each with its text bounds, triangle box
        /// and status; it is not serialized because each layout replaces it.
        /// </summary>
        [System.NonSerialized]
        private System.Collections.Generic.List<TreeNodeDrawingInfo> renderingNodes = new System.Collections.Generic.List<TreeNodeDrawingInfo>();
        public bool SupportAutoHoverStyle { get { return false; } }
        protected ConcreteAccordionMenu() { }
		public ConcreteAccordionMenu(UIAccordionMenu obj) : base(obj) { }
		public ConcreteAccordionMenu(UIAccordionMenu obj, System.Drawing.RectangleF bounds) : base(obj, bounds) { }

		public override System.Drawing.RectangleF GetDefaultBounds() { return base.GetDefaultBounds(); }

		/// <summary>
		/// Lays out each top-level node in turn, starting below the top padding, with every row the
		/// same height, and returns the y just below the last visible row as the layout result.
		/// </summary>
		protected override ElleRen.Core.DiagramItems.Common.LayoutCalculationInfo CalculateLayoutInternal(ElleRen.Core.DiagramRendering.DiagramDrawer drawer)
		{
			ElleRen.Core.Projecting.ItemStyle style = Style;
			UIAccordionMenu treeView = (UIAccordionMenu)ModelElement;
			renderingNodes = new System.Collections.Generic.List<TreeNodeDrawingInfo>();
			float y = Bounds.Y + style.Padding.Top;
			// Row height is one line of the text font plus the vertical field padding, e.g. a
			// 15-pixel font with 3 above and 3 below gives 21.
			float height = style.TextStyle.Font.GetHeight() + style.FieldPadding.Vertical;
			foreach (ElleRen.Core.DiagramItems.UserInterface.UITreeNode node in treeView.TreeNodes)
			{
				float lastSubNodeY = 0f;
				y = CalculateNode(drawer, node, style, 0, y, height, 0, ref lastSubNodeY);
			}
			return new ElleRen.Core.DiagramItems.Common.LayoutCalculationInfo(y);
		}

		/// <summary>
		/// Adds the row for one node and, if the node is expanded and has children, the rows of its
		/// children one level deeper, then returns the y below the last row added. Example: level 1
		/// with CapSize 1, Padding.Left 5 and FieldPadding.Left 3 puts the row at Bounds.X + 28.
		/// </summary>
		private float CalculateNode(ElleRen.Core.DiagramRendering.DiagramDrawer drawer, UITreeNode node, ElleRen.Core.Projecting.ItemStyle style, int level, float y, float height, float lineStartX, ref float lastSubNodeY)
		{
			// x value is the indentation of the current level plus the paddings
			float x = Bounds.X + level * 20 * style.CapSize + style.Padding.Left + style.FieldPadding.Left;
			// The row runs from the indent to the right edge of the control.
			System.Drawing.RectangleF rect = new System.Drawing.RectangleF(x, y, Bounds.Right - x, height);
			TreeNodeDrawingInfo trndi = new TreeNodeDrawingInfo(node, rect);
            // Init LineStartX with the inherited value
            trndi.LineStartX = lineStartX;

			// Only nodes with children get a triangle box; for a 21-pixel row the 12-pixel box
			// sits (21 - 12) / 2 = 4.5 below the row top.
			if (node.SubNodes != null && node.SubNodes.Count > 0)
			{
				// add room for the expansion box
				trndi.ExpansionBoxBounds = new System.Drawing.RectangleF(x, y + (height - 12) / 2, 12, 12);
				// Text starts 16 to the right, leaving room for the 12-pixel box plus a 4-pixel
				// gap.
				x += 16;
				rect.X = x;
				trndi.Bounds = rect;
				if (node.IsCollapsed)
				{
					trndi.Status = TreeNodeStatus.Collapsed;
				}
				else
				{
					trndi.Status = TreeNodeStatus.Expanded;
				}
			}
			else
			{
				trndi.Status = TreeNodeStatus.Leaf;
			}
			renderingNodes.Add(trndi);
			// increment y - each additional node starts a little lower
			y += rect.Height;
            // Hands the bottom of this row back to the caller through the ref parameter.
            lastSubNodeY = y;

			if (node.IsCollapsed == false && node.SubNodes != null && node.SubNodes.Count > 0)
			{
				// Children of a collapsed node are skipped, so they get no row, are not drawn and
				// cannot be clicked.
				float tempY = y;
				// Line start x is the center of the expansion box of the current node
				y = CalculateSubNodes(drawer, node.SubNodes, style, level + 1, y, height, trndi.ExpansionBoxBounds.X + trndi.ExpansionBoxBounds.Width / 2, ref tempY);
				x = trndi.ExpansionBoxBounds.X + trndi.ExpansionBoxBounds.Width / 2;
			}
			return y;
		}

		private float CalculateSubNodes(ElleRen.Core.DiagramRendering.DiagramDrawer drawer, System.Collections.Generic.IList<UITreeNode> subNodes, ElleRen.Core.Projecting.ItemStyle style, int level, float y, float height, float lineStartX, ref float lastSubNodeY)
		{
			foreach (UITreeNode node in subNodes)
			{
				y = CalculateNode(drawer, node, style, level, y, height, lineStartX, ref lastSubNodeY);
			}
			return y;
		}
		    /// <summary>
		    /// Draws the background, then every row from the last layout clipped to the control,
		    /// with top-level rows in the alternate style and triangles pointing right when
		    /// collapsed and down when expanded.
		    /// </summary>
		    protected override void DrawUIElement(ElleRen.Core.DiagramRendering.DiagramDrawer drawer, ElleRen.Core.DiagramRendering.DrawingParameters param) 
		    {
		        ItemStyle style = param.GetStyle(Style);
			    UIAccordionMenu treeView = (UIAccordionMenu)ModelElement;
			
			    System.Drawing.RectangleF bounds = Bounds;
			    // draw the background
			    DrawRectangle(drawer, param, bounds, 0, false, null, null);
			    
			    // Clipping keeps rows that run past the bottom of the control from being drawn
			    // outside it; the clip is reset at the end.
			    ClipRectangle(drawer, param, bounds, 0);
			
			    ItemStyle alternateStyle = style.GetAlternateStyle();
			
			    foreach (TreeNodeDrawingInfo trndi in renderingNodes)
			    {
			        // Top-level rows (no parent) get a full-width band from the control's left
			        // edge, behind both the triangle and the text.
			        if (trndi.Node.Parent == null)
			        {
			            drawer.DrawRectangleBackground(alternateStyle, new System.Drawing.RectangleF(bounds.X, trndi.Bounds.Y, bounds.Width, trndi.Bounds.Height));
			            DrawNameCaption(drawer, param, trndi.Node.Name, trndi.Bounds, alternateStyle);
			        }
			        else
			        {
			            // Deeper rows use the ordinary caption style on the control background.
			            DrawCaption(drawer, param, trndi.Node.Name, trndi.Bounds, null);
			        }
			
			        // draw the expansion boxes
			        if (trndi.Status != TreeNodeStatus.Leaf)
			        {
			            // expansion box
			            if (trndi.Node.Parent == null)
			            {
			                // Top-level triangles use the alternate style's text brush so they
			                // match the caption on the band.
			                if (trndi.Status == TreeNodeStatus.Collapsed)
			                {
			                    drawer.FillPolygon(alternateStyle.TextStyle.Brush, ShapeLibrary.GetRightTrianglePoints(trndi.ExpansionBoxBounds));
			                }
			                else
			                {
			                    drawer.FillPolygon(alternateStyle.TextStyle.Brush, ShapeLibrary.GetDownTrianglePoints(trndi.ExpansionBoxBounds));
			                }
			            }
			            else
			            {
			                if (trndi.Status == TreeNodeStatus.Collapsed)
			                {
			                    drawer.FillPolygon(style.TextStyle.Brush, ShapeLibrary.GetRightTrianglePoints(trndi.ExpansionBoxBounds));
			                }
			                else
			                {
			                    drawer.FillPolygon(style.TextStyle.Brush, ShapeLibrary.GetDownTrianglePoints(trndi.ExpansionBoxBounds));
			                }
			            }
			        }
				}
			
			    // The disabled overlay is drawn after the rows so it covers them too.
			    if (treeView.Disabled)
			    {
			        DrawDisabledRectangle(drawer, param, bounds, 0);
			    }
			    drawer.Graphics.ResetClip();
		
	}

		public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
		{
		}

		#region Getting/Setting Fields

		/// <summary>
		/// A click in the name area edits the name; anywhere else opens the whole node hierarchy as
		/// one multi-line text field named "Tree", covering the area below the name.
		/// </summary>
		protected override DiagramNavigableField GetFieldAtNormalized(System.Drawing.Point location)
		{
			UIAccordionMenu tv = (UIAccordionMenu)ModelElement;
			if (NameBounds.Contains(location))
			{
				return GetNameField();
			}
			string tree = tv.NodeHierarchyToString();
			System.Drawing.RectangleF rect = Bounds;
			rect.Y = rect.Y + NameBounds.Height;
			rect.Height = rect.Height - NameBounds.Height;
			return DiagramNavigableField.GetMultiLineTextField(this, null, "Tree", tree, System.Drawing.Rectangle.Round(rect), false);
		}

		public override DiagramNavigableField GetDefaultField() { return null; }

		#endregion


		#region Measuring

		/// <summary>
		/// Measures every node regardless of collapsed state and returns the current position, with
		/// the widest row's right edge as width and the summed row heights as height.
		/// </summary>
		public override System.Drawing.RectangleF GetAutoSize(ElleRen.Core.DiagramRendering.DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
		{
			ItemStyle style = Style;
			ItemStyle alternateStyle = style.GetAlternateStyle();
			System.Collections.Generic.IList<UITreeNode> subNodes = ((UIAccordionMenu)ModelElement).TreeNodes;
			float totalHeight = 0;
			float treeMaximumWidth = 0;
			foreach (ElleRen.Core.DiagramItems.UserInterface.UITreeNode node in subNodes)
			{
				CalculateNodeSize(drawer, style, alternateStyle, node, 0, ref totalHeight, ref treeMaximumWidth);
			}
			return new System.Drawing.RectangleF(Bounds.X, Bounds.Y, treeMaximumWidth, totalHeight);
		}
		/// <summary>
		/// Adds one row height to totalHeight, widens treeMaximumWidth if this row reaches further
		/// right, then recurses into all children at the next level.
		/// </summary>
		private void CalculateNodeSize(ElleRen.Core.DiagramRendering.DiagramDrawer drawer, ItemStyle style, ItemStyle alternateStyle, UITreeNode node, int level, ref float totalHeight, ref float treeMaximumWidth)
		{
			// Top-level names are measured with the alternate style and the name font, deeper ones
			// with the regular style.
			ItemStyle style2 = level == 0 ? alternateStyle : style;
			// x value is the indentation of the current level plus the paddings
			float x = level * 20 * Style.CapSize + Style.Padding.Left + Style.FieldPadding.Left;
			// Text is measured against a fixed 800-pixel width less the indent, e.g. level 0 with
			// paddings 5 and 3 leaves 792.
			float remainingWidth = 800 - x;
			System.Drawing.SizeF stringSize = level == 0 ? drawer.MeasureNameString(style2, node.Name, remainingWidth, false) : drawer.MeasureOtherString(style2, node.Name, remainingWidth, false);
			// Only the measured width is used; the height is set to one font line, matching the
			// fixed row height used in layout.
			stringSize.Height = style2.TextStyle.Font.GetHeight();
			totalHeight += (stringSize.Height + style.FieldPadding.Top + style.FieldPadding.Bottom);
			// The right edge adds the right paddings to the indent and the text width.
			float lastNodeRight = x + stringSize.Width + style.Padding.Right + Style.FieldPadding.Right;
			if (lastNodeRight > treeMaximumWidth) treeMaximumWidth = lastNodeRight;
			// measure any subnodes
			foreach (UITreeNode subNode in node.SubNodes)
			{
				CalculateNodeSize(drawer, style, alternateStyle, subNode, level + 1, ref totalHeight, ref treeMaximumWidth);
			}
		}
		#endregion

        #region Gui simulation
        /// <summary>
        /// Double clicks and the other input handlers below do nothing; only MouseDown reacts.
        /// </summary>
        public void DoubleClick(SimulationContext context, PointF location, GuiSimulationMouseButton button) { }

        /// <summary>
        /// Finds the first row whose triangle box holds the point; the point is compared with the
        /// stored layout bounds directly, so it is expected in the same coordinates.
        /// </summary>
        public void MouseDown(SimulationContext context, PointF location, GuiSimulationMouseButton button) {
            TreeNodeDrawingInfo renderingInfo = renderingNodes.FirstOrDefault(x => x.ExpansionBoxBounds.Contains(location));
			if (renderingInfo != null)
            {
				// Toggles the model node and lays out again, so renderingNodes, and with it
				// drawing and hit-testing, show the new state at once.
				renderingInfo.Node.IsCollapsed = !renderingInfo.Node.IsCollapsed;
                RefreshLayout();
            }
        }

        public void MouseMove(SimulationContext context, PointF location, GuiSimulationMouseButton button ) { }

        public void MouseUp(SimulationContext context, PointF location, GuiSimulationMouseButton button) { }

        public void KeyDown(SimulationContext context, Keys keys) { }

        public void KeyUp(SimulationContext context, Keys keys) { }

        public void DoDefaultAction(SimulationContext context) { }
        #endregion
    }
}
