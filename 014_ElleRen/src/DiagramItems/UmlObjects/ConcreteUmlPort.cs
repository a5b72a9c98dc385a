/*
 * Draws a UML port as a shadowed, filled and bordered rectangle, with rounded selection and hover
 * outlines; its save and load overrides add no port-specific data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core;
using ElleRen.DiagramItems.Concrete;
using ElleRen.IO;
using ElleRen.Visualisation;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	internal class ConcreteUmlPort : ConcreteBorderElement
	{
		protected ConcreteUmlPort()
		{}
		
		public ConcreteUmlPort(UmlPort umlPort)
			:base(umlPort)
		{}
		
		public ConcreteUmlPort(UmlPort umlPort, RectangleF bounds)
			:base(umlPort, bounds)
		{}
		
		#region IO Methods
		protected override void SaveDetails(XmlTextWriter xw)
		{

		}
		#endregion

		#region Drawing
		/// <summary>
		/// The selection and hover outlines, with corner radius 10, are drawn first, so the shadow,
		/// background and border painted afterwards lie over them.
		/// </summary>
		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
			if (param.IsSelected)
			{
				drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 10);
			}
			if (param.IsHover)
			{
				drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 10);
			}
			
			drawer.DrawRectangleShadow(this, Style, bounds);
			drawer.DrawRectangleBackground(Style, bounds);
			drawer.DrawRectangleBorder(Style, bounds);
		}
		#endregion

		#region IO Methods
		protected override void SetDetailsFromXElement(XElement elem)
		{
		}
		
		protected override void LoadItemDetails(XElement elem)
		{
		}
		#endregion
	}
}
