// Stand-in for the maker's survey service, which is not rebuilt: it offers no survey, so the
// program's survey questions at its end are skipped (AppCore.ShowSurvey).
using System.Collections.Generic;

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

	/// <summary>A question of a survey; a multiple-choice question offers its options.</summary>
	public class SurveyQuestion
	{
		public string Text { get; set; }

		public List<SurveyQuestionOption> Options { get; } = new List<SurveyQuestionOption>();
	}

	/// <summary>An option of a multiple-choice question; one may open the free-text answer.</summary>
	public class SurveyQuestionOption
	{
		public string Value { get; set; }

		public string Text { get; set; }

		public bool ActivatesFreeText { get; set; }
	}

	/// <summary>The user's answer to a question: a text, a like or dislike, the options chosen.</summary>
	public class FilledSurveyQuestion
	{
		public FilledSurveyQuestion(SurveyQuestion question)
		{
			Question = question;
		}

		public SurveyQuestion Question { get; }

		public string TextResponse { get; set; } = "";

		public bool? IsPositiveResponse { get; set; }

		public List<string> MultipleResponses { get; set; } = new List<string>();
	}
}
