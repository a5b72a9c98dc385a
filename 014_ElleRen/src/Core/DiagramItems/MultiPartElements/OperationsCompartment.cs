/*
 * Holds the operation fields of one compartment of a multi-part element and keeps them in order.
 * Adding or inserting sets the operation's Owner to this compartment and registers it with the
 * parent's project; removing clears Owner. Added, changed and removed lists come from base-class
 * helpers applied to the current operations. Uid and the change-tracking properties are read from
 * and written to the parent, so any change here marks the whole parent changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.MultiPartElements
{
    [Serializable]
    public class OperationsCompartment : ElementCompartment, IOperationsCompartment, IChangeTrackable
    {
        public string Uid
        {
            get { return Parent.Uid; }
        }

        private List<OperationField> operations = new List<OperationField>();

        /// <summary>
        /// Typed as IList but returns a read-only wrapper, so Add or Remove through it throw
        /// NotSupportedException.
        /// </summary>
        public IList<OperationField> Operations
        {
            get { return operations.AsReadOnly(); }
        }

		public override ReadOnlyCollection<ICompartmentField> Fields
		{
            // Builds a new snapshot list on each call; later changes do not show in a returned
            // collection.
            get { return operations.Cast<ICompartmentField>().ToList().AsReadOnly(); }
		}


        public OperationsCompartment(AbstractMultiPartElement parent, ElementCompartmentType type)
            : base(parent, type)
        {
        }

        public void AddOperation(OperationField operation)
        {
            // There is no duplicate check; the same operation added twice appears twice and is
            // registered twice.
            MarkAsChanged();

            operation.Owner = this;
            operations.Add(operation);

			Parent.Project.RegisterField(operation);
        }

        public void RemoveOperation(OperationField operation)
        {
            // An operation not in the list is ignored without marking the parent changed.
            if (operations.Contains(operation))
            {
                MarkAsChanged();

                operation.Owner = null;
                operations.Remove(operation);
            }
        }

        public bool InsertOperation(int index, OperationField operation)
        {
            MarkAsChanged();

            operation.Owner = this;
            operations.Insert(index, operation);

			Parent.Project.RegisterField(operation);
            // Always returns true; an out-of-range index throws from List.Insert before
            // registration.
            return true;
        }

        public void SetOperations(IEnumerable<OperationField> newOperations)
        {
            // Replaces all operations; each one marks the parent changed and is registered again.
            ClearOperations();
            foreach (var operation in newOperations)
                AddOperation(operation);
        }

        public List<OperationField> GetAddedOperations() => GetAddedFields(operations);

        public List<OperationField> GetChangedOperations() => GetChangedFields(operations);

        public List<OperationField> GetRemovedOperations() => GetRemovedFields(operations);

        /// <summary>A compartment has no generalizations: it inherits no operations.</summary>
        public List<OperationField> GetInheritedOperations() => new List<OperationField>();

        public void ClearOperations()
        {
            // Clearing an empty list marks nothing; cleared operations keep their Owner.
            if (operations.Count > 0)
            {
                MarkAsChanged();

                operations.Clear();
            }
        }

        public int GetIndexOf(OperationField operation)
        {
            return operations.IndexOf(operation);
        }


	    public override void AddField(ICompartmentField field)
	    {
            // Non-operation fields are silently ignored, here and in RemoveField.
            if (field is OperationField)
                AddOperation((OperationField)field);
	    }

        public override void RemoveField(ICompartmentField field)
        {
            if (field is OperationField)
                RemoveOperation((OperationField)field);
        }

	    public void MarkAsChanged()
	    {
	        Parent.MarkAsChanged();
	    }

	    public ChangeTrackingState ChangeTrackingState
	    {
	        get { return Parent.ChangeTrackingState; }
	        set { Parent.ChangeTrackingState = value; }
	    }

	    public IChangeTrackingPrincipal PreviousState
	    {
	        get { return Parent.PreviousState; }
	        set { Parent.PreviousState = value; }
	    }

	    public override void ClearFields()
	    {
            // Unlike ClearOperations, this empties the list without marking the parent changed.
            if (operations != null && operations.Count > 0)
            {
                operations.Clear();
            }
	    }
	}
}
