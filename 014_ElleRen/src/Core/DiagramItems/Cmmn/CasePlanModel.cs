/*
 * Declares a class whose only member is an empty public constructor, so it holds no state.
 */
namespace ElleRen.Core.DiagramItems.Cmmn
{
	public class CasePlanModel
	{
		public CasePlanModel()
		{
		}
	}
}
