/*
 * Lists six survey question kinds, from free text to like or dislike; FreeText is the default.
 */
namespace ElleRen.Core.UserFeedback;

public enum SurveyQuestionType
{
	FreeText,
	Options,
	MultipleOptions,
	YesNo,
	Rating,
	LikeDislike
}
