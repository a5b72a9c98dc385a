using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting.Management;

/// <summary>
/// Working hours of a person or of the whole task project: the hours of each day of the week (the
/// working days take <see cref="WorkingHours"/> by default) and the days that differ from them.
/// </summary>
public class WorkingSchedule : ISynchronizable
{
    public string ObjectUniqueID { get; set; } = Guid.NewGuid().ToString();
    /// <summary>Hours of a working day.</summary>
    public decimal WorkingHours { get; set; } = 8;
    public decimal MondayWorkingHours { get; set; } = 8;
    public decimal TuesdayWorkingHours { get; set; } = 8;
    public decimal WednesdayWorkingHours { get; set; } = 8;
    public decimal ThursdayWorkingHours { get; set; } = 8;
    public decimal FridayWorkingHours { get; set; } = 8;
    public decimal SaturdayWorkingHours { get; set; }
    public decimal SundayWorkingHours { get; set; }
    public List<ExceptionalWorkingDay> ExceptionalDays { get; set; } = new List<ExceptionalWorkingDay>();

    /// <summary>The hours worked on a day of the week.</summary>
    public decimal GetWorkingHoursForDay(DayOfWeek day)
    {
        switch (day)
        {
            case DayOfWeek.Monday: return MondayWorkingHours;
            case DayOfWeek.Tuesday: return TuesdayWorkingHours;
            case DayOfWeek.Wednesday: return WednesdayWorkingHours;
            case DayOfWeek.Thursday: return ThursdayWorkingHours;
            case DayOfWeek.Friday: return FridayWorkingHours;
            case DayOfWeek.Saturday: return SaturdayWorkingHours;
            default: return SundayWorkingHours;
        }
    }

    /// <summary>The hours worked on the date: its exceptional day's, else its day of the week's.</summary>
    public decimal GetWorkingHoursForDate(DateTime date)
    {
        ExceptionalWorkingDay exception = ExceptionalDays.FirstOrDefault(x => x.DayDate.Date == date.Date);
        return exception != null ? exception.WorkingHours : GetWorkingHoursForDay(date.DayOfWeek);
    }
}

/// <summary>A date whose working hours differ from its day of the week's (a holiday has none).</summary>
public class ExceptionalWorkingDay : ISynchronizable
{
    public string ObjectUniqueID { get; set; } = Guid.NewGuid().ToString();
    public DateTime DayDate { get; set; } = DateTime.Today;
    public decimal WorkingHours { get; set; }

    public override string ToString()
    {
        return DayDate.ToShortDateString() + " (" + WorkingHours + " h)";
    }
}
