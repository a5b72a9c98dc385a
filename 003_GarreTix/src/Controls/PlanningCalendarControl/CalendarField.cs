using System.Collections.Generic;

namespace GarreTix.Controls.PlanningCalendarControl;

/// <summary>A day (or a month) of the calendar: its date, caption, how far its plan has come and what is planned in it.</summary>
public class CalendarField
{
    public int Index { get; set; }
    public bool IsActive { get; set; }
    public DateTime Date { get; set; }
    public string Caption { get; set; }
    /// <summary>How much of the field's plan is done, from 0 to 1.</summary>
    public double Progress { get; set; }
    public List<PlannedItem> PlannedItems { get; set; } = new();
}

/// <summary>Where a calendar field is drawn: its cell, caption, progress bar, add button and planned items.</summary>
public class DisplayedCalendarField
{
    public CalendarField Field { get; set; }
    public Rectangle Bounds { get; set; }
    public Rectangle CaptionBounds { get; set; }
    public Rectangle ProgressBounds { get; set; }
    public Rectangle PlusBounds { get; set; }
    public Rectangle PlanBounds { get; set; }
    public Dictionary<PlannedItem, Rectangle> PlanItemsBounds { get; } = new();
}

/// <summary>The header of a weekday column.</summary>
public class DisplayedWeekDay
{
    public string Caption { get; set; }
    public DayOfWeek Day { get; set; }
    public Rectangle Bounds { get; set; }
}

public class DayEventArgs(DateTime date) : EventArgs
{
    public DateTime Date { get; } = date;
}

public class PlannedItemEventArgs(PlannedItem item) : EventArgs
{
    public PlannedItem Item { get; } = item;
}
