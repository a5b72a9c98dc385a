namespace GarreTix.Controls.ThemedControls
{
    /// <summary>
    /// A date picker in the application's theme: its calendar takes the picker's colors.
    /// </summary>
    public class EnhancedDataTimePicker : DateTimePicker
    {
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            CalendarMonthBackground = BackColor;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            CalendarForeColor = ForeColor;
        }
    }
}
