/*
 * Models a UML duration constraint: a firstEvent flag, a DurationInterval specification,
 * constrained elements, a context namespace, and naming, ownership and template-parameter members.
 * Loading reuses an IDurationConstraint from XmiElement.Load when there is one. Otherwise it
 * constructs a DurationConstraint tagged with XmiType.UmlDurationConstraint and either records an
 * attribute reference or calls LoadContent. SaveContent writes firstEvent as an attribute before
 * anything else, then the base content and the remaining members.
 */
using System.Collections.Generic;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class DurationConstraint : XmiElement, IDurationConstraint
    {
	    /// <summary>
	    /// FirstEvent is a bool, so it defaults to false and, unlike the other single members, is
	    /// written on every save.
	    /// </summary>
	    private bool _firstEvent;
	    private IDurationInterval _specification;
	    private INamespace _context;
	    private VisibilityKind _visibility;
	    private ITemplateParameter _owningTemplateParameter;
	    private ITemplateParameter _templateParameter;
	    private IStringExpression _nameExpression;
	    private INamespace _namespace;
	    private string _qualifiedName;
	    private IRedefinableElement _owner;
        public bool FirstEvent { get { return _firstEvent; } set { _firstEvent = value; } }
        public IDurationInterval Specification { get { return _specification; } set { _specification = value; } }
        public List<IRedefinableElement> ConstrainedElement { get { return _constrainedElement; } set { _constrainedElement = value; } }
        public INamespace Context { get { return _context; } set { _context = value; } }
        public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
        public ITemplateParameter OwningTemplateParameter { get { return _owningTemplateParameter; } set { _owningTemplateParameter = value; } }
        public ITemplateParameter TemplateParameter { get { return _templateParameter; } set { _templateParameter = value; } }
        public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
        public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
        public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }

        /// <summary>
        /// Both interface Specification setters cast to IDurationInterval. Assigning null passes
        /// through, but assigning an IInterval or IValueSpecification that is not an
        /// IDurationInterval throws InvalidCastException. The getters return the stored
        /// IDurationInterval as it is.
        /// </summary>
        IInterval IIntervalConstraint.Specification { get => Specification; set => Specification = (IDurationInterval)value; }
        /// <summary>
        /// The other explicit interface members forward straight to the public properties, so every
        /// interface view shares the same fields.
        /// </summary>
        List<IRedefinableElement> IConstraint.ConstrainedElement { get => ConstrainedElement; set => ConstrainedElement = value; }
        INamespace IConstraint.Context { get => Context; set => Context = value; }
        IValueSpecification IConstraint.Specification { get => Specification; set => Specification = (IDurationInterval)value; }
        ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
        ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

        /// <summary>
        /// These lists start empty, not null, because field initializers run before the
        /// constructor. Loading and the setters replace them rather than add to them.
        /// </summary>
        private List<IRedefinableElement> _constrainedElement = new List<IRedefinableElement>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        /// <summary>
        /// Internal, so outside the assembly instances come from the Load methods. The XmiType set
        /// here marks each new instance as a UML duration constraint.
        /// </summary>
        internal DurationConstraint(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlDurationConstraint;
        }

        /// <summary>
        /// Finds the member called name under parentXElem. The result is null when parentXElem is
        /// null, or when the base lookup finds no IDurationConstraint and there is neither a child
        /// element nor an attribute of that name.
        /// </summary>
        public static IDurationConstraint Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
			if(parentXElem == null)
				return null;

            IDurationConstraint returnElement = XmiElement.Load(file, owner, parentXElem, name) as IDurationConstraint;
            if (returnElement == null)
            {
                if(parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                returnElement = new DurationConstraint(file, owner);
                // An attribute alone is stored as a reference and LoadContent is not called. A
                // child element is parsed in full and takes priority when both forms exist.
                if(parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    returnElement.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                    ((DurationConstraint)returnElement).LoadContent(parentXElem.Element(name));
            }
            return returnElement;
        }

        /// <summary>
        /// Parses xelem as the element itself. A null xelem gives null, and a new
        /// DurationConstraint is built only when XmiElement.Load returns none.
        /// </summary>
        public static IDurationConstraint Load(XmiFile file, XmiElement owner, XElement xelem)
        {
			if(xelem == null)
				return null;
            IDurationConstraint returnElement = XmiElement.Load(file, owner, xelem) as IDurationConstraint;
            if (returnElement == null)
            {
                returnElement = new DurationConstraint(file, owner);
                ((DurationConstraint)returnElement).LoadContent(xelem);
            }
            return returnElement;
        }

	    protected override void LoadContent(XElement xelem)
	    {
		    if(xelem == null)
			    return;

		    base.LoadContent(xelem);

		    // The firstEvent text comes from either an attribute or a child element and is turned
		    // into a bool by XmlUtils.GetBoolean.
		    FirstEvent = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "firstEvent"));
		    // Loading through DurationInterval fills the typed property directly, without going
		    // through the casting interface setters.
		    Specification = DurationInterval.Load(File, this, xelem, "specification");
		    ConstrainedElement = LoadList(File, this, xelem, "constrainedElement", (@file, parent, elem) => RedefinableElement.Load(@file, parent, elem));
		    // Context and Namespace both load through the Namespace class. It is named in full
		    // because, inside this class, the Namespace property hides the type name.
		    Context = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "context");
		    Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
		    OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
		    TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
		    ClientDependency = LoadList(File, this, xelem, "clientDependency", (@file, parent, elem) => Dependency.Load(@file, parent, elem));
		    Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
		    NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
		    Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
		    QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
		    OwnedComment = LoadList(File, this, xelem, "ownedComment", (@file, parent, elem) => Comment.Load(@file, parent, elem));
		    OwnedElement = LoadList(File, this, xelem, "ownedElement", (@file, parent, elem) => RedefinableElement.Load(@file, parent, elem));
		    Owner = RedefinableElement.Load(File, this, xelem, "owner");
	    }

	    public override void SaveContent(XmlTextWriter xw)
        {
		    // An XmlTextWriter accepts attributes only while the element's start tag is still
		    // open. Writing firstEvent ahead of base.SaveContent and the child members keeps it
		    // from following any content they write.
		    xw.WriteAttributeString("firstEvent", XmlUtils.BooleanToString(_firstEvent));
            base.SaveContent(xw);
		    if(Specification != null)
			    Specification.Save(xw, "specification");
		    // Lists go through SaveArray, while each single member below is written only when it
		    // is non-null.
		    SaveArray(xw, "constrainedElement", ConstrainedElement);
		    if(Context != null)
			    Context.Save(xw, "context");
		    if(Visibility != null)
			    Visibility.Save(xw, "visibility");
		    if(OwningTemplateParameter != null)
			    OwningTemplateParameter.Save(xw, "owningTemplateParameter");
		    if(TemplateParameter != null)
			    TemplateParameter.Save(xw, "templateParameter");
		    SaveArray(xw, "clientDependency", ClientDependency);
		    if(NameExpression != null)
			    NameExpression.Save(xw, "nameExpression");
		    if(Namespace != null)
			    Namespace.Save(xw, "namespace");
		    // QualifiedName is always written as a child element, whichever form it was read from,
		    // and is skipped only when null.
		    if(QualifiedName != null)
			    xw.WriteElementString("qualifiedName", QualifiedName);
		    SaveArray(xw, "ownedComment", OwnedComment);
		    SaveArray(xw, "ownedElement", OwnedElement);
		    // The owner is written last and only when set, so an unowned constraint produces no
		    // owner entry.
		    if(Owner != null)
			    Owner.Save(xw, "owner");
	    }
    }
}
