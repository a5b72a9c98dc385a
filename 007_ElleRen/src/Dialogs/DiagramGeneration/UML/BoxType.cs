/*
 * Box shapes numbered from zero in declaration order, with Box as the default.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML
{
    public enum BoxType
    {
        Box,
        Fork,
        Decision,
        RoundBox,
    }
}
