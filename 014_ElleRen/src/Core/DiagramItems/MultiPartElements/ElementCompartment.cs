using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
