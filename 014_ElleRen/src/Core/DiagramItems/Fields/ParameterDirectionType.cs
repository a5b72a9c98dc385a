/*
 * Parameter direction. NotSpecified is -1, so In is 0, Out is 1 and Return is 3.
 */
namespace ElleRen.Core.DiagramItems.Fields
{
    public enum ParameterDirectionType
    {
        NotSpecified=-1,
        In,
        Out,
        InOut,
        Return
    }
}
