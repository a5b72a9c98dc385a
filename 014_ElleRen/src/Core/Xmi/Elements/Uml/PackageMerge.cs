/*
 * Models a UML package merge as an XMI element. It links a merged package to a receiving package
 * and carries the shared relationship lists (source, target, related elements) plus owned
 * comments, owned elements and an owner. The static Load overloads either resolve a named member
 * of a parent element or read an element directly. When the base lookup has no matching object,
 * they create a PackageMerge and populate it through LoadContent. SaveContent mirrors LoadContent
 * member by member, so names and order must be changed in both together.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class PackageMerge : 
XmiElement, IPackageMerge, IDirectedRelationship, IRelationship, IElement, IXmiElement
{
/// <summary>
/// Initialized to empty lists so the object is usable before any load, although LoadContent later
/// replaces each list with the loaded one.
/// </summary>
private List<IRedefinableElement> _source = new List<IRedefinableElement>();
private List<IRedefinableElement> _target = new List<IRedefinableElement>();
private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
private List<IComment> _ownedComment = new List<IComment>();
private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
private IPackage _mergedPackage;
private IPackage _receivingPackage;
private IRedefinableElement _owner;

public IPackage MergedPackage { get
	{
		return this._mergedPackage;
	} set
	{
		this._mergedPackage = value;
	} }
public IPackage ReceivingPackage { get
	{
		return this._receivingPackage;
	} set
	{
		this._receivingPackage = value;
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
/// Interface views delegate to the public properties, so both names always share one backing field.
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
/// Sets the XMI kind tag; all member values are filled in later by LoadContent or by callers.
/// </summary>
internal PackageMerge(XmiFile file, XmiElement parent) : 
base(file, parent)
{
	this.XmiType = XmiType.UmlPackageMerge;
}

/// <summary>
/// Returns null for a null parent, or when the base lookup fails and the parent has neither an
/// element nor an attribute called name. Otherwise a new merge is created.
/// </summary>
public static IPackageMerge? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
{
	if (parentXElem is null)
	{
		return null;
	}
	IPackageMerge? packageMerge = XmiElement.Load(file, owner, parentXElem, name) as IPackageMerge;
	// A base result of another type fails the as cast and is treated like no result.
	if (packageMerge == null && (parentXElem.Element(name) != null || parentXElem.Attribute(name) != null))
	{
		packageMerge = new PackageMerge(file, owner);
		// Only an attribute with no same-named child element is stored as a reference via its
		// string value. In every other case the child element's content is parsed.
		if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
		{
			((XmiElement)packageMerge).SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
		}
		else
		{
			((PackageMerge)packageMerge).LoadContent(parentXElem.Element(name));
		}
		return packageMerge;
	}
	return packageMerge;
}

/// <summary>
/// Unlike the overload above, any non-null xelem yields an instance: the base result if it is an
/// IPackageMerge, otherwise a new merge parsed from xelem.
/// </summary>
public static IPackageMerge? Load(XmiFile file, XmiElement? owner, XElement? xelem)
{
	if (xelem is null)
	{
		return null;
	}
	IPackageMerge? packageMerge = XmiElement.Load(file, owner, xelem) as IPackageMerge;
	if (packageMerge == null)
	{
		packageMerge = new PackageMerge(file, owner);
		((PackageMerge)packageMerge).LoadContent(xelem);
	}
	return packageMerge;
}

/// <summary>
/// Runs base loading before the merge's own members. Each nested load receives this merge as owner,
/// so children point back to it.
/// </summary>
protected override void LoadContent(XElement? xelem)
{
	if (xelem is null)
	{
		return;
	}
	base.LoadContent(xelem);
	MergedPackage = Package.Load(base.File, this, xelem, "mergedPackage");
	ReceivingPackage = Package.Load(base.File, this, xelem, "receivingPackage");
	Source = XmiElement.LoadList<IRedefinableElement>(base.File, this, xelem, "source", RedefinableElement.Load);
	Target = XmiElement.LoadList<IRedefinableElement>(base.File, this, xelem, "target", RedefinableElement.Load);
	RelatedElement = XmiElement.LoadList<IRedefinableElement>(base.File, this, xelem, "relatedElement", RedefinableElement.Load);
	OwnedComment = XmiElement.LoadList<IComment>(base.File, this, xelem, "ownedComment", Comment.Load);
	OwnedElement = XmiElement.LoadList<IRedefinableElement>(base.File, this, xelem, "ownedElement", RedefinableElement.Load);
	Owner = RedefinableElement.Load(base.File, this, xelem, "owner");
}

/// <summary>
/// Base content goes out first, then the members in load order. Null references are skipped, and
/// lists go through SaveArray.
/// </summary>
public override void SaveContent(XmlTextWriter xw)
{
	base.SaveContent(xw);
	MergedPackage?.Save(xw, "mergedPackage");
	ReceivingPackage?.Save(xw, "receivingPackage");
	SaveArray(xw, "source", Source);
	SaveArray(xw, "target", Target);
	SaveArray(xw, "relatedElement", RelatedElement);
	SaveArray(xw, "ownedComment", OwnedComment);
	SaveArray(xw, "ownedElement", OwnedElement);
	Owner?.Save(xw, "owner");
}
}
