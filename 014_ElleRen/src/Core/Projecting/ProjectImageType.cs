/*
 * Where a project image comes from: none, a link, a file in the project directory, or embedded.
 * Values are set explicitly, so reordering members keeps them.
 */
using ElleRen;

namespace ElleRen.Core.Projecting;

public enum ProjectImageType
{
    None = 0,
    Link = 1,
    ProjectDirectoryResource = 2,
    Embedded = 3
}
