/*
 * Parameter effect kind. NotSpecified is -1, so Create is 0 and Delete is 3.
 */
namespace ElleRen.Core.DiagramItems.Fields
{
    public enum ParameterEffectKind
    {
        NotSpecified=-1,
        Create,
        Read,
        Update,
        Delete
    }
}
