namespace ElleRen.Controls.ExpanderToolbar
{
    /// <summary>
    /// Delegate representing method that handles button events.
    /// </summary>
    public delegate void ButtonClickEventHandler(object sender, ButtonEventArgs e);

}
