using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.Fields;

/// <summary>
/// A field that carries stereotypes like an element does; the instances it takes become its own.
/// </summary>
public interface IStereotypableField : Stereotyping.IStereotypable
{
    void AddStereotypes(IEnumerable<Common.StereotypeInstance> newStereotypes);
}
