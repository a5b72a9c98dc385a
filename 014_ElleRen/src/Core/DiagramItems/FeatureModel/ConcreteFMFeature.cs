/*
 * Shows a feature-model feature on a diagram as a rectangle with its name, laid out with the
 * standard centred layout. It stores nothing beyond what the base entity handles.
 */
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.DiagramItems.FeatureModel;

public class ConcreteFMFeature : ConcreteEntity<FMFeature> {

	public ConcreteFMFeature() {

	}

	public ConcreteFMFeature(FMFeature item) : base(item) {

	}

	public ConcreteFMFeature(FMFeature item, RectangleF bounds) : base(item, bounds) {

	}

	public override RectangleF GetDefaultBounds() {
		// A new feature is 200 wide and 50 high when no bounds are given.
		return new RectangleF(0, 0, 200, 50);
	}

	/// <summary>
	/// Loading and saving are left empty, so a feature has no details of its own in the project
	/// XML.
	/// </summary>
	public override void LoadItemDetails(ElleRen.Core.ProjectXml.SimXmlReader reader, XElement elem) {
	}

	public override void SaveDetails(ProjectXml.SimXmlWriter xw) {
	}

	protected override void DrawElement(DiagramRendering.DiagramDrawer drawer, DiagramRendering.DrawingParameters param) {
		var bounds = Bounds;
		DrawRectangle(drawer, param, bounds);
		DrawName(drawer, param, null);
	}

	protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramRendering.DiagramDrawer drawer) {
		var calc = CalculateStandardCenterLayout(drawer);
		return calc;
	}
}
