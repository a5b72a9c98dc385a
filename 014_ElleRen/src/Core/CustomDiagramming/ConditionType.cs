/*
 * Conditions comparing left and right values, or testing either or both.
 */
namespace ElleRen.Core.CustomDiagramming
{
    public enum ConditionType
    {
        Equal = 0,
        NotEqual = 1,
        LeftLargerThanRight = 2,
        RightLargerThanLeft = 3,
        LeftIs = 4,
        RightIs = 5,
        BothAre = 6,
    }
}
