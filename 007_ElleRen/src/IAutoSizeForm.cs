namespace ElleRen
{
	/// <summary>
	/// A floating form that fits its size to its content once it is shown; the diagram control
	/// places it after that.
	/// </summary>
	public interface IAutoSizeForm
	{
		void UpdateFormSize();
	}
}
