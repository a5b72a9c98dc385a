/*
 * Declares an identifiable, change-trackable element that owns an editable list of operation
 * fields. Besides replacing and editing that list, implementers report which operations were
 * added, changed or removed, and which are inherited.
 */
using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    public interface IElementWithOperations : IChangeTrackable, IIdentifiableProjectItem
    {
        void SetOperations(IEnumerable<OperationField> operations);

        IList<OperationField> Operations { get; }

        void RemoveOperation(OperationField operation);

        bool InsertOperation(int index, OperationField operation);

        /// <summary>
        /// A class that also implements the sibling field interfaces gets several GetIndexOf
        /// overloads, and C# picks one by the argument's type.
        /// </summary>
        int GetIndexOf(OperationField operation);

        void ClearOperations();

        void AddOperation(OperationField operation);

        List<OperationField> GetAddedOperations();
        List<OperationField> GetChangedOperations();
        List<OperationField> GetRemovedOperations();
        List<OperationField> GetInheritedOperations();
    }
}
