/*
 * Reads and writes a UML redefinable element as one node of an XMI element tree. The static Load
 * overloads first ask the XmiElement base loader for an instance. They build a new
 * RedefinableElement only when that call yields nothing that implements IRedefinableElement. A new
 * instance either keeps an attribute value as a reference or fills itself through LoadContent,
 * which calls the loaders of nested types for its lists and single references. SaveContent writes
 * the state back in a fixed order, and the public properties and the explicit interface members
 * share one set of backing fields.
 */
using System.Collections.Generic;
using GarreTix.Common;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	#region class RedefinableElement
	public class RedefinableElement : XmiElement, IRedefinableElement
	{
		private bool _isLeaf;
		/// <summary>
		/// The list fields start empty rather than null, so a caller can add to them before any
		/// load. LoadContent replaces each of them with the list returned by LoadList.
		/// </summary>
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		private List<IDependency> _clientDependency = new List<IDependency>();
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		private VisibilityKind _visibility;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;


		#region properties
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
		/// The explicit INamedElement and IElement members forward to the public properties, so
		/// reading or writing through either view touches the same field. Name is not declared in
		/// this class and is taken from the base class.
		/// </summary>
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
		public RedefinableElement(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
		}
		#endregion


		/// <summary>
		/// Resolves the member called name under parentXElem. The result is null when the parent is
		/// null. It is also null when the base loader finds nothing implementing
		/// IRedefinableElement and the parent has neither a child element nor an attribute of that
		/// name. With only an attribute, such as owner="a1", the new element keeps that value as a
		/// reference. When a child element exists, it is used ahead of any attribute and its
		/// content is loaded.
		/// </summary>
		public new static IRedefinableElement? Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement? parentXElem, string name)
		{
			if (parentXElem == null) return null;
			var t = XmiElement.Load(file, owner, parentXElem, name) as IRedefinableElement;
			if (t == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				t = new RedefinableElement(file, owner);
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					t.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					(t as RedefinableElement)!.LoadContent(parentXElem.Element(name));
			}
			return t;
		}
		/// <summary>
		/// Loads xelem itself rather than a named member of it. When the base loader returns
		/// nothing of this interface, a new element is built and filled from the whole of xelem.
		/// </summary>
		public new static IRedefinableElement? Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement? xelem)
		{
			if (xelem == null) return null;
			var t = XmiElement.Load(file, owner, xelem) as IRedefinableElement;
			if (t == null)
			{
				t = new RedefinableElement(file, owner);
				(t as RedefinableElement)!.LoadContent(xelem);
			}
			return t;
		}
		/// <summary>
		/// A null input leaves every property unchanged and skips the base load as well. Otherwise
		/// each collection and reference is rebuilt from xelem, and the nested loaders receive this
		/// element as their parent, so the owner and the list items are created beneath it in the
		/// tree.
		/// </summary>
		protected override void LoadContent(System.Xml.Linq.XElement? xelem)
		{
			if (xelem == null) return;
			base.LoadContent(xelem);
			
			this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			this.RedefinedElement = LoadList<IRedefinableElement>(this.File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => RedefinableElement.Load(file, parent, elem));
			this.RedefinitionContext = LoadList<IClassifier>(this.File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => Classifier.Load(file, parent, elem));
			this.ClientDependency = LoadList<IDependency>(this.File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => Dependency.Load(file, parent, elem));
			this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			this.NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
			// The full type name is needed because inside this class the name Namespace refers to
			// the property, not the type.
			this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
			this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
			this.OwnedComment = LoadList<IComment>(this.File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => Comment.Load(file, parent, elem));
			this.OwnedElement = LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) => RedefinableElement.Load(file, parent, elem));
			this.Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
		}

		/// <summary>
		/// XmlTextWriter accepts attributes only while the start tag is still open, so isLeaf is
		/// written before the base content and the child elements, and it is written even when
		/// false. Null single references are skipped, while every list is passed to SaveArray.
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			const string name = "isLeaf";
			xw.WriteAttributeString(name, XmlUtils.BooleanToString(this._isLeaf));
			base.SaveContent(xw);
			SaveArray(xw, "redefinedElement", this.RedefinedElement);
			SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
			SaveArray(xw, "clientDependency", this.ClientDependency);
			if (this.NameExpression != null) (this.NameExpression as IXmiElement)!.Save(xw, "nameExpression");
			if (this.Namespace != null) (this.Namespace as IXmiElement)!.Save(xw, "namespace");
			if (this.QualifiedName != null) xw.WriteElementString("qualifiedName", this.QualifiedName);
			if (this.Visibility != null) this.Visibility.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", this.OwnedComment);
			SaveArray(xw, "ownedElement", this.OwnedElement);
			if (this.Owner != null) (this.Owner as IXmiElement)!.Save(xw, "owner");
		}
	}
	#endregion
}
