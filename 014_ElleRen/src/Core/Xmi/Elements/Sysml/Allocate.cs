/*
 * Maps an allocate dependency between XMI and memory, with its base abstraction, base directed
 * relationship, and a context classifier and property path for each end. The same members are
 * exposed both as IAllocate and, through explicit forwarding properties, as
 * IDirectedRelationshipPropertyPath, so either view reads and writes the same fields. LoadContent
 * reads the base stereotype part first and then each reference and list; SaveContent writes them
 * in the same order. CreateStereotypeInstance gives the importer an AllocateStereotype.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

public class Allocate : XmiStereotype, IAllocate, IDirectedRelationshipPropertyPath
{
	private IAbstraction	   _base_Abstraction;
	private IDirectedRelationship	_base_DirectedRelationship;
	private IClassifier             _sourceContext;
	/// <summary>
	/// Both path lists start empty rather than null, so an instance that never ran LoadContent
	/// still has lists to read and add to.
	/// </summary>
	private List<IProperty>			_sourcePropertyPath=[];
	private IClassifier             _targetContext;
	private List<IProperty>			_targetPropertyPath=[];

	public IAbstraction Base_Abstraction
	{
		get { return _base_Abstraction; }
		set { _base_Abstraction = value; }
	}

	public IDirectedRelationship Base_DirectedRelationship
	{
		get { return _base_DirectedRelationship; }
		set { _base_DirectedRelationship = value; }
	}

	public IClassifier SourceContext
	{
		get { return _sourceContext; }
		set { _sourceContext = value; }
	}

	public List<IProperty> SourcePropertyPath
	{
		get { return _sourcePropertyPath; }
		set { _sourcePropertyPath = value; }
	}

	public IClassifier TargetContext
	{
		get { return _targetContext; }
		set { _targetContext = value; }
	}

	public List<IProperty> TargetPropertyPath
	{
		get { return _targetPropertyPath; }
		set { _targetPropertyPath = value; }
	}
	/// <summary>
	/// These explicit members forward to the public properties, so setting SourceContext through
	/// IDirectedRelationshipPropertyPath changes the same field as setting it on Allocate.
	/// </summary>
	IDirectedRelationship IDirectedRelationshipPropertyPath.Base_DirectedRelationship { get { return Base_DirectedRelationship; } set { Base_DirectedRelationship=value; } }
	IClassifier IDirectedRelationshipPropertyPath.SourceContext { get { return SourceContext; } set { SourceContext=value; } }
	List<IProperty> IDirectedRelationshipPropertyPath.SourcePropertyPath { get { return SourcePropertyPath; } set { SourcePropertyPath=value; } }
	IClassifier IDirectedRelationshipPropertyPath.TargetContext { get { return TargetContext; } set { TargetContext=value; } }
	List<IProperty> IDirectedRelationshipPropertyPath.TargetPropertyPath { get { return TargetPropertyPath; } set { TargetPropertyPath=value; } }

	internal Allocate(XmiFile file, XmiElement parent) : base(file, parent) { }

	/// <summary>
	/// Always creates a new instance and reads the child called name; null comes back only when
	/// parentElem is null.
	/// </summary>
	public static IAllocate Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
	{
		if (parentElem == null)
			return null;

		Allocate elem=new(file, owner);

		elem.LoadContent(parentElem.Element(name));

		return elem;
	}

	/// <summary>
	/// XmiElement.Load gets the first try; a null result or one of another type falls through to a
	/// fresh Allocate loaded from xelem.
	/// </summary>
	public static IAllocate Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
			return null;

		Allocate newElem=XmiElement.Load(file, owner, xelem) as Allocate;

		if (newElem == null)
		{
			newElem=new Allocate(file, owner);
			newElem.LoadContent(xelem);
		}

		return newElem;
	}

	protected override void LoadContent(XElement xelem)
	{
		// The stereotype base part is read before the fields below, matching the order used by
		// SaveContent.
		base.LoadContent(xelem);

		Base_Abstraction=Uml.Abstraction.Load(File, this, xelem, "base_Abstraction");
		Base_DirectedRelationship=DirectedRelationship.Load(File, this, xelem, "base_DirectedRelationship");
		SourceContext=Classifier.Load(File, this, xelem, "sourceContext");
		// LoadList is given a loader for one entry, so each item found under sourcePropertyPath
		// becomes an IProperty through Property.Load, with this element as its parent.
		SourcePropertyPath=LoadList<IProperty>(File, this, xelem, "sourcePropertyPath", (file, parent, elem) => Property.Load(file, parent, elem));
		TargetContext=Classifier.Load(File, this, xelem, "targetContext");
		TargetPropertyPath=LoadList<IProperty>(File, this, xelem, "targetPropertyPath", (file, parent, elem) => Property.Load(file, parent, elem));
	}

	public override void SaveContent(System.Xml.XmlTextWriter xw)
	{
		base.SaveContent(xw);

		// The order here follows LoadContent: the two base references, then source context and
		// path, then target context and path.
		Base_Abstraction.Save(xw, "base_Abstraction");
		Base_DirectedRelationship.Save(xw, "base_DirectedRelationship");
		SourceContext.Save(xw, "sourceContext");
		// The property paths go through SaveArray under the same names LoadList reads, so a saved
		// path loads back into the matching list.
		SaveArray(xw, "sourcePropertyPath", SourcePropertyPath);
		TargetContext.Save(xw, "targetContext");
		SaveArray(xw, "targetPropertyPath", TargetPropertyPath);
	}

	public override DiagramItems.Common.StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
	{
		return new AllocateStereotype();
	}
}
