/*
 * Folder overview sections: diagrams, repository elements, or all used elements.
 */
namespace ElleRen.Forms
{
    public enum FolderOverviewSection { Diagrams, RepositoryElements, AllUsedElements }
}
