using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>An instance specification specifies the existence of an entity in a modeled system and completely or partially describes that entity.</summary>
    public class InstanceSpecification : XmiElement, IInstanceSpecification
    {
        #region Construction / Destruction
        /// <summary>
        /// Internal, so objects come from the Load methods below or other code in this assembly,
        /// with the owning file and parent fixed at creation.
        /// </summary>
        internal InstanceSpecification (XmiFile file, XmiElement parent) : base(file, parent)
        {
            // This runs after the base constructor, so anything the base constructor does still
            // sees the default XmiType, not UmlInstanceSpecification.
            XmiType = XmiType.UmlInstanceSpecification;
        }
        #endregion
        #region Public Properties
        /// <summary>export Association + composition classifier : Classifier [0..*] {unordered}</summary>
        public List<IClassifier> Classifier { get; set; } = new List<IClassifier>();

        /// <summary>export Association + composition slot : Slot [0..*] {subsets Element::ownedElement, unordered}</summary>
        public List<ISlot> Slot { get; set; } = new List<ISlot>();

        /// <summary>export Association + composition specification : ValueSpecification [0..1] {subsets Element::ownedElement}</summary>
        public IValueSpecification Specification { get; set; }

        /// <summary>export Reference + redefine deployedElement : PackageableElement [0..*] {unordered}</summary>
        public List<IPackageableElement> DeployedElement { get; set; } = new List<IPackageableElement>();

        /// <summary>export Reference  deployment : Deployment [0..*] {subsets Element::ownedElement}</summary>
        public List<IDeployment> Deployment { get; set; } = new List<IDeployment>();

        /// <summary>export Value visibility : VisibilityKind [0..1]</summary>
        public VisibilityKind Visibility { get; set; }

        /// <summary>export Reference  clientDependency : Dependency [0..*] {unordered}</summary>
        public List<IDependency> ClientDependency { get; set; } = new List<IDependency>();

        /// <summary>export Value nameExpression : StringExpression [0..1]</summary>
        public IStringExpression NameExpression { get; set; }

        /// <summary>export Reference  namespace : Namespace [0..1]</summary>
        public INamespace Namespace { get; set; }

        /// <summary>export Value qualifiedName : String [0..1]</summary>
        public string QualifiedName { get; set; }

        /// <summary>export Association + composition ownedComment : Comment [0..*] {union, subsets Element::ownedElement, unordered}</summary>
        public List<IComment> OwnedComment { get; set; } = new List<IComment>();

        /// <summary>export Association + composition ownedElement : RedefinableElement [0..*] {union, subsets Element::ownedElement, unordered}</summary>
        public List<IRedefinableElement> OwnedElement { get; set; } = new List<IRedefinableElement>();

        /// <summary>export Reference + redefine owner : RedefinableElement [0..1] {subsets Element::owner, redefines NamedElement::namespace}</summary>
        public IRedefinableElement Owner { get; set; }

        /// <summary>export Reference  owningTemplateParameter : TemplateParameter [0..1] {subsets Element::owner}</summary>
        public ITemplateParameter OwningTemplateParameter { get; set; }

        /// <summary>export Reference  templateParameter : TemplateParameter [0..1]</summary>
        public ITemplateParameter TemplateParameter { get; set; }
        #endregion
        #region Public Methods
        /// <summary>Load from XML data, read-cache aware. If name is not null, the data must be in a node with this name. If the name is null, then the XML element itself contains the data.</summary>
        /// <param name="file">original or derived XmiFile (read-only or read-write)</param>
        /// <param name="owner">owner of this element</param>
        /// <param name="parentXElem">XML node or element parent that contains/is the element</param>
        /// <param name="name">name of node containing the XML data or null if the element itself contains the data</param>
        /// <returns>Concrete object, not proxy.</returns>
        public static new IInstanceSpecification Load (XmiFile file, XmiElement? owner, XElement? parentXElem, string? name)
        {
            // A null parent returns null before the base lookup is consulted.
            if (parentXElem is null)
                return null;
            // The cast yields null both when nothing is cached and when the cached element is of
            // another kind; either way a fresh object is built below.
            IInstanceSpecification elem = XmiElement.Load(file, owner, parentXElem, name) as IInstanceSpecification;
            if (elem == null)
            {
                // we need to find or make a replacement
                if (parentXElem.Element(name!) is null && parentXElem.Attribute(name!) is null)
                    return null;
                // Reached only when a child element or attribute with this name exists; with
                // neither, the method returns null and creates nothing.
                elem = new InstanceSpecification(file, owner);
                // A child element wins over an attribute of the same name; an attribute on its own
                // is taken as a reference value, not as nested content.
                if (parentXElem.Element(name!) is null && parentXElem.Attribute(name!) is not null) // so go get the contents from the file
                    elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name!)!));
                else
                    ((InstanceSpecification)elem).LoadContent(parentXElem.Element(name!));
            }
            return elem;
        }
        /// <summary>Load from XML data, read-cache aware.</summary>
        /// <param name="file">original or derived XmiFile (read-only or read-write)</param>
        /// <param name="owner">owner of this element</param>
        /// <param name="xelem">XML node (containing the XML data) or element (itself the XML data)</param>
        /// <returns>Concrete object, not proxy.</returns>
        public static new IInstanceSpecification Load (XmiFile file, XmiElement? owner, XElement? xelem)
        {
            if (xelem is null)
                return null;
            // Here xelem itself holds the data, so there is no name lookup and no
            // reference-attribute path.
            IInstanceSpecification elem = XmiElement.Load(file, owner, xelem) as IInstanceSpecification;
            if (elem is null)
            {
                elem = new InstanceSpecification(file, owner);
                ((InstanceSpecification)elem).LoadContent(xelem);
            }
            return elem;
        }
        #endregion
        #region Loading/Saving overrides
        /// <summary>Load the sub-elements from the XML, resolving all references.</summary>
        /// <param name="xelem">XML element containing this element</param>
        protected override void LoadContent (XElement? xelem)
        {
            // A null element leaves every property as it was, including the initial empty lists.
            if (xelem is null)
                return;
            // Base content is read before the members declared here.
            base.LoadContent(xelem);
            // The Uml prefix is required because inside this class the bare names Classifier, Slot
            // and Deployment bind to the properties, not the types. Each list property is
            // reassigned from LoadList, so references held to the earlier lists no longer follow
            // this element.
            Classifier = LoadList<IClassifier>(File, this, xelem, "classifier", (XmiFile file, XmiElement parent, XElement elem) => Uml.Classifier.Load(file, parent, elem));
            Slot = LoadList<ISlot>(File, this, xelem, "slot", (XmiFile file, XmiElement parent, XElement elem) => Uml.Slot.Load(file, parent, elem));
            Specification = ValueSpecification.Load(File, this, xelem, "specification");
            DeployedElement = LoadList<IPackageableElement>(File, this, xelem, "deployedElement", (XmiFile file, XmiElement parent, XElement elem) => Uml.PackageableElement.Load(file, parent, elem));
            Deployment = LoadList<IDeployment>(File, this, xelem, "deployment", (XmiFile file, XmiElement parent, XElement elem) => Uml.Deployment.Load(file, parent, elem));
            Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => Uml.Dependency.Load(file, parent, elem));
            // Name and QualifiedName are taken from either an attribute or a child element of that
            // name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // Qualified for the same reason: the bare name Namespace is the property.
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => Uml.Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => Uml.RedefinableElement.Load(file, parent, elem));
            Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
        }
        /// <summary>Save the sub-elements to the XML writer, ignoring empty/default nodes.</summary>
        /// <param name="xw">XML writer</param>
        public override void SaveContent (XmlTextWriter xw)
        {
            // Base content is written before these members, the same order LoadContent reads them.
            base.SaveContent(xw);
            SaveArray(xw, "classifier", Classifier);
            SaveArray(xw, "slot", Slot);
            // Single-valued members that are null are skipped, so no empty element is written for
            // them.
            Specification?.Save(xw, "specification");
            SaveArray(xw, "deployedElement", DeployedElement);
            SaveArray(xw, "deployment", Deployment);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // Only null is left out; an empty string still produces an empty qualifiedName
            // element.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            TemplateParameter?.Save(xw, "templateParameter");
        }
        #endregion

        #region IDeploymentTarget Members
        /// <summary>
        /// The explicit interface members forward to the public properties, so both views share one
        /// storage. Setting a list through an interface replaces the list; it does not copy into
        /// the existing one.
        /// </summary>
        List<IPackageableElement> IDeploymentTarget.DeployedElement { get => DeployedElement; set => DeployedElement = value; }
        List<IDeployment> IDeploymentTarget.Deployment { get => Deployment; set => Deployment = value; }
        #endregion
        #region INamedElement Members
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        #endregion
        #region IElement Members
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        #endregion
        #region IParameterableElement Members
        ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
        ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }
        #endregion
    }
}
