using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.MultiPartElements
{
    [Serializable]
    public abstract class ElementCompartment
    {
		/// <summary>
		/// Comparison writes fields back through SetFields, because Fields itself has no setter.
		/// </summary>
		[Comparable(SetMethod="SetFields")]
		public abstract ReadOnlyCollection<ICompartmentField> Fields
		{ 
			get; 
		}

		[Comparable]
        public ElementCompartmentType Type
        {
            get;
            set;
        }

		private AbstractMultiPartElement parent = null;
        public AbstractMultiPartElement Parent
        {
            get { return parent; }
        }

        public ElementCompartment(AbstractMultiPartElement parent, ElementCompartmentType type)
        {
            this.parent = parent;
            this.Type = type;
        }

		public abstract void AddField(ICompartmentField field);
		public abstract void RemoveField(ICompartmentField field);

		public virtual void AddFields(IEnumerable<ICompartmentField> fields)
		{
			foreach (var field in fields)
			{
				AddField(field);
			}
		}

		/// <summary>
		/// Replaces all fields; the clear runs first, so if adding fails partway the compartment is
		/// left partly filled.
		/// </summary>
		public virtual void SetFields(IEnumerable<ICompartmentField> fields)
		{
			ClearFields();
			AddFields(fields);
		}

		public abstract void ClearFields();
        
		#region Identity and change tracking of the parent element

		// A compartment stands for its parent element: its fields name the compartment as owner,
		// and the owner's identity, name, project and layout are the element's.

		public DateTime CreationDate => parent.CreationDate;

		public string TypeName => parent.TypeName;

		public string Name
		{
			get { return parent.Name; }
			set { parent.Name = value; }
		}

		public Project Project
		{
			get { return parent.Project; }
			set { parent.Project = value; }
		}

		public void InvalidateLayoutOfAllInstances() => parent.InvalidateLayoutOfAllInstances();

		public void RegisterReferences() => parent.RegisterReferences();

		public void UnregisterReferences() => parent.UnregisterReferences();

		public bool IsIdentifyingReference(IIdentifiableProjectItem item) => parent.IsIdentifyingReference(item);

		/// <summary>The same compartment (by key) of another state of the element.</summary>
		public bool IsChangeOf(IChangeTrackable item) => item is ElementCompartment other && other.Key == Key;

		/// <summary>The compartment of the same type in the parent's previous state, if any.</summary>
		protected ElementCompartment GetPreviousCompartment()
		{
			return (parent.PreviousState as AbstractMultiPartElement)?.GetCompartment(Type);
		}

		/// <summary>Fields that the previous state's compartment did not hold (by Uid).</summary>
		protected List<T> GetAddedFields<T>(IEnumerable<T> fields) where T : ICompartmentField
		{
			var previous = GetPreviousCompartment();
			if (previous == null) return new List<T>();
			return fields.Where(f => !previous.Fields.Any(p => p.Uid == f.Uid)).ToList();
		}

		/// <summary>Fields of the previous state's compartment that this one no longer holds.</summary>
		protected List<T> GetRemovedFields<T>(IEnumerable<T> fields) where T : ICompartmentField
		{
			var previous = GetPreviousCompartment();
			if (previous == null) return new List<T>();
			return previous.Fields.OfType<T>().Where(p => !fields.Any(f => f.Uid == p.Uid)).ToList();
		}

		/// <summary>Fields held in both states whose text differs.</summary>
		protected List<T> GetChangedFields<T>(IEnumerable<T> fields) where T : ICompartmentField
		{
			var previous = GetPreviousCompartment();
			if (previous == null) return new List<T>();
			return fields.Where(f => previous.Fields.Any(p => p.Uid == f.Uid && p.ToString() != f.ToString())).ToList();
		}

		#endregion

		[ComparisonKey]
		public string Key
		{
			get
			{
				// The key includes the position in the parent's list, so reordering compartments
				// changes their keys; the compartment must already be in the parent's list for the
				// index to be found, otherwise it reads -1.
				return parent.Uid + "_" + this.Type.Name + "_" + parent.Compartments.IndexOf(this);
			}
		}
    }
}
