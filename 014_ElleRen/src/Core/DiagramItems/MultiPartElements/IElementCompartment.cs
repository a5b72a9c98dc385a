/*
 * Declares one compartment of a multi-part element, with a key, type, name and parent element. Its
 * fields are read-only from outside and change only through the add, insert, remove, clear and set
 * methods.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElleRen.Core.DiagramItems.MultiPartElements {
    public interface IElementCompartment {
        void AddField(ICompartmentField field);
        void InsertField(int index, ICompartmentField field);
        void AddFields(IEnumerable<ICompartmentField> fields);
        void ClearFields();
        ReadOnlyCollection<ICompartmentField> Fields { get; }
        string Key { get; }
        IAbstractMultiPartElement Parent { get; }
        void RemoveField(ICompartmentField field);
        void SetFields(IEnumerable<ICompartmentField> fields);
        ElementCompartmentType Type { get; }
        string Name { get; }
    }
}
