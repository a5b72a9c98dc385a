/*
 * Ways to add imported database elements: to a new diagram, or to an existing diagram
 * automatically or customized.
 */
namespace ElleRen.Dialogs.Importing.Databases
{
    public enum ElementAdditionMode { NewDiagram, ExistingDiagramAuto, ExistingDiagramCustom}
}
