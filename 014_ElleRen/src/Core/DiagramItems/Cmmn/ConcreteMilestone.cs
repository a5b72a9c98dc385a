/*
 * Wraps a Milestone model item as a concrete diagram element through
 * ConcreteDiagramElement<Milestone>. The public constructors forward the item, with or without
 * bounds, to the base class.
 */
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Cmmn
{
	[Serializable]
	public class ConcreteMilestone : ConcreteDiagramElement<Milestone>
	{
		public ConcreteMilestone(Milestone item)
			: base(item)
		{
		}


		public ConcreteMilestone(Milestone item, RectangleF bounds)
			: base(item, bounds)
		{
		}


		protected ConcreteMilestone()
		{
		}


		/// <summary>
		/// Because the body is empty and the base method is never called, rendering produces no
		/// output for a milestone.
		/// </summary>
		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
		}


		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
		}


		/// <summary>
		/// This override and the load and set-details overrides are empty, so no milestone-specific
		/// XML is read or written here.
		/// </summary>
		public override void SaveDetails(SimXmlWriter xw)
		{
		}


		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
	}
}
