using System.Collections.Generic;

namespace ElleRen.Core.Projecting.Management;

/// <summary>
/// The working hours of the project or of a person, by day of the week, with the length of a
/// working day and the days that differ from the week (holidays, short days). A new schedule
/// works eight hours from Monday to Friday.
/// </summary>
public class WorkingSchedule
{
    public decimal WorkingHours { get; set; } = 8;
    public decimal MondayWorkingHours { get; set; } = 8;
    public decimal TuesdayWorkingHours { get; set; } = 8;
    public decimal WednesdayWorkingHours { get; set; } = 8;
    public decimal ThursdayWorkingHours { get; set; } = 8;
    public decimal FridayWorkingHours { get; set; } = 8;
    public decimal SaturdayWorkingHours { get; set; }
    public decimal SundayWorkingHours { get; set; }

    public List<ExceptionalWorkingDay> ExceptionalDays { get; } = new List<ExceptionalWorkingDay>();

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
}

/// <summary>A date whose working hours differ from the schedule's week.</summary>
public class ExceptionalWorkingDay
{
    public DateTime DayDate { get; set; } = DateTime.Today;

    public decimal WorkingHours { get; set; }

    public override string ToString()
    {
        return DayDate.ToShortDateString() + " (" + WorkingHours + " h)";
    }
}
