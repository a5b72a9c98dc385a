namespace ElleRen.Controls.MultiValuePicker
{
	/// <summary>
	/// Delegate used for the ValueChanged event
	/// </summary>
	public delegate void ValueChangedHandler(object sender, ValueChangeArgs e);
}
