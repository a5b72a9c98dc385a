/*
 * Represents a UML call event in an XMI model: a reference to an operation plus the naming,
 * visibility, template and ownership data shared by UML elements. Static Load methods either reuse
 * what the base XmiElement loader returns, record a reference from an attribute, or build a new
 * instance and fill it through LoadContent. SaveContent writes the same fields back in nearly the
 * same order LoadContent reads them. The explicit interface members all forward to the public
 * properties, so both access paths share one set of backing fields.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class CallEvent : XmiElement, ICallEvent
	{
		#region Private Data Members

        /// <summary>
        /// Filled by LoadContent from the "operation" child or attribute, and written by
        /// SaveContent only when non-null.
        /// </summary>
        private IOperation _operation;
        private VisibilityKind _visibility;
        private ITemplateParameter _owningTemplateParameter;
    	private ITemplateParameter _templateParameter;
	    /// <summary>
	    /// The lists start empty so an instance that was never loaded can still be saved.
	    /// LoadContent replaces each list with whatever LoadList returns.
	    /// </summary>
	    private List<IDependency> _clientDependency = new List<IDependency>();
	    private IStringExpression _nameExpression;
	    private INamespace _namespace;
	    /// <summary>
	    /// Read from either an attribute or a child element, but SaveContent always writes it back
	    /// as a child element.
	    /// </summary>
	    private string _qualifiedName;
	    private List<IComment> _ownedComment = new List<IComment>();
	    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
	    private IRedefinableElement _owner;

		#endregion

		#region Public Properties

        public IOperation Operation
        {
            get
            {
                return _operation;
            }
            set
            {
                _operation = value;
            }
        }
        public VisibilityKind Visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
            }
        }
        public ITemplateParameter OwningTemplateParameter
        {
            get
            {
                return _owningTemplateParameter;
            }
            set
            {
                _owningTemplateParameter = value;
            }
        }
    	public ITemplateParameter TemplateParameter
    	{
			get
			{
				return _templateParameter;
			}
			set
			{
				_templateParameter = value;
			}
		}
	    public List<IDependency> ClientDependency
	    {
		    get
		    {
			    return _clientDependency;
		    }
		    set
		    {
			    _clientDependency = value;
		    }
	    }
	    public IStringExpression NameExpression
	    {
		    get
		    {
			    return _nameExpression;
		    }
		    set
		    {
			    _nameExpression = value;
		    }
	    }
	    public INamespace Namespace
	    {
		    get
		    {
			    return _namespace;
		    }
		    set
		    {
			    _namespace = value;
		    }
	    }
	    public string QualifiedName
	    {
		    get
		    {
			    return _qualifiedName;
		    }
		    set
		    {
			    _qualifiedName = value;
		    }
	    }
	    public List<IComment> OwnedComment
	    {
		    get
		    {
			    return _ownedComment;
		    }
		    set
		    {
			    _ownedComment = value;
		    }
	    }
	    public List<IRedefinableElement> OwnedElement
	    {
		    get
		    {
			    return _ownedElement;
		    }
		    set
		    {
			    _ownedElement = value;
		    }
	    }
	    public IRedefinableElement Owner
	    {
		    get
		    {
			    return _owner;
		    }
		    set
		    {
			    _owner = value;
		    }
	    }
	    /// <summary>
	    /// Each explicit interface member below only forwards to the matching public property.
	    /// Setting a value through ICallEvent or a base interface therefore changes the same field
	    /// the class uses.
	    /// </summary>
	    ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get
            {
                return OwningTemplateParameter;
            }
            set
            {
                 OwningTemplateParameter = value;
            }
        }
        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get
            {
                return this.TemplateParameter;
            }
            set
            {
                 this.TemplateParameter = value;
            }
        }
        List<IDependency> INamedElement.ClientDependency
        {
            get
            {
                return ClientDependency;
            }
            set
            {
                 ClientDependency = value;
            }
        }
        /// <summary>
        /// Name is not declared in this class, so this member forwards to the inherited Name
        /// property.
        /// </summary>
        string INamedElement.Name
        {
            get
            {
                return Name;
            }
            set
            {
                 Name = value;
            }
        }
        IStringExpression INamedElement.NameExpression
        {
            get
            {
                return NameExpression;
            }
            set
            {
                 NameExpression = value;
            }
        }
        INamespace INamedElement.Namespace
        {
            get
            {
                return this.Namespace;
            }
            set
            {
                 this.Namespace = value;
            }
        }
        string INamedElement.QualifiedName
        {
            get
            {
                return QualifiedName;
            }
            set
            {
                 QualifiedName = value;
            }
        }
        VisibilityKind INamedElement.Visibility
        {
            get
            {
                return Visibility;
            }
            set
            {
                 Visibility = value;
            }
        }
        List<IComment> IElement.OwnedComment
        {
            get
            {
                return OwnedComment;
            }
            set
            {
                 OwnedComment = value;
            }
        }
        List<IRedefinableElement> IElement.OwnedElement
        {
            get
            {
                return OwnedElement;
            }
            set
            {
                 OwnedElement = value;
            }
        }
        IRedefinableElement IElement.Owner
        {
            get
            {
                return Owner;
            }
            set
            {
                 Owner = value;
            }
        }

		#endregion

		#region Constructors

		/// <summary>
		/// Internal, so instances outside the assembly come only from the Load methods. XmiType is
		/// set here so the base class knows which element kind this is.
		/// </summary>
		internal CallEvent(XmiFile file, XmiElement parent) : base(file, parent) { XmiType = XmiType.UmlCallEvent; }

		#endregion

		#region Load and Save Methods

        /// <summary>
        /// Looks up the member called name inside parentXElem, which may appear either as a child
        /// element or as an attribute.
        /// </summary>
        public static ICallEvent Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)  { return null; }

			// If the base loader already yields an ICallEvent, that object is returned unchanged
			// and none of the branches below run.
			var retval = XmiElement.Load(file, owner, parentXElem, name) as ICallEvent;
			if (retval == null)
			{
				// When neither a child element nor an attribute has this name, no object is
				// created and the result is null.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)  { return null; }
				retval = new CallEvent(file, owner);
				// An attribute on its own is treated as a reference: its value goes to
				// SetReferenceFromAttribute and no content is parsed. If both an element and an
				// attribute exist, the element wins and is loaded in full.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					retval.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
					((CallEvent)retval).LoadContent(parentXElem.Element(name));
				}
			}
			return retval;
		}
        /// <summary>
        /// Use this overload when xelem is the call event element itself rather than its parent.
        /// </summary>
        public static ICallEvent Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)  { return null; }

            // If the base loader's result is not an ICallEvent, a new instance is built and filled
            // from xelem.
            var retval = XmiElement.Load(file, owner, xelem) as ICallEvent;
			if (retval == null)
			{
				retval = new CallEvent(file, owner);
				((CallEvent)retval).LoadContent(xelem);
			}
			return retval;
		}

		protected override void LoadContent(XElement xelem)
		{
			// A null element leaves every field at its current value, including the empty lists
			// set at construction.
			if (xelem == null) { return; }

			// Base content is read first, and only then the call event's own fields.
			base.LoadContent(xelem);

			Operation = Xmi.Elements.Uml.Operation.Load(File, this, xelem, "operation");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwningTemplateParameter = Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
		    TemplateParameter = Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
		    // LoadList receives a factory that loads each entry, so each list holds the loaded
		    // IDependency objects.
		    ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Xmi.Elements.Uml.Dependency.Load(file, parent, elem));
			// Name may come from an attribute or a child element, whichever the XML uses.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
		    NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
		    Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
		    QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
		    OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Xmi.Elements.Uml.Comment.Load(file, parent, elem));
		    OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
		    // The owner is loaded as a RedefinableElement, matching the type of the Owner
		    // property.
		    Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// <summary>
		/// Save contents, stream position will be after Save Element
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
		    // The base content is written first, and then this class's fields in the same order
		    // LoadContent reads them. Name is not written here.
		    base.SaveContent(xw);

		    // The null-conditional calls skip any reference that was never set, so that field is
		    // left out of the output rather than written empty.
		    Operation?.Save(xw, "operation");
		    Visibility?.Save(xw, "visibility");
		    OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
		    TemplateParameter?.Save(xw, "templateParameter");
		    // SaveArray writes each list under the given element name, and that is the name
		    // LoadList reads it back from.
		    SaveArray(xw, "clientDependency", ClientDependency);
		    NameExpression?.Save(xw, "nameExpression");
		    Namespace?.Save(xw, "namespace");
		    // Only null is skipped: an empty string still produces an empty qualifiedName element.
		    if (QualifiedName != null)
		    {
		        xw.WriteElementString("qualifiedName", QualifiedName);
		    }
		    SaveArray(xw, "ownedComment", OwnedComment);
		    SaveArray(xw, "ownedElement", OwnedElement);
		    Owner?.Save(xw, "owner");
		}

		#endregion
	}

}
