/*
 * Box kinds for UML diagram generation: box, fork, decision or round box.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML
{
    public enum BoxType { Box, Fork, Decision, RoundBox}
}
