/*
 * Reads and writes a UML redefinable template signature within an XMI element tree. It holds the
 * template-signature members together with the redefinable and named-element members that
 * RedefinableElement also has. The two static Load overloads defer to the XmiElement base loader
 * first and construct a new instance only when that call returns nothing of this interface. A new
 * instance is either turned into a reference from an attribute or filled by LoadContent.
 * LoadContent hands each nested member to the loader of its own type, passing this signature as
 * parent, and SaveContent writes the members back in a fixed order.
 */
using System.Collections.Generic;
using System.Xml;
using GarreTix.Common;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	#region class RedefinableTemplateSignature
	public class RedefinableTemplateSignature : XmiElement, IRedefinableTemplateSignature
	{
		private IClassifier _classifier;
		/// <summary>
		/// The lists start empty rather than null, so they can be added to before loading.
		/// LoadContent swaps each one for the list that LoadList returns.
		/// </summary>
		private List<IRedefinableTemplateSignature> _extendedSignature = new List<IRedefinableTemplateSignature>();
		private List<ITemplateParameter> _inheritedParameter = new List<ITemplateParameter>();
		private bool _isLeaf;
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		private List<ITemplateParameter> _ownedParameter = new List<ITemplateParameter>();
		private List<ITemplateParameter> _parameter = new List<ITemplateParameter>();
		private ITemplateableElement _template;
		private List<IDependency> _clientDependency = new List<IDependency>();
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		private VisibilityKind _visibility;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;


		#region properties
		public IClassifier Classifier
		{
			get { return _classifier; }
			set { _classifier = value; }
		}
		public List<IRedefinableTemplateSignature> ExtendedSignature
		{
			get { return _extendedSignature;	}
			set	{ _extendedSignature = value; }
		}
		public List<ITemplateParameter> InheritedParameter
		{
			get { return _inheritedParameter;	}
			set	{ _inheritedParameter = value; }
		}
		public bool IsLeaf
		{
			get { return _isLeaf; }
			set { _isLeaf = value; }
		}
		public List<IRedefinableElement> RedefinedElement
		{
			get { return _redefinedElement;	}
			set	{ _redefinedElement = value; }
		}
		public List<IClassifier> RedefinitionContext
		{
			get { return _redefinitionContext;	}
			set	{ _redefinitionContext = value; }
		}
		public List<ITemplateParameter> OwnedParameter
		{
			get { return _ownedParameter;	}
			set	{ _ownedParameter = value; }
		}
		public List<ITemplateParameter> Parameter
		{
			get { return _parameter;	}
			set	{ _parameter = value; }
		}
		public ITemplateableElement Template
		{
			get { return _template; }
			set { _template = value; }
		}
		public List<IDependency> ClientDependency
		{
			get { return _clientDependency;	}
			set	{ _clientDependency = value; }
		}
		public IStringExpression NameExpression
		{
			get { return _nameExpression; }
			set { _nameExpression = value; }
		}
		public INamespace Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}
		public string QualifiedName
		{
			get { return _qualifiedName;	}
			set	{ _qualifiedName = value; }
		}
		public VisibilityKind Visibility
		{
			get { return _visibility;	}
			set	{ _visibility = value; }
		}
		public List<IComment> OwnedComment
		{
			get { return _ownedComment;	}
			set	{ _ownedComment = value; }
		}
		public List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement;	}
			set	{ _ownedElement = value; }
		}
		public IRedefinableElement Owner
		{
			get { return _owner;	}
			set	{ _owner = value; }
		}

		/// <summary>
		/// These explicit members for IRedefinableElement, ITemplateSignature, INamedElement and
		/// IElement forward to the public properties, so every interface view reads and writes the
		/// same backing fields. Name is inherited from the base class.
		/// </summary>
		bool IRedefinableElement.IsLeaf
		{
			get { return this.IsLeaf; }
			set { this.IsLeaf = value; }
		}
		List<IRedefinableElement> IRedefinableElement.RedefinedElement
		{
			get { return this.RedefinedElement; }
			set { this.RedefinedElement = value; }
		}
		List<IClassifier> IRedefinableElement.RedefinitionContext
		{
			get { return this.RedefinitionContext; }
			set { this.RedefinitionContext = value; }
		}
		List<ITemplateParameter> ITemplateSignature.OwnedParameter
		{
			get { return this.OwnedParameter; }
			set { this.OwnedParameter = value; }
		}
		List<ITemplateParameter> ITemplateSignature.Parameter
		{
			get { return this.Parameter; }
			set { this.Parameter = value; }
		}
		ITemplateableElement ITemplateSignature.Template
		{
			get { return this.Template; }
			set { this.Template = value; }
		}
		List<IDependency> INamedElement.ClientDependency
		{
			get { return this.ClientDependency; }
			set { this.ClientDependency = value; }
		}
		string INamedElement.Name
		{
			get { return this.Name; }
			set { this.Name = value; }
		}
		IStringExpression INamedElement.NameExpression
		{
			get { return this.NameExpression; }
			set { this.NameExpression = value; }
		}
		INamespace INamedElement.Namespace
		{
			get { return this.Namespace; }
			set { this.Namespace = value; }
		}
		string INamedElement.QualifiedName
		{
			get { return this.QualifiedName; }
			set { this.QualifiedName = value; }
		}
		VisibilityKind INamedElement.Visibility
		{
			get { return this.Visibility; }
			set { this.Visibility = value; }
		}
		List<IComment> IElement.OwnedComment
		{
			get { return this.OwnedComment; }
			set { this.OwnedComment = value; }
		}
		List<IRedefinableElement> IElement.OwnedElement
		{
			get { return this.OwnedElement; }
			set { this.OwnedElement = value; }
		}
		IRedefinableElement IElement.Owner
		{
			get { return this.Owner; }
			set { this.Owner = value; }
		}
		#endregion


		#region constructors
		/// <summary>
		/// The constructor is internal, so code outside this assembly obtains instances through
		/// Load. XmiType is set here, so every instance carries the UmlRedefinableTemplateSignature
		/// tag from construction, whether it is loaded as content or kept as a bare reference.
		/// </summary>
		internal RedefinableTemplateSignature(XmiFile file, XmiElement parent) : base(file, parent)
		{
			this.XmiType = XmiType.UmlRedefinableTemplateSignature;
		}
		#endregion


		/// <summary>
		/// Returns null for a null parent. It also returns null when the base loader resolves
		/// nothing of this interface and the parent has neither a child element nor an attribute
		/// called name. An attribute alone, such as extendedSignature="s1", produces a new
		/// signature that stores s1 as its reference. Whenever a child element of that name exists,
		/// its content is loaded and any attribute of the same name is ignored.
		/// </summary>
		public new static IRedefinableTemplateSignature? Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement? parentXElem, string name)
		{
			if (parentXElem == null) return null;
			var t = XmiElement.Load(file, owner, parentXElem, name) as IRedefinableTemplateSignature;
			if (t == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				t = new RedefinableTemplateSignature(file, owner);
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					t.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					(t as RedefinableTemplateSignature)!.LoadContent(parentXElem.Element(name));
			}
			return t;
		}
		/// <summary>
		/// Works on xelem directly rather than looking for a named member of it. When the base
		/// loader gives nothing of this interface, a new signature is created and filled from the
		/// whole element.
		/// </summary>
		public new static IRedefinableTemplateSignature? Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement? xelem)
		{
			if (xelem == null) return null;
			var t = XmiElement.Load(file, owner, xelem) as IRedefinableTemplateSignature;
			if (t == null)
			{
				t = new RedefinableTemplateSignature(file, owner);
				(t as RedefinableTemplateSignature)!.LoadContent(xelem);
			}
			return t;
		}
		/// <summary>
		/// When xelem is null, the method returns without touching anything, not even the base
		/// content. Otherwise every member is replaced from xelem. Nested items are created with
		/// this signature as their parent, and ExtendedSignature calls this same class's Load for
		/// each item.
		/// </summary>
		protected override void LoadContent(System.Xml.Linq.XElement? xelem)
		{
			if (xelem == null) return;
			base.LoadContent(xelem);
			
			// The type name is fully qualified because the Classifier property hides it inside
			// this class. The same applies to Namespace below.
			this.Classifier = ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(this.File, this, xelem, "classifier");
			this.ExtendedSignature = LoadList<IRedefinableTemplateSignature>(this.File, this, xelem, "extendedSignature", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => RedefinableTemplateSignature.Load(file, parent, elem));
			this.InheritedParameter = LoadList<ITemplateParameter>(this.File, this, xelem, "inheritedParameter", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => TemplateParameter.Load(file, parent, elem));
			this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			// Redefined elements and owned elements go through RedefinableElement.Load, so an item
			// that the base loader does not resolve becomes a plain RedefinableElement, not a
			// signature.
			this.RedefinedElement = LoadList<IRedefinableElement>(this.File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => RedefinableElement.Load(file, parent, elem));
			this.RedefinitionContext = LoadList<IClassifier>(this.File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem));
			this.OwnedParameter = LoadList<ITemplateParameter>(this.File, this, xelem, "ownedParameter", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => TemplateParameter.Load(file, parent, elem));
			this.Parameter = LoadList<ITemplateParameter>(this.File, this, xelem, "parameter", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => TemplateParameter.Load(file, parent, elem));
			this.Template = TemplateableElement.Load(this.File, this, xelem, "template");
			this.ClientDependency = LoadList<IDependency>(this.File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => Dependency.Load(file, parent, elem));
			this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			this.NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
			this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
			this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
			this.OwnedComment = LoadList<IComment>(this.File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => Comment.Load(file, parent, elem));
			this.OwnedElement = LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => RedefinableElement.Load(file, parent, elem));
			this.Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
		}

		/// <summary>
		/// The isLeaf attribute has to go out before base.SaveContent and the child elements,
		/// because XmlTextWriter accepts attributes only while the start tag is still open. It is
		/// written even when false.
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			const string name = "isLeaf";
			xw.WriteAttributeString(name, XmlUtils.BooleanToString(this._isLeaf));
			base.SaveContent(xw);
			// Single references are written only when set, and lists are always handed to
			// SaveArray. The order matches LoadContent, apart from isLeaf and name; this method
			// does not write name itself.
			if (this.Classifier != null) (this.Classifier as IXmiElement)!.Save(xw, "classifier");
			SaveArray(xw, "extendedSignature", this.ExtendedSignature);
			SaveArray(xw, "inheritedParameter", this.InheritedParameter);
			SaveArray(xw, "redefinedElement", this.RedefinedElement);
			SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
			SaveArray(xw, "ownedParameter", this.OwnedParameter);
			SaveArray(xw, "parameter", this.Parameter);
			if (this.Template != null) (this.Template as IXmiElement)!.Save(xw, "template");
			SaveArray(xw, "clientDependency", this.ClientDependency);
			if (this.NameExpression != null) (this.NameExpression as IXmiElement)!.Save(xw, "nameExpression");
			if (this.Namespace != null) (this.Namespace as IXmiElement)!.Save(xw, "namespace");
			if (this.QualifiedName != null) xw.WriteElementString("qualifiedName", this.QualifiedName);
			// Visibility is saved through its own Save method rather than through the IXmiElement
			// cast used for the other single references.
			if (this.Visibility != null) this.Visibility.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", this.OwnedComment);
			SaveArray(xw, "ownedElement", this.OwnedElement);
			if (this.Owner != null) (this.Owner as IXmiElement)!.Save(xw, "owner");
		}
	}
	#endregion
}
