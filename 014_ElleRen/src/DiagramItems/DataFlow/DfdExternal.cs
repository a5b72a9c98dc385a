/*
 * Diagram item with the type name "dfd-external" that stores no data of its own. Both XML detail
 * hooks are empty, so only what the base class saves is kept. GetConcreteItem wraps the item in a
 * ConcreteDfdExternal placed at the given bounds.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.DataFlow
{
	[Serializable]
	public class DfdExternal : AbstractDiagramItem, DfdEntity
	{
		public override string TypeName
		{
			get
			{
				return "dfd-external";
			}
		}
		
		protected DfdExternal()
		{
		}

		public DfdExternal(Project project, string name)
			: base(project, name)
		{
		}
		
		public DfdExternal(Project project, string name, string id)
			: base(project, name, id)
		{
		}

		public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
		{
			return new ConcreteDfdExternal(this, bounds);
		}
		
		public override void SaveDetail(XmlTextWriter xw)
		{
		}
		
		protected override void SetDetailsFromXElement(XElement elem)
		{
		}
	}
}
