using ElleRen.Core.Comparison;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;
using ElleRen.Synchro.Synchronization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2
{
    /// <summary>
    /// Base of the SysML v2 elements that show SysML fields in compartments (packages, usages,
    /// definitions): the list of fields, its change tracking and its saving.
    /// </summary>
    public abstract class SysMLElement<T> : ModelElement<T>, IElementWithSysMLFields
        where T : IConcreteDiagramElement
    {
        protected NotifyingList<SysMLField> sysMLFields;

        /// <summary>
        /// Gets or sets a list of the SysML fields for this packageElement.
        /// </summary>
        [Comparable(SetMethod = "SetSysMLFields")]
        [ModelPart(ExcludeFromDetailOverview = true)]
        public IList<SysMLField> SysMLFields
        {
            get
            {
                // Callers get a read-only view. Changes must go through the methods so that
                // locking, change marking and project registration are applied.
                return this.sysMLFields.AsReadOnly();
            }
            set
            {
                this.SetSysMLFields(value);
            }
        }

        protected SysMLElement()
        {
        }

        protected SysMLElement(Project project, string name)
            : base(project, name)
        {
        }

        protected SysMLElement(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override void InitializeLists()
        {
            base.InitializeLists();

            // The null check makes this method safe to call repeatedly without dropping the list.
            if (sysMLFields == null)
            {
                sysMLFields = new NotifyingList<SysMLField>(this, nameof(sysMLFields));
            }
        }

        /// <summary>
        /// Writes the fields, each as a "sysml-field" element.
        /// </summary>
        protected void SaveSysMLFields(XmlTextWriter xw)
        {
            foreach (var sf in sysMLFields)
            {
                sf.Save(xw);
            }
        }

        /// <summary>
        /// Replaces the fields with the "sysml-field" elements under elem.
        /// </summary>
        protected void LoadSysMLFields(Project project, XElement elem)
        {
            ClearSysMLFields();
            foreach (var sfe in elem.Elements("sysml-field"))
            {
                AddSysMLField(SysMLField.FromXElement(project, sfe));
            }
        }

        /// <summary>
        /// Sets the fields specified by this packageElement, removing all exisitng ones already set.
        /// </summary>
        /// <param name="fields">The fields to set on this diagram SysML packageElement.</param>
        public void SetSysMLFields(IEnumerable<SysMLField>? fields)
        {
            // Clearing happens before the null check, so passing null empties the list. If the
            // element is locked, both the clear and every add are skipped.
            ClearSysMLFields();
            if (fields != null)
            {
                foreach (var type in fields)
                {
                    AddSysMLField(type);
                }
            }
        }

        /// <summary>
        /// Adds a SysML field to the packageElement.
        /// </summary>
        /// <param name="field">The field to add.</param>
        public void AddSysMLField(SysMLField field)
        {
            // A locked element ignores the add silently. Nothing is marked as changed and the
            // field is not registered with the project.
            if (this.IsLocked())
            {
                return;
            }
            // The element is marked as changed before the mutation, then the field's owner is set
            // and the field is registered, so project registration mirrors membership in this
            // list.
            MarkAsChanged();
            field.Owner = this;
            this.sysMLFields.Add(field);

            Project.RegisterField(field);
        }

        /// <summary>
        /// Removes a specified field instance from the packageElement if already present.
        /// </summary>
        /// <param name="attribute">The field to remove.</param>
        public void RemoveSysMLField(SysMLField attribute)
        {
            if (this.IsLocked())
            {
                return;
            }
            // Removing a field that is not present is a no-op and does not mark the element as
            // changed.
            if (sysMLFields.Contains(attribute))
            {
                MarkAsChanged();
                attribute.Owner = null;
                sysMLFields.Remove(attribute);

                Project.UnregisterField(attribute);
            }
        }

        /// <summary>
        /// Inserts a SysML field into the packageElement at a specific index.
        /// </summary>
        /// <param name="index">The index at which to insert.</param>
        /// <param name="attribute">The attribute to insert.</param>
        public bool InsertSysMLField(int index, SysMLField attribute)
        {
            // Unlike add and remove, this reports the lock state to the caller by returning false.
            if (this.IsLocked())
            {
                return false;
            }
            MarkAsChanged();
            attribute.Owner = this;
            // The index is passed straight to the list insert. At this point the element is
            // already marked as changed and the field's owner is already set.
            this.sysMLFields.Insert(index, attribute);

            Project.RegisterField(attribute);

            return true;
        }

        /// <summary>
        /// Clears all fields from this packageElement.
        /// </summary>
        public void ClearSysMLFields()
        {
            if (this.IsLocked())
            {
                return;
            }
            // Unlike remove, clearing neither resets the fields' owners nor unregisters them from
            // the project.
            if (sysMLFields.Count > 0)
            {
                MarkAsChanged();
                sysMLFields.Clear();
            }
        }

        /// <summary>
        /// Gets the index of the specified field in the packageElement.
        /// </summary>
        /// <param name="attribute">The field to locate.</param>
        public int GetIndexOf(SysMLField attribute)
        {
            return sysMLFields.IndexOf(attribute);
        }


        /// <summary>
        /// Gets the fields added since the last save.
        /// </summary>
        public List<SysMLField> GetAddedSysMLFields()
        {
            List<SysMLField> added = [];
            // With no previous saved state, nothing counts as added. Elements are matched by Uid,
            // not by reference.
            var prevItem = PreviousModelState as SysMLElement<T>;
            if (prevItem != null)
            {
                foreach (var attribute in sysMLFields)
                {
                    if (!prevItem.sysMLFields.Any(x => x.Uid == attribute.Uid))
                    {
                        added.Add(attribute);
                    }
                }
            }
            return added;
        }

        /// <summary>
        /// Gets the fields changed since the last save.
        /// </summary>
        public List<SysMLField> GetChangedSysMLFields()
        {
            List<SysMLField> changed = [];
            var prevItem = PreviousModelState as SysMLElement<T>;
            if (prevItem != null)
            {
                // A single exact comparison of the whole element is made once. Each field that
                // exists in both states is reported only if the result holds a detail entry for
                // it.
                ModelElementComparer comparer =
                    new(this, PreviousModelState as ModelElement, ComparisonMethod.Exact);
                ComparisonResult result = comparer.Compare();
                foreach (var attribute in sysMLFields)
                {
                    if (prevItem.sysMLFields.Any(x => x.Uid == attribute.Uid))
                    {
                        if (result.GetDetailFor(attribute) != null)
                        {
                            changed.Add(attribute);
                        }
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// Gets the fields removed since the last save.
        /// </summary>
        public List<SysMLField> GetRemovedSysMLFields()
        {
            List<SysMLField> removed = [];
            var prevItem = PreviousModelState as SysMLElement<T>;
            if (prevItem != null)
            {
                // This iterates the previous state, so the returned instances come from the saved
                // snapshot rather than the live list.
                foreach (var attribute in prevItem.sysMLFields)
                {
                    if (!sysMLFields.Any(x => x.Uid == attribute.Uid))
                    {
                        removed.Add(attribute);
                    }
                }
            }
            return removed;
        }

        public override bool CanBeFieldAdded(IEditableField field)
        {
            if (field is SysMLField)
            {
                return true;
            }
            else
            {
                return base.CanBeFieldAdded(field);
            }
        }

        public override void SetNamedFields(List<INamedField> fields)
        {
            if (this.IsLocked())
            {
                return;
            }
            // After the base applies the fields, only the SysML fields are routed here, so each
            // one goes through the lock check and project registration.
            base.SetNamedFields(fields);
            foreach (var field in fields)
            {
                if (field is SysMLField sysMLField)
                {
                    AddSysMLField(sysMLField);
                }
            }
        }

        public override List<INamedField> GetAllNamedFields()
        {
            // The capacity only covers the SysML fields, and the base fields are added first. The
            // list grows as needed.
            List<INamedField> fields = new(sysMLFields.Count);
            fields.AddRange(base.GetAllNamedFields());
            foreach (var field in sysMLFields)
            {
                fields.Add(field);
            }
            return fields;
        }


        public override IEnumerable<IEditableField> GetFields(Type type)
        {
            if (type == typeof(SysMLField))
            {
                return SysMLFields;
            }
            return base.GetFields(type);
        }

        public new bool ContainsField(IEditableField field)
        {
            if (field is SysMLField)
            {
                return SysMLFields.Contains(field);
            }
            return base.ContainsField(field);
        }

        public override void AddField(IEditableField field, Core.DiagramItems.MultiPartElements.IElementCompartment? compartment)
        {
            if (field is SysMLField attribute)
            {
                this.AddSysMLField(attribute);
                return;
            }
            base.AddField(field, compartment);
        }

        public override bool InsertField(int index, IEditableField field, Core.DiagramItems.MultiPartElements.IElementCompartment? compartment)
        {
            if (field is SysMLField attribute)
            {
                return InsertSysMLField(index, attribute);
            }
            return base.InsertField(index, field, compartment);
        }

        public override void RemoveField(IEditableField field)
        {
            if (field is SysMLField attribute)
            {
                this.RemoveSysMLField(attribute);
                return;
            }
            base.RemoveField(field);
        }

        /// <summary>
        /// The fields that every element of this kind shows; a package, a plain usage or definition shows none.
        /// </summary>
        public virtual IList<SysMLField> GetFixedSysMLFields()
        {
            return [];
        }
    }
}
