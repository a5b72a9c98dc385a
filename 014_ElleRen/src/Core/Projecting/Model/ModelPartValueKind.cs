/*
 * Whether a model part value is plain (the zero default) or a percentage.
 */
namespace ElleRen.Core.Projecting.Model
{
    public enum ModelPartValueKind
    {
        Default = 0,
        Percentage
    }
}
