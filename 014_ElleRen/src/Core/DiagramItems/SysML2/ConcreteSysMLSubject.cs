/*
 * Shows a SysMLSubjectMembership as a diagram entity box. The constructors forward the item and
 * optional bounds to ConcreteEntity, loading and saving add nothing, and drawing paints a
 * rectangle with stereotypes and a name.
 */
using System.Drawing;

using ElleRen.Core.Construction;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Serialization;
using ElleRen.Core.UmlItems.Interfaces;

namespace ElleRen.Core.DiagramItems.SysML2
{
	public class ConcreteSysMLSubject : ConcreteEntity<SysMLSubjectMembership>
	{
		#region Constructors

		public ConcreteSysMLSubject()
		{
		}

		public ConcreteSysMLSubject(SysMLSubjectMembership item)
			:base(item)
		{

		}

		public ConcreteSysMLSubject(SysMLSubjectMembership item, RectangleF bounds)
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
			RectangleF bounds = this.Bounds;

			// The rectangle is drawn first so that the stereotypes and the name are painted over
			// it.
			DrawRectangle(drawer, param, bounds, 20);

			DrawStereotypes(drawer, param, false);

			DrawName(drawer, param);
		}

		#endregion

	}
}
