/*
 * Compartment that keeps an ordered list of attribute fields and borrows its identity and change
 * tracking from its parent element. Adding or inserting an attribute makes the compartment its
 * owner, registers it with the parent's project and marks the parent as changed. The generic field
 * API accepts only attribute fields and silently ignores others. Added, changed and removed
 * attributes are found by comparing, by Uid, with the same-typed compartment of the parent's
 * previous state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using System.Collections.ObjectModel;

namespace ElleRen.Core.DiagramItems.MultiPartElements
{
	[Serializable]
	public class AttributesCompartment : ElementCompartment, IAttributesCompartment, IChangeTrackable
	{
		private List<AttributeField> attributes = new List<AttributeField>();

		/// <summary>
		/// Every compartment of one element returns the same Uid, the parent's.
		/// </summary>
		public string Uid
		{
			get { return Parent.Uid; }
		}

		public AttributesCompartment(AbstractMultiPartElement parent, ElementCompartmentType type) : base(parent, type) { }
		
		#region IElementWithAttributes Members

		/// <summary>
		/// Attributes are not checked for duplicates, so adding one twice lists it twice.
		/// </summary>
		public void AddAttribute(AttributeField attribute)
        {
			MarkAsChanged();
            attribute.Owner = this;
            attributes.Add(attribute);
            Parent.Project.RegisterField(attribute);
        }

        /// <summary>
        /// An attribute not in the list is ignored, and no change is marked.
        /// </summary>
        public void RemoveAttribute(AttributeField attribute)
        {
            if (attributes.Contains(attribute))
            {
                MarkAsChanged();
                attribute.Owner = null;
                attributes.Remove(attribute);
            }
        }

		public IList<AttributeField> Attributes
		{
			// A read-only wrapper over the live list, so later additions show through it.
			get { return attributes.AsReadOnly(); }
		}

		public IList<ITypedNamedField> AnyAttributes
		{
			// Builds a new list on each call, so changes to the result do not reach the
			// compartment.
			get { return attributes.Cast<ITypedNamedField>().ToList(); }
		}

		/// <summary>
		/// Always returns true when it returns. An index outside 0 to Count makes List.Insert throw
		/// after the owner has already been set.
		/// </summary>
		public bool InsertAttribute(int index, AttributeField attribute)
		{
			MarkAsChanged();
			attribute.Owner = this;
			attributes.Insert(index, attribute);
			Parent.Project.RegisterField(attribute);
			return true;
		}

		public void SetAttributes(IEnumerable<AttributeField> newAttributes)
		{
			// Each AddAttribute below marks the change again, so one call may mark it several
			// times.
			ClearAttributes();
			foreach (var attribute in newAttributes)
				AddAttribute(attribute);
		}

		// A compartment has no generalizations or associations of its own: all its attributes
		// are its own.
		public List<AttributeField> GetAllAttributesIncludingInherited() => new List<AttributeField>(attributes);

		public List<AttributeField> GetAllAttributes() => new List<AttributeField>(attributes);

		public List<AttributeField> GetInheritedAttributes() => new List<AttributeField>();

		public List<AttributeField> GetAssociationAttributes() => new List<AttributeField>();

		/// <summary>
		/// These three lists are empty when the parent has no previous state.
		/// </summary>
		public List<AttributeField> GetAddedAttributes() => GetAddedFields(attributes);

		public List<AttributeField> GetChangedAttributes() => GetChangedFields(attributes);

		public List<AttributeField> GetRemovedAttributes() => GetRemovedFields(attributes);

		public void ClearAttributes()
		{
			// Owners of the cleared attributes are left as they were, and an empty list marks no
			// change.
			if (attributes.Count > 0)
			{
				MarkAsChanged();
				attributes.Clear();
			}
		}

		public int GetIndexOf(AttributeField attribute)
		{
			return attributes.IndexOf(attribute);
		}
		#endregion

		/// <summary>
		/// Fields that are not attributes are dropped without error.
		/// </summary>
		public override void AddField(ICompartmentField field)
		{
			if (field is AttributeField)
			{
				AddAttribute((AttributeField)field);
			}
		}

		public override void RemoveField(ICompartmentField field)
		{
			if (field is AttributeField)
			{
				RemoveAttribute((AttributeField)field);
			}
		}

		/// <summary>
		/// Empties the list without calling MarkAsChanged. SetFields calls this first, and each
		/// attribute it then adds marks the change.
		/// </summary>
		public override void ClearFields()
		{
			if (attributes != null)
			{
				if (attributes.Count > 0)
				{
					attributes.Clear();
				}
			}
		}

		#region IChangeTrackable Members

		public void MarkAsChanged()
		{
			Parent.MarkAsChanged();
		}

		/// <summary>
		/// State lives on the parent, so setting it here changes the whole element's state.
		/// </summary>
		public ChangeTrackingState ChangeTrackingState
		{
			get
			{
				return Parent.ChangeTrackingState;
			}
			set
			{
				Parent.ChangeTrackingState = value;
			}
		}

		public IChangeTrackingPrincipal PreviousState
		{
			get
			{
				return Parent.PreviousState;
			}
			set
			{
				Parent.PreviousState = value;
			}
		}
		#endregion

		/// <summary>
		/// A snapshot copy taken on each read, unlike Attributes, so it does not follow later
		/// changes.
		/// </summary>
		public override System.Collections.ObjectModel.ReadOnlyCollection<ICompartmentField> Fields
		{
			get 
			{
				return attributes.Cast<ICompartmentField>().ToList().AsReadOnly();
			}
		}
	}
}
