/*
 * Draws a planning grid in month, week or year mode and turns mouse movement and clicks into day,
 * add and item events. Each paint first rebuilds the layout: CalculateFields picks the routine for
 * the mode, which reuses or creates one CalendarField per date in fields, attaches the planned
 * items for that date, and builds a fresh DisplayedCalendarField holding the cell, caption,
 * progress, plus-button and item-row rectangles. The Draw methods then read displayedFields by
 * position, so they rely on the layout pass of the same paint having produced the matching number
 * of cells. The mouse handlers hit-test those same rectangles to set the hover state, which both
 * the next paint and OnMouseDown read.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;

namespace GarreTix.Controls.PlanningCalendarControl;

public class PlanningCalendar : UserControl
{
	#region Delegates

	#region Delegate Declarations

	/// <summary>
	/// The day and add-button events carry the date of the hovered cell, and the item events carry
	/// the PlannedItem itself.
	/// </summary>
	public delegate void DayClickedEventHandler(object? sender, DayEventArgs e);

	public delegate void PlannedItemAddingEventHandler(object? sender, DayEventArgs e);

	public delegate void PlannedItemClickedEventHandler(object? sender, PlannedItemEventArgs e);

	public delegate void PlannedItemPaintEventHandler(object? sender, PlannedItemPaintEventArgs e);

	#endregion

	#endregion

	#region Fields

	/// <summary>
	/// Only week mode reads this, passing it with selectedYear to DateUtils.FirstDateOfWeek. It
	/// stays 0 until set, and the setter does not repaint.
	/// </summary>
	private int selectedWeek;

	private int selectedMonth;

	private int selectedYear;

	/// <summary>
	/// Selects both the layout routine and the draw routine in OnPaint. Assigning it only stores
	/// the value, so the view changes at the next paint.
	/// </summary>
	private CalendarMode mode = CalendarMode.Month;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public CalendarMode Mode
	{
		get
		{
			return mode;
		}
		set
		{
			mode = value;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public int SelectedWeek
	{
		get
		{
			return selectedWeek;
		}

		set
		{
			selectedWeek = value;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public int SelectedMonth
	{
		get
		{
			return selectedMonth;
		}
		set
		{
			selectedMonth = value;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public int SelectedYear
	{
		get
		{
			return selectedYear;
		}
		set
		{
			selectedYear = value;
		}
	}

	/// <summary>
	/// Item captions stay on one line and are trimmed with an ellipsis at a word boundary to fit
	/// the row rectangle.
	/// </summary>
	private StringFormat sf = new(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisWord };

	/// <summary>
	/// Centers each weekday name inside its header cell in month mode.
	/// </summary>
	private StringFormat weekDaySf = new(StringFormatFlags.NoWrap)
	{
		Alignment = StringAlignment.Center,
		LineAlignment = StringAlignment.Center
	};

	private Font weekDayFont = new("Arial", 16);

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public Font WeekDayFont
	{
		get
		{
			return weekDayFont;
		}
		set
		{
			weekDayFont = value;
		}
	}

	/// <summary>
	/// Filtered by date on every layout pass, so replacing or editing the list takes effect at the
	/// next paint.
	/// </summary>
	private List<PlannedItem> plannedItems = [];

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public List<PlannedItem> PlannedItems
	{
		get
		{
			return plannedItems;
		}
		set
		{
			plannedItems = value;
		}
	}

	/// <summary>
	/// The cell under the mouse, set in OnMouseMove. It is compared by reference to choose the
	/// hover fill, the plus button and the outline.
	/// </summary>
	private CalendarField	?hoverField;
	/// <summary>
	/// Holds one CalendarField per date, looked up by Date on each layout pass. Because of this,
	/// state held on a field, such as Progress, survives repaints and mode changes. This class only
	/// ever adds entries to the list.
	/// </summary>
	private List<CalendarField> fields = [];

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public List<CalendarField> Fields
	{
		get
		{
			return fields;
		}
		set
		{
			fields = value;
		}
	}

	/// <summary>
	/// Cleared and refilled in row-major order on every layout pass, with one entry per grid cell.
	/// Drawing and hit-testing both walk this list.
	/// </summary>
	private List<DisplayedCalendarField> displayedFields = [];

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public List<DisplayedCalendarField> DisplayedFields
	{
		get
		{
			return displayedFields;
		}
		set
		{
			displayedFields = value;
		}
	}

	/// <summary>
	/// Seven header cells in the culture's day order. They are filled once in the constructor, and
	/// CalculateWeekDays sets their bounds.
	/// </summary>
	private List<DisplayedWeekDay> weekDays = [];

	private Color weekendColor = Color.LightGray;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color WeekendColor
	{
		get
		{
			return weekendColor;
		}
		set
		{
			weekendColor = value;
		}
	}

	/// <summary>
	/// The row count computed by CalculateFieldsForMonth and read by DrawMonth.
	/// </summary>
	private int weeks;
	/// <summary>
	/// The caption font is recreated on each layout pass at a size scaled to the cell, and the
	/// previous font is disposed first.
	/// </summary>
	private Font? dayFont;
	/// <summary>
	/// Created on the first layout pass, used only for MeasureString, and released in Dispose.
	/// </summary>
	private Graphics? measureGraphics;
	private int headerHeight = 40;
	private PlannedItem? hoverPlannedItem;
	/// <summary>
	/// While the pointer is inside the plus area, OnMouseMove clears hoverPlannedItem. This makes
	/// the add button take precedence over any item row beneath it.
	/// </summary>
	private bool isHoverAddButton;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int HeaderHeight
	{
		get
		{
			return headerHeight;
		}
		set
		{
			headerHeight = value;
		}
	}

	#endregion

	#region Construction and Finalization

	public PlanningCalendar()
	{
		InitializeComponent();

		// Month and year default to the current date, while selectedWeek stays 0.
		selectedYear = DateTime.Now.Year;
		selectedMonth = DateTime.Now.Month;

		// Initialize week days
		for (var i = 0; i < 7; i++)
		{
			// Rotates the week so it starts on the culture's first day. For example, with Monday
			// first the indices run 1 through 6, then 0 for Sunday.
			var dayIndex = ((int)DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek + i) % 7;
			weekDays.Add(new DisplayedWeekDay()
			{
				Caption = CultureInfo.CurrentCulture.DateTimeFormat.DayNames[dayIndex],
				Day = (DayOfWeek)dayIndex
			});
		}
	}

	#endregion

	#region Drawing

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);

		var g = e.Graphics;
		g.SmoothingMode = SmoothingMode.AntiAlias;

		// Because layout is recomputed on every paint, any change to size, mode, selection or
		// items shows after a plain Invalidate.
		CalculateFields();

		switch (mode)
		{
			case CalendarMode.Week:
				DrawWeek(e.Graphics);
				break;
			case CalendarMode.Month:
				DrawMonth(e.Graphics);
				break;
			case CalendarMode.Year:
				DrawYear(e.Graphics);
				break;
		}

		// The hover outline is drawn last so that its 3-pixel border lies over the gray borders of
		// neighboring cells. OnMouseMove invalidates 4 pixels beyond the cell so the outline can
		// be erased later.
		var hoverDisplayedField = displayedFields.FirstOrDefault(x => x.Field == hoverField);

		if (hoverDisplayedField != null)
		{
			g.DrawRectangle(new Pen(ApplicationRenderer.BasicStyle.ListSelectionColorBorder, 3), hoverDisplayedField.Bounds);
		}
	}

	/// <summary>
	/// Paints the seven columns laid out by CalculateFieldsForWeek. Each cell is drawn in this
	/// order: background, progress bar, caption, item rows with the paint hook, the plus button
	/// when hovered, and finally the border.
	/// </summary>
	private void DrawWeek(Graphics g)
	{
		var count = 7;
		for (var i = 0; i < count; i++)
		{
			var displayedField = displayedFields[i];

			if (displayedField.Field.IsActive)
			{
				if (hoverField == displayedField.Field)
				{
					g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionColor1), displayedField.Bounds);
				}
				else
				{
					// Saturday and Sunday get the weekend color unless the cell is hovered, in
					// which case the hover fill wins.
					if (displayedField.Field.Date.DayOfWeek == DayOfWeek.Sunday ||
						displayedField.Field.Date.DayOfWeek == DayOfWeek.Saturday)
					{
						g.FillRectangle(new SolidBrush(weekendColor), displayedField.Bounds);
					}
					else
					{
						g.FillRectangle(Brushes.White, displayedField.Bounds);
					}
				}

				// The bar shares the caption rectangle and is painted before the caption so the
				// text stays on top. Its width is Progress times the full width; for example, 0.25
				// of 120 pixels gives 30.
				if (displayedField.Field.Progress > 0)
				{
					g.FillRectangle(new SolidBrush(Color.DodgerBlue), new Rectangle(displayedField.ProgressBounds.X,
				   displayedField.ProgressBounds.Y, (int)(displayedField.ProgressBounds.Width * displayedField.Field.Progress),
					displayedField.ProgressBounds.Height));
				}

				g.DrawString(displayedField.Field.Caption, dayFont, Brushes.Black, displayedField.CaptionBounds);

				foreach (var item in displayedField.PlanItemsBounds)
				{
					if (hoverPlannedItem == item.Key)
					{
						g.FillRectangle(Brushes.DodgerBlue, item.Value);
						g.DrawString(item.Key.Caption, Font, Brushes.White, item.Value, sf);
					}
					else
					{
						g.FillRectangle(Brushes.WhiteSmoke, item.Value);
						g.DrawString(item.Key.Caption, Font, Brushes.Gray, item.Value, sf);
					}
					// Raised after the default rendering of each row, so handlers draw on top of
					// it using the same Graphics and row rectangle.
					OnPlannedItemPaint(new PlannedItemPaintEventArgs(item.Key, g, item.Value));
				}

				// The plus button appears only on the hovered cell. A 10x10 plus sign is centered
				// in the plus area shrunk by 8 pixels on each side; it is filled when the pointer
				// is on it and outlined otherwise.
				if (hoverField == displayedField.Field)
				{
					g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionColor1), displayedField.PlusBounds);
					var points = ShapeLibrary.GetPlusPoints(DrawingUtils.GetBoundsWithinBounds(new Size(10, 10), DrawingUtils.InflateRectangle(displayedField.PlusBounds, -8)));

					if (isHoverAddButton)
					{
						g.FillPolygon(new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionColorBorder), points);
					}
					else
					{
						g.DrawPolygon(new Pen(ApplicationRenderer.BasicStyle.ListSelectionColorBorder, 2), points);
					}
				}

				g.DrawRectangle(new Pen(Color.Gray), displayedField.Bounds);
			}
		}
	}

	/// <summary>
	/// Walks the 12 month cells as 4 rows of 3. Unlike the day views, it applies no weekend fill.
	/// </summary>
	private void DrawYear(Graphics g)
	{
		// Counts cells from 0, in the same order CalculateFieldsForYear added them.
		var dayIndex = 0;
		var months = 12;
		var columns = 3;
		var rows = months / columns;

		for (var i = 0; i < rows; i++)
		{
			for (var j = 0; j < columns; j++)
			{
				var displayedField = displayedFields[dayIndex];

				if (displayedField.Field.IsActive)
				{
					if (hoverField == displayedField.Field)
					{
						g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionColor1), displayedField.Bounds);
					}
					else
					{
						g.FillRectangle(Brushes.White, displayedField.Bounds);
					}

					if (displayedField.Field.Progress > 0)
					{
						g.FillRectangle(new SolidBrush(Color.DodgerBlue), new Rectangle(displayedField.ProgressBounds.X,
				   displayedField.ProgressBounds.Y, (int)(displayedField.ProgressBounds.Width * displayedField.Field.Progress),
					displayedField.ProgressBounds.Height));
					}

					g.DrawString(displayedField.Field.Caption, dayFont, Brushes.Black, displayedField.CaptionBounds);

					foreach (var item in displayedField.PlanItemsBounds)
					{
						if (hoverPlannedItem == item.Key)
						{
							g.FillRectangle(Brushes.DodgerBlue, item.Value);
							g.DrawString(item.Key.Caption, Font, Brushes.White, item.Value, sf);
						}
						else
						{
							g.FillRectangle(Brushes.WhiteSmoke, item.Value);
							g.DrawString(item.Key.Caption, Font, Brushes.Gray, item.Value, sf);
						}
						OnPlannedItemPaint(new PlannedItemPaintEventArgs(item.Key, g, item.Value));
					}

					if (hoverField == displayedField.Field)
					{
						g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionColor1), displayedField.PlusBounds);
						var points = ShapeLibrary.GetPlusPoints(DrawingUtils.GetBoundsWithinBounds(new Size(10, 10), DrawingUtils.InflateRectangle(displayedField.PlusBounds, -8)));

						if (isHoverAddButton)
						{
							g.FillPolygon(new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionColorBorder), points);
						}
						else
						{
							g.DrawPolygon(new Pen(ApplicationRenderer.BasicStyle.ListSelectionColorBorder, 2), points);
						}
					}

					g.DrawRectangle(new Pen(Color.Gray), displayedField.Bounds);
				}

				dayIndex++;
			}
		}
	}

	/// <summary>
	/// Draws the header, then weeks rows of seven cells. Cells outside the month are inactive and
	/// left unpainted, which leaves gaps in the first and last rows.
	/// </summary>
	private void DrawMonth(Graphics g)
	{
		DrawWeekDays(g);

		var count = 7;
		var dayIndex = 0;
		// weeks is set by CalculateFieldsForMonth in the same paint, so the row count matches the
		// length of displayedFields.
		for (var i = 0; i < weeks; i++)
		{
			for (var j = 0; j < count; j++)
			{
				var displayedField = displayedFields[dayIndex];

				if (displayedField.Field.IsActive)
				{
					if (hoverField == displayedField.Field)
					{
						g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionColor1), displayedField.Bounds);
					}
					else
					{
						if (displayedField.Field.Date.DayOfWeek == DayOfWeek.Sunday ||
							displayedField.Field.Date.DayOfWeek == DayOfWeek.Saturday)
						{
							g.FillRectangle(new SolidBrush(weekendColor), displayedField.Bounds);
						}
						else
						{
							g.FillRectangle(Brushes.White, displayedField.Bounds);
						}
					}

					if (displayedField.Field.Progress > 0)
					{
						g.FillRectangle(new SolidBrush(Color.DodgerBlue), new Rectangle(displayedField.ProgressBounds.X,
					   displayedField.ProgressBounds.Y, (int)(displayedField.ProgressBounds.Width * displayedField.Field.Progress),
						displayedField.ProgressBounds.Height));
					}

					g.DrawString(displayedField.Field.Caption, dayFont, Brushes.Black, displayedField.CaptionBounds);

					foreach (var item in displayedField.PlanItemsBounds)
					{
						if (hoverPlannedItem == item.Key)
						{
							g.FillRectangle(Brushes.DodgerBlue, item.Value);
							g.DrawString(item.Key.Caption, Font, Brushes.White, item.Value, sf);
						}
						else
						{
							g.FillRectangle(Brushes.WhiteSmoke, item.Value);
							g.DrawString(item.Key.Caption, Font, Brushes.Gray, item.Value, sf);
						}
						OnPlannedItemPaint(new PlannedItemPaintEventArgs(item.Key, g, item.Value));
					}

					if (hoverField == displayedField.Field)
					{
						g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionColor1), displayedField.PlusBounds);
						var points = ShapeLibrary.GetPlusPoints(DrawingUtils.GetBoundsWithinBounds(new Size(10, 10), DrawingUtils.InflateRectangle(displayedField.PlusBounds, -8)));

						if (isHoverAddButton)
						{
							g.FillPolygon(new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionColorBorder), points);
						}
						else
						{
							g.DrawPolygon(new Pen(ApplicationRenderer.BasicStyle.ListSelectionColorBorder, 2), points);
						}
					}

					g.DrawRectangle(new Pen(Color.Gray), displayedField.Bounds);
				}

				dayIndex++;
			}
		}
	}

	private void DrawWeekDays(Graphics g)
	{
		foreach (var weekDay in weekDays)
		{
			// Header cells are outlined and captioned in DodgerBlue inside the bounds set by
			// CalculateWeekDays.
			g.DrawRectangle(Pens.DodgerBlue, weekDay.Bounds);
			g.DrawString(weekDay.Caption, weekDayFont, Brushes.DodgerBlue, weekDay.Bounds, weekDaySf);
		}
	}

	private void CalculateFields()
	{
		// Created once and reused for all text measuring.
		measureGraphics ??= CreateGraphics();

		switch (mode)
		{
			case CalendarMode.Week:
				CalculateFieldsForWeek();
				break;
			case CalendarMode.Month:
				CalculateFieldsForMonth();
				break;
			case CalendarMode.Year:
				CalculateFieldsForYear();
				break;
		}
	}

	/// <summary>
	/// Lays out 12 month cells in a grid of 3 columns and 4 rows to the right of a 100-pixel
	/// margin. Each cell's field is keyed by the first day of its month, so only planned items
	/// dated exactly on that day are attached to it.
	/// </summary>
	private void CalculateFieldsForYear()
	{
		displayedFields.Clear();

		var dayIndex = 1;
		var months = 12;
		var columns = 3;
		var rows = months / columns;
		var leftOffset = 100f;
		// With Width 401, each column is (400 - 100) / 3 = 100 pixels wide.
		var yearsCellWidth = (Width - 1 - leftOffset) / columns;
		var yearsCellHeight = (Height - 1) / (float)rows;

		// Class members for draw and for mouse
		var capSize = (float)Math.Max(yearsCellHeight / 3f * (Font.Size / Font.GetHeight()), 7);
		// The caption size is the smaller of two limits, each at least 7. The first is a third of
		// the cell height, converted to points by Font.Size / Font.GetHeight(). The second is half
		// the cell width, scaled by the drawn width of "12" in the control font. For example, a
		// 90-pixel-high cell with a 9-point font that is 14 pixels tall gives 30 * 9 / 14 ≈ 19.3
		// for the height limit.
		capSize = (float)Math.Min(Math.Max(yearsCellWidth / 2f * (Font.Size / measureGraphics.MeasureString("12", Font).Width), 7), capSize);
		dayFont?.Dispose();
		dayFont = new Font(Font.Name, capSize, FontStyle.Regular);

		for (var i = 0; i < rows; i++)
		{
			for (var j = 0; j < columns; j++)
			{
				// Calculate bounds
				var left = (int)(j * yearsCellWidth + leftOffset);
				var right = (int)((j + 1) * yearsCellWidth + leftOffset);
				var top = (int)(i * yearsCellHeight);
				var bottom = (int)((i + 1) * yearsCellHeight);

				// Width and height are differences of separately truncated edges, so neighboring
				// cells meet exactly even though the cell size is fractional.
				var bounds = new Rectangle(left, top, right - left, bottom - top);

				// Create date of the month
				var dayDate = new DateTime(selectedYear, dayIndex, 1);

				// Add field for day
				var field = fields.FirstOrDefault(f => f.Date == dayDate);

				// A new field is created only for a date not seen before. An existing field is
				// overwritten in place, which keeps any other state it holds.
				if (field == null)
				{
					field = new CalendarField();
					fields.Add(field);
				}

				field.Index = dayIndex;
				field.IsActive = true;
				field.Date = dayDate;
				field.Caption = dayIndex.ToString();
				field.PlannedItems = plannedItems.Where(i => i.DateTime.Date == dayDate).ToList();

				// Add displayed field for day
				var displayedField = new DisplayedCalendarField();
				displayedField.Field = field;
				displayedField.Bounds = bounds;
				var captionSize = measureGraphics.MeasureString(field.Caption, dayFont);
				displayedField.CaptionBounds = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 2, (int)captionSize.Height + 1);
				// The progress bar and the caption occupy the same rectangle.
				displayedField.ProgressBounds = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 2, (int)captionSize.Height + 1);

				displayedFields.Add(displayedField);

				// With no items, the whole area below the caption is the add target. With items,
				// the add target shrinks to the right third of the cell at full height, leaving
				// the left two thirds clickable as item rows.
				if (field.PlannedItems.Count == 0)
				{
					displayedField.PlusBounds = new Rectangle(displayedField.Bounds.X, displayedField.CaptionBounds.Bottom, displayedField.Bounds.Width, displayedField.Bounds.Bottom - displayedField.CaptionBounds.Bottom);
				}
				else
				{
					displayedField.PlusBounds = new Rectangle(displayedField.Bounds.X + (displayedField.Bounds.Width / 3) * 2, displayedField.Bounds.Y, displayedField.Bounds.Width / 3, displayedField.Bounds.Height);
				}

				// The plan area runs from the cell's left edge to the plus area's right edge,
				// below the caption. Item rows therefore extend under the plus strip, and since
				// OnMouseMove checks the plus area first, that strip acts as the add button.
				displayedField.PlanBounds = new Rectangle(displayedField.Bounds.X, displayedField.CaptionBounds.Bottom, displayedField.PlusBounds.Right - displayedField.Bounds.X, displayedField.Bounds.Bottom - displayedField.CaptionBounds.Bottom);

				// Add plan item bound
				var itemCaptionTop = 0;
				// Item rows are one line of the control font tall, with a 1-pixel gap between
				// them.
				var itemCaptionHeight = (int)Font.GetHeight();

				foreach (var item in field.PlannedItems)
				{
					var itemTopicBounds = new Rectangle(displayedField.PlanBounds.X, displayedField.PlanBounds.Y + itemCaptionTop, displayedField.PlanBounds.Width, itemCaptionHeight);
					displayedField.PlanItemsBounds.Add(item, itemTopicBounds);

					itemCaptionTop += itemCaptionHeight + 1;

					// The stop test comes after the row is added, so the last row may overrun the
					// area. For example, with a 40-pixel area and 13-pixel rows, the tops are 0,
					// 14 and 28, and the loop stops once the next top reaches 42.
					if (itemCaptionTop > displayedField.PlanBounds.Height)
					{
						break;
					}
				}

				dayIndex++;
			}
		}
	}

	/// <summary>
	/// Lays out seven full-height columns starting at the date DateUtils.FirstDateOfWeek returns
	/// for selectedYear and selectedWeek.
	/// </summary>
	private void CalculateFieldsForWeek()
	{
		displayedFields.Clear();

		var count = 7;
		var weekDayWidth = (Width - 1) / (float)count;
		// The caption point size is half the column width scaled by the width of "31" in the
		// control font, kept between 7 and this cap.
		var maxCaptionHeight = 20f;

		// Class members for draw and for mouse
		maxCaptionHeight = (float)Math.Min(Math.Max(weekDayWidth / 2f * (Font.Size / measureGraphics.MeasureString("31", Font).Width), 7), maxCaptionHeight);
		dayFont?.Dispose();
		dayFont = new Font(Font.Name, maxCaptionHeight, FontStyle.Regular);

		// Create week and week parameters
		var startDate = DateUtils.FirstDateOfWeek(selectedYear, selectedWeek, CultureInfo.CurrentCulture);
		// The day-of-month number of the first column. It serves as both Index and Caption and is
		// incremented once per column.
		var firstDateOfMonth = startDate.Day;
		// The last date of the week, used as the upper bound for IsActive.
		var lastDate = DateUtils.LastDateOfWeek(startDate, CultureInfo.CurrentCulture);

		// Create new dates
		var dayDate = new DateTime(startDate.Year, startDate.Month, startDate.Day);

		for (var i = 0; i < count; i++)
		{
			// Calculate bounds
			dayDate = startDate.AddDays(i);
			var left = (int)(i * weekDayWidth);
			var right = (int)((i + 1) * weekDayWidth);
			var top = 0;
			// Columns take the full control height because week mode has no header strip.
			var bottom = Height - 1;

			var bounds = new Rectangle(left, top, right - left, bottom - top);

			// Add field for day
			var field = fields.FirstOrDefault(f => f.Date == dayDate);

			if (field == null)
			{
				field = new CalendarField();
				fields.Add(field);
			}

			field.Index = firstDateOfMonth;
			field.IsActive = dayDate >= startDate && dayDate <= lastDate;
			field.Date = dayDate;
			field.Caption = firstDateOfMonth.ToString();
			field.PlannedItems = plannedItems.Where(i => i.DateTime.Date == dayDate).ToList();

			// Add displayed field for day
			var displayedField = new DisplayedCalendarField();
			displayedField.Field = field;
			displayedField.Bounds = bounds;
			var captionSize = measureGraphics.MeasureString(field.Caption, dayFont);
			displayedField.CaptionBounds = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 2, (int)captionSize.Height + 1);
			displayedField.ProgressBounds = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 2, (int)captionSize.Height + 1);

			displayedFields.Add(displayedField);

			if (field.PlannedItems.Count == 0)
			{
				displayedField.PlusBounds = new Rectangle(displayedField.Bounds.X, displayedField.CaptionBounds.Bottom, displayedField.Bounds.Width, displayedField.Bounds.Bottom - displayedField.CaptionBounds.Bottom);
			}
			else
			{
				displayedField.PlusBounds = new Rectangle(displayedField.Bounds.X + (displayedField.Bounds.Width / 3) * 2, displayedField.Bounds.Y, displayedField.Bounds.Width / 3, displayedField.Bounds.Height);
			}

			displayedField.PlanBounds = new Rectangle(displayedField.Bounds.X, displayedField.CaptionBounds.Bottom, displayedField.PlusBounds.Right - displayedField.Bounds.X, displayedField.Bounds.Bottom - displayedField.CaptionBounds.Bottom);

			// Add plan item bound
			var itemCaptionTop = 0;
			var itemCaptionHeight = (int)Font.GetHeight();

			foreach (var item in field.PlannedItems)
			{
				var itemTopicBounds = new Rectangle(displayedField.PlanBounds.X, displayedField.PlanBounds.Y + itemCaptionTop, displayedField.PlanBounds.Width, itemCaptionHeight);
				displayedField.PlanItemsBounds.Add(item, itemTopicBounds);

				itemCaptionTop += itemCaptionHeight + 1;

				if (itemCaptionTop > displayedField.PlanBounds.Height)
				{
					break;
				}
			}

			// Increment day
			firstDateOfMonth++;
		}
	}

	/// <summary>
	/// Lays out the month as rows of seven Monday-first cells below the weekday header. Leading and
	/// trailing days from neighboring months are included as inactive cells.
	/// </summary>
	private void CalculateFieldsForMonth()
	{
		displayedFields.Clear();

		var count = 7;
		var daysInMonth = DateTime.DaysInMonth(selectedYear, selectedMonth);
		var firstWeekOfMonth = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(new DateTime(selectedYear, selectedMonth, 1), CalendarWeekRule.FirstDay, DayOfWeek.Monday);
		var lastWeekOfMonth = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(new DateTime(selectedYear, selectedMonth, daysInMonth), CalendarWeekRule.FirstDay, DayOfWeek.Monday);
		// Week numbers with weeks starting on Monday give the number of rows the month touches.
		// For example, a 31-day month whose first day is a Saturday spans 6 rows.
		weeks = lastWeekOfMonth - firstWeekOfMonth + 1;

		var dayWidth = (Width - 1) / (float)count;
		// Also positions the header cells. It returns HeaderHeight, which pushes the grid down.
		var weekDayOffset = CalculateWeekDays(dayWidth);
		var dayHeight = (Height - 1 - weekDayOffset) / (float)weeks;
		var capSize = (float)Math.Max(dayHeight / 3f * (Font.Size / Font.GetHeight()), 7);
		// The same two limits as in year mode, measured against "31". The smaller one wins, and
		// neither goes below 7.
		capSize = (float)Math.Min(Math.Max(dayWidth / 2f * (Font.Size / measureGraphics.MeasureString("31", Font).Width), 7), capSize);

		// Class members for draw and for mouse
		dayFont?.Dispose();
		dayFont = new Font(Font.Name, capSize, FontStyle.Regular);

		// Gives the day number shown in the Monday cell of the first row. If the first is a
		// Wednesday, (3 - 1 + 7) % 7 = 2, so the value is -1; if the first is a Sunday, the value
		// is -5.
		var firstDateNum = -((((int)(new DateTime(selectedYear, selectedMonth, 1).DayOfWeek - 1)) + count) % count) + 1;

		// Create new dates
		var dayIndex = firstDateNum;

		for (var i = 0; i < weeks; i++)
		{
			for (var j = 0; j < count; j++)
			{
				// Calculate bounds
				var dayDate = new DateTime(selectedYear, selectedMonth, 1).AddDays(dayIndex - 1);
				var left = (int)(j * dayWidth);
				var right = (int)((j + 1) * dayWidth);
				var top = (int)(i * dayHeight) + weekDayOffset;
				var bottom = (int)((i + 1) * dayHeight) + weekDayOffset;

				var bounds = new Rectangle(left, top, right - left, bottom - top);

				// Add field for day
				var field = fields.FirstOrDefault(f => f.Date == dayDate);

				if (field == null)
				{
					field = new CalendarField();
					fields.Add(field);
				}

				field.Index = dayIndex;
				// Only days of the selected month are active, and only active cells are drawn.
				field.IsActive = dayIndex > 0 && dayIndex <= daysInMonth;
				field.Date = dayDate;
				field.Caption = dayIndex.ToString();
				field.PlannedItems = plannedItems.Where(i => i.DateTime.Date == dayDate).ToList();

				// Add displayed field for day
				var displayedField = new DisplayedCalendarField();
				displayedField.Field = field;
				displayedField.Bounds = bounds;
				var captionSize = measureGraphics.MeasureString(field.Caption, dayFont);
				displayedField.CaptionBounds = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 2, (int)captionSize.Height + 1);
				displayedField.ProgressBounds = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 2, (int)captionSize.Height + 1);

				displayedFields.Add(displayedField);

				if (field.PlannedItems.Count == 0)
				{
					displayedField.PlusBounds = new Rectangle(displayedField.Bounds.X, displayedField.CaptionBounds.Bottom, displayedField.Bounds.Width, displayedField.Bounds.Bottom - displayedField.CaptionBounds.Bottom);
				}
				else
				{
					displayedField.PlusBounds = new Rectangle(displayedField.Bounds.X + (displayedField.Bounds.Width / 3) * 2, displayedField.Bounds.Y, displayedField.Bounds.Width / 3, displayedField.Bounds.Height);
				}

				displayedField.PlanBounds = new Rectangle(displayedField.Bounds.X, displayedField.CaptionBounds.Bottom, displayedField.PlusBounds.Right - displayedField.Bounds.X, displayedField.Bounds.Bottom - displayedField.CaptionBounds.Bottom);

				// Add plan item bound
				var itemCaptionTop = 0;
				var itemCaptionHeight = (int)Font.GetHeight();

				foreach (var item in field.PlannedItems)
				{
					var itemTopicBounds = new Rectangle(displayedField.PlanBounds.X, displayedField.PlanBounds.Y + itemCaptionTop, displayedField.PlanBounds.Width, itemCaptionHeight);
					displayedField.PlanItemsBounds.Add(item, itemTopicBounds);

					itemCaptionTop += itemCaptionHeight + 1;

					if (itemCaptionTop > displayedField.PlanBounds.Height)
					{
						break;
					}
				}

				dayIndex++;
			}
		}
	}

	private int CalculateWeekDays(float dayWidth)
	{
		var index = 0;
		foreach (var weekDay in weekDays)
		{
			var left = (int)(index * dayWidth);
			var right = (int)((index + 1) * dayWidth);

			// Header cells use the same truncated column edges as the day grid, so the header and
			// the columns line up.
			weekDay.Bounds = new Rectangle(left, 0, (right - left), HeaderHeight);
			index++;
		}

		return HeaderHeight;
	}

	#endregion

	#region Events

	#region Event Declarations
	/// <summary>
	/// Each On method raises its event only when a handler is attached.
	/// </summary>
	public event DayClickedEventHandler? DayClicked;

	protected void OnDayClicked(DayEventArgs e)
	{
		DayClicked?.Invoke(this, e);
	}

	public event PlannedItemClickedEventHandler? PlannedItemClicked;

	protected void OnPlannedItemClicked(PlannedItemEventArgs e)
	{
		PlannedItemClicked?.Invoke(this, e);
	}

	public event PlannedItemAddingEventHandler? PlannedItemAdding;

	protected void OnPlannedItemAdding(DayEventArgs e)
	{
		PlannedItemAdding?.Invoke(this, e);
	}

	public event PlannedItemPaintEventHandler? PlannedItemPaint;

	protected void OnPlannedItemPaint(PlannedItemPaintEventArgs e)
	{
		PlannedItemPaint?.Invoke(this, e);
	}
	#endregion

	/// <summary>
	/// Uses the hover state from the last OnMouseMove instead of e.Location. The add button takes
	/// precedence, then an item row, then the day itself. Inactive cells are hit-tested too, so
	/// clicking one raises DayClicked with its date from the neighboring month.
	/// </summary>
	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown(e);

		if (hoverField != null)
		{
			if (isHoverAddButton)
			{
				OnPlannedItemAdding(new DayEventArgs(hoverField.Date));
			}
			else if (hoverPlannedItem != null)
			{
				OnPlannedItemClicked(new PlannedItemEventArgs(hoverPlannedItem));
			}
			else
			{
				OnDayClicked(new DayEventArgs(hoverField.Date));
			}
		}
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);

		// Invalidates the old hover cell before the state changes so its highlight and plus button
		// get erased. The 4-pixel margin covers the 3-pixel outline.
		var hoverDisplayedField = displayedFields.FirstOrDefault(x => x.Field == hoverField);

		if (hoverDisplayedField != null)
		{
			Invalidate(DrawingUtils.InflateRectangle(hoverDisplayedField.Bounds, 4));
		}

		hoverDisplayedField = GetFieldAt(e.Location);
		hoverField = hoverDisplayedField?.Field;

		if (hoverDisplayedField != null)
		{
			isHoverAddButton = hoverDisplayedField.PlusBounds.Contains(e.Location);
		}
		else
		{
			isHoverAddButton = false;
		}

		if (isHoverAddButton == false)
		{
			// GetPlannedItem returns null for a null field, so moving off every cell also clears
			// the item hover.
			hoverPlannedItem = GetPlannedItem(hoverDisplayedField, e.Location);
		}
		else
		{
			hoverPlannedItem = null;
		}

		if (hoverDisplayedField != null)
		{
			Invalidate(DrawingUtils.InflateRectangle(hoverDisplayedField.Bounds, 4));
		}
	}

	/// <summary>
	/// Returns the first row whose rectangle contains the point, or null.
	/// </summary>
	private PlannedItem? GetPlannedItem(DisplayedCalendarField? field, Point location)
	{
		if (field == null)
		{
			return null;
		}

		foreach (var item in field.PlanItemsBounds)
		{
			if (item.Value.Contains(location))
			{
				return item.Key;
			}
		}

		return null;
	}

	/// <summary>
	/// Returns null outside every cell, for example in the 100-pixel left margin in year mode or in
	/// the header strip in month mode.
	/// </summary>
	private DisplayedCalendarField? GetFieldAt(Point location)
	{
		foreach (var field in displayedFields)
		{
			if (field.Bounds.Contains(location))
			{
				return field;
			}
		}

		return null;
	}
	#endregion

	/// <summary>
	/// Layout is recomputed in OnPaint, so invalidating the whole control is enough to relayout
	/// after a resize.
	/// </summary>
	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);

		Invalidate();
	}

	/// <summary>
	/// Matches Date exactly and returns null for a date no layout pass has reached yet. The month
	/// and year layouts store dates at midnight.
	/// </summary>
	public CalendarField? GetCalendarField(DateTime date)
	{
		return fields.FirstOrDefault(x => x.Date == date);
	}

	/// <summary>
	/// Releases the cached measuring Graphics along with the designer components.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		if (disposing)
		{
			measureGraphics?.Dispose();
			measureGraphics = null;
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.None;
			DoubleBuffered = true;
			Name = "PlanningCalendar";
			Size = new Size(291, 252);
			ResumeLayout(false);

	}

	/// <summary>
	/// The designer components container, disposed in Dispose when it is set.
	/// </summary>
	private System.ComponentModel.IContainer? components = null;
	#endregion
}
