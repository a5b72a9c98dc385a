/*
 * Lays out a row or column of boxes from a dragged rectangle and typed text, and can link
 * neighbouring boxes with relations. PenDown stores the drag start in areaStart. PenMove previews
 * the selection on the canvas, and PenUp saves the final rectangle in areaBounds and asks the
 * canvas for text input. ConfirmText must come after PenUp because it reads areaBounds. It turns
 * each non-empty line into a box from the box tool, links consecutive boxes when a relation tool
 * is present, and adds everything through one command.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramRendering;
using Orientation = System.Windows.Forms.Orientation;
using GarreTix.Common.Drawing;


namespace ElleRen.Core.Diagramming.Tools.ChainTool
{
	public class ChainTool : Tool
	{

		#region ChainElementSize private class
		/// <summary>
		/// Result of CalculateChainElementSize: box and gap lengths along both axes, the chosen
		/// orientation, and the box and gap lengths of that axis copied into ElementSize and
		/// SpaceSize.
		/// </summary>
		class ChainElementSize
		{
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

			private Orientation orientation;

			private int spaceSize;
			private int elementSize;

			private int spaceWidth;
			private int elementWidth;

			private int spaceHeight;
			private int elementHeight;
		}
		#endregion

		#region private variables
		/// <summary>
		/// Makes one box per text line in ConfirmText, which first gives it this tool's canvas.
		/// </summary>
		private Tool boxTool;
		/// <summary>
		/// When set, consecutive boxes are joined by its relations and the layout uses half-box
		/// gaps instead of fixed 20-unit gaps; when null, the boxes stand apart without links.
		/// </summary>
		private RelationTool relationTool;

		/// <summary>
		/// Drag start from PenDown, the fixed corner of the previewed rectangle.
		/// </summary>
		private PointF areaStart;
		/// <summary>
		/// Rectangle captured at PenUp and read by ConfirmText, so the boxes are laid out inside
		/// the last dragged area.
		/// </summary>
		private RectangleF areaBounds;
		/// <summary>
		/// Only set by the ChainToolParameters constructor; the other constructors leave it false.
		/// </summary>
		private bool useDefaultSizes;
		#endregion

		#region public properties
		public Tool BoxTool
		{
			get { return boxTool; }
		}

		public RelationTool RelationTool
		{
			get { return relationTool; }
		}
		#endregion
		
		#region constructor
		public ChainTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		/// <summary>
		/// The boxes are made by the tool that the parameters name, without links between them,
		/// each of its default size when the parameters say so.
		/// </summary>
		public ChainTool(CanvasProcessor canvas, ToolDefinition definition, ChainToolParameters parameters) : this(canvas, definition, (ToolParameters)parameters)
		{
			// Null when the parameters name no tool.
			boxTool = parameters.Tool?.CreateTool(canvas, null);
			useDefaultSizes = parameters.UseDefaultSizes;
		}

		public ChainTool(CanvasProcessor canvas, ToolDefinition definition, Tool tool) : this(canvas, definition, (ToolParameters)null)
		{
			boxTool = tool;
		}

		/// <summary>
		/// This is the only constructor that sets relationTool, which switches both the preview and
		/// the layout to linked chains.
		/// </summary>
		public ChainTool(CanvasProcessor canvas, ToolDefinition definition, IEntityTool entityTool, RelationTool relationTool) : this(canvas, definition, (ToolParameters)null)
		{
			// boxTool stays null when entityTool is not also a Tool.
			boxTool = entityTool as Tool;
			this.relationTool = relationTool;
		}
		#endregion

		#region Tool Members

		public override void PenDown(PenEventArgs e)
		{
			base.PenDown(e);
			areaStart = new PointF(e.X, e.Y);
		}

		public override void PenMove(PenEventArgs e)
		{
			base.PenMove(e);
			if (e.Mode == PenMode.Primary)
			{
				RectangleF bounds = DrawingUtils.GetRectangleFromTwoPoints(areaStart, new Point(e.X, e.Y));
				Canvas.SelectionBounds = Rectangle.Round(bounds);
				
				// Only the orientation is read here. Both axes use the same count and gaps, so the
				// orientation follows whether the area is wider than tall, and three lines serve
				// as a preview count before the real text exists.
				ChainElementSize elementSize = CalculateChainElementSize(bounds, 3);

				// Without a relation tool the preview shows separate boxes; with one it shows a
				// chain.
				if (relationTool == null)
				{
					if (elementSize.Orientation == System.Windows.Forms.Orientation.Horizontal)
					{
						Canvas.SelectionAreaType = SelectionAreaType.MultipleHorizontal;
					}
					else
					{
						Canvas.SelectionAreaType = SelectionAreaType.MultipleVertical;
					}
				}
				else
				{
					if (elementSize.Orientation == System.Windows.Forms.Orientation.Horizontal)
					{
						Canvas.SelectionAreaType = SelectionAreaType.HorizontalChain;
					}
					else
					{
						Canvas.SelectionAreaType = SelectionAreaType.VerticalChain;
					}
				}
			}
		}

		public override void PenUp(PenEventArgs e)
		{
			base.PenUp(e);
			// Takes the rounded rectangle last shown by PenMove, then clears the preview before
			// asking for the box names.
			areaBounds = Canvas.SelectionBounds;
			Canvas.SelectionBounds = Rectangle.Empty;
			Canvas.SelectionAreaType = SelectionAreaType.None;

			Canvas.RequestTextInput(new TextInputRequestEventArgs(this, Rectangle.Round(areaBounds)));
		}

		/// <summary>
		/// No single element type: the boxes come from boxTool and the links from relationTool.
		/// </summary>
		public override Type GetConcreteElementType()
		{
			return null;
		}

		public override Type GetElementType()
		{
			return null;
		}
		#endregion

		public override void ConfirmText(string text)
		{
			base.ConfirmText(text);

			// The helper tools create elements through their Canvas, so they are pointed at this
			// tool's canvas before any GetElement or CreateRelationship call.
			boxTool.Canvas = Canvas;
			if (relationTool != null)
			{
				relationTool.Canvas = Canvas;
			}

			// Only Environment.NewLine separates lines, and empty lines are dropped; a
			// whitespace-only line still yields a box, whose name trims to empty.
			string[] lines = text.Split(new String[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

			// Example with no relation tool: a 300x100 area and three lines gives boxes 86 long
			// with gaps of 20, laid out horizontally.
			ChainElementSize elementSize = CalculateChainElementSize(areaBounds, lines.Length);

			int elementSpace = elementSize.SpaceSize;
			int elementWidth = elementSize.ElementSize;
			// With default sizes each box takes its tool's size, and the boxes stand 20 apart.
			SizeF defaultSize = useDefaultSizes ? boxTool.GetDefaultSize() : SizeF.Empty;
			if (useDefaultSizes)
			{
				// Takes the default size along the chain's axis; the orientation still comes from
				// the shape of the dragged area.
				elementWidth = (int)(elementSize.Orientation == Orientation.Horizontal ? defaultSize.Width : defaultSize.Height);
				elementSpace = 20;
			}

			// Capacity fits n boxes and n-1 links, which presumes at least one line.
			List<IConcreteDiagramElement> chainElements = new List<IConcreteDiagramElement>(lines.Length * 2 - 1);

			IConcreteDiagramElement lastElement = null;
			int lineIndex = 0;

			foreach (string line in lines)
			{
				IConcreteDiagramElement element = boxTool.GetElement();
				// A line whose box the tool does not produce is skipped without leaving a gap,
				// since lineIndex and lastElement only advance when a box is created.
				if (element != null)
				{
					if (elementSize.Orientation == Orientation.Horizontal)
					{
						// Box i starts i*(length+gap) along the axis; for example, length 86 and
						// gap 20 put the third box at X+212. Across the axis it fills the area or
						// takes the default size.
						element.Bounds = new RectangleF(areaBounds.X
											+ (elementWidth + elementSpace) * lineIndex,
											areaBounds.Y,
											elementWidth,
											useDefaultSizes ? defaultSize.Height : areaBounds.Height);
					}
					else
					{
						element.Bounds = new RectangleF(areaBounds.X,
											areaBounds.Y
											+ (elementWidth + elementSpace) * lineIndex,
											useDefaultSizes ? defaultSize.Width : areaBounds.Width,
											elementWidth);
					}

					element.Name = line.Trim();

					chainElements.Add(element);

					// Each new box is linked from the previously created box, so n boxes get n-1
					// relations, each added right after its target box.
					if (relationTool != null && lastElement != null)
					{
						ConcreteRelation relation = relationTool.CreateRelationship();
						relation.FromItem = lastElement;
						relation.ToItem = element;

						relation.UpdatePoints();

						chainElements.Add(relation);
					}

					lastElement = element;
					lineIndex++;
				}
			}

			// A single command carries all boxes and links, so they are executed on the project
			// together.
			AddDiagramElementsCommand command = new AddDiagramElementsCommand(Canvas.Diagram, chainElements);
			Canvas.Project.Execute(command);

			Canvas.Invalidate();
		}

		/// <summary>
		/// Splits the area's width and height each into count boxes and count-1 gaps, then picks
		/// the axis with the longer box side.
		/// </summary>
		private ChainElementSize CalculateChainElementSize(RectangleF areaBounds, int count)
		{
			ChainElementSize elementSize = new ChainElementSize();

			if (relationTool == null)
			{
				// Fixed 20-unit gaps: width 300 and count 3 gives (300-40)/3 = 86 after
				// truncation.
				elementSize.SpaceWidth = 20;
				elementSize.SpaceHeight = 20;

				elementSize.ElementWidth = (int)((areaBounds.Width - (count - 1) * elementSize.SpaceWidth) / count);
				elementSize.ElementHeight = (int)((areaBounds.Height - (count - 1) * elementSize.SpaceHeight) / count);
			}
			else
			{
				// Each gap is half a box, so the box length is the side divided by count +
				// (count-1)/2; 300 wide with 3 boxes gives 300/4 = 75, with gaps of 37.
				elementSize.ElementWidth = (int)(areaBounds.Width / ((float)(count - 1) / 2 + count));
				elementSize.SpaceWidth = elementSize.ElementWidth / 2;

				elementSize.ElementHeight = (int)(areaBounds.Height / ((float)(count - 1) / 2 + count));
				elementSize.SpaceHeight = elementSize.ElementHeight / 2;
			}

			// Ties go to Vertical.
			if (elementSize.ElementWidth > elementSize.ElementHeight)
			{
				elementSize.Orientation = Orientation.Horizontal;
				elementSize.ElementSize = elementSize.ElementWidth;
				elementSize.SpaceSize = elementSize.SpaceWidth;
			}
			else
			{
				elementSize.Orientation = Orientation.Vertical;
				elementSize.ElementSize = elementSize.ElementHeight;
				elementSize.SpaceSize = elementSize.SpaceHeight;
			}

			return elementSize;
		}
	}
}
