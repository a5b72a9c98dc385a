namespace ElleRen.Controls.ExpanderToolbar
{
	/// <summary>
	/// Delegate representing method that handles context menu events.
	/// </summary>
	public delegate void ContextMenuEventHandler(object sender, ContextMenuEventArgs e);

}
