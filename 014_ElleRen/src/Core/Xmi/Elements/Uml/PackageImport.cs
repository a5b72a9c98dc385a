/*
 * Models a UML package import as an XMI element. It holds the imported package, the importing
 * namespace, a visibility, the directed-relationship end lists, and the owned comments and
 * elements. Two static Load overloads build instances from XML: one reads a named member of a
 * parent element, the other reads an element directly. Both fall back to constructing a fresh
 * PackageImport and filling it through LoadContent. SaveContent writes the same members back under
 * the same names once the base class has written its part.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class PackageImport : 
XmiElement, IPackageImport, IDirectedRelationship, IRelationship, IElement, IXmiElement
{
/// <summary>
/// The lists start empty rather than null, so code can add to them on an instance that has never
/// been loaded.
/// </summary>
private List<IRedefinableElement> _source = new List<IRedefinableElement>();
private List<IRedefinableElement> _target = new List<IRedefinableElement>();
private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
private List<IComment> _ownedComment = new List<IComment>();
private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
private IPackage _importedPackage;
private INamespace _importingNamespace;
private VisibilityKind _visibility;
private IRedefinableElement _owner;

public IPackage ImportedPackage { get
	{
		return this._importedPackage;
	} set
	{
		this._importedPackage = value;
	} }
public INamespace ImportingNamespace { get
	{
		return this._importingNamespace;
	} set
	{
		this._importingNamespace = value;
	} }
public VisibilityKind Visibility { get
	{
		return this._visibility;
	} set
	{
		this._visibility = value;
	} }
public List<IRedefinableElement> Source { get
	{
		return this._source;
	} set
	{
		this._source = value;
	} }
public List<IRedefinableElement> Target { get
	{
		return this._target;
	} set
	{
		this._target = value;
	} }
public List<IRedefinableElement> RelatedElement { get
	{
		return this._relatedElement;
	} set
	{
		this._relatedElement = value;
	} }
public List<IComment> OwnedComment { get
	{
		return this._ownedComment;
	} set
	{
		this._ownedComment = value;
	} }
public List<IRedefinableElement> OwnedElement { get
	{
		return this._ownedElement;
	} set
	{
		this._ownedElement = value;
	} }
public IRedefinableElement Owner { get
	{
		return this._owner;
	} set
	{
		this._owner = value;
	} }
/// <summary>
/// Explicit interface members forward through the public properties, so a list set through
/// IDirectedRelationship.Source is the same object later read from Source.
/// </summary>
List<IRedefinableElement> IDirectedRelationship.Source { get
	{
		return this.Source;
	} set
	{
		this.Source = value;
	} }
List<IRedefinableElement> IDirectedRelationship.Target { get
	{
		return this.Target;
	} set
	{
		this.Target = value;
	} }
List<IRedefinableElement> IRelationship.RelatedElement { get
	{
		return this.RelatedElement;
	} set
	{
		this.RelatedElement = value;
	} }
List<IComment> IElement.OwnedComment { get
	{
		return this.OwnedComment;
	} set
	{
		this.OwnedComment = value;
	} }
List<IRedefinableElement> IElement.OwnedElement { get
	{
		return this.OwnedElement;
	} set
	{
		this.OwnedElement = value;
	} }
IRedefinableElement IElement.Owner { get
	{
		return this.Owner;
	} set
	{
		this.Owner = value;
	} }

/// <summary>
/// Internal, so outside this assembly instances come from the Load methods. The constructor only
/// tags the instance with its XMI kind.
/// </summary>
internal PackageImport(XmiFile file, XmiElement parent) : 
base(file, parent)
{
	this.XmiType = XmiType.UmlPackageImport;
}

/// <summary>
/// Resolves the member called name under parentXElem, and returns null for a null parent. If the
/// base lookup gives nothing usable as an IPackageImport, but the parent has a child element or an
/// attribute with that name, a new instance is built. When neither exists, the method returns null.
/// </summary>
public static IPackageImport? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
{
	if (parentXElem is null)
	{
		return null;
	}
	IPackageImport? packageImport = XmiElement.Load(file, owner, parentXElem, name) as IPackageImport;
	// The as cast also turns a base result of another element type into null, which sends it down
	// the construction path.
	if (packageImport == null && (parentXElem.Element(name) != null || parentXElem.Attribute(name) != null))
	{
		packageImport = new PackageImport(file, owner);
		// A lone attribute, such as importedPackage="id1" on the parent, becomes a reference. If
		// both an attribute and a child element exist, the child element wins and is parsed in
		// full.
		if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
		{
			((XmiElement)packageImport).SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
		}
		else
		{
			((PackageImport)packageImport).LoadContent(parentXElem.Element(name));
		}
		return packageImport;
	}
	return packageImport;
}

/// <summary>
/// Reads xelem itself, without checking its name. Any element the base lookup does not return as an
/// IPackageImport is parsed into a new instance.
/// </summary>
public static IPackageImport? Load(XmiFile file, XmiElement? owner, XElement? xelem)
{
	if (xelem is null)
	{
		return null;
	}
	IPackageImport? packageImport = XmiElement.Load(file, owner, xelem) as IPackageImport;
	if (packageImport == null)
	{
		packageImport = new PackageImport(file, owner);
		((PackageImport)packageImport).LoadContent(xelem);
	}
	return packageImport;
}

/// <summary>
/// Base content loads first, then each member is read by its XMI name with this instance passed as
/// owner. Every assignment replaces what the property held before, including the initial empty
/// lists.
/// </summary>
protected override void LoadContent(XElement? xelem)
{
	if (xelem is null)
	{
		return;
	}
	base.LoadContent(xelem);
	ImportedPackage = Package.Load(base.File, this, xelem, "importedPackage");
	ImportingNamespace = Namespace.Load(base.File, this, xelem, "importingNamespace");
	Visibility = VisibilityKind.Load(base.File, this, xelem, "visibility");
	Source = XmiElement.LoadList<IRedefinableElement>(base.File, this, xelem, "source", RedefinableElement.Load);
	Target = XmiElement.LoadList<IRedefinableElement>(base.File, this, xelem, "target", RedefinableElement.Load);
	RelatedElement = XmiElement.LoadList<IRedefinableElement>(base.File, this, xelem, "relatedElement", RedefinableElement.Load);
	OwnedComment = XmiElement.LoadList<IComment>(base.File, this, xelem, "ownedComment", Comment.Load);
	OwnedElement = XmiElement.LoadList<IRedefinableElement>(base.File, this, xelem, "ownedElement", RedefinableElement.Load);
	Owner = RedefinableElement.Load(base.File, this, xelem, "owner");
}

/// <summary>
/// Members are written in the same order and under the same names that LoadContent reads, so a
/// saved import reloads into the same slots. Null single-valued members are omitted.
/// </summary>
public override void SaveContent(XmlTextWriter xw)
{
	base.SaveContent(xw);
	ImportedPackage?.Save(xw, "importedPackage");
	ImportingNamespace?.Save(xw, "importingNamespace");
	Visibility?.Save(xw, "visibility");
	SaveArray(xw, "source", Source);
	SaveArray(xw, "target", Target);
	SaveArray(xw, "relatedElement", RelatedElement);
	SaveArray(xw, "ownedComment", OwnedComment);
	SaveArray(xw, "ownedElement", OwnedElement);
	Owner?.Save(xw, "owner");
}
}
