/*
 * Sections of a folder overview: diagrams, repository elements, all used elements.
 */
namespace ElleRen.Forms;

public enum FolderOverviewSection
{
    Diagrams,
    RepositoryElements,
    AllUsedElements
}
