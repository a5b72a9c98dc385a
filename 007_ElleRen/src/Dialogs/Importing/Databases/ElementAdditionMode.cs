/*
 * Chooses between a new diagram and an existing one, filled automatically or customised.
 */
namespace ElleRen.Dialogs.Importing.Databases;

public enum ElementAdditionMode
{
    NewDiagram,
    ExistingDiagramAuto,
    ExistingDiagramCustom
}
