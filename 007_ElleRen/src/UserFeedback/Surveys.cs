// Stand-in for the maker's survey service, which is not rebuilt: it offers no survey, so the
// program's survey questions at its end are skipped (AppCore.ShowSurvey).
namespace ElleRen.UserFeedback
{
	public class Surveys
	{
		/// <summary>
		/// The survey that the service offers now; none here.
		/// </summary>
		public Survey GetSurvey() => null;

		/// <summary>
		/// Tells the service that the survey was opened; there is no service to tell.
		/// </summary>
		public void NotifySurveyOpen(Survey survey)
		{
		}

		/// <summary>
		/// Tells the service that the survey was filled; there is no service to tell.
		/// </summary>
		public void NotifySurveyFill(Survey survey)
		{
		}
	}

	/// <summary>
	/// A survey that the service offers.
	/// </summary>
	public class Survey
	{
		public string Name { get; set; }
	}
}
