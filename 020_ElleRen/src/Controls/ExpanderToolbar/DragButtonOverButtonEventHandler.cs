namespace ElleRen.Controls.ExpanderToolbar
{
    /// <summary>
    /// Delegate that represents a method that handles the DragButtonOverButton event.
    /// </summary>
    public delegate void DragButtonOverButtonEventHandler(object sender, DragButtonOverButtonEventArgs e);

}
