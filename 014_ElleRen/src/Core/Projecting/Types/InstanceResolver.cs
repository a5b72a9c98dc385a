using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Projecting.Types;

/// <summary>
/// The values that a slot of a type can take: the project's objects whose classifier is the element
/// that the type refers to.
/// </summary>
public class InstanceResolver
{
    private readonly Project project;

    public InstanceResolver(Project project)
    {
        this.project = project;
    }

    public List<IIdentifiableProjectItem> ResolvePossibleValues(UmlType type)
    {
        if (type?.ReferencedElement == null) return new List<IIdentifiableProjectItem>();
        return project.GetAllModelElementsInProject().OfType<UmlObject>()
            .Where(x => x.ClassifierReference != null && (object)x.ClassifierReference == type.ReferencedElement)
            .Cast<IIdentifiableProjectItem>().ToList();
    }
}
