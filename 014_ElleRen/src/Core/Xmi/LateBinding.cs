/*
 * Stores an object, a reference id and a callback, so a link can be resolved later once every
 * model element and field exists, by handing the first matching target to the callback.
 */
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Xmi;

public class LateBinding<T1, T2> : ILateBinding
    where T2 : class
{
    public T1 Object { get; set; }
    public string ReferenceId { get; set; }
    public Action<T1, T2> Binding { get; set; }

    public LateBinding(T1 obj, string referenceId, Action<T1, T2> binding)
    {
        Object = obj;
        ReferenceId = referenceId;
        Binding = binding;
    }

    public void Bind(List<IModelElement> allElements, List<BaseField> allFields)
    {
        // An element matches on its own Uid or any stereotype instance's Uid; a match that is not
        // a T2 falls through to the field search.
        IModelElement? element = allElements.FirstOrDefault(x => x.Uid == ReferenceId || x.StereotypeInstances.Any(y => y.Uid == ReferenceId));
        if (element != null && element is T2 convertedElement)
        {
            Binding(Object, convertedElement);
            return;
        }

        // If no field is a T2 match either, Binding is never called.
        IIdentifiableProjectItem? field = allFields.FirstOrDefault(x => x.Uid == ReferenceId);
        if (field != null && field is T2 convertedField)
        {
            Binding(Object, convertedField);
            return;
        }
    }
}
