/*
 * Serves as the abstract base of the repository item definitions; its KnownType list lets a
 * data-contract serializer carry a project, folder, file or solution definition wherever this base
 * type is declared.
 */
using System.Runtime.Serialization;

namespace EvnoRio.Model;

[DataContract]
[KnownType(typeof(ProjectDefinition))]
[KnownType(typeof(FolderDefinition))]
[KnownType(typeof(FileDefinition))]
[KnownType(typeof(SolutionDefinition))]
public abstract class RepositoryItemDefinition
{
    protected RepositoryItemDefinition()
    {
    }
}
