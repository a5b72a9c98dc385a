using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Comparison;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// The shared base of UML classifiers (classes, nodes, data types, enumerations): their visibility,
    /// attributes and operations, and the classifiers they generalize; shown on diagrams by elements of type T.
    /// </summary>
    [Serializable]
    public abstract class UmlClassifier<T> : ModelElement<T>, IUmlClassifier, IElementWithOperations, IClassifier where T : class, IConcreteDiagramElement
    {
        /// <summary>The element's UML visibility (XMI import and export read and write it).</summary>
        public ElleRen.Types.VisibilityType Visibility { get; set; } = ElleRen.Types.VisibilityTypes.Undefined;

        public bool IsAbstract { get; set; }

        public bool IsFinalSpecialization { get; set; }

        public bool IsLeaf { get; set; }

        public bool IsRoot { get; set; }

        /// <summary>
        /// The attributes of this classifier.
        /// </summary>
        protected List<AttributeField> attributes = new List<AttributeField>();

        /// <summary>
        /// The operations of this classifier.
        /// </summary>
        protected List<OperationField> operations = new List<OperationField>();

        /// <summary>
        /// The template parameters of a classifier that keeps no list of its own (a class keeps its own).
        /// </summary>
        private List<UmlTemplateParameterField> templateParameterFields = new List<UmlTemplateParameterField>();

        protected UmlClassifier() { }

        protected UmlClassifier(Project project, string name) : base(project, name) { }

        protected UmlClassifier(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Gets the attributes.
        /// </summary>
        /// <value>The attributes.</value>
        [Comparable(SetMethod = "SetAttributes")]
        public ReadOnlyCollection<AttributeField> Attributes
        {
            get
            {
                // The view wraps the current list and reflects later adds and removes until a
                // Clear method swaps the list.
                return attributes.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the operations.
        /// </summary>
        /// <value>The operations.</value>
        [Comparable(SetMethod = "SetOperations")]
        public ReadOnlyCollection<OperationField> Operations
        {
            get
            {
                return operations.AsReadOnly();
            }
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // A flag that is set writes an empty element, as the class's own flags do.
            if (IsAbstract) xw.WriteElementString("is-abstract", null);
            if (IsFinalSpecialization) xw.WriteElementString("is-final-specialization", null);
            if (IsLeaf) xw.WriteElementString("is-leaf", null);
            if (IsRoot) xw.WriteElementString("is-root", null);

            // Empty collections write no element. The loader treats a missing element as empty, so
            // the state survives a round trip.
            if (attributes.Count > 0)
            {
                xw.WriteStartElement("attributes");
                foreach (var attribute in attributes)
                    attribute.Save(xw);
                xw.WriteEndElement();
            }

            if (operations.Count > 0)
            {
                xw.WriteStartElement("operations");
                foreach (var operation in operations)
                    operation.Save(xw);
                xw.WriteEndElement();
            }
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            IsAbstract = elem.Element("is-abstract") != null;
            IsFinalSpecialization = elem.Element("is-final-specialization") != null;
            IsLeaf = elem.Element("is-leaf") != null;
            IsRoot = elem.Element("is-root") != null;

            if (elem.Element("attributes") != null)
            {
                foreach (var attr in elem.Element("attributes").Elements("attribute"))
                {
                    AttributeField attribute = AttributeField.GetFromXElement(Project, attr);
                    // Loading goes through AddAttribute, so each loaded field is marked changed,
                    // gets this class as Owner and is registered with the project.
                    AddAttribute(attribute);
                }
            }

            if (elem.Element("operations") != null)
            {
                foreach (var oper in elem.Element("operations").Elements("operation"))
                {
                    OperationField operation = OperationField.GetFromXElement(Project, oper);
                    AddOperation(operation);
                }
            }
        }

        #region AddAttribute(AttributeField attribute)

        /// <summary>
        /// Adds the given attribute to this UmlClass.
        /// </summary>
        /// <param name="attribute">
        /// The attribute to add.
        /// </param>
        public void AddAttribute(AttributeField attribute)
        {
            // The change is marked before the list is touched. Adding the same field twice puts it
            // in the list twice.
            MarkAsChanged();
            attribute.Owner = this;
            this.attributes.Add(attribute);
            // Attributes are registered with the project. RemoveAttribute does not unregister
            // them.
            Project.RegisterField(attribute);
        }

        #endregion

        #region AddOperation(OperationField operation)

        /// <summary>
        /// Adds the given operation to this UmlClass.
        /// </summary>
        /// <param name="operation">
        /// The operation to add.
        /// </param>
        public void AddOperation(OperationField operation)
        {
            MarkAsChanged();
            operation.Owner = this;
            this.operations.Add(operation);
            Project.RegisterField(operation);
        }

        #endregion

        #region RemoveAttribute(AttributeField attribute)

        /// <summary>
        /// Removes the given attribute from this UmlClass.
        /// </summary>
        /// <param name="attribute">
        /// The attribute to remove.
        /// </param>
        public void RemoveAttribute(AttributeField attribute)
        {
            // Removing a field that is absent does nothing and marks no change.
            if (this.attributes.Contains(attribute))
            {
                MarkAsChanged();
                attribute.Owner = null;
                this.attributes.Remove(attribute);
            }
        }

        #endregion

        #region RemoveOperation(OperationField operation)

        /// <summary>
        /// Removes the given operation from this UmlClass.
        /// </summary>
        /// <param name="operation">
        /// The operation to remove.
        /// </param>
        public void RemoveOperation(OperationField operation)
        {
            if (this.operations.Contains(operation))
            {
                MarkAsChanged();
                operation.Owner = null;
                this.operations.Remove(operation);
            }
        }

        #endregion

        #region InsertAttribute(int index, AttributeField attribute)

        /// <summary>
        /// Inserts the given attribute into this UmlClass at the given
        /// index.
        /// </summary>
        /// <param name="index">The specified index.</param>
        /// <param name="attribute">
        /// The attribute to insert.
        /// </param>
        public bool InsertAttribute(int index, AttributeField attribute)
        {
            // The change is marked before the insert. List.Insert throws if index is below 0 or
            // above Count, and the change mark stays set in that case.
            MarkAsChanged();
            attribute.Owner = this;
            this.attributes.Insert(index, attribute);
            Project.RegisterField(attribute);
            // This always returns true when no exception occurs.
            return true;
        }

        #endregion

        #region InsertOperation(int index, OperationField operation)

        /// <summary>
        /// Inserts the given operation into this UmlClass at the given 
        /// index.
        /// </summary>
        /// <param name="index">The specified index.</param>
        /// <param name="operation">
        /// The operation to insert.
        /// </param>
        public bool InsertOperation(int index, OperationField operation)
        {
            MarkAsChanged();
            operation.Owner = this;
            this.operations.Insert(index, operation);
            Project.RegisterField(operation);
            return true;
        }

        #endregion

        #region ClearAttributes()

        /// <summary>
        /// Clears all all attributes of this UmlClass.
        /// </summary>
        public void ClearAttributes()
        {
            // An empty list marks no change.
            if (this.attributes.Count > 0)
            {
                MarkAsChanged();
                // A new list is assigned instead of clearing the old one. Read-only views handed
                // out earlier keep showing the old items, and the removed fields keep their Owner.
                this.attributes = new List<AttributeField>();
            }
        }

        #endregion

        #region ClearOperations()

        /// <summary>
        /// Clears all operations of this UmlClass.
        /// </summary>
        public void ClearOperations()
        {
            if (this.operations.Count > 0)
            {
                MarkAsChanged();
                // Same replacement rule as ClearAttributes.
                this.operations = new List<OperationField>();
            }
        }

        #endregion

        #region GetIndexOf...

        /// <summary>
        /// Returns the index of the given attribute in this
        /// UmlClass.
        /// </summary>
        /// <param name="attribute">
        /// The attribute to return the index of.
        /// </param>
        /// <returns>
        /// The index of the given attribute. Returns -1 if
        /// the given attribute is not contained by this UmlClass.
        /// </returns>
        public int GetIndexOf(AttributeField attribute)
        {
            return this.attributes.IndexOf(attribute);
        }

        /// <summary>
        /// Returns the index of the given operation in this
        /// UmlClass.
        /// </summary>
        /// <param name="operation">
        /// The operation to return the index of.
        /// </param>
        /// <returns>
        /// The index of the given operation. Returns -1 if
        /// the given operation is not contained by this UmlClass.
        /// </returns>
        public int GetIndexOf(OperationField operation)
        {
            return this.operations.IndexOf(operation);
        }

        #endregion

        /// <summary>
        /// The own attributes; a class adds those its associations give it.
        /// </summary>
        public virtual List<AttributeField> GetAllAttributes()
        {
            return attributes.ToList();
        }

        /// <summary>
        /// The attributes that this class's associations give it (GetAllAttributes without the own ones).
        /// </summary>
        public List<AttributeField> GetAssociationAttributes()
        {
            return GetAllAttributes().Skip(attributes.Count).ToList();
        }

        /// <summary>
        /// The attributes of every super classifier.
        /// </summary>
        public virtual List<AttributeField> GetInheritedAttributes()
        {
            return GetSuperClassifiers().OfType<IElementWithAttributes>().SelectMany(x => x.GetAllAttributes()).ToList();
        }

        public List<AttributeField> GetAllAttributesIncludingInherited()
        {
            return GetAllAttributes().Concat(GetInheritedAttributes()).ToList();
        }

        /// <summary>
        /// The operations of every super classifier.
        /// </summary>
        public virtual List<OperationField> GetInheritedOperations()
        {
            return GetSuperClassifiers().OfType<IElementWithOperations>().SelectMany(x => x.Operations).ToList();
        }

        IList<AttributeField> IElementWithAttributes.Attributes => Attributes;

        IList<OperationField> IElementWithOperations.Operations => Operations;

        IList<ITypedNamedField> IElementWithAnyAttributes.AnyAttributes => attributes.Cast<ITypedNamedField>().ToList();

        #region GetAddedAttributes()

        /// <summary>
        /// Returns the attributes that have been added since the previous
        /// state of this UmlClass was captured.
        /// </summary>
        /// <returns>A list of attribute fields.</returns>
        public List<AttributeField> GetAddedAttributes()
        {
            List<AttributeField> added = new List<AttributeField>();
            // The cast throws if PreviousState is not a UmlClass. A null previous state means no
            // snapshot exists, and the result is empty.
            var umlClassPrev = (UmlClassifier<T>)PreviousState;
            if (umlClassPrev != null)
            {
                foreach (var attribute in this.attributes)
                {
                    // Identity across states is by Uid, so a field that was replaced by one with a
                    // new Uid shows as both removed and added.
                    if (!umlClassPrev.attributes.Any(x => x.Uid == attribute.Uid))
                        added.Add(attribute);
                }
            }
            return added;
        }

        #endregion

        #region GetRemovedAttributes()

        /// <summary>
        /// Returns the attributes that have been removed since the previous
        /// state of this UmlClass was captured.
        /// </summary>
        /// <returns>A list of AttributeField values.</returns>
        public List<AttributeField> GetRemovedAttributes()
        {
            List<AttributeField> removed = new List<AttributeField>();
            var umlClassPrev = (UmlClassifier<T>)PreviousState;
            if (umlClassPrev != null)
            {
                // The previous state is walked here, so the returned objects belong to the
                // snapshot rather than to this instance.
                foreach (AttributeField attribute in umlClassPrev.attributes)
                {
                    if (!this.attributes.Any(x => x.Uid == attribute.Uid))
                        removed.Add(attribute);
                }
            }
            return removed;
        }

        #endregion

        #region GetChangedAttributes()

        /// <summary>
        /// Returns the attributes that have been changed since the previous
        /// state of this UmlClass was captured.
        /// </summary>
        /// <returns>A list of AttributeField values.</returns>
        public List<AttributeField> GetChangedAttributes()
        {
            List<AttributeField> changed = new List<AttributeField>();
            var umlClassPrev = (UmlClassifier<T>)PreviousState;
            if (umlClassPrev != null)
            {
                // One exact comparison covers the whole class. An attribute counts as changed only
                // if it existed before, matched by Uid, and the comparison holds a detail for it.
                ModelElementComparer comp = new ModelElementComparer(this, PreviousState as ModelElement, ComparisonMethod.Exact);
                ComparisonResult result = comp.Compare();

                foreach (var attribute in this.attributes)
                {
                    if (umlClassPrev.attributes.Any(x => x.Uid == attribute.Uid) && result.GetDetailFor(attribute) != null)
                        changed.Add(attribute);
                }
            }
            return changed;
        }

        #endregion

        #region GetAddedOperations()

        /// <summary>
        /// Returns the operations that have been added since the previous
        /// state of this UmlClass was captured.
        /// </summary>
        /// <returns>A list of operation fields.</returns>
        public List<OperationField> GetAddedOperations()
        {
            List<OperationField> added = new List<OperationField>();
            var umlClassPrev = (UmlClassifier<T>)PreviousState;
            if (umlClassPrev != null)
            {
                foreach (var operation in this.operations)
                {
                    if (!umlClassPrev.operations.Any(x => x.Uid == operation.Uid))
                        added.Add(operation);
                }
            }
            return added;
        }

        #endregion

        #region GetRemovedOperations()

        /// <summary>
        /// Returns the operations that have been removed since the previous
        /// state of this UmlClass was captured.
        /// </summary>
        /// <returns>A list of operation fields.</returns>
        public List<OperationField> GetRemovedOperations()
        {
            List<OperationField> removed = new List<OperationField>();
            var umlClassPrev = (UmlClassifier<T>)PreviousState;
            if (umlClassPrev != null)
            {
                foreach (OperationField operation in umlClassPrev.operations)
                {
                    if (!this.operations.Any(x => x.Uid == operation.Uid))
                        removed.Add(operation);
                }
            }
            return removed;
        }

        #endregion

        #region GetChangedOperations()

        /// <summary>
        /// Returns the operations that have been changed since the previous
        /// state of this UmlClass was captured.
        /// </summary>
        /// <returns>A list of operation fields.</returns>
        public List<OperationField> GetChangedOperations()
        {
            List<OperationField> changed = new List<OperationField>();
            var umlClassPrev = (UmlClassifier<T>)PreviousState;
            if (umlClassPrev != null)
            {
                // Same rule as GetChangedAttributes, applied to operations.
                ModelElementComparer comp = new ModelElementComparer(this, PreviousState as ModelElement, ComparisonMethod.Exact);
                ComparisonResult result = comp.Compare();

                foreach (var operation in this.operations)
                {
                    if (umlClassPrev.operations.Any(x => x.Uid == operation.Uid) && result.GetDetailFor(operation) != null)
                        changed.Add(operation);
                }
            }
            return changed;
        }

        #endregion

        /// <summary>
        /// Sets the attributes.
        /// </summary>
        /// <param name="attributes">The attributes.</param>
        public void SetAttributes(IEnumerable<AttributeField> attributes)
        {
            // Setting always clears first, so null or an empty sequence leaves the class with no
            // attributes.
            ClearAttributes();
            if (attributes != null)
            {
                foreach (var attribute in attributes)
                {
                    AddAttribute(attribute);
                }
            }
        }

        /// <summary>
        /// Sets the operations.
        /// </summary>
        /// <param name="operations">The operations.</param>
        public void SetOperations(IEnumerable<OperationField> operations)
        {
            // Same rule as SetAttributes, applied to operations.
            ClearOperations();
            if (operations != null)
            {
                foreach (var operation in operations)
                {
                    AddOperation(operation);
                }
            }
        }

        /// <summary>
        /// The classifiers this one specializes: the targets of its own generalizations.
        /// </summary>
        public IList<IUmlClassifier> GetGeneralClassifiers()
        {
            return Relations.OfType<UmlGeneralization>()
                .Where(x => x.FromItem == this && x.ToItem != this)
                .Select(x => x.ToItem).OfType<IUmlClassifier>().ToList();
        }

        /// <summary>
        /// Every classifier above this one, nearest first; each is visited once.
        /// </summary>
        public List<IUmlClassifier> GetSuperClassifiers()
        {
            var all = new List<IUmlClassifier>();
            for (int i = -1; i < all.Count; i++)
                foreach (var general in (i < 0 ? this : all[i]).GetGeneralClassifiers())
                    if (general != this && !all.Contains(general))
                        all.Add(general);
            return all;
        }

        /// <summary>
        /// Every classifier below this one, nearest first; each is visited once.
        /// </summary>
        public List<IUmlClassifier> GetSubClassifiers()
        {
            var all = new List<IUmlClassifier>();
            for (int i = -1; i < all.Count; i++)
                foreach (var relation in ((ModelElement)(i < 0 ? this : all[i])).Relations.OfType<UmlGeneralization>())
                    if (relation.ToItem == (i < 0 ? this : all[i]) && relation.FromItem is IUmlClassifier special && special != this && !all.Contains(special))
                        all.Add(special);
            return all;
        }

        /// <summary>
        /// The interfaces this classifier realizes.
        /// </summary>
        public virtual List<IModelElement> GetInterfaces()
        {
            return Relations.OfType<UmlRealization>().Where(x => x.FromItem == this && x.ToItem != null).Select(x => x.ToItem).ToList();
        }

        public bool HasTemplateBindings()
        {
            return GetTemplateBindings().Count > 0;
        }

        /// <summary>
        /// The template bindings that bind this classifier to a template.
        /// </summary>
        public IList<UmlTemplateBinding> GetTemplateBindings()
        {
            return Relations.OfType<UmlTemplateBinding>().Where(x => x.FromItem == this).ToList();
        }

        IList<UmlTemplateParameterField> IUmlClassifier.TemplateParameters => templateParameterFields.AsReadOnly();

        void IUmlClassifier.AddTemplateParameter(UmlTemplateParameterField createdTemplateParameter)
        {
            MarkAsChanged();
            templateParameterFields.Add(createdTemplateParameter);
        }

        void IUmlClassifier.RemoveTemplateParameter(UmlTemplateParameterField createdTemplateParameter)
        {
            if (templateParameterFields.Remove(createdTemplateParameter))
                MarkAsChanged();
        }

        int IUmlClassifier.GetIndexOf(UmlTemplateParameterField templateParameter)
        {
            return templateParameterFields.IndexOf(templateParameter);
        }

        bool IUmlClassifier.InsertTemplateParameter(int templateParamterIndex, UmlTemplateParameterField templateParameter)
        {
            MarkAsChanged();
            templateParameterFields.Insert(templateParamterIndex, templateParameter);
            return true;
        }

        public virtual void ClearTemplateParameters()
        {
            if (templateParameterFields.Count > 0)
            {
                MarkAsChanged();
                templateParameterFields = new List<UmlTemplateParameterField>();
            }
        }
    }
}
