/*
 * Wraps a SysMLSnapshot as a diagram entity. The constructors hand the item, and optionally its
 * bounds, to ConcreteEntity, while the load, save and draw overrides have empty bodies, so this
 * class reads, writes and paints nothing of its own.
 */
using System.Drawing;

using ElleRen.Core.Construction;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Serialization;
using ElleRen.Core.UmlItems.Interfaces;

namespace ElleRen.Core.DiagramItems.SysML2
{
	public class ConcreteSysMLSnapshot : ConcreteEntity<SysMLSnapshot>
	{
		#region Constructors

		public ConcreteSysMLSnapshot()
		{
		}

		public ConcreteSysMLSnapshot(SysMLSnapshot item)
			:base(item)
		{

		}

		public ConcreteSysMLSnapshot(SysMLSnapshot item, RectangleF bounds)
			:base(item, bounds)
		{
		}

		#endregion

		public override void LoadItemDetails(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
		{
		}

		public override void SaveDetails(ProjectXml.SimXmlWriter xw)
		{
		}

		#region Other Methods

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
		}

		#endregion

	}
}
