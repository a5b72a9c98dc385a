/*
 * Click kinds listed for renaming: single, double or second click.
 */
namespace ElleRen.DiagramControl
{
    public enum RenamingKind { SingleClick, DoubleClick, SecondClick };
}
