/*
 * Target of an identified group: a new or existing diagram or folder, or an existing repository.
 */
namespace ElleRen.Forms.Brainstorming;

public enum IdentifiedGroupType
{
    NewDiagram,
    ExistingDiagram,
    NewFolder,
    ExistingFolder,
    ExistingRepository
}
