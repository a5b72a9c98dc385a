/*
 * Selects whether the planning calendar spans a week, month or year.
 */
using System.Windows.Forms;

namespace GarreTix.Controls.PlanningCalendarControl
{
    public enum CalendarMode
    {
        Week,
        Month,
        Year
    }
}
