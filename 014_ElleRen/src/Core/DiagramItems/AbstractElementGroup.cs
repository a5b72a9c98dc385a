/*
 * Model element for a group of diagram items: its constructors hand project, name and optional uid
 * to the base, it is drawn as an ElementGroup built around itself, its type name is "group", and
 * it writes and reads no XML details of its own.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems;

[Serializable]
public class AbstractElementGroup :
	ModelElement
{
	protected AbstractElementGroup()
	{
	}

	public AbstractElementGroup( Project project, string name ) :
		base(project, name )
	{
	}

	public AbstractElementGroup( Project project, string name, string uid ) :
		base(project, name, uid )
	{
	}

	public override IConcreteDiagramElement CreateDiagramElement( RectangleF bounds )
	{
		return new ElementGroup(this, bounds);
	}

	public override string TypeName
	{
		get { return "group"; }
	}

	public override void SaveDetail( XmlTextWriter xw )
	{
	}

	public override void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
	{
	}
}
