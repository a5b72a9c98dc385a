using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;
using System.Xml;
using ElleRen.Core.Searching;
using ElleRen.Core.DiagramItems.Fields;
using System.Xml.Linq;
using ElleRen.Core.Collections;
using ElleRen.Core.Comparison;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Types;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Erd
{
    /// <summary>
    /// Base class for the entities of an entity relationship diagram. It holds the
    /// attributes of the entity and provides access to its keys and relationships.
    /// </summary>
    /// <typeparam name="T">
    /// A concrete diagram element that implements <see cref="IConcreteDiagramElement"/>
    /// </typeparam>
    [Serializable]
    public abstract class BaseErdEntity<T> : ModelElement<T>, IErdEntity where T : IConcreteDiagramElement
    {
        /// <summary>
        /// Index from Uid to attribute, kept in step with the attributes list by every add, insert,
        /// remove and clear so Uid lookups and duplicate checks need no scan.
        /// </summary>
        private Dictionary<string, ErdEntityAttribute> attributesIndex = new Dictionary<string, ErdEntityAttribute>();
        /// <summary>
        /// Declaration order of the attributes, which is the order exposed through Attributes and
        /// used for indexes.
        /// </summary>
        private List<ErdEntityAttribute> attributes = new List<ErdEntityAttribute>();

        /// <summary>
        /// The UML feature and redefinition flags that IErdEntity takes over; an entity keeps them
        /// as plain values.
        /// </summary>
        public bool IsStatic { get; set; }

        public bool IsLeaf { get; set; }

        public bool IsRoot { get; set; }

        public ElleRen.Types.VisibilityType Visibility { get; set; }

        [Comparable]
        public ReadOnlyCollection<ErdEntityAttribute> Attributes
        {
            // Returns a read-only wrapper over the live list, so callers see later changes but
            // cannot add or remove through it.
            get { return attributes.AsReadOnly(); }
        }

        /// <summary>
        /// Each key property builds a new list on every call; an attribute flagged as both primary
        /// and foreign key appears in both PrimaryKeys and ForeignKeys and once in Keys.
        /// </summary>
        public IList<ErdEntityAttribute> PrimaryKeys
        {
            get { return Attributes.Where(x => x.IsPrimaryKey).ToList(); }
        }

        public IList<ErdEntityAttribute> ForeignKeys
        {
            get { return Attributes.Where(x => x.IsForeignKey).ToList(); }
        }

        public IList<ErdEntityAttribute> Keys
        {
            get { return Attributes.Where(x => x.IsPrimaryKey || x.IsForeignKey).ToList(); }
        }

        public IList<ErdEntityAttribute> NonKeys
        {
            get { return Attributes.Where(x => !x.IsPrimaryKey && !x.IsForeignKey).ToList(); }
        }

        public List<IErdRelationship> Relationships
        {
            get
            {
                // Cast throws if any relation of this element is not an IErdRelationship.
                return Relations.Cast<IErdRelationship>().ToList();
            }
        }

        private string primaryKeyConstraintName;

        [Comparable]
        public string PrimaryKeyConstraintName
        {
            get { return primaryKeyConstraintName; }
            set { primaryKeyConstraintName = value; }
        }

        #region IDocumentable Interface

        private string description;
        [Comparable]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        #endregion

        protected BaseErdEntity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseErdEntity&lt;T&gt;" /> class with
        /// the specified project and name.
        /// </summary>
        /// <param name="project">The project this item is a part of.</param>
        /// <param name="name">The name of the entity.</param>
        public BaseErdEntity(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseErdEntity&lt;T&gt;" /> class with
        /// the specified project and name and ID.
        /// </summary>
        /// <param name="project">The project this item is a part of.</param>
        /// <param name="name">The name of the entity.</param>
        /// <param name="id">The new ID.</param>
        public BaseErdEntity(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Clears the current fields and then adds all the specified named fields to this entity.
        /// This method will filter the passed in fields to find all that are valid
        /// <see cref="ErdEntityAttribute"/> objects.
        /// before adding them to the entity.
        /// </summary>
        /// <param name="fields">The fields to set to this entity.</param>
        /// <seealso cref="ErdEntityAttribute"/>
        public override void SetNamedFields(List<INamedField> fields)
        {
            // The old attributes are dropped without clearing their Owner, unlike RemoveAttribute.
            MarkAsChanged();
            this.attributes.Clear();
            this.attributesIndex.Clear();
            AddNamedFields(fields);
        }

        /// <summary>
        /// Adds all the specified named fields to this entity. This method will filter the passed
        /// in fields to find all that are valid <see cref="ErdEntityAttribute" /> objects.
        /// </summary>
        /// <param name="fields">The fields to add to this entity.</param>
        /// <seealso cref="ErdEntityAttribute"/>
        public override void AddNamedFields(List<INamedField> fields)
        {
            foreach (INamedField field in fields)
            {
                AddErdCommonNamedFields(field);
            }
        }

        /// <summary>
        /// Filters the specified field (if it is a valid named field for an entity) and
        /// adds it to the object (if valid).
        /// </summary>
        /// <param name="field">The field to filter.</param>
        /// <returns><c>true</c> if the field was added; otherwise, <c>false</c>.</returns>
        protected bool AddErdCommonNamedFields(INamedField field)
        {
            // Fields are converted in order of specificity: ERD attributes are kept as they are,
            // attribute fields are copied with their PK and FK stereotypes turned into key flags,
            // and any other non-null field keeps only its name.
            if (field is ErdEntityAttribute)
            {
                ErdEntityAttribute myField = (ErdEntityAttribute)field;
                AddAttribute(myField);
                return true;
            }
            else if (field is AttributeField)
            {
                AttributeField myField = (AttributeField)field;

                ErdEntityAttribute newField = new ErdEntityAttribute(myField.Name);
                newField.DefaultValue = myField.DefaultValue;
                newField.Type = myField.Type;
                newField.IsPrimaryKey = myField.ContainsStereotype((Stereotype)"PK");
                newField.IsForeignKey = myField.ContainsStereotype((Stereotype)"FK");

                AddAttribute(newField);
                return true;
            }
            else if (field != null)
            {
                ErdEntityAttribute newField = new ErdEntityAttribute(field.Name);
                AddAttribute(newField);
                return true;
            }
            // Only a null field is rejected.
            return false;
        }

        /// <summary>
        /// Gets information regarding an individual search result for a specific object.
        /// </summary>
        /// <param name="request">The search request.</param>
        /// <returns>
        /// The search information based on the elements search request.
        /// </returns>
        /// <seealso cref="SearchRequest"/>
        public override SearchInfo Search(SearchRequest request, IConcreteDiagramElement parentDiagramElement = null)
        {
            SearchInfo info = base.Search(request, parentDiagramElement);

            if (request.SearchInAttributes)
            {
                foreach (ErdEntityAttribute a in attributes)
                {
                    // Rendered content searches the attribute's display text as one string;
                    // otherwise name, type name and description are matched separately, and the
                    // type is skipped when it is null.
                    if (request.SearchInRenderedContent)
                    {
                        info.Add(request.EvaluateAttribute(parentDiagramElement, a, a.ToString()));
                    }
                    else
                    {
                        info.Add(request.EvaluateAttributeName(parentDiagramElement, a, a.Name));

                        if (a.Type != null)
                        {
                            info.Add(request.EvaluateAttributeType(parentDiagramElement, a, a.Type.Name));
                        }

                        info.Add(request.EvaluateAttributeOther(parentDiagramElement, a, a.Description, PartType.AttributeDescription));
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Clears all the attributes from this entity.
        /// </summary>
        public void ClearAttributes()
        {
            // Only a non-empty entity is marked as changed, so clearing an empty entity does not
            // flag it.
            if (attributes.Count > 0)
            {
                MarkAsChanged();
            }
            attributes.Clear();
            attributesIndex.Clear();
        }

        /// <summary>
        /// Adds an attribute to this entity.
        /// </summary>
        /// <param name="attribute">The attribute to add.</param>
        public void AddAttribute(ErdEntityAttribute attribute)
        {
            MarkAsChanged();
            // An attribute whose Uid is already taken here gets a fresh Uid before indexing, so
            // adding the same attribute or a copy twice never makes Add on the dictionary throw.
            if (attributesIndex.ContainsKey(attribute.Uid))
            {
                attribute.GenerateNewUid();
            }
            // Owner, list, index and project registration are set together so that every attribute
            // in the list is also indexed and registered.
            attribute.Owner = this;
            attributes.Add(attribute);
            attributesIndex.Add(attribute.Uid, attribute);
            this.Project.RegisterField(attribute);
        }

        /// <summary>
        /// Removes an attribute from this entity.
        /// </summary>
        /// <param name="attribute">The attribute to remove.</param>
        public void RemoveAttribute(ErdEntityAttribute attribute)
        {
            if (attributes.Contains(attribute))
            {
                MarkAsChanged();
                // Owner is cleared so the detached attribute no longer points back at this entity.
                attribute.Owner = null;
                attributes.Remove(attribute);
                attributesIndex.Remove(attribute.Uid);
            }
        }
        
        /// <summary>
        /// Inserts a new attribute at the specified <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The index at which to add the new attribute.</param>
        /// <param name="attribute">The attribute to add.</param>
        /// <returns><c>true</c> if the attribute was inserted successfully; otherwise, <c>false</c>.</returns>
        public bool InsertAttribute(int index, ErdEntityAttribute attribute)
        {
            // There is no Uid check here, so inserting an attribute whose Uid is already indexed
            // throws from Add after the list has already taken it. An index outside 0..Count
            // throws from Insert.
            MarkAsChanged();
            attribute.Owner = this;
            attributes.Insert(index, attribute);
            attributesIndex.Add(attribute.Uid, attribute);
            this.Project.RegisterField(attribute);
            // Always true when it returns; failures come out as exceptions.
            return true;
        }
        
        /// <summary>
        /// Gets the zero-based index of the specifed attribute in the attribute collection.
        /// </summary>
        /// <param name="attribute">The attribute to look for.</param>
        /// <returns>The zero-based index of the specifed attribute in the attribute collection.</returns>
        public int GetIndexOf(ErdEntityAttribute attribute)
        {
            return attributes.IndexOf(attribute);
        }
        
        /// <summary>
        /// Gets a list of all named fields (i.e. attributes or statements for certain artifacts)
        /// for the element.
        /// </summary>
        /// <returns>
        /// A list of all named fields for the element.
        /// </returns>
        public override List<INamedField> GetAllNamedFields()
        {
            // The capacity covers only this entity's attributes; the fields from the base class
            // come first in the result.
            List<INamedField> list = new List<INamedField>(attributes.Count);
            list.AddRange(base.GetAllNamedFields());
            foreach (ErdEntityAttribute attribute in attributes)
            {
                list.Add(attribute);
            }
            return list;
        }

        /// <summary>
        /// Initializes the lists, dictionaries and other internal collections to their default values.
        /// </summary>
        public override void InitializeLists()
        {
            base.InitializeLists();

            // Fields can be null when an instance is created without its initializers running, for
            // example during deserialization, so both collections are recreated here.
            if (attributes == null)
            {
                attributes = new List<ErdEntityAttribute>();
            }

            if (attributesIndex == null)
            {
                attributesIndex = new Dictionary<string, ErdEntityAttribute>();
            }
        }

        protected void SaveBaseErdDetails(XmlTextWriter xw)
        {
            xw.WriteAttributeString("description", this.Description);
        }

        protected void LoadBaseErdDetails(SimXmlReader reader, XElement elem)
        {
            if (elem == null) { return; }
            // A missing description attribute is passed to GetValue instead of being checked here.
            this.Description = elem.Attribute("description").GetValue();
        }

        /// <summary>
        /// Gets a list of all attributes added to this class since the last version snapshot
        /// was saved of this element.
        /// </summary>
        /// <returns>A <see cref="List{T}"/> of all attributes added since the last version save.</returns>
        public List<ErdEntityAttribute> GetAddedAttributes()
        {
            List<ErdEntityAttribute> newAttributes = new List<ErdEntityAttribute>();

            // Without a saved previous state there is nothing to compare with, so all three change
            // queries return an empty list.
            BaseErdEntity<T> previousState = (BaseErdEntity<T>)(this.PreviousState);

            if (previousState != null)
            {
                foreach (ErdEntityAttribute attribute in this.attributes)
                {
                    // Attributes are matched by Uid, not by reference, so an edited copy in the
                    // snapshot still counts as the same attribute.
                    if (!previousState.attributes.Any(x => x.Uid == attribute.Uid)) { newAttributes.Add(attribute); }
                }
            }

            return newAttributes;
        }

        /// <summary>
        /// Gets a list of all attributes removed from this class since the last version snapshot was saved
        /// of this element.
        /// </summary>
        /// <returns>A <see cref="List{T}"/> of all attributes removed since the last version save.</returns>
        public List<ErdEntityAttribute> GetRemovedAttributes()
        {
            List<ErdEntityAttribute> removedAttributes = new List<ErdEntityAttribute>();

            BaseErdEntity<T> previousState = (BaseErdEntity<T>)(this.PreviousState);

            if (previousState != null)
            {
                foreach (ErdEntityAttribute attribute in previousState.attributes)
                {
                    if (!this.attributes.Any(x => x.Uid == attribute.Uid)) { removedAttributes.Add(attribute); }
                }
            }

            return removedAttributes;
        }

        /// <summary>
        /// Gets a list of all attributes changed in this class since the last version snapshot was saved
        /// of this element.
        /// </summary>
        /// <returns>A <see cref="List{T}"/> of all attributes changed since the last version save.</returns>
        public List<ErdEntityAttribute> GetChangedAttributes()
        {
            List<ErdEntityAttribute> changedAttributes = new List<ErdEntityAttribute>();

            BaseErdEntity<T> previousState = (BaseErdEntity<T>)(this.PreviousState);

            if (previousState != null)
            {
                // One exact comparison of the whole element is done, and its result is queried per
                // attribute. Attributes that only exist now are left out; GetAddedAttributes
                // reports those.
                ModelElementComparer comparer = new ModelElementComparer(this, this.PreviousState as ModelElement, ComparisonMethod.Exact);
                ComparisonResult result = comparer.Compare();

                foreach (ErdEntityAttribute attribute in this.attributes)
                {
                    if (previousState.attributes.Any(x => x.Uid == attribute.Uid))
                    {
                        if (result.GetDetailFor(attribute) != null)
                        {
                            changedAttributes.Add(attribute);
                        }
                    }
                }
            }

            return changedAttributes;
        }
    }
}
