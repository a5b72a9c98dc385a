namespace ElleRen.Controls.ExpanderToolbar
{
    /// <summary>
    /// Delegate representing method that handles the GroupSettingsChanged event.
    /// </summary>
    public delegate void GroupSettingsChangedEventHandler(object sender, GroupEventArgs e);

}
