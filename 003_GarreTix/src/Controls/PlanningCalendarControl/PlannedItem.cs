namespace GarreTix.Controls.PlanningCalendarControl;

/// <summary>Something planned for a day: its caption, when it is and what it stands for.</summary>
public class PlannedItem(string caption, DateTime dateTime, object? tag = null)
{
    public string Caption { get; set; } = caption;
    public DateTime DateTime { get; set; } = dateTime;
    public object? Tag { get; set; } = tag;

    public override string ToString() => Caption;
}
