/*
 * Holds the constraint fields of one compartment of a multi-part element. It exposes them both as
 * generic compartment fields and, through explicit IElementWithRules members, as rules. Adding or
 * inserting sets the constraint's Owner to this compartment and registers it with the parent's
 * project; removing clears Owner. Uid, change-tracking state and previous state all read from and
 * write to the parent element, so any change here marks the whole parent as changed.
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
    public class ConstraintsCompartment : ElementCompartment, IConstraintsCompartment, IChangeTrackable
    {
        public string Uid
        {
            get { return Parent.Uid; }
        }

        private List<ConstraintField> constraints = new List<ConstraintField>();

        public ReadOnlyCollection<ConstraintField> Constraints
        {
            // Read-only wrapper over the live list: callers see later changes but cannot modify
            // through it.
            get { return constraints.AsReadOnly(); }
        }

		public override ReadOnlyCollection<ICompartmentField> Fields
		{
            // Builds a new snapshot list on each call, so a returned collection does not reflect
            // later changes.
            get { return constraints.Cast<ICompartmentField>().ToList().AsReadOnly(); }
		}


        public ConstraintsCompartment(AbstractMultiPartElement parent, ElementCompartmentType type)
            : base(parent, type)
        {
        }

        public void AddConstraint(ConstraintField constraint)
        {
            // There is no duplicate check; adding the same constraint twice lists it twice and
            // registers it twice.
            MarkAsChanged();

            constraint.Owner = this;
            constraints.Add(constraint);

			Parent.Project.RegisterField(constraint);
        }

        public void RemoveConstraint(ConstraintField constraint)
        {
            // An unknown constraint is ignored and does not mark the parent changed.
            if (constraints.Contains(constraint))
            {
                MarkAsChanged();

                constraint.Owner = null;
                constraints.Remove(constraint);
            }
        }

        public void InsertConstraint(int index, ConstraintField constraint)
        {
            MarkAsChanged();

            constraint.Owner = this;
            // List.Insert throws for an index past the count, which happens after Owner is set and
            // the parent marked changed but before registration.
            constraints.Insert(index, constraint);

			Parent.Project.RegisterField(constraint);
        }

        public void ClearConstraints()
        {
            // Clearing an empty list marks nothing; cleared constraints keep their Owner.
            if (constraints.Count > 0)
            {
                MarkAsChanged();

                constraints.Clear();
            }
        }

        public int GetIndexOf(ConstraintField constraint)
        {
            return constraints.IndexOf(constraint);
        }

        #region IElementWithRules (the constraints page edits the constraints as rules)

        /// <summary>
        /// Returns a new list on each read, so adding to it does not change the compartment.
        /// </summary>
        IList<RuleField> IElementWithRules.Rules => constraints.Cast<RuleField>().ToList();

        /// <summary>
        /// A rule that is not a ConstraintField becomes null, which Contains never finds, so
        /// nothing is removed.
        /// </summary>
        void IElementWithRules.RemoveRule(RuleField rule) => RemoveConstraint(rule as ConstraintField);

        bool IElementWithRules.InsertRule(int index, RuleField rule)
        {
            InsertConstraint(index, AsConstraint(rule));
            return true;
        }

        int IElementWithRules.GetIndexOf(RuleField rule) => constraints.IndexOf(rule as ConstraintField);

        void IElementWithRules.ClearRules() => ClearConstraints();

        void IElementWithRules.AddRule(RuleField rule) => AddConstraint(AsConstraint(rule));

        void IElementWithRules.SetRules(IList<RuleField> rules)
        {
            // Replaces all contents; each added rule marks the parent changed and is registered.
            ClearConstraints();
            foreach (RuleField rule in rules)
                AddConstraint(AsConstraint(rule));
        }

        /// <summary>A rule added on the page becomes a constraint with its name, text and identity.</summary>
        private static ConstraintField AsConstraint(RuleField rule)
        {
            // Existing constraints pass through as the same object; any other rule is copied into
            // a new ConstraintField.
            if (rule is ConstraintField constraint)
                return constraint;
            var field = new ConstraintField(rule.Name, rule.Constraint);
            field.CopyFrom(rule, true);
            return field;
        }

        #endregion


	    public override void AddField(ICompartmentField field)
	    {
            // Fields of any other kind are silently ignored; the same holds for RemoveField.
            if (field is ConstraintField)
                AddConstraint((ConstraintField)field);
	    }

        public override void RemoveField(ICompartmentField field)
        {
            if (field is ConstraintField)
                RemoveConstraint((ConstraintField)field);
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

	    /// <summary>
	    /// Unlike ClearConstraints, this empties the list without marking the parent changed.
	    /// </summary>
	    public override void ClearFields()
	    {
            if (constraints != null && constraints.Count > 0)
            {
                constraints.Clear();
            }
	    }
	}
}
