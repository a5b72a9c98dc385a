using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	// UML extension point
	public class ExtensionPoint : XmiElement, IExtensionPoint
	{
		#region Properties

		#region Interface Implementation
		
/// <summary>
/// The public properties are plain get/set pairs over the fields below. Setting one stores the
/// value as given, with no copy and no check.
/// </summary>
public IUseCase? UseCase { get { return _useCase; } set { _useCase = value; } }
public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }
public List<IRedefinableElement?>? RedefinedElement { get { return _redefinedElement; } set { _redefinedElement = value; } }
public List<IClassifier?>? RedefinitionContext { get { return _redefinitionContext; } set { _redefinitionContext = value; } }
public List<IDependency?>? ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
public IStringExpression? NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
public INamespace? Namespace { get { return _namespace; } set { _namespace = value; } }
public string? QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
public VisibilityKind? Visibility { get { return _visibility; } set { _visibility = value; } }
public List<IComment?>? OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
public List<IRedefinableElement?>? OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
public IRedefinableElement? Owner { get { return _owner; } set { _owner = value; } }
		/// <summary>
		/// These explicit members forward to the public properties. Access through
		/// IRedefinableElement, INamedElement or IElement therefore reads and writes the same
		/// fields.
		/// </summary>
		bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
		List<IRedefinableElement?>? IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
		List<IClassifier?>? IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }
		List<IDependency?>? INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
		string? INamedElement.Name { get => Name; set => Name = value; }
		IStringExpression? INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
		INamespace? INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
		string? INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
		VisibilityKind? INamedElement.Visibility { get => Visibility; set => Visibility = value; }
		List<IComment?>? IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
		List<IRedefinableElement?>? IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
		IRedefinableElement? IElement.Owner { get => Owner; set => Owner = value; }

		#endregion // Interface Implementation

		#region Internal Properties

private IUseCase? _useCase = null;
private bool _isLeaf = false;
/// <summary>
/// Collections start as empty lists, so a new element can be filled without null checks.
/// LoadContent replaces each one with whatever LoadList returns.
/// </summary>
private List<IRedefinableElement?>? _redefinedElement = new List<IRedefinableElement?>();
private List<IClassifier?>? _redefinitionContext = new List<IClassifier?>();
private List<IDependency?>? _clientDependency = new List<IDependency?>();
private IStringExpression? _nameExpression = null;
private INamespace? _namespace = null;
private string? _qualifiedName = null;
private VisibilityKind? _visibility = null;
private List<IComment?>? _ownedComment = new List<IComment?>();
private List<IRedefinableElement?>? _ownedElement = new List<IRedefinableElement?>();
private IRedefinableElement? _owner = null;

		#endregion // Internal Properties

		#endregion // Properties

		/// <summary>
		/// Sole internal constructor to insure proper use.  Constructs a new IExtensionPoint XmiElement with an containing element.
		/// </summary>
		/// <param name="file">This element's parent file.</param>
		/// <param name="parent">This element's parent element.</param>
		internal ExtensionPoint(XmiFile? file, XmiElement? parent)
			: base(file, parent)
		{
			XmiType = XmiType.UmlExtensionPoint;
		}
		/// <summary>
		/// Searches the parent element for the descendant element with the passed in name.  Creates an IExtensionPoint element from the result
		/// of the search or the pass in XElement.  Loads the element if newly created and returns it.
		/// </summary>
		/// <param name="file">This element's parent file.</param>
		/// <param name="owner">This element's parent element.</param>
		/// <param name="parentXElem">The parent XElement to search.</param>
		/// <param name="name">The name of the descandent element to use in the initialization.</param>
		/// <returns>An IExtensionPoint element is returned.</returns>
		public static IExtensionPoint? Load(XmiFile? file, XmiElement? owner, XElement? parentXElem, string name)
		{
			if (parentXElem is null) return null;

			// The base lookup is tried first. A result that is not an IExtensionPoint counts as a
			// miss, and a new ExtensionPoint is built below.
			IExtensionPoint? xelem = XmiElement.Load(file, owner, parentXElem, name) as IExtensionPoint;
			if (xelem is null)
			{
				// If there is neither a child element nor an attribute with this name, the value
				// is absent and null is returned, not an empty element.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				xelem = new ExtensionPoint(file, owner);
				// An attribute on its own is a reference, and only the reference is set. When a
				// child element exists it is loaded in full, even if an attribute of the same name
				// is also present.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					xelem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((ExtensionPoint)xelem).LoadContent(parentXElem.Element(name));
			}

			return xelem;
		}
		/// <summary>
		/// Creates an IExtensionPoint element from the passed in XElement.  Loads the element if newly created and returns it.
		/// </summary>
		/// <param name="file">This element's parent file.</param>
		/// <param name="owner">This element's parent element.</param>
		/// <param name="xelem">An XElement that contains the IExtensionPoint information.</param>
		/// <returns>An IExtensionPoint element is returned.</returns>
		public static IExtensionPoint? Load(XmiFile? file, XmiElement? owner, XElement? xelem)
		{
			if (xelem is null) return null;

			// Here xelem is the element itself, so there is no reference case. Any miss in the
			// base lookup is loaded from the element's content.
			IExtensionPoint? extPoint = XmiElement.Load(file, owner, xelem) as IExtensionPoint;
			if (extPoint is null)
			{
				extPoint = new ExtensionPoint(file, owner);
				((ExtensionPoint)extPoint).LoadContent(xelem);
			}

			return extPoint;
		}
		/// <summary>
		/// Loads the content of the XmiElement from the XElement.
		/// </summary>
		/// <param name="xelem">The XElement to use to load the information.</param>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem is null) return;

			// Base content is loaded first, then each member. Every nested element gets this
			// element as its owner.
			base.LoadContent(xelem);

			UseCase = Uml.UseCase.Load(File, this, xelem, "useCase");
			// Boolean and string members accept either an attribute or a child element of the same
			// name.
			IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = LoadList(File, this, xelem, "redefinedElement", RedefinableElement.Load);
			RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", Classifier.Load);
			ClientDependency = LoadList(File, this, xelem, "clientDependency", Dependency.Load);
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = LoadList(File, this, xelem, "ownedComment", Comment.Load);
			OwnedElement = LoadList(File, this, xelem, "ownedElement", RedefinableElement.Load);
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}
		/// <summary>
		/// Saves the information in the XmiElement to the XML file.
		/// </summary>
		/// <param name="xw">The XmlTextWriter to use to save the information.</param>
		public override void SaveContent(XmlTextWriter xw)
		{
			// Attributes must come before any child content, because XmlTextWriter throws if one
			// is written after an element. That is why isLeaf stays ahead of base.SaveContent and
			// the nested saves.
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
			base.SaveContent(xw);
			UseCase?.Save(xw, "useCase");
			SaveArray(xw, "redefinedElement", RedefinedElement);
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// This is written as a child element. Reading accepts either form, so an attribute in
			// the input comes back out as an element.
			if (QualifiedName is not null) xw.WriteElementString("qualifiedName", QualifiedName);
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}
	}
}
