/*
 * Shows a vertically scrolling grid of diagram thumbnails drawn onto a PictureBox, and lets the
 * user open, close, recolor, resize, delete and drag-reorder diagrams. Setting Diagrams marks the
 * content invalid, and the next paint or UpdateContent call rebuilds the field list in
 * OverviewOrderIndex order. UpdateContent does this on a background thread, which hands layout and
 * repaint work back to the UI thread through Invoke while it renders the thumbnails one by one.
 * CalculateFields packs the fields into a grid of half-thumbnail tiles grouped in bands of rows,
 * and records skipped free tiles as empty fields that can act as drop targets. The mouse handlers
 * track hover, start a drag after 25 pixels of movement, and on release rewrite OverviewOrderIndex
 * values, re-sort, re-layout and run a short offset animation on animationTimer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Resources;
using System.Threading;

using ElleRen.Localization;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Exporting;
using ElleRen.Core.Exporting.Images;
using ElleRen.Gui;
using ElleRen.Controls;
using ElleRen.Controls.DiagramTableControl;
using ElleRen.Core.Utils;

namespace ElleRen.Forms
{
	public class DiagramThumbnailsPanel : UserControl, IGlobalScrollable
	{
		/// <summary>
		/// Centered single-line format used for diagram names; long names end in an ellipsis
		/// instead of wrapping into the thumbnail area.
		/// </summary>
		private StringFormat sf = new StringFormat()
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center,
				Trimming = StringTrimming.EllipsisCharacter,
				FormatFlags = StringFormatFlags.NoWrap
			};
		private Font openWindowFont;
		private Brush nameBrush = Brushes.Black;
		/// <summary>
		/// Set by the Diagrams setter and cleared by UpdateFields; the Paint handler checks it and
		/// rebuilds the fields synchronously before drawing.
		/// </summary>
		private bool contentInvalidated;
		/// <summary>
		/// Tick count of the previous animation step; -1 means there is no baseline yet, so the
		/// first timer tick only records the time.
		/// </summary>
		private long lastTicks = -1L;
		private MainForm mainForm;
		private List<Diagram> diagrams;
		private string title = "";
		private Font titleFont = new Font(ApplicationRenderer.DefaultUIFontName, 36, FontStyle.Bold);
		/// <summary>
		/// Index into fields of the tile under the mouse, or -1 when none; DrawField compares it
		/// with its fieldIndex argument.
		/// </summary>
		private int hoverFieldIndex = -1;

		private Thread thumbnailThread;
		/// <summary>
		/// Retries UpdateFieldsAsync while an earlier rebuild is still running, and stops once a
		/// new thread has been started.
		/// </summary>
		private System.Windows.Forms.Timer updateTimer = new System.Windows.Forms.Timer();

		#region Drag ordering variables
		/// <summary>
		/// Mouse-down point; MouseMove measures both the 25 pixel drag threshold and the drag
		/// offset from it.
		/// </summary>
		private Point startDragLocation;
		/// <summary>
		/// Bounds of the pressed field at mouse-down; during a drag the field is placed at this
		/// rectangle shifted by the mouse delta.
		/// </summary>
		private Rectangle startDragBounds;
		private DiagramField draggedField = null;
		private int draggedFieldIndex;
		private bool isDragging;
		/// <summary>
		/// PositionIndex of the field or empty tile under the dragged field's top-left corner, or
		/// -1 when there is none.
		/// </summary>
		private int dropPosition;
		private Rectangle dropBounds;
		#endregion

		/// <summary>
		/// One-pixel gap that is added to each tile and subtracted again from the drawn size,
		/// leaving a seam between neighbouring thumbnails.
		/// </summary>
		private Point offset = new Point(1, 1);
		/// <summary>
		/// A tile is half of this size plus offset. With 200x150 a tile is 101x76, and a Normal 2x2
		/// field is 2*101-1 = 201 by 2*76-1 = 151 pixels.
		/// </summary>
		private Size thumbSize = new Size(200, 150);
		private int tileHeight;
		private int tileWidth;
		private int horizontalTiles;
		private int verticalTiles;
		/// <summary>
		/// When true, every field takes 2x2 tiles whatever its diagram's ThumbnailSize is.
		/// </summary>
		private bool thumbnailAutoSize = false;
		private bool allowedReorder = true;

		/// <summary>
		/// Field that was last right-clicked; all context-menu handlers act on this field.
		/// </summary>
		private DiagramField activeField;

		/// <summary>
		/// One field per diagram, kept in OverviewOrderIndex order; list order is also drawing,
		/// hit-testing and scrollbar order.
		/// </summary>
		private List<DiagramField> fields = new List<DiagramField>();
		/// <summary>
		/// Placeholder fields with a null Diagram, one per free tile that packing skipped;
		/// ReplacePositionIndex holds the position of the field placed after them.
		/// </summary>
		private List<DiagramField> emptyFields = new List<DiagramField>();

		/// <summary>
		/// Flags shared by the UI thread and the thumbnail thread: updating marks a rebuild in
		/// progress, and cancelPrevious asks that rebuild to stop at its next check.
		/// </summary>
		private bool cancelPrevious;
		private bool updating;

		private IContainer components;
		private ContextMenuStrip fieldContextMenuStrip;
		private ToolStripMenuItem openToolStripMenuItem;
		private ToolStripMenuItem closeToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem deleteDiagramToolStripMenuItem;
		private PictureBox diagramsPanel;
		private VScrollBar panelVScrollBar;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem colorToolStripMenuItem;
		private ToolStripMenuItem blueToolStripMenuItem;
		private ToolStripMenuItem cyanToolStripMenuItem;
		private ToolStripMenuItem greenToolStripMenuItem;
		private ToolStripMenuItem yellowToolStripMenuItem;
		private ToolStripMenuItem orangeToolStripMenuItem;
		private ToolStripMenuItem redToolStripMenuItem;
		private ToolStripMenuItem magentaToolStripMenuItem;
		private ToolStripMenuItem violetToolStripMenuItem;
		private ToolStripMenuItem whiteToolStripMenuItem;
		private ToolStripMenuItem grayToolStripMenuItem;
		private ToolStripMenuItem blackToolStripMenuItem;
		private ToolStripMenuItem sizeToolStripMenuItem;
		private ToolStripMenuItem smallToolStripMenuItem;
		private ToolStripMenuItem normalToolStripMenuItem;
		private ToolStripMenuItem largeToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem wideToolStripMenuItem;
		private ToolStripMenuItem highToolStripMenuItem;
		private System.Windows.Forms.Timer animationTimer;
		private ToolStripMenuItem colorsNoneToolStripMenuItem;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MainForm MainForm
		{
			get { return mainForm; }
			set { mainForm = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<Diagram> Diagrams
		{
			get { return diagrams; }
			// A null value is replaced by an empty list, so the rest of the class can enumerate
			// diagrams without null checks.
			set
			{
				diagrams = value;
				if (diagrams == null)
				{
					diagrams = new List<Diagram>();
				}
				contentInvalidated = true;
				diagramsPanel.Invalidate();
			}
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public Size ThumbSize
		{
			get { return thumbSize; }
			set { thumbSize = value; }
		}

		public bool ThumbnailAutoSize
		{
			get { return thumbnailAutoSize; }
			set { thumbnailAutoSize = value; }
		}

		public bool AllowedReorder
		{
			get { return allowedReorder; }
			set { allowedReorder = value; }
		}

		public DiagramThumbnailsPanel()
		{
			this.InitializeComponent();
			// Bold copy of the control font, used for the names of diagrams that have an open
			// window.
			this.openWindowFont = new Font(Font, FontStyle.Bold);
			// Runs after InitializeComponent because it localizes the context menu that method
			// creates.
			this.ApplyLocalization();
			this.updateTimer.Tick += new EventHandler(updateTimer_Tick);

			this.fieldContextMenuStrip.Renderer = ApplicationInfo.DefaultToolStripRenderer;
		}

		private void updateTimer_Tick(object sender, EventArgs e)
		{
			if (UpdateFieldsAsync())
			{
				updateTimer.Stop();
			}
		}

		/// <summary>
		/// Synchronized serializes calls on this instance. When a rebuild is running, it asks that
		/// rebuild to cancel, schedules a retry in 100 ms and returns false; otherwise it starts a
		/// new thread and returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private bool UpdateFieldsAsync()
		{
			if (updating)
			{
				cancelPrevious = true;
				updateTimer.Start();
				updateTimer.Interval = 100;
				return false;
			}
			thumbnailThread = new Thread(new ThreadStart(UpdateFields));
			thumbnailThread.Start();
			return true;
		}

		/// <summary>
		/// Runs on the thread started by UpdateFieldsAsync, or directly on the UI thread from
		/// Paint. It replaces the field list, lays it out, renders each thumbnail and finally
		/// disposes the bitmaps of the previous field objects.
		/// </summary>
		private void UpdateFields()
		{
			if (updating)
			{
				return;
			}
			updating = true;
			contentInvalidated = false;
			try
			{
				// Old fields are keyed by Diagram so that the new field objects keep the previous
				// thumbnail and open-window flag until fresh ones are rendered; if a diagram
				// appears twice, ToDictionary throws and the catch below ends the update.
				Dictionary<Diagram, DiagramField> oldFields = fields.ToDictionary(x => x.Diagram, y => y);
				List<DiagramField> newFields = new List<DiagramField>();
				foreach (Diagram diagram in diagrams.OrderBy(x => x.OverviewOrderIndex))
				{
					DiagramField newField = new DiagramField(diagram);
					if (oldFields.ContainsKey(diagram))
					{
						newField.DiagramThumbnail = oldFields[diagram].DiagramThumbnail;
						newField.HasOpenWindow = oldFields[diagram].HasOpenWindow;
					}
					// Temporary bounds only; CalculateFields sets the real position and size.
					newField.Bounds = new Rectangle(new Point(0, 0), thumbSize);
					newFields.Add(newField);
				}
				fields = newFields;
				// Layout touches controls, so it is marshalled to the UI thread, and it must
				// finish before rendering because each thumbnail is sized from DiagramBounds.
				Invoke(new MethodInvoker(CalculateFields));
				Invoke(new MethodInvoker(UpdateLayout));
				foreach (DiagramField field in newFields)
				{
					// Each bitmap is rendered at the field's own DiagramBounds size, and Refresh
					// after each one makes the tiles appear one at a time.
					field.DiagramThumbnail = BitmapDiagramExporter.GetThumbnail(field.Diagram, new Size(field.DiagramBounds.Width, field.DiagramBounds.Height));
					if (cancelPrevious)
					{
						cancelPrevious = false;
						updating = false;
						return;
					}
					Invoke(new MethodInvoker(Refresh));
					// Returning here still passes through finally, which clears both flags.
					if (cancelPrevious)
					{
						return;
					}
				}
				// The new fields now hold freshly rendered bitmaps, so the bitmaps inherited from
				// the old field objects are disposed.
				foreach (KeyValuePair<Diagram, DiagramField> oldField in oldFields)
				{
					if (oldField.Value.DiagramThumbnail != null)
					{
						oldField.Value.DiagramThumbnail.Dispose();
					}
					if (cancelPrevious)
					{
						return;
					}
				}
				// Final layout pass after every thumbnail has been rendered.
				Invoke(new MethodInvoker(UpdateLayout));
			}
			catch
			{
			}
			finally
			{
				// Runs on every exit, including cancel and exceptions, so the next
				// UpdateFieldsAsync can start a thread.
				cancelPrevious = false;
				updating = false;
			}
		}

		/// <summary>
		/// Packs the fields into tiles. Example with thumbSize 200x150: tileWidth is 101 and
		/// tileHeight is 76. An 800-pixel-wide panel gives floor(800/101) = 7 tiles per row. A
		/// 300-pixel panel still gets 4 because of the minimum, which lets a 4-wide Large or Wide
		/// field fit in a row.
		/// </summary>
		private void CalculateFields()
		{
			emptyFields.Clear();

			if (fields.Count == 0)
			{
				return;
			}

			// Subtracting the scroll value shifts every row up, so the stored bounds are already
			// in panel coordinates.
			int beginOffsetY = -panelVScrollBar.Value;
			HashSet<int> usedTile = new HashSet<int>();


			// Band height in rows, equal to the tallest field's tile height: 4 if any diagram is
			// Large or High, 1 if all are Small.
			int linesPerGroup = fields.Max(f => GetThumbHeight(f.Diagram.ThumbnailSize));

			tileWidth = thumbSize.Width / 2 + offset.X;
			tileHeight = thumbSize.Height / 2 + offset.Y;

			horizontalTiles = (int)Math.Max(Math.Floor((double)diagramsPanel.Width / tileWidth), 4);
			verticalTiles = (int)Math.Max(Math.Floor((double)diagramsPanel.Height / tileHeight), 4);


			List<DiagramField> sortedFields = new List<DiagramField>(fields.Where(f => f != null));

			// Insert fields
			int currentIndex = 0;
			int neededSpace;
			int neededHorizontal;
			int neededVertical;
			foreach (DiagramField field in sortedFields)
			{
				if (thumbnailAutoSize)
				{
					neededHorizontal = 2;
					neededVertical = 2;
				}
				else
				{
					neededHorizontal = GetThumbWidth(field.Diagram.ThumbnailSize);
					neededVertical = GetThumbHeight(field.Diagram.ThumbnailSize);
				}

				// Find index for first free tile where the diagram fits
				currentIndex = GetNextFreePosition(usedTile, emptyFields, currentIndex, neededHorizontal, neededVertical, linesPerGroup);
				// currentIndex carries over to the next field, so the search resumes where the
				// last field was placed and the list order is kept.
				MarkUsedTiles(usedTile, currentIndex, neededHorizontal, neededVertical);
				SetFieldBounds(field, currentIndex, neededHorizontal, neededVertical, beginOffsetY);
			}
			// Empty tiles are sized as single tiles so that MouseMove can hit-test them as drop
			// targets.
			foreach (DiagramField emptyField in emptyFields)
			{
				SetFieldBounds(emptyField, emptyField.PositionIndex, 1, 1, beginOffsetY);
			}
			UpdateScrollbars();
		}

		/// <summary>
		/// Example: positionIndex 9 with 4 tiles per row gives column 1 and row 2, so the field
		/// starts at (101, 152 + beginOffsetY). The name strip is Font.Height + 3 pixels tall and
		/// sits 1 pixel inside the bottom edge, and the diagram area fills the space above it.
		/// </summary>
		private void SetFieldBounds(DiagramField field, int positionIndex, int sizeW, int sizeH, int beginOffsetY)
		{
			// Calculate tile coordinates
			int x = positionIndex % horizontalTiles;
			int y = positionIndex / horizontalTiles;
			int tx = x * tileWidth;
			int ty = y * tileHeight + beginOffsetY;

			field.PositionIndex = positionIndex;
			field.HorizontalTiles = sizeW;
			field.VerticalTiles = sizeH;

			int thumbWidth = tileWidth * sizeW - offset.X;
			int thumbHeight = tileHeight * sizeH - offset.Y;
			field.NameBounds = new Rectangle(tx + 1,
				ty + thumbHeight - Font.Height - 5 + 1,
				thumbWidth - 2,
				Font.Height + 5 - 2);
			field.DiagramBounds = new Rectangle(tx, ty, thumbWidth, thumbHeight - field.NameBounds.Height);
			field.Bounds = new Rectangle(tx, ty, thumbWidth, thumbHeight);
		}

		/// <summary>
		/// Tile rows per size: Small 1, Normal and Wide 2, Large and High 4, and 2 for anything
		/// else.
		/// </summary>
		private int GetThumbHeight(DiagramThumbnailSize diagramThumbnailSize)
		{
			switch (diagramThumbnailSize)
			{
				case DiagramThumbnailSize.Normal:
					return 2;
				case DiagramThumbnailSize.Large:
					return 4;
				case DiagramThumbnailSize.High:
					return 4;
				case DiagramThumbnailSize.Small:
					return 1;
				case DiagramThumbnailSize.Wide:
					return 2;
				default:
					return 2;
			}
		}

		/// <summary>
		/// Tile columns per size: Small 1, Normal and High 2, Large and Wide 4, and 2 for anything
		/// else.
		/// </summary>
		private int GetThumbWidth(DiagramThumbnailSize diagramThumbnailSize)
		{
			switch (diagramThumbnailSize)
			{
				case DiagramThumbnailSize.Normal:
					return 2;
				case DiagramThumbnailSize.Large:
					return 4;
				case DiagramThumbnailSize.High:
					return 2;
				case DiagramThumbnailSize.Small:
					return 1;
				case DiagramThumbnailSize.Wide:
					return 4;
				default:
					return 2;
			}
		}

		/// <summary>
		/// Example: position 5 in a 4-wide grid with a 2x2 block marks 5, 6, 9 and 10. The caller
		/// guarantees that the block does not run past the end of the row.
		/// </summary>
		private void MarkUsedTiles(HashSet<int> usedTile, int positionIndex, int horizontal, int vertical)
		{
			for (int i = 0; i < vertical; i++)
			{
				for (int j = 0; j < horizontal; j++)
				{
					int tilePosition = positionIndex + horizontalTiles * i + j;
					usedTile.Add(tilePosition);
				}
			}
		}

		/// <summary>
		/// Scans column by column inside a band, moving down the rows of the current column first,
		/// then to the next column, then to the next band. A candidate is accepted when the block
		/// fits in the row width and the tiles in its first column are free for neededVertical
		/// rows. Example with 4 tiles per row, bands of 2 rows and two Normal fields: the first
		/// lands at 0; the second search finds columns 0 and 1 covered and lands at 2.
		/// </summary>
		private int GetNextFreePosition(HashSet<int> usedTile, List<DiagramField> emptyFields, int positionIndex, int neededHorizontal, int neededVertical,
			int linesPerGroup)
		{

			// x, y of an empty tile (with y zeroed)
			int x = positionIndex % horizontalTiles;
			int y = (int)Math.Floor((double)positionIndex / horizontalTiles);

			// Row inside the band; y is moved back to the band's first row.
			int offsetY = y % linesPerGroup;
			y -= offsetY;

			// All empty tiles in this check run
			List<DiagramField> dissapearingEmptyFields = new List<DiagramField>();
			while (true)
			{
				// Index of the candidate tile for the current column and row inside the band.
				int thisIndex = horizontalTiles * (y + offsetY) + x;
				// Check if diagram fits in row and if it overflows the row.
				// If it is empty, go for next diagram
				// If it is not empty, move x and y to next tile.
				if (x + neededHorizontal <= horizontalTiles)
				{
					bool isInRow = true;
					for (int i = 0; i < neededVertical; i++)
					{
						if (usedTile.Contains(thisIndex + i * horizontalTiles))
						{
							isInRow = false;
							break;
						}
					}
					// We found position where a diagram can fit!
					if (isInRow)
					{
						foreach (DiagramField dissappearingEmptyField in dissapearingEmptyFields)
						{
							// Links each skipped tile to the field placed after it, so that
							// dropping on the empty tile targets that field.
							dissappearingEmptyField.ReplacePositionIndex = thisIndex;
							emptyFields.Add(dissappearingEmptyField);
						}
						return thisIndex;
					}
				}
				// A free tile that cannot hold this block is remembered as an empty placeholder.
				if (!usedTile.Contains(thisIndex))
				{
					dissapearingEmptyFields.Add(new DiagramField(null) { PositionIndex = thisIndex });
				}
				offsetY++;

				// Position is occupied, move x and y for tile to the new position.
				if (offsetY + neededVertical > linesPerGroup)
				{
					// Add eprty fields to predecessors
					for (int i = offsetY; i < linesPerGroup; i++)
					{
						int emptyIndex = horizontalTiles * (y + i) + x;
						if (!usedTile.Contains(emptyIndex))
						{
							dissapearingEmptyFields.Add(new DiagramField(null) { PositionIndex = emptyIndex });
						}
					}

					offsetY = 0;
					x++;
					// if (x + neededHorizontal > horizontalTiles), move to the next row.
					if (x + neededHorizontal > horizontalTiles)
					{
						x = 0;
						y += linesPerGroup;
					}
				}
			}

		}

		/// <summary>
		/// Content height is the span from the first field's top to the last field's bottom plus a
		/// 140-pixel margin. Example: a span of 900 in a 600-pixel panel shows the bar with Maximum
		/// 1040 and a LargeChange of one page.
		/// </summary>
		private void UpdateScrollbars()
		{
			var sortedFields = new List<DiagramField>(fields.Where(f => f != null));
			if (sortedFields.Count > 0)
			{
				Rectangle lastFieldBounds = sortedFields.Last().Bounds;
				bool vscroll = lastFieldBounds.Bottom - sortedFields.First().Bounds.Top + 140 > diagramsPanel.Height;
				if (vscroll)
				{
					panelVScrollBar.Maximum = sortedFields.Last().Bounds.Bottom - sortedFields.First().Bounds.Top + 140;
					panelVScrollBar.LargeChange = diagramsPanel.Height;
					panelVScrollBar.SmallChange = 50;
					panelVScrollBar.Visible = true;
					panelVScrollBar.Left = Bounds.Right - panelVScrollBar.Width;
					panelVScrollBar.Height = Bounds.Height;
					// Narrows the picture box so the visible scrollbar does not cover the
					// rightmost tiles.
					diagramsPanel.Width = Bounds.Width - panelVScrollBar.Width;
				}
				else
				{
					panelVScrollBar.Visible = false;
					// Resetting the value means the next layout is drawn without a scroll offset.
					panelVScrollBar.Value = 0;
					panelVScrollBar.Maximum = 0;
					diagramsPanel.Bounds = Bounds;
				}
			}
			else
			{
				panelVScrollBar.Visible = false;
				panelVScrollBar.Value = 0;
				panelVScrollBar.Maximum = 0;
				diagramsPanel.Bounds = Bounds;
			}
		}

		private void diagramsPanel_Paint(object sender, PaintEventArgs e)
		{
			// Rebuilds synchronously on the UI thread when the diagram list was replaced, so the
			// fields are up to date before drawing.
			if (contentInvalidated)
			{
				UpdateFields();
			}
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.HighSpeed;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			g.CompositingQuality = CompositingQuality.HighQuality;
			Rectangle containerBounds = new Rectangle(0, 0, diagramsPanel.Width, diagramsPanel.Height);
			g.FillRectangle(Brushes.LightGray, containerBounds);

			// Draw title
			if (!string.IsNullOrEmpty(title))
			{
				// Title is drawn faintly in the bottom-right 60-pixel strip of the control.
				g.DrawString(title, titleFont, new SolidBrush(Color.FromArgb(80, Color.Black)),
					new RectangleF(0, Height - 60, Width, 60),
					new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Far });
			}
			// Draw diagrams (non-dragged)
			for (int i = 0; i < fields.Count; i++)
			{
				var field = fields[i];
				if (!isDragging || draggedField != field)
				{
					// Only fields whose bounds, widened by 10, touch the clip are drawn, which
					// keeps the small invalidations made while dragging cheap.
					if (e.ClipRectangle.IntersectsWith(field.Bounds.InflateRectangle(10)))
					{
						DrawField(g, field, i);
					}
				}
			}

			// Ispitaj povlačenje i dragging i iscrtavanje dragovanog elementa
			if (isDragging)
			{
				// The drop target is highlighted first so that the dragged field, drawn next with
				// a shadow, appears on top of it.
				g.FillRectangle(new SolidBrush(Color.FromArgb(80, Color.DodgerBlue)), dropBounds);
				g.DrawRectangle(new Pen(Color.DodgerBlue, 5) { Alignment = PenAlignment.Inset }, dropBounds);

				// Nacrtavanje pomerenog i zakačenog diagrama
				g.DrawShadow(draggedField.Bounds);
				g.FillRectangle(Brushes.White, draggedField.Bounds);
				DrawField(g, draggedField, -1);
			}
		}

		/// <summary>
		/// All three rectangles are shifted by AnimationOffset, so a reordered field is drawn away
		/// from its layout slot until the offset decays. An exception while drawing one field is
		/// swallowed, and painting continues with the next field.
		/// </summary>
		private void DrawField(Graphics g, DiagramField field, int fieldIndex)
		{
			try
			{
				Rectangle thumbnailRectangle = field.Bounds.OffsetRectangle(Point.Round(field.AnimationOffset));
				Rectangle thumbnailNameRectangle = field.NameBounds.OffsetRectangle(Point.Round(field.AnimationOffset));
				Rectangle thumbRectangle = field.DiagramBounds.OffsetRectangle(Point.Round(field.AnimationOffset));
				// Transparent means no color; otherwise the base color gets two white gradients.
				if (field.Diagram.Color != Color.Transparent)
				{
					g.FillRectangle(new SolidBrush(field.Diagram.Color), thumbnailRectangle);
					g.FillRectangle(new LinearGradientBrush(new PointF(thumbnailRectangle.X, thumbnailRectangle.Y), new PointF(thumbnailRectangle.X + thumbnailRectangle.Width / 2.5F, thumbnailRectangle.Y + thumbnailRectangle.Height / 2),
						 Color.FromArgb(60, Color.White), Color.Transparent) { WrapMode = WrapMode.TileFlipXY }, thumbnailRectangle);
					g.FillRectangle(new LinearGradientBrush(thumbnailRectangle, Color.Transparent, Color.FromArgb(85, Color.White), 90), thumbnailRectangle);
				}
				if (!isDragging)
				{
					// The context-menu target is darkened while its menu is open; otherwise the
					// hovered field is lightened. Neither overlay is shown during a drag.
					if (activeField == field && fieldContextMenuStrip.Visible)
					{
						g.FillRectangle(new SolidBrush(Color.FromArgb(80, Color.Black)), thumbnailRectangle);
					}
					else if (hoverFieldIndex == fieldIndex)
					{
						g.FillRectangle(new SolidBrush(Color.FromArgb(80, Color.White)), thumbnailRectangle);
					}
				}

				if (field.DiagramThumbnail != null)
				{
					g.DrawImage(field.DiagramThumbnail, thumbRectangle);
				}
				g.FillRectangle(new SolidBrush(Color.FromArgb(60, 0, 0, 0)), thumbnailNameRectangle);

				// Diagrams with an open window get a thicker border and a 10-pixel triangle in the
				// bottom-right corner, and their name is drawn in bold.
				if (field.HasOpenWindow)
				{
					g.DrawRectangle(new Pen(Color.FromArgb(120, 0, 0, 0), 3) { Alignment = PenAlignment.Inset }, thumbnailRectangle);
					g.FillPolygon(new SolidBrush(Color.FromArgb(120, 0, 0, 0)), new Point[]
					{
						new Point(thumbnailRectangle.Right - 3, thumbnailRectangle.Bottom - 3), 
						new Point(thumbnailRectangle.Right - 3, thumbnailRectangle.Bottom - 13),
						new Point(thumbnailRectangle.Right - 13, thumbnailRectangle.Bottom - 3)
					});

				}
				else
				{
					g.DrawRectangle(new Pen(Color.FromArgb(60, 0, 0, 0), 1) { Alignment = PenAlignment.Inset }, thumbnailRectangle);
				}

				if (field.HasOpenWindow)
				{
					g.DrawString(field.Diagram.Name, openWindowFont, nameBrush, thumbnailNameRectangle, sf);
				}
				else
				{
					g.DrawString(field.Diagram.Name, Font, nameBrush, thumbnailNameRectangle, sf);
				}
			}
			catch
			{
			}
		}

		private void diagramsPanel_Resize(object sender, EventArgs e)
		{
			// The number of tiles per row depends on the width, so the whole grid is laid out
			// again.
			UpdateLayout();
			diagramsPanel.Invalidate();
		}

		private void diagramsPanel_MouseMove(object sender, MouseEventArgs e)
		{
			// Koje polje se iscrtava kao hover
			int prevHoverIndex = hoverFieldIndex;
			// Hover is recomputed on every move, but the panel is repainted only when the hovered
			// index changes.
			hoverFieldIndex = GetFieldIndexAt(e.Location);
			if (prevHoverIndex != hoverFieldIndex)
			{
				diagramsPanel.Invalidate();
			}
			// Drag polja i dragging
			if (e.Button == MouseButtons.Left)
			{
				if (!isDragging && draggedField != null)
				{
					double pointDistance = startDragLocation.GetPointDistance(e.Location);
					// A left-button move becomes a drag only after moving more than 25 pixels from
					// the press point, so small jitters still count as clicks.
					if (pointDistance > 25)
					{
						isDragging = true;
					}
				}


				if (isDragging && draggedField != null)
				{
					// Holding the dragged field within 20 pixels of the top or bottom edge scrolls
					// by SmallChange per move; the value change re-lays out the grid.
					if (e.Y < 20)
					{
						panelVScrollBar.Value = Math.Max(panelVScrollBar.Value - panelVScrollBar.SmallChange, panelVScrollBar.Minimum);
					}
					else if (e.Y > diagramsPanel.Height - 20)
					{
						panelVScrollBar.Value = Math.Max(Math.Min(panelVScrollBar.Value + panelVScrollBar.SmallChange, panelVScrollBar.Maximum - panelVScrollBar.Height), panelVScrollBar.Minimum);
					}
					// The old area and the new area are invalidated with a 50-pixel margin so the
					// shadow is cleared and redrawn.
					diagramsPanel.Invalidate(draggedField.Bounds.InflateRectangle(50));
					draggedField.Bounds = startDragBounds.OffsetRectangle(e.Location.X - startDragLocation.X, e.Location.Y - startDragLocation.Y);
					// The diagram area and the name strip keep their sizes and follow the moved
					// bounds.
					draggedField.DiagramBounds = new Rectangle(new Point(draggedField.Bounds.X, draggedField.Bounds.Y), draggedField.DiagramBounds.Size);
					draggedField.NameBounds = new Rectangle(new Point(draggedField.Bounds.X, draggedField.Bounds.Bottom - draggedField.NameBounds.Height), draggedField.NameBounds.Size);
					diagramsPanel.Invalidate(draggedField.Bounds.InflateRectangle(50));
					// The drop target is found from the dragged field's top-left corner, not from
					// the mouse position.
					DiagramField closestField = GetFieldOrEmptyAt(draggedField.Bounds.Location);
					this.dropPosition = closestField == null ? -1 : closestField.PositionIndex;
					diagramsPanel.Invalidate(dropBounds);
					if (closestField != null)
					{
						dropBounds = closestField.Bounds;
						// The highlight sits on the target's tile but has the dragged field's
						// size.
						dropBounds.Size = draggedField.Bounds.Size;
					}
					else
					{
						dropBounds = Rectangle.Empty;
					}
					diagramsPanel.Invalidate(dropBounds);
					diagramsPanel.Update();
				}
			}
		}

		/// <summary>
		/// Real fields are checked before empty placeholders; the dragged field is skipped so it
		/// cannot find itself.
		/// </summary>
		private DiagramField GetFieldOrEmptyAt(Point point)
		{
			for (int i = 0; i < fields.Count; i++)
			{
				var field = fields[i];
				Rectangle fieldBounds = field.Bounds;
				if (fieldBounds.Contains(point) && field != draggedField)
				{
					return field;
				}
			}
			foreach (var emptyField in emptyFields)
			{
				if (emptyField.Bounds.Contains(point) && emptyField != draggedField)
				{
					return emptyField;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first field index whose bounds contain the point, or -1 when none does.
		/// </summary>
		private int GetFieldIndexAt(Point location)
		{
			int hoverIndex = -1;
			for (int i = 0; i < fields.Count; i++)
			{
				var field = fields[i];
				if (field.Bounds.Contains(location))
				{
					hoverIndex = i;
					break;
				}
			}
			return hoverIndex;
		}

		/// <summary>
		/// A right click selects the context-menu field. When reordering is allowed, any press
		/// records the drag start; a press on empty space stores a null draggedField, and MouseMove
		/// then never starts a drag.
		/// </summary>
		private void diagramsPanel_MouseDown(object sender, MouseEventArgs e)
		{
			DiagramField field = null;
			int ind = GetFieldIndexAt(e.Location);
			if (ind >= 0)
			{
				field = fields[ind];
			}
			if (field != null)
			{
				if (e.Button == MouseButtons.Right)
				{
					activeField = field;
					fieldContextMenuStrip.Show(diagramsPanel, e.Location);
					diagramsPanel.Invalidate();
				}
				startDragBounds = field.Bounds;
			}
			// If drag-n-drop is allowed, then initialize draggedField and startDragLocation
			if (allowedReorder)
			{
				startDragLocation = e.Location;
				draggedField = field;
				draggedFieldIndex = ind;
			}
		}

		private DiagramField GetFieldAt(Point location)
		{
			for (int i = 0; i < fields.Count; i++)
			{
				var field = fields[i];
				if (field.Bounds.Contains(location))
				{
					return field;
				}
			}
			return null;
		}


		private void panelVScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			UpdateLayout();
			diagramsPanel.Invalidate();
		}

		private void panelVScrollBar_ValueChanged(object sender, EventArgs e)
		{
			UpdateLayout();
			diagramsPanel.Invalidate();
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
			localizer.LocalizeToolStrip(fieldContextMenuStrip);
			return localizer;
		}

		public string LocalizedFormName
		{
			get { return "DiagramThumbnailsPanel"; }
		}

		public void UpdateContent()
		{
			// The result is ignored; if a rebuild is still running, updateTimer retries it.
			UpdateFieldsAsync();
		}

		/// <summary>
		/// Recomputes every position, which also reads the current scroll value, then repaints.
		/// </summary>
		private void UpdateLayout()
		{
			CalculateFields();
			diagramsPanel.Invalidate();
		}

		private void DisposeContent()
		{
			foreach (var field in fields)
			{
				field.Dispose();
			}
			fields.Clear();
		}

		/// <summary>
		/// EditorForm MDI children of MainForm whose diagram is shown in this panel.
		/// </summary>
		private List<EditorForm> GetMdiChildren()
		{
			lock (MainForm.MdiChildren)
			{
				List<EditorForm> result = new List<EditorForm>();
				result.AddRange(MainForm.MdiChildren.Where(x => x is EditorForm && diagrams.Contains(((EditorForm)x).Diagram)).Select(x => (EditorForm)x));
				return result;
			}
		}

		/// <summary>
		/// A count mismatch means the field list is stale, so a rebuild is started first. The flags
		/// are then set on the current fields and show on the next paint.
		/// </summary>
		public void UpdateFieldHighlight()
		{
			if (fields.Count != diagrams.Count)
			{
				UpdateContent();
			}
			HashSet<Diagram> openDiagrams = GetOpenDiagrams();
			lock (fields)
			{
				foreach (DiagramField field in fields)
				{
					if (openDiagrams.Contains(field.Diagram))
					{
						field.HasOpenWindow = true;
					}
					else
					{
						field.HasOpenWindow = false;
					}
				}
			}
		}

		/// <summary>
		/// Adds EditorForms from Application.OpenForms to the MDI set, so diagrams open in separate
		/// top-level windows also count as open.
		/// </summary>
		private HashSet<Diagram> GetOpenDiagrams()
		{
			HashSet<Diagram> result = new HashSet<Diagram>(GetMdiChildren().Select(x => x.Diagram));
			foreach (object form in Application.OpenForms)
			{
				if (form is EditorForm)
				{
					Diagram openDiagram = ((EditorForm)form).Diagram;
					if (!result.Contains(openDiagram))
					{
						result.Add(openDiagram);
					}
				}
			}
			return result;
		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			mainForm.NavigateToModelOrDiagram(activeField.Diagram.Uid);
		}

		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			mainForm.CloseWindowWithDiagram(activeField.Diagram);
			activeField.HasOpenWindow = false;
			diagramsPanel.Invalidate();
		}

		private void deleteDiagramToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The diagram is also removed from this panel's list so that the rebuild drops its
			// tile.
			mainForm.DeleteDiagram(activeField.Diagram);
			diagrams.Remove(activeField.Diagram);
			UpdateContent();
			diagramsPanel.Invalidate();
		}

		private void diagramsPanel_MouseUp(object sender, MouseEventArgs e)
		{
			var pointedField = GetFieldAt(e.Location);

			if (e.Button == MouseButtons.Left)
			{
				// A left release without a drag is treated as a click and navigates to the
				// diagram.
				if (pointedField != null && !isDragging)
				{
					mainForm.NavigateToModelOrDiagram(pointedField.Diagram.Uid);
				}

				if (isDragging)
				{
					if (draggedField != null)
					{
						SetDropPosition(draggedField, dropPosition);
					}

					// Clear drag-n-drop vars
					isDragging = false;
					draggedField = null;
					UpdateFieldOrder();
				}
			}
			else if (e.Button == MouseButtons.Middle)
			{
				// A middle click opens a diagram that has no window yet and then re-activates the
				// parent form; main-form drawing is suspended around this except when running on
				// Mono.
				if (pointedField != null && !isDragging && !mainForm.IsDiagramOpen(pointedField.Diagram))
				{
					if (!Framework.IsRunningOnMono())
					{
						mainForm.SuspendDrawing();
					}

					mainForm.OpenNewWindowForDiagram(pointedField.Diagram);
					ParentForm.Activate();

					if (!Framework.IsRunningOnMono())
					{
						mainForm.ResumeDrawing();
					}

				}
			}
		}

		/// <summary>
		/// Example with order indexes 0, 1, 2, 3: dropping the field at 3 onto the field at 1
		/// raises the target and every later field by 1 (to 2, 3, 4), then gives the dragged field
		/// 1, so the sorted order is 0, dragged, 2, 3. With no target, the dragged field goes after
		/// the last field.
		/// </summary>
		private void SetDropPosition(DiagramField field, int dropPosition)
		{
			var targetField = GetFieldByPositionIndex(dropPosition);
			if (targetField != null)
			{
				var targetFieldDropTileIndex = targetField.Diagram.OverviewOrderIndex;
				int targetIndex = fields.IndexOf(targetField);
				for (int i = targetIndex; i < fields.Count; i++)
				{
					fields[i].Diagram.OverviewOrderIndex++;
				}
				draggedField.Diagram.OverviewOrderIndex = targetFieldDropTileIndex;
			}
			else
			{
				draggedField.Diagram.OverviewOrderIndex = fields.LastOrDefault().Diagram.OverviewOrderIndex + 1;
			}
			// Prebacivanje u drukčiji poredak diagrama-ovih thumbnaila
			fields = fields.OrderBy(x => x.Diagram.OverviewOrderIndex).ToList();

			foreach (var dgr in fields)
			{
				// Every field gets 0.3 seconds of animation, and animationTimer then decays its
				// AnimationOffset toward zero.
				dgr.RemainingAnimationTime = 0.3f;
			}
			CalculateFields();

			lastTicks = DateTime.Now.Ticks;
			animationTimer.Enabled = true;
		}

		/// <summary>
		/// Returns the field at that position; for an empty tile it returns the field placed after
		/// the tile, and null when nothing matches.
		/// </summary>
		private DiagramField GetFieldByPositionIndex(int positionIndex)
		{
			DiagramField mainField = fields.FirstOrDefault(x => x.PositionIndex == positionIndex);
			if (mainField == null)
			{
				DiagramField emptyField = emptyFields.FirstOrDefault(x => x.PositionIndex == positionIndex);
				if (emptyField != null)
				{
					return fields.FirstOrDefault(x => x.PositionIndex == emptyField.ReplacePositionIndex);
				}
				return null;
			}
			return mainField;
		}

		private void UpdateFieldOrder()
		{
			fields = fields.OrderBy(x => x.Diagram.OverviewOrderIndex).ToList();
			UpdateLayout();
		}

		/// <summary>
		/// Ignored while Control is held. Scrolling down stops at Maximum minus LargeChange, the
		/// last full page, and scrolling up stops at 0.
		/// </summary>
		public void ProcessMouseWheel(MouseEventArgs e)
		{
			if (ModifierKeys != Keys.Control)
			{
				if (e.Delta < 0)
				{
					panelVScrollBar.Value = Math.Max(Math.Min(panelVScrollBar.Value + panelVScrollBar.SmallChange,
						panelVScrollBar.Maximum - panelVScrollBar.LargeChange), 0);
				}
				else
				{
					panelVScrollBar.Value = Math.Max(panelVScrollBar.Value - panelVScrollBar.SmallChange, 0);
				}
			}
		}

		private void diagramsPanel_MouseEnter(object sender, EventArgs e)
		{
			ScrollMessageFilter.Instance.EnterControl(this);
		}

		private void diagramsPanel_MouseLeave(object sender, EventArgs e)
		{
			// Clearing the hover index removes the highlight once the mouse leaves the panel.
			ScrollMessageFilter.Instance.LeaveControl(this);

			hoverFieldIndex = -1;
			diagramsPanel.Invalidate();
		}

		private void colorToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		private void blueToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramColor(Color.Blue);
		}

		/// <summary>
		/// Color.Transparent is the None choice; DrawField then skips the color fill.
		/// </summary>
		private void SetDiagramColor(Color color)
		{
			activeField.Diagram.Color = color;
			diagramsPanel.Invalidate();
		}

		private void cyanToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramColor(Color.Cyan);
		}

		private void greenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramColor(Color.Green);
		}

		private void yellowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramColor(Color.Yellow);
		}

		private void orangeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramColor(Color.Orange);
		}

		private void redToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramColor(Color.Red);
		}

		private void magentaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramColor(Color.Magenta);
		}

		private void violetToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramColor(Color.Violet);
		}

		private void whiteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramColor(Color.White);
		}

		private void grayToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramColor(Color.Gray);
		}

		private void blackToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramColor(Color.Black);
		}

		private void smallToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramThumbnailSize(DiagramThumbnailSize.Small);
		}

		private void SetDiagramThumbnailSize(DiagramThumbnailSize diagramThumbnailSize)
		{
			// The grid is laid out right away with the new tile size, then the thumbnails are
			// re-rendered at the new DiagramBounds size.
			activeField.Diagram.ThumbnailSize = diagramThumbnailSize;
			UpdateLayout();
			UpdateContent();
		}

		private void normalToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramThumbnailSize(DiagramThumbnailSize.Normal);
		}

		private void largeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramThumbnailSize(DiagramThumbnailSize.Large);
		}

		private void wideToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramThumbnailSize(DiagramThumbnailSize.Wide);
		}

		private void highToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramThumbnailSize(DiagramThumbnailSize.High);
		}

		private void fieldContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			// Repaints to remove the dark overlay that DrawField shows only while the menu is
			// visible.
			diagramsPanel.Invalidate();
		}

		/// <summary>
		/// Example at the 50 ms interval: with 0.3 s remaining, the factor is 1 - 0.05/0.3, about
		/// 0.83, and 0.25 s remain; the next tick uses 1 - 0.05/0.25 = 0.8. When the elapsed time
		/// reaches the remaining time, the factor clamps to 0 and the offset is zero. The timer
		/// switches off once no field has time left.
		/// </summary>
		private void animationTimer_Tick(object sender, EventArgs e)
		{
			if (lastTicks < 0)
			{
				lastTicks = DateTime.Now.Ticks;
				return;
			}
			long curTicks = DateTime.Now.Ticks;
			float elapsedSeconds = (curTicks - lastTicks) / (float)TimeSpan.TicksPerSecond;
			foreach (DiagramField field in fields.Where(x => x.RemainingAnimationTime > 0))
			{
				if (field.RemainingAnimationTime <= 0)
				{
					field.AnimationOffset = PointF.Empty;
				}
				else
				{
					float interpolater = Math.Max(1 - (elapsedSeconds / field.RemainingAnimationTime), 0);
					field.AnimationOffset = new PointF(field.AnimationOffset.X * interpolater, field.AnimationOffset.Y * interpolater);
				}
				field.RemainingAnimationTime -= elapsedSeconds;
			}
			if (!fields.Any(x => x.RemainingAnimationTime > 0))
			{
				animationTimer.Enabled = false;
			}
			lastTicks = DateTime.Now.Ticks;
			diagramsPanel.Invalidate();
		}

		private void colorsNoneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetDiagramColor(Color.Transparent);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The fields are disposed whether or not disposing is true.
			DisposeContent();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the picture box fills the control, the scrollbar is docked right and
		/// hidden until UpdateScrollbars shows it, and animationTimer starts enabled at a 50 ms
		/// interval.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.fieldContextMenuStrip = new ContextMenuStrip(this.components);
			this.openToolStripMenuItem = new ToolStripMenuItem();
			this.closeToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem2 = new ToolStripSeparator();
			this.colorToolStripMenuItem = new ToolStripMenuItem();
			this.blueToolStripMenuItem = new ToolStripMenuItem();
			this.cyanToolStripMenuItem = new ToolStripMenuItem();
			this.greenToolStripMenuItem = new ToolStripMenuItem();
			this.yellowToolStripMenuItem = new ToolStripMenuItem();
			this.orangeToolStripMenuItem = new ToolStripMenuItem();
			this.redToolStripMenuItem = new ToolStripMenuItem();
			this.magentaToolStripMenuItem = new ToolStripMenuItem();
			this.violetToolStripMenuItem = new ToolStripMenuItem();
			this.whiteToolStripMenuItem = new ToolStripMenuItem();
			this.grayToolStripMenuItem = new ToolStripMenuItem();
			this.blackToolStripMenuItem = new ToolStripMenuItem();
			this.sizeToolStripMenuItem = new ToolStripMenuItem();
			this.smallToolStripMenuItem = new ToolStripMenuItem();
			this.normalToolStripMenuItem = new ToolStripMenuItem();
			this.largeToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem3 = new ToolStripSeparator();
			this.wideToolStripMenuItem = new ToolStripMenuItem();
			this.highToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.deleteDiagramToolStripMenuItem = new ToolStripMenuItem();
			this.diagramsPanel = new PictureBox();
			this.panelVScrollBar = new VScrollBar();
			this.animationTimer = new System.Windows.Forms.Timer(this.components);
			this.colorsNoneToolStripMenuItem = new ToolStripMenuItem();
			this.fieldContextMenuStrip.SuspendLayout();
			((ISupportInitialize)this.diagramsPanel).BeginInit();
			this.SuspendLayout();
			// 
			// fieldContextMenuStrip
			// 
			this.fieldContextMenuStrip.Items.AddRange(new ToolStripItem[]
			{
				this.openToolStripMenuItem,
				this.closeToolStripMenuItem,
				this.toolStripMenuItem2,
				this.colorToolStripMenuItem,
				this.sizeToolStripMenuItem,
				this.toolStripMenuItem1,
				this.deleteDiagramToolStripMenuItem
			});
			this.fieldContextMenuStrip.Name = "fieldContextMenuStrip";
			this.fieldContextMenuStrip.Size = new Size(167, 148);
			this.fieldContextMenuStrip.Closed += new ToolStripDropDownClosedEventHandler(this.fieldContextMenuStrip_Closed);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new Size(166, 22);
			this.openToolStripMenuItem.Text = "##Open";
			this.openToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.Size = new Size(166, 22);
			this.closeToolStripMenuItem.Text = "##Close";
			this.closeToolStripMenuItem.Click += new EventHandler(this.closeToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new Size(163, 6);
			// 
			// colorToolStripMenuItem
			// 
			this.colorToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.colorsNoneToolStripMenuItem,
				this.blueToolStripMenuItem,
				this.cyanToolStripMenuItem,
				this.greenToolStripMenuItem,
				this.yellowToolStripMenuItem,
				this.orangeToolStripMenuItem,
				this.redToolStripMenuItem,
				this.magentaToolStripMenuItem,
				this.violetToolStripMenuItem,
				this.whiteToolStripMenuItem,
				this.grayToolStripMenuItem,
				this.blackToolStripMenuItem
			});
			this.colorToolStripMenuItem.Name = "colorToolStripMenuItem";
			this.colorToolStripMenuItem.Size = new Size(166, 22);
			this.colorToolStripMenuItem.Text = "##Color";
			this.colorToolStripMenuItem.Click += new EventHandler(this.colorToolStripMenuItem_Click);
			// 
			// blueToolStripMenuItem
			// 
			this.blueToolStripMenuItem.Name = "blueToolStripMenuItem";
			this.blueToolStripMenuItem.Size = new Size(178, 22);
			this.blueToolStripMenuItem.Text = "%%Colors.Blue";
			this.blueToolStripMenuItem.Click += new EventHandler(this.blueToolStripMenuItem_Click);
			// 
			// cyanToolStripMenuItem
			// 
			this.cyanToolStripMenuItem.Name = "cyanToolStripMenuItem";
			this.cyanToolStripMenuItem.Size = new Size(178, 22);
			this.cyanToolStripMenuItem.Text = "%%Colors.Cyan";
			this.cyanToolStripMenuItem.Click += new EventHandler(this.cyanToolStripMenuItem_Click);
			// 
			// greenToolStripMenuItem
			// 
			this.greenToolStripMenuItem.Name = "greenToolStripMenuItem";
			this.greenToolStripMenuItem.Size = new Size(178, 22);
			this.greenToolStripMenuItem.Text = "%%Colors.Green";
			this.greenToolStripMenuItem.Click += new EventHandler(this.greenToolStripMenuItem_Click);
			// 
			// yellowToolStripMenuItem
			// 
			this.yellowToolStripMenuItem.Name = "yellowToolStripMenuItem";
			this.yellowToolStripMenuItem.Size = new Size(178, 22);
			this.yellowToolStripMenuItem.Text = "%%Colors.Yellow";
			this.yellowToolStripMenuItem.Click += new EventHandler(this.yellowToolStripMenuItem_Click);
			// 
			// orangeToolStripMenuItem
			// 
			this.orangeToolStripMenuItem.Name = "orangeToolStripMenuItem";
			this.orangeToolStripMenuItem.Size = new Size(178, 22);
			this.orangeToolStripMenuItem.Text = "%%Colors.Orange";
			this.orangeToolStripMenuItem.Click += new EventHandler(this.orangeToolStripMenuItem_Click);
			// 
			// redToolStripMenuItem
			// 
			this.redToolStripMenuItem.Name = "redToolStripMenuItem";
			this.redToolStripMenuItem.Size = new Size(178, 22);
			this.redToolStripMenuItem.Text = "%%Colors.Red";
			this.redToolStripMenuItem.Click += new EventHandler(this.redToolStripMenuItem_Click);
			// 
			// magentaToolStripMenuItem
			// 
			this.magentaToolStripMenuItem.Name = "magentaToolStripMenuItem";
			this.magentaToolStripMenuItem.Size = new Size(178, 22);
			this.magentaToolStripMenuItem.Text = "%%Colors.Magenta";
			this.magentaToolStripMenuItem.Click += new EventHandler(this.magentaToolStripMenuItem_Click);
			// 
			// violetToolStripMenuItem
			// 
			this.violetToolStripMenuItem.Name = "violetToolStripMenuItem";
			this.violetToolStripMenuItem.Size = new Size(178, 22);
			this.violetToolStripMenuItem.Text = "%%Colors.Violet";
			this.violetToolStripMenuItem.Click += new EventHandler(this.violetToolStripMenuItem_Click);
			// 
			// whiteToolStripMenuItem
			// 
			this.whiteToolStripMenuItem.Name = "whiteToolStripMenuItem";
			this.whiteToolStripMenuItem.Size = new Size(178, 22);
			this.whiteToolStripMenuItem.Text = "%%Colors.White";
			this.whiteToolStripMenuItem.Click += new EventHandler(this.whiteToolStripMenuItem_Click);
			// 
			// grayToolStripMenuItem
			// 
			this.grayToolStripMenuItem.Name = "grayToolStripMenuItem";
			this.grayToolStripMenuItem.Size = new Size(178, 22);
			this.grayToolStripMenuItem.Text = "%%Colors.Gray";
			this.grayToolStripMenuItem.Click += new EventHandler(this.grayToolStripMenuItem_Click);
			// 
			// blackToolStripMenuItem
			// 
			this.blackToolStripMenuItem.Name = "blackToolStripMenuItem";
			this.blackToolStripMenuItem.Size = new Size(178, 22);
			this.blackToolStripMenuItem.Text = "%%Colors.Black";
			this.blackToolStripMenuItem.Click += new EventHandler(this.blackToolStripMenuItem_Click);
			// 
			// sizeToolStripMenuItem
			// 
			this.sizeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.smallToolStripMenuItem,
				this.normalToolStripMenuItem,
				this.largeToolStripMenuItem,
				this.toolStripMenuItem3,
				this.wideToolStripMenuItem,
				this.highToolStripMenuItem
			});
			this.sizeToolStripMenuItem.Name = "sizeToolStripMenuItem";
			this.sizeToolStripMenuItem.Size = new Size(166, 22);
			this.sizeToolStripMenuItem.Text = "##Size";
			// 
			// smallToolStripMenuItem
			// 
			this.smallToolStripMenuItem.Name = "smallToolStripMenuItem";
			this.smallToolStripMenuItem.Size = new Size(128, 22);
			this.smallToolStripMenuItem.Text = "##Small";
			this.smallToolStripMenuItem.Click += new EventHandler(this.smallToolStripMenuItem_Click);
			// 
			// normalToolStripMenuItem
			// 
			this.normalToolStripMenuItem.Name = "normalToolStripMenuItem";
			this.normalToolStripMenuItem.Size = new Size(128, 22);
			this.normalToolStripMenuItem.Text = "##Normal";
			this.normalToolStripMenuItem.Click += new EventHandler(this.normalToolStripMenuItem_Click);
			// 
			// largeToolStripMenuItem
			// 
			this.largeToolStripMenuItem.Name = "largeToolStripMenuItem";
			this.largeToolStripMenuItem.Size = new Size(128, 22);
			this.largeToolStripMenuItem.Text = "##Large";
			this.largeToolStripMenuItem.Click += new EventHandler(this.largeToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new Size(125, 6);
			// 
			// wideToolStripMenuItem
			// 
			this.wideToolStripMenuItem.Name = "wideToolStripMenuItem";
			this.wideToolStripMenuItem.Size = new Size(128, 22);
			this.wideToolStripMenuItem.Text = "##Wide";
			this.wideToolStripMenuItem.Click += new EventHandler(this.wideToolStripMenuItem_Click);
			// 
			// highToolStripMenuItem
			// 
			this.highToolStripMenuItem.Name = "highToolStripMenuItem";
			this.highToolStripMenuItem.Size = new Size(128, 22);
			this.highToolStripMenuItem.Text = "##High";
			this.highToolStripMenuItem.Click += new EventHandler(this.highToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(163, 6);
			// 
			// deleteDiagramToolStripMenuItem
			// 
			this.deleteDiagramToolStripMenuItem.Name = "deleteDiagramToolStripMenuItem";
			this.deleteDiagramToolStripMenuItem.Size = new Size(166, 22);
			this.deleteDiagramToolStripMenuItem.Text = "##DeleteDiagram";
			this.deleteDiagramToolStripMenuItem.Click += new EventHandler(this.deleteDiagramToolStripMenuItem_Click);
			// 
			// diagramsPanel
			// 
			this.diagramsPanel.Dock = DockStyle.Fill;
			this.diagramsPanel.Location = new Point(0, 0);
			this.diagramsPanel.Name = "diagramsPanel";
			this.diagramsPanel.Size = new Size(357, 352);
			this.diagramsPanel.TabIndex = 2;
			this.diagramsPanel.TabStop = false;
			this.diagramsPanel.Paint += new PaintEventHandler(this.diagramsPanel_Paint);
			this.diagramsPanel.MouseDown += new MouseEventHandler(this.diagramsPanel_MouseDown);
			this.diagramsPanel.MouseEnter += new EventHandler(this.diagramsPanel_MouseEnter);
			this.diagramsPanel.MouseLeave += new EventHandler(this.diagramsPanel_MouseLeave);
			this.diagramsPanel.MouseMove += new MouseEventHandler(this.diagramsPanel_MouseMove);
			this.diagramsPanel.MouseUp += new MouseEventHandler(this.diagramsPanel_MouseUp);
			this.diagramsPanel.Resize += new EventHandler(this.diagramsPanel_Resize);
			// 
			// panelVScrollBar
			// 
			this.panelVScrollBar.Dock = DockStyle.Right;
			this.panelVScrollBar.Location = new Point(357, 0);
			this.panelVScrollBar.Name = "panelVScrollBar";
			this.panelVScrollBar.Size = new Size(17, 352);
			this.panelVScrollBar.SmallChange = 10;
			this.panelVScrollBar.TabIndex = 3;
			this.panelVScrollBar.Visible = false;
			this.panelVScrollBar.Scroll += new ScrollEventHandler(this.panelVScrollBar_Scroll);
			this.panelVScrollBar.ValueChanged += new EventHandler(this.panelVScrollBar_ValueChanged);
			// 
			// animationTimer
			// 
			this.animationTimer.Enabled = true;
			this.animationTimer.Interval = 50;
			this.animationTimer.Tick += new EventHandler(this.animationTimer_Tick);
			// 
			// colorsNoneToolStripMenuItem
			// 
			this.colorsNoneToolStripMenuItem.Name = "colorsNoneToolStripMenuItem";
			this.colorsNoneToolStripMenuItem.Size = new Size(178, 22);
			this.colorsNoneToolStripMenuItem.Text = "%%Colors.None";
			this.colorsNoneToolStripMenuItem.Click += new EventHandler(this.colorsNoneToolStripMenuItem_Click);
			// 
			// DiagramThumbnailsPanel
			// 
			this.AllowDrop = true;
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.diagramsPanel);
			this.Controls.Add(this.panelVScrollBar);
			this.DoubleBuffered = true;
			this.Name = "DiagramThumbnailsPanel";
			this.Size = new Size(374, 352);
			this.fieldContextMenuStrip.ResumeLayout(false);
			((ISupportInitialize)this.diagramsPanel).EndInit();
			this.ResumeLayout(false);
		}

	}
}
