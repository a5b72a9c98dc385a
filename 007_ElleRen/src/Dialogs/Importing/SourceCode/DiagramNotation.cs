/*
 * Picks UML or ERD notation for diagrams built from imported source code.
 */
namespace ElleRen.Dialogs.Importing.SourceCode;

public enum DiagramNotation
{
    Uml,
    Erd
}
