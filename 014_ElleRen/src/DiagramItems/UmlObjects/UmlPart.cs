using System;
using System.Drawing;
using ElleRen.IO;
using ElleRen.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlPart : UmlEntity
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

		/// <summary>
		/// Default size of a new part.
		/// </summary>
		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 100, 40);
		}		
		
		/// <summary>
		/// Creates the drawable item for this part at the given bounds.
		/// </summary>
		public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
		{
			return new ConcreteUmlPart(this, bounds);
		}
		
		#region IO Methods
		public override void SaveDetail(XmlTextWriter xw)
		{
		}
		
		protected override void SetDetailsFromXElement(XElement elem)
		{
		}
		#endregion
	}
}
