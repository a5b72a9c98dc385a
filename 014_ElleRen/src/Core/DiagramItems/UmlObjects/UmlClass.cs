using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Comparison;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Projecting.UndoRedo;
using ElleRen.Core.Searching;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents a UML class.
    /// </summary>
    [System.Serializable]
    public partial class UmlClass : UmlClass<ConcreteUmlClass>, Uml.IUmlClass, Uml.Interfaces.IUmlClassifier, IClassifier, ITypedElement, IElementWithAttributes, IChangeTrackable, IElementWithOperations, IBindableFromProject, IUmlEntity
    {
        /// <summary>The first applied stereotype instance of the given kind (a requirement's, say), or null.</summary>
        public T GetStereotypeInstance<T>() where T : global::ElleRen.Core.DiagramItems.Common.StereotypeInstance
        {
            return StereotypeInstances.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The template parameters of this class.
        /// </summary>
        private List<UmlTemplateParameter> templateParameters = new List<UmlTemplateParameter>();
        
        /// <summary>
        /// Flag indicating whether or not this class is allowed
        /// to have nested parts.
        /// </summary>
        private bool allowCompositeStructure;

        /// <summary>
        /// Source code snippets keyed by language id.
        /// </summary>
        private Dictionary<string, string> sourceCodeBody = new Dictionary<string, string>();

        #region UmlClass()

        /// <summary>
        /// Initializes a new instance of the UmlClass class.
        /// </summary>
        protected UmlClass()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UmlClass class.
        /// </summary>
        /// <param name="project">
        /// A reference to the project that contains this UmlClass.
        /// </param>
        /// <param name="name">
        /// The name for the class.
        /// </param>
        public UmlClass(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UmlClass class.
        /// </summary>
        /// <param name="project">
        /// A reference to the project that contains this UmlClass.
        /// </param>
        /// <param name="name">
        /// The name for the class.
        /// </param>
        /// <param name="id">
        /// The unique identifier for the class.
        /// </param>
        public UmlClass(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion

        #region TypeName

        /// <summary>
        /// Gets the type name.
        /// </summary>
        /// <value>The type name.</value>
        public override string TypeName
        {
            get
            {
                // This fixed name identifies the element kind.
                return "class";
            }
        }
        #endregion

        #region CreateTypedDiagramElement(RectangleF bounds)

        /// <summary>
        /// Creates the typed diagram element.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <returns></returns>
        public override ConcreteUmlClass CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            // Each call creates a new diagram element bound to this model element.
            return new ConcreteUmlClass(this, bounds);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the template parameters.
        /// </summary>
        /// <value>The template parameters.</value>
        [Comparable(SetMethod = "SetTemplateParameters")]
        public ReadOnlyCollection<UmlTemplateParameter> TemplateParameters
        {
            get
            {
                return templateParameters.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is container.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is container; otherwise, <c>false</c>.
        /// </value>
        public override bool IsContainer
        {
            get
            {
                // Container status follows AllowCompositeStructure directly.
                return allowCompositeStructure;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance 
        /// has a composite structure area.
        /// </summary>
        /// <value>
        /// <c>true</c> if allow composite structure; otherwise, <c>false</c>.
        /// </value>
        [Comparable]
        public bool AllowCompositeStructure
        {
            get
            {
                return allowCompositeStructure;
            }
            set
            {
                // Setting the flag does not call MarkAsChanged.
                allowCompositeStructure = value;
            }
        }

        private bool isActive;

        /// <summary>
        /// Whether the class is active: its instances run a thread of control of their own, and
        /// its shape draws a double line on its left and right sides.
        /// </summary>
        [Comparable]
        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive != value)
                {
                    MarkAsChanged();
                    isActive = value;
                }
            }
        }

        /// <summary>
        /// The concrete diagram elements that this ModelElement is
        /// allowed to contain.
        /// </summary>
        private static List<System.Type> allowedTypes = new List<System.Type>()
            {
                typeof (UmlPart),
                typeof (UmlClass),
                typeof (UmlPort),
                typeof (UmlInterface)
            };

        /// <summary>
        /// A collection of types that this container 
        /// may contain as an allowed nested item.
        /// </summary>
        public override ReadOnlyCollection<System.Type> AllowedNestedItems
        {
            get
            {
                // All instances share one static list, exposed read-only.
                return allowedTypes.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets or sets the source code body keyed by language id.
        /// </summary>
        [Comparable]
        public Dictionary<string, string> SourceCodeBody
        {
            get { return sourceCodeBody; }
            // The setter stores the given reference without copying it and does not mark a change.
            set { sourceCodeBody = value; }
        }

        #endregion

        #region SaveDetail(XmlTextWriter xw)

        /// <summary>
        /// Saves the detail.
        /// </summary>
        /// <param name="xw">The xw.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // An empty element marks the flag. SetDetailsFromXElement tests only for its presence,
            // so the flag is omitted entirely when false.
            if (allowCompositeStructure)
                xw.WriteElementString("allow-composite-structure", null);
            if (isActive)
                xw.WriteElementString("is-active", null);

            // Attributes and operations are written by the classifier base.
            base.SaveDetail(xw);

            if (templateParameters.Count > 0)
            {
                xw.WriteStartElement("template-parameters");
                foreach (var templateParameter in templateParameters)
                    templateParameter.Save(xw);
                xw.WriteEndElement();
            }

            // Source codes are always handed to the writer, even when the dictionary is empty.
            SavePortsAndReceptions(xw);

            SimXmlWriter.SaveSourceCodes(xw, sourceCodeBody);
        }

        #endregion

        #region SetDetailsFromXElement(SimXmlReader reader, XElement elem)

        /// <summary>
        /// Sets the details from X element.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="elem">The elem.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Presence alone sets the flag. Its absence leaves the current value unchanged rather
            // than resetting it to false.
            if (elem.Element("allow-composite-structure") != null)
                allowCompositeStructure = true;
            if (elem.Element("is-active") != null)
                isActive = true;

            base.SetDetailsFromXElement(reader, elem);

            if (elem.Element("template-parameters") != null)
            {
                foreach (var templateParamElem in elem.Element("template-parameters").Elements("template-parameter"))
                {
                    UmlTemplateParameter templateParameter = UmlTemplateParameter.GetFromXElement(Project, templateParamElem);
                    // Loaded template parameters get this class as Owner but are not registered
                    // with the project, which matches AddTemplateParameter.
                    AddTemplateParameter(templateParameter);
                }
            }

            LoadPortsAndReceptions(reader, elem);

            if (elem.Element("source-codes") != null)
            {
                // The loaded dictionary replaces the current one rather than merging with it.
                sourceCodeBody = SimXmlReader.LoadSourceCodes(elem.Element("source-codes"));
            }
        }

        #endregion

        #region Search(SearchRequest request)

        /// <summary>
        /// Returns a list of ISearchResult values matching the given
        /// search request.
        /// </summary>
        /// <param name="request">The search request.</param>
        /// <returns>A list of ISearchResult values matching the given
        /// search request.</returns>
        public override SearchInfo Search(SearchRequest request, IConcreteDiagramElement parentDiagramElement = null)
        {
            // Base search results come first, and field matches are appended after them.
            SearchInfo info = base.Search(request, parentDiagramElement);

            if (request.SearchInAttributes)
            {
                foreach (var attribute in Attributes)
                {
                    // Rendered mode evaluates each field's full ToString text once. Otherwise
                    // name, type and default value are evaluated separately.
                    if (request.SearchInRenderedContent)
                    {
                        info.Add(request.EvaluateAttribute(parentDiagramElement, attribute, attribute.ToString()));
                    }
                    else
                    {
                        info.Add(request.EvaluateAttributeName(parentDiagramElement, attribute, attribute.Name));
                        // Type is dereferenced directly, so each attribute is expected to have a
                        // type here.
                        info.Add(request.EvaluateAttributeType(parentDiagramElement, attribute, attribute.Type.Name));
                        info.Add(request.EvaluateAttributeDefaultValue(parentDiagramElement, attribute, attribute.DefaultValue));
                    }
                }
            }

            if (request.SearchInOperations)
            {
                foreach (var operation in Operations)
                {
                    if (request.SearchInRenderedContent)
                    {
                        info.Add(request.EvaluateOperation(parentDiagramElement, operation, operation.ToString()));
                    }
                    else
                    {
                        info.Add(request.EvaluateOperationName(parentDiagramElement, operation, operation.Name));
                        info.Add(request.EvaluateOperationReturnType(parentDiagramElement, operation, operation.Type.Name));

                        // Each parameter contributes both a name match and a type match.
                        for (int i = 0; i < operation.Parameters.Count; i++)
                        {
                            OperationParameter param = operation.Parameters[i];
                            info.Add(request.EvaluateOperationParamName(parentDiagramElement, param, param.Name));
                            info.Add(request.EvaluateOperationParamType(parentDiagramElement, param, param.Type.Name));
                        }
                    }
                }
            }

            return info;
        }

        #endregion


        #region GetSuperClasses()

        /// <summary>
        /// Returns a list of UmlClasses that are the target/parent/super
        /// classes to which this class is related through a generalization
        /// or realization relationship.
        /// </summary>
        /// <returns></returns>
        public List<UmlClass> GetSuperClasses()
        {
            List<UmlClass> supers = new List<UmlClass>();
            // Relations are ordered by their "SortIndex" tagged value, and a missing or unparsable
            // value counts as 0. OrderBy is stable, so relations with equal keys keep their
            // original order. For example, keys "2", missing and "1" come out as missing (0), "1",
            // "2".
            foreach (var relation in Relations.OrderBy(x => Parsers.ParseInt(x.GetTaggedValueText("SortIndex"), 0)))
            {
                if (relation is UmlGeneralization)
                {
                    UmlClass super = (relation as UmlGeneralization).ToItem as UmlClass;
                    // Targets stereotyped "interface" are skipped here because GetInterfaces
                    // reports them. A self-referencing relation is skipped so that a class is
                    // never its own super.
                    if (super != null && super != this && !super.ContainsStereotype((Stereotype)"interface"))
                        supers.Add(super);
                }
                else if (relation is UmlRealization)
                {
                    UmlClass super = (relation as UmlRealization).ToItem as UmlClass;
                    if (super != null && super != this && !super.ContainsStereotype((Stereotype)"interface"))
                        supers.Add(super);
                }
            }
            return supers;
        }

        #endregion

        #region GetSubClasses()

        /// <summary>
        /// Returns a list of UmlClasses that are source classes to which
        /// this class is related through a generalization or realization
        /// relationship.
        /// </summary>
        /// <returns></returns>
        public List<UmlClass> GetSubClasses()
        {
            List<UmlClass> supers = new List<UmlClass>();
            // Same ordering rule as GetSuperClasses. Here the FromItem end of each generalization
            // or realization is taken, so the result holds the specializing classes even though
            // the local is named super.
            foreach (var relation in Relations.OrderBy(x => Parsers.ParseInt(x.GetTaggedValueText("SortIndex"), 0)))
            {
                if (relation is UmlGeneralization)
                {
                    UmlClass super = (relation as UmlGeneralization).FromItem as UmlClass;
                    // Interface-stereotyped sources and the class itself are left out, which
                    // mirrors GetSuperClasses.
                    if (super != null && super != this && !super.ContainsStereotype((Stereotype)"interface"))
                        supers.Add(super);
                }
                else if (relation is UmlRealization)
                {
                    UmlClass super = (relation as UmlRealization).FromItem as UmlClass;
                    if (super != null && super != this && !super.ContainsStereotype((Stereotype)"interface"))
                        supers.Add(super);
                }
            }
            return supers;
        }

        #endregion

        #region GetNestedClasses()

        /// <summary>
        /// Returns a list of all classes nested within this class.
        /// </summary>
        /// <returns>
        /// A list of all classes nested within this class.
        /// </returns>
        public List<UmlClass> GetNestedClasses()
        {
            List<UmlClass> classes = new List<UmlClass>();
            // Ordering follows the "SortIndex" tagged value, the same as the other relation
            // queries.
            foreach (var relation in Relations.OrderBy(x => Parsers.ParseInt(x.GetTaggedValueText("SortIndex"), 0)))
            {
                if (relation is UmlContainment)
                {
                    // In a containment the FromItem end is the nested element. Only UmlClass ends
                    // are returned, so other contained kinds are ignored here.
                    UmlClass nestedClass = (relation as UmlContainment).FromItem as UmlClass;
                    if (nestedClass != null && nestedClass != this)
                        classes.Add(nestedClass);
                }
            }
            return classes;
        }

        #endregion

        #region GetInterfaces()

        /// <summary>
        /// Returns a list of IModelElement values that represent interfaces
        /// that this class has association, generalization or realization
        /// relations to.
        /// </summary>
        /// <returns></returns>
        public override List<IModelElement> GetInterfaces()
        {
            List<IModelElement> interfaces = new List<IModelElement>();
            foreach (var relation in Relations.OrderBy(x => Parsers.ParseInt(x.GetTaggedValueText("SortIndex"), 0)))
            {
                if (relation is UmlAssociation)
                {
                    UmlAssociation association = (UmlAssociation)relation;
                    // An interface at either end qualifies. If both ends are interfaces, the
                    // ToItem end wins.
                    UmlInterface face = association.ToItem as UmlInterface ?? association.FromItem as UmlInterface;
                    // Only interfaces still listed in their repository's elements are reported, so
                    // an element without a repository is left out.
                    if (face != null && face.Repository != null && face.Repository.Elements.Contains(face))
                        interfaces.Add(face);
                }
                else if (relation is UmlGeneralization)
                {
                    UmlClass super = (relation as UmlGeneralization).ToItem as UmlClass;
                    // Interface-stereotyped classes reached by generalization count as interfaces
                    // here, and GetSuperClasses excludes them. The repository check matches the
                    // association branch.
                    if (super != null && super != this && super.ContainsStereotype((Stereotype)"interface") && super.Repository != null && super.Repository.Elements.Contains(super))
                        interfaces.Add(super);
                }
                else if (relation is UmlRealization)
                {
                    UmlClass super = (relation as UmlRealization).ToItem as UmlClass;
                    if (super != null && super != this && super.ContainsStereotype((Stereotype)"interface") && super.Repository != null && super.Repository.Elements.Contains(super))
                        interfaces.Add(super);
                }
            }
            return interfaces;
        }

        #endregion

        #region Template parameters

        /// <summary>
        /// Adds the given template parameter to this UmlClass.
        /// </summary>
        /// <param name="templateParameter">
        /// The template parameter to add.
        /// </param>
        public void AddTemplateParameter(UmlTemplateParameter templateParameter)
        {
            // Unlike attributes and operations, template parameters are not registered with the
            // project.
            MarkAsChanged();
            templateParameter.Owner = this;
            this.templateParameters.Add(templateParameter);
        }

        /// <summary>
        /// Removes the given template parameter from this UmlClass.
        /// </summary>
        /// <param name="templateParameter">
        /// The template parameter to remove.
        /// </param>
        public void RemoveTemplateParameter(UmlTemplateParameter templateParameter)
        {
            if (this.templateParameters.Contains(templateParameter))
            {
                MarkAsChanged();
                // Owner is left as it was when the parameter is removed.
                this.templateParameters.Remove(templateParameter);
            }
        }

        /// <summary>
        /// Inserts the given template parameter into this UmlClass at the given
        /// template parameter index.
        /// </summary>
        /// <param name="templateParamterIndex">
        /// The specified template parameter index.
        /// </param>
        /// <param name="templateParameter">
        /// The template parameter to insert.
        /// </param>
        /// <returns>
        /// True if the specified template parameter succesfully inserted, false otherwise.
        /// </returns>
        public bool InsertTemplateParameter(int templateParamterIndex, UmlTemplateParameter templateParameter)
        {
            MarkAsChanged();
            // The change is marked before the insert, and Owner is not set here, unlike
            // AddTemplateParameter. This always returns true unless Insert throws.
            this.templateParameters.Insert(templateParamterIndex, templateParameter);
            return true;
        }

        /// <summary>
        /// Returns the index of the given template parameter in this UmlClass.
        /// </summary>
        /// <param name="templateParameter">
        /// The template parameter to return the index of.
        /// </param>
        /// <returns>
        /// The index of the given template parameter. Returns -1 if
        /// the given template parameter is not contained by this UmlClass.
        /// </returns>
        public int GetIndexOf(UmlTemplateParameter templateParameter)
        {
            return this.templateParameters.IndexOf(templateParameter);
        }

        /// <summary>
        /// Clears all all template parameters of this UmlClass.
        /// </summary>
        public override void ClearTemplateParameters()
        {
            if (this.templateParameters.Count > 0)
            {
                MarkAsChanged();
                // A new list replaces the old one, so earlier read-only views keep the old items.
                this.templateParameters = new List<UmlTemplateParameter>();
            }
        }

        // The classifier interface sees the class's template parameters as fields.
        IList<UmlTemplateParameterField> Uml.Interfaces.IUmlClassifier.TemplateParameters => templateParameters.Select(x => new UmlTemplateParameterField(x)).ToList();

        void Uml.Interfaces.IUmlClassifier.AddTemplateParameter(UmlTemplateParameterField templateParameter) => AddTemplateParameter(templateParameter.TemplateParameter);

        void Uml.Interfaces.IUmlClassifier.RemoveTemplateParameter(UmlTemplateParameterField templateParameter) => RemoveTemplateParameter(templateParameter.TemplateParameter);

        int Uml.Interfaces.IUmlClassifier.GetIndexOf(UmlTemplateParameterField templateParameter) => GetIndexOf(templateParameter.TemplateParameter);

        bool Uml.Interfaces.IUmlClassifier.InsertTemplateParameter(int index, UmlTemplateParameterField templateParameter) => InsertTemplateParameter(index, templateParameter.TemplateParameter);
        #endregion

        /// <summary>
        /// Gets the all named fields.
        /// </summary>
        /// <returns></returns>
        public override List<INamedField> GetAllNamedFields()
        {
            // Capacity is sized to the exact total. Attributes come before operations, and
            // template parameters are not included.
            List<INamedField> fields = new List<INamedField>(attributes.Count + operations.Count);
            foreach (var attr in attributes)
            {
                fields.Add(attr);
            }
            foreach (var oper in operations)
            {
                fields.Add(oper);
            }
            return fields;
        }

        /// <summary>
        /// Sets the named fields.
        /// </summary>
        /// <param name="fields">The fields.</param>
        public override void SetNamedFields(List<INamedField> fields)
        {
            // Clearing here marks no change by itself. Only the adds that follow mark one, so an
            // empty list leaves the class unmarked. Template parameters are untouched.
            attributes.Clear();
            operations.Clear();
            AddNamedFields(fields);
        }

        /// <summary>
        /// Adds the named fields.
        /// </summary>
        /// <param name="fields">The fields.</param>
        public override void AddNamedFields(List<INamedField> fields)
        {
            foreach (var namedField in fields)
            {
                // Field kinds other than attributes and operations are ignored without error.
                if (namedField is AttributeField)
                    AddAttribute((AttributeField)namedField);
                else if (namedField is OperationField)
                    AddOperation((OperationField)namedField);
            }
        }

        /// <summary>
        /// Removes the named field by the given id.
        /// </summary>
        /// <param name="id">The id.</param>
        public override void RemoveNamedFieldById(string id)
        {
            // Attributes are searched before operations, and only the first Uid match is removed.
            var attribute = attributes.FirstOrDefault(x => x.Uid == id);
            if (attribute != null)
            {
                RemoveAttribute(attribute);
                return;
            }
            var operation = operations.FirstOrDefault(x => x.Uid == id);
            if (operation != null)
            {
                RemoveOperation(operation);
                return;
            }
        }

        /// <summary>
        /// Updates class after deserialization.
        /// </summary>
        /// <param name="items">Items in the diagram.</param>
        public override void UpdateAfterDeserialization(List<IConcreteDiagramElement> items)
        {
            base.UpdateAfterDeserialization(items);
            if (attributes.Count > 0 || operations.Count > 0)
            {
                // The cast assumes every ConcreteUmlClass wraps a UmlClass. ToDictionary throws if
                // two such items share a Uid.
                var dict = items.Where(x => x is ConcreteUmlClass).Select(x => (UmlClass)x.ModelElement).ToDictionary(x => x.Uid, y => y);
                foreach (var attr in attributes)
                {
                    // Only types whose ClassForTypeId names a class among the given items are
                    // relinked. Any other type keeps its current ClassForType.
                    if (attr.Type != null && attr.Type.ClassForTypeId != null && dict.ContainsKey(attr.Type.ClassForTypeId))
                    {
                        attr.Type.ClassForType = dict[attr.Type.ClassForTypeId];
                    }
                }
                foreach (var oper in operations)
                {
                    if (oper.Type != null && oper.Type.ClassForTypeId != null && dict.ContainsKey(oper.Type.ClassForTypeId))
                    {
                        oper.Type.ClassForType = dict[oper.Type.ClassForTypeId];
                    }
                    // Parameter types are resolved the same way as return types, against the same
                    // lookup.
                    foreach (var param in oper.Parameters)
                    {
                        if (param.Type != null && param.Type.ClassForTypeId != null && dict.ContainsKey(param.Type.ClassForTypeId))
                        {
                            param.Type.ClassForType = dict[param.Type.ClassForTypeId];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets field by the given id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public override IElementField GetFieldById(string id)
        {
            // The lookup order is attributes, then operations, then template parameters, then the
            // base class, and the first Uid match wins.
            var attr = this.Attributes.FirstOrDefault(x => x.Uid == id);
            if (attr != null)
            {
                return attr;
            }
            var oper = this.Operations.FirstOrDefault(x => x.Uid == id);
            if (oper != null)
            {
                return oper;
            }
            var par = this.TemplateParameters.FirstOrDefault(x => x.Uid == id);
            if (par != null)
            {
                return par;
            }
            return base.GetFieldById(id);
        }

        /// <summary>
        /// This returns the own attributes followed by attributes implied by associations. For each
        /// association, the role at the far end of this class supplies the attribute.
        /// </summary>
        public override List<AttributeField> GetAllAttributes()
        {
            var attributes = new List<AttributeField>();
            attributes.AddRange(Attributes);
            foreach (var rel in Relations)
            {
                if (rel is UmlAssociation)
                {
                    var assoc = (UmlAssociation) rel;
                    // A self-association matches this first branch only, so it contributes just
                    // its EndRole.
                    if (assoc.FromItem == this && assoc.ToItem != null)
                    {
                        var attr = GetNavigableAttributeFromRole(assoc.EndRole);
                        if (attr != null)
                        {
                            attributes.Add(attr);
                        }
                    }
                    else if (assoc.ToItem == this && assoc.FromItem != null)
                    {
                        var attr = GetNavigableAttributeFromRole(assoc.StartRole);
                        if (attr != null)
                        {
                            attributes.Add(attr);
                        }
                    }
                }
            }
            return attributes;
        }


        /// <summary>
        /// The own and association attributes of every super class, nearest first; each class is visited once.
        /// </summary>
        public override List<AttributeField> GetInheritedAttributes()
        {
            return GetAllSuperClasses().SelectMany(x => x.GetAllAttributes()).ToList();
        }


        /// <summary>
        /// The operations of every super class, nearest first.
        /// </summary>
        public override List<OperationField> GetInheritedOperations()
        {
            return GetAllSuperClasses().SelectMany(x => x.operations).ToList();
        }

        /// <summary>
        /// The super classes and theirs in turn, breadth first, without this class and without repeats.
        /// </summary>
        private List<UmlClass> GetAllSuperClasses()
        {
            var all = new List<UmlClass>();
            for (int i = -1; i < all.Count; i++)
            {
                foreach (UmlClass super in (i < 0 ? this : all[i]).GetSuperClasses())
                {
                    if (super != this && !all.Contains(super))
                        all.Add(super);
                }
            }
            return all;
        }


        /// <summary>
        /// An explicit Attribute on the role wins. Otherwise a role with a non-blank name that is
        /// not Unnavigable yields a new AttributeField on every call. That field is neither added
        /// to the class nor registered with the project.
        /// </summary>
        private AttributeField GetNavigableAttributeFromRole(UmlAssociationRole role)
        {
            if (role == null)
                return null;

            if (role.Attribute != null)
            {
                return role.Attribute;
            }
            if (string.IsNullOrWhiteSpace(role.RoleName))
                return null;
            if (role.Navigability == UmlAssociationNavigability.Unnavigable)
                return null;
            var attr = new AttributeField(role.RoleName);
            if (role.RoleClass != null)
            {
                // The type is set only when the role names a class, so otherwise the synthesized
                // attribute keeps its default type.
                attr.ChangeType(new UmlType(role.RoleClass));
            }
            attr.Visibility = role.Visibility;
            attr.Multiplicity = role.Multiplicity;
            return attr;
        }

        public bool BindToEntities(Project project)
        {
            // The result stays true when nothing needs binding.
            bool bindingSucceeded = BindPorts(project);
            
            // The super-class members are collected only when at least one field needs binding.
            // Only direct super classes from GetSuperClasses are searched.
            if (attributes.Any(attribute => attribute.IsBindingNeeded()))
            {
                List<AttributeField> attrs = GetSuperClasses().SelectMany(x => x.attributes).ToList();
                foreach (var attribute in attributes)
                {
                    // &= keeps the result false after any failure but still lets every remaining
                    // attribute attempt binding. This loop calls BindReferences on all attributes,
                    // not only those needing it.
                    bindingSucceeded &= attribute.BindReferences(attrs);
                }
            }

            if (operations.Any(operation => operation.IsBindingNeeded()))
            {
                List<OperationField> oprs = GetSuperClasses().SelectMany(x => x.operations).ToList();
                foreach (var operation in operations)
                {
                    // Only operations that report needing binding are bound.
                    if (operation.IsBindingNeeded())
                    {
                        bindingSucceeded &= operation.BindReferences(oprs);
                    }
                }
            }

            return bindingSucceeded;
        }


        #region Collection "setter" methods


        /// <summary>
        /// Sets the template parameters.
        /// </summary>
        /// <param name="templateParameters">The template parameters.</param>
        public void SetTemplateParameters(IEnumerable<UmlTemplateParameter> templateParameters)
        {
            // Same rule as SetAttributes, applied to template parameters.
            ClearTemplateParameters();
            if (templateParameters != null)
            {
                foreach (var templateParameter in templateParameters)
                {
                    AddTemplateParameter(templateParameter);
                }
            }
        }
        #endregion

        #region IElementWithAttributes and IElementWithOperations Members

        public override void RemoveField(IEditableField field)
        {
            // Attributes, operations and template parameters are handled here, and any other field
            // goes to the base class.
            if (field is AttributeField)
            {
                RemoveAttribute((AttributeField)field);
            }
            else if (field is OperationField)
            {
                RemoveOperation((OperationField)field);
            }
            else if (field is UmlTemplateParameter)
            {
                RemoveTemplateParameter((UmlTemplateParameter)field);
            }
            else
            {
                base.RemoveField(field);
            }
        }

        public override IEnumerable<IEditableField> GetFields(System.Type type)
        {
            // The type must match exactly, so a subclass of AttributeField falls through to the
            // base class. Read-only views are returned.
            if (type == typeof(AttributeField))
            {
                return Attributes;
            }
            else if (type == typeof(OperationField))
            {
                return Operations;
            }
            else if (type == typeof (UmlTemplateParameter))
            {
                return TemplateParameters;
            }
            else
            {
                return base.GetFields(type);
            }
        }

        public override void AddField(IEditableField field, IElementCompartment compartment)
        {
            // The compartment is ignored for the three field kinds owned here.
            if (field is AttributeField)
            {
                AddAttribute((AttributeField)field);
            }
            else if (field is OperationField)
            {
                AddOperation((OperationField)field);
            }
            else if (field is UmlTemplateParameter)
            {
                AddTemplateParameter((UmlTemplateParameter)field);
            }
            else
            {
                base.AddField(field, compartment);
            }
        }

        public override bool InsertField(int index, IEditableField field, IElementCompartment compartment)
        {
            if (field is AttributeField)
            {
                // The index refers to the position within that kind's own list, not across all
                // fields.
                return InsertAttribute(index, (AttributeField)field);
            }
            else if (field is OperationField)
            {
                return InsertOperation(index, (OperationField)field);
            }
            else if (field is UmlTemplateParameter)
            {
                return InsertTemplateParameter(index, (UmlTemplateParameter)field);
            }
            else
            {
                return base.InsertField(index, field, compartment);
            }
        }

        #endregion
    }
}
