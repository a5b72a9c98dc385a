namespace ElleRen.Core.Projecting
{
	/// <summary>
	/// Any object that exposes a string Uid.
	/// </summary>
	public interface IIdentifiable
	{
      /// <summary>
      /// Returns the string containing the unique identifier
      /// </summary>
		string Uid 
		{
			get; 
		}
	}
}
