/*
 * Model element for a UML part, a UmlProperty whose diagram form is ConcreteUmlPart. It reports
 * the type name "part", defaults to 100 by 40, builds new parts from definition text by passing a
 * fresh unnamed instance to ParsePartIn, and saves and loads through the shared UmlProperty
 * routines.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlPart : UmlProperty<ConcreteUmlPart>, IUmlEntity
	{
		public override string TypeName
		{
			get { return "part"; }
		}
		
		protected UmlPart()
			:base()
		{}
		
		public UmlPart(Project project, string name)
			:base(project, name)
		{}
		
		public UmlPart(Project project, string name, string id)
			:base(project, name, id)
		{}

		public RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 100, 40);
		}		
		
		public override ConcreteUmlPart CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteUmlPart(this, bounds);
		}
		
		public override ISyntacticItem GetNewItem(Project project, string definition)
		{
			// ParsePartIn's result is cast to ISyntacticItem, so it has to be one.
			return (ISyntacticItem)ParsePartIn(project, new UmlPart(project, ""), definition);
		}

		#region IO Methods
		public override void SaveDetail(XmlTextWriter xw)
		{
			SaveUmlPropertyDetail(xw);
		}
		
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
			LoadUmlPropertyFromXElement(reader, elem);
		}
		#endregion
	}
}
