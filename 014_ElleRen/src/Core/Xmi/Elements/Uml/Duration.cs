/*
 * Models a UML duration element: an optional expression, an observation list, a type, a
 * visibility, naming data, ownership links and template-parameter links, read from XMI and written
 * back. The two static Load overloads either take an existing IDuration from XmiElement.Load or
 * construct a Duration, which the constructor tags with XmiType.UmlDuration. They then either
 * store an attribute reference or call LoadContent. LoadContent reads each member from the element
 * with this instance as parent. SaveContent writes the base content, then each list and each
 * non-null single member.
 */
using System.Collections.Generic;
using System.Xml;
using GarreTix.Common.Utils;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class Duration : XmiElement, IDuration
    {
	    /// <summary>
	    /// Single-valued members stay null until LoadContent or a setter assigns them, and
	    /// SaveContent skips each one that is null.
	    /// </summary>
	    private IValueSpecification _expr;
	    private IType _type;
	    private VisibilityKind _visibility;
	    private IStringExpression _nameExpression;
	    private INamespace _namespace;
	    private string _qualifiedName;
	    private IRedefinableElement _owner;
	    private ITemplateParameter _owningTemplateParameter;
	    private ITemplateParameter _templateParameter;
        public IValueSpecification Expr { get { return _expr; } set { _expr = value; } }
        public List<IObservation> Observation { get { return _observation; } set { _observation = value; } }
        public IType Type { get { return _type; } set { _type = value; } }
        public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
        public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
        public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
        public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
        public ITemplateParameter OwningTemplateParameter { get { return _owningTemplateParameter; } set { _owningTemplateParameter = value; } }
        public ITemplateParameter TemplateParameter { get { return _templateParameter; } set { _templateParameter = value; } }

        /// <summary>
        /// Each explicit interface member forwards to the public property of the same name, so the
        /// ITypedElement, INamedElement, IElement and IParameterableElement views all share one set
        /// of fields.
        /// </summary>
        IType ITypedElement.Type { get => Type; set => Type = value; }
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
        ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }

        /// <summary>
        /// Field initializers run before the constructor, so these lists are empty, not null, until
        /// LoadContent or a setter swaps in another list object.
        /// </summary>
        private List<IObservation> _observation = new List<IObservation>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        /// <summary>
        /// Internal, so code outside the assembly obtains a Duration through the Load methods.
        /// Setting XmiType here makes every new instance report itself as a UML duration.
        /// </summary>
        internal Duration(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlDuration;
        }

        /// <summary>
        /// Resolves the member called name under parentXElem. A null parentXElem, or one with
        /// neither a child element nor an attribute of that name, yields null when the base lookup
        /// also finds no IDuration.
        /// </summary>
        public static IDuration Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
			if(parentXElem == null)
				return null;

            IDuration returnElement = XmiElement.Load(file, owner, parentXElem, name) as IDuration;
            if (returnElement == null)
            {
                if(parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                returnElement = new Duration(file, owner);
                // When name appears only as an attribute, its value is kept as a reference to
                // another element and LoadContent is skipped. If a child element exists, it is
                // parsed here even when an attribute of the same name is present.
                if(parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    returnElement.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                    ((Duration)returnElement).LoadContent(parentXElem.Element(name));
            }
            return returnElement;
        }

        /// <summary>
        /// Parses xelem itself. A null xelem returns null, and a new Duration is created only when
        /// XmiElement.Load returns nothing usable as an IDuration.
        /// </summary>
        public static IDuration Load(XmiFile file, XmiElement owner, XElement xelem)
        {
			if(xelem == null)
				return null;
            IDuration returnElement = XmiElement.Load(file, owner, xelem) as IDuration;
            if (returnElement == null)
            {
                returnElement = new Duration(file, owner);
                ((Duration)returnElement).LoadContent(xelem);
            }
            return returnElement;
        }

	    protected override void LoadContent(XElement xelem)
	    {
		    if(xelem == null)
			    return;

		    // Base content is read first, and every member below is loaded with this instance as
		    // its parent.
		    base.LoadContent(xelem);

		    Expr = ValueSpecification.Load(File, this, xelem, "expr");
		    // The type names are written in full here because, inside this class, the simple names
		    // Observation, Type, Namespace and TemplateParameter resolve to the properties of the
		    // same name, not to the element classes.
		    Observation = LoadList(File, this, xelem, "observation", (@file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Observation.Load(@file, parent, elem));
		    Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");
		    Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
		    ClientDependency = LoadList(File, this, xelem, "clientDependency", (@file, parent, elem) => Dependency.Load(@file, parent, elem));
		    // Name and QualifiedName are plain strings, read through XmlUtils from either an
		    // attribute or a child element of that name.
		    Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
		    NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
		    Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
		    QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
		    OwnedComment = LoadList(File, this, xelem, "ownedComment", (@file, parent, elem) => Comment.Load(@file, parent, elem));
		    OwnedElement = LoadList(File, this, xelem, "ownedElement", (@file, parent, elem) => RedefinableElement.Load(@file, parent, elem));
		    Owner = RedefinableElement.Load(File, this, xelem, "owner");
		    OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
		    TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
	    }

	    public override void SaveContent(XmlTextWriter xw)
        {
            // Base content is written first, then the members in the order LoadContent reads them.
            // Each single member is written only when non-null.
            base.SaveContent(xw);
		    if(Expr != null)
			    Expr.Save(xw, "expr");
		    SaveArray(xw, "observation", Observation);
		    if(Type != null)
			    Type.Save(xw, "type");
		    if(Visibility != null)
			    Visibility.Save(xw, "visibility");
		    SaveArray(xw, "clientDependency", ClientDependency);
		    if(NameExpression != null)
			    NameExpression.Save(xw, "nameExpression");
		    if(Namespace != null)
			    Namespace.Save(xw, "namespace");
		    // QualifiedName is always written back as a child element, even when it was read from
		    // an attribute, and it is left out only when null.
		    if(QualifiedName != null)
			    xw.WriteElementString("qualifiedName", QualifiedName);
		    SaveArray(xw, "ownedComment", OwnedComment);
		    SaveArray(xw, "ownedElement", OwnedElement);
		    if(Owner != null)
			    Owner.Save(xw, "owner");
		    if(OwningTemplateParameter != null)
			    OwningTemplateParameter.Save(xw, "owningTemplateParameter");
		    if(TemplateParameter != null)
			    TemplateParameter.Save(xw, "templateParameter");
	    }
    }
}
