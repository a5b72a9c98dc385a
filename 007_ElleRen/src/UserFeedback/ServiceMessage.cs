namespace ElleRen.UserFeedback
{
	/// <summary>
	/// A message to the maker's service (an error report, a filled survey), with the header that
	/// AppCore fills: the program's version, whether it runs on Mono or portable, and its edition.
	/// </summary>
	public class ServiceMessage
	{
		public string SoftwareVersion { get; set; }

		public bool IsMono { get; set; }

		public bool IsPortable { get; set; }

		public string Edition { get; set; }

		public string Text { get; set; }
	}

	/// <summary>
	/// A survey that the user filled, sent with the licence's email when there is one.
	/// </summary>
	public class FilledSurvey : ServiceMessage
	{
		public string Email { get; set; }
	}
}
