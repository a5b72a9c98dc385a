/*
 * Model element for a UML actor: it reports the type name "actor", starts at 50 by 120, keeps its
 * width at least half its height, and creates a ConcreteUmlActor to show it on a diagram.
 */
using System;
using System.Drawing;
using ElleRen.IO;
using ElleRen.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlActor : UmlEntity
	{
		public override string TypeName
		{
			get { return "actor"; }
		}
		
		protected UmlActor()
			:base()
		{}
		
		public UmlActor(Project project, string name)
			:base(project, name)
		{}
		
		public UmlActor(Project project, string name, string id)
			:base(project, name, id)
		{}

		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 50, 120);
		}
		
		/// <summary>
		/// Only the width grows: 40 by 120 becomes 60 by 120, while 70 by 120 comes back unchanged.
		/// </summary>
		public override RectangleF ApplyBoundsConstraints(RectangleF bounds)
		{
			//stick man should never be narrower than half of his height
			if (bounds.Width < bounds.Height / 2)
			{
				bounds.Width = bounds.Height / 2;
			}

			return bounds;
		}
		
		public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
		{
			return new ConcreteUmlActor(this, bounds);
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
