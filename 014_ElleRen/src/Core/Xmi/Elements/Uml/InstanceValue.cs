using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>An instance value is a value specification that identifies an InstanceSpecification as its value.</summary>
    public class InstanceValue : XmiElement, IInstanceValue
    {
        #region Construction / Destruction
        /// <summary>
        /// Internal, so objects come from the Load methods below or other code in this assembly.
        /// </summary>
        internal InstanceValue (XmiFile file, XmiElement parent) : base(file, parent)
        {
            // This runs after the base constructor, so the base constructor still sees the default
            // XmiType, not UmlInstanceValue.
            XmiType = XmiType.UmlInstanceValue;
        }
        #endregion
        #region Public Properties
        /// <summary>export Reference  instance : InstanceSpecification [0..1]</summary>
        public IInstanceSpecification Instance { get; set; }

        /// <summary>export Reference + redefine type : Type [0..1] {subsets Element::owner, redefines ValueSpecification::type}</summary>
        public IType Type { get; set; }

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
        public static new IInstanceValue Load (XmiFile file, XmiElement? owner, XElement? parentXElem, string? name)
        {
            // A null parent returns null before the base lookup is consulted.
            if (parentXElem is null)
                return null;
            // A cached element of another kind also casts to null and is replaced by a fresh
            // object below.
            IInstanceValue elem = XmiElement.Load(file, owner, parentXElem, name) as IInstanceValue;
            if (elem == null)
            {
                // we need to find or make a replacement
                if (parentXElem.Element(name!) is null && parentXElem.Attribute(name!) is null)
                    return null;
                // Reached only when a child element or attribute with this name exists; with
                // neither, null is returned.
                elem = new InstanceValue(file, owner);
                // A child element wins over a same-named attribute; an attribute alone is read as
                // a reference, not as nested content.
                if (parentXElem.Element(name!) is null && parentXElem.Attribute(name!) is not null) // so go get the contents from the file
                    elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name!)!));
                else
                    ((InstanceValue)elem).LoadContent(parentXElem.Element(name!));
            }
            return elem;
        }
        /// <summary>Load from XML data, read-cache aware.</summary>
        /// <param name="file">original or derived XmiFile (read-only or read-write)</param>
        /// <param name="owner">owner of this element</param>
        /// <param name="xelem">XML node (containing the XML data) or element (itself the XML data)</param>
        /// <returns>Concrete object, not proxy.</returns>
        public static new IInstanceValue Load (XmiFile file, XmiElement? owner, XElement? xelem)
        {
            if (xelem is null)
                return null;
            // No name lookup here: xelem is itself the data, so there is no reference-attribute
            // path.
            IInstanceValue elem = XmiElement.Load(file, owner, xelem) as IInstanceValue;
            if (elem is null)
            {
                elem = new InstanceValue(file, owner);
                ((InstanceValue)elem).LoadContent(xelem);
            }
            return elem;
        }
        #endregion
        #region Loading/Saving overrides
        /// <summary>Load the sub-elements from the XML, resolving all references.</summary>
        /// <param name="xelem">XML element containing this element</param>
        protected override void LoadContent (XElement? xelem)
        {
            // A null element leaves every property unchanged.
            if (xelem is null)
                return;
            base.LoadContent(xelem);
            // Instance goes through the named InstanceSpecification.Load, so it can appear as a
            // nested instance element or as an attribute holding a reference.
            Instance = InstanceSpecification.Load(File, this, xelem, "instance");
            // Uml.Type is qualified because the bare name Type binds to the property of this
            // class.
            Type = Uml.Type.Load(File, this, xelem, "type");
            Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => Uml.Dependency.Load(file, parent, elem));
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
            base.SaveContent(xw);
            Instance?.Save(xw, "instance");
            Type?.Save(xw, "type");
            // Null single-valued members are skipped, so no empty element is written for them.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // Only null is left out; an empty string still writes an empty qualifiedName element.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            TemplateParameter?.Save(xw, "templateParameter");
        }
        #endregion

        #region ITypedElement Members
        /// <summary>
        /// The explicit interface members forward to the public properties, so loading, saving and
        /// the interface views share one storage.
        /// </summary>
        IType ITypedElement.Type { get => Type; set => Type = value; }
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
