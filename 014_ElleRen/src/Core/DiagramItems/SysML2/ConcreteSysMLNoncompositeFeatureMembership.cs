/*
 * Renders a noncomposite feature membership between types as a relationship line with a diamond
 * cap at its end. The constructors only forward the model item to ConcreteSysMLTypeRelationship,
 * and no relation label is produced.
 */
using GarreTix;
using GarreTix.Common.Geometry;
using ElleRen.Core.Construction;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ItemAdorners;
using ElleRen.Core.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Core.Serialization;
using ElleRen.Core.Uml2;
using ElleRen.Core.UmlItems;
using ElleRen.Core.UmlItems.Interfaces;
using ElleRen.ProjectXml;
using ElleRen.Resources;

namespace ElleRen.Core.DiagramItems.SysML2
{
	/// <summary>
	/// Concrete representation of a noncomposite feature membership
	/// </summary>
	public class ConcreteSysMLNoncompositeFeatureMembership : ConcreteSysMLTypeRelationship<SysMLNoncompositeFeatureMembership>
	{
		#region Constructors

		public ConcreteSysMLNoncompositeFeatureMembership()
		{
		}

		public ConcreteSysMLNoncompositeFeatureMembership(SysMLNoncompositeFeatureMembership item)
			: base(item)
		{
		}

		#endregion

		#region Other Methods

		/// <summary>
		/// Returns an empty string, so this relationship adds no relation label.
		/// </summary>
		public override string GetRelationText()
		{
			return "";
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			// The style is resolved once and reused for the diamond cap.
			ItemStyle s = param.GetStyle(Style);

			// Selection is drawn first so that the line, the cap and the texts are painted over
			// it.
			DrawSelection(drawer, param);

			DrawRelationLine(drawer, param);

			Line l = GetEndLine(); 
			RelationshipCaps.DrawDiamond(drawer, param, s, l, 0, 1.0f, 18);
			DrawRelationshipTexts(drawer, param, "", true);
		}

		#endregion
	}
}
