/*
 * Draws and lays out a container shape for a SysML action flow body, headed by a then, else or
 * loop title taken from its stereotypes, with the text definition below. CalculateLayoutInternal
 * stores the title and definition rectangles that DrawElement and GetDefinitionField later read,
 * so layout has to run before those are used. Every click inside the bounds maps to the definition
 * text field, which is also the default field.
 */
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.ProjectXml;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLActionFlow : ConcreteEntity<SysMLActionFlow>
{
	private const string ThenBodyTitle = "then body";
	private const string ElseBodyTitle = "else body";
	private const string LoopBodyTitle = "loop body";
	private RectangleF titleBounds;
	private RectangleF definitionBounds;

	public override bool IsContainer => true;

	public ConcreteSysMLActionFlow()
	{
	}

	public ConcreteSysMLActionFlow(SysMLActionFlow item)
		: base(item)
	{
	}

	public ConcreteSysMLActionFlow(SysMLActionFlow item, RectangleF bounds)
		: base(item, bounds)
	{
	}

	/// <summary>
	/// No extra data is read or written for this shape, either here or in SaveDetails.
	/// </summary>
	public override void LoadItemDetails(SimXmlReader reader, XElement elem)
	{
	}

	public override void SaveDetails(SimXmlWriter xw)
	{
	}

	protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
	{
		ItemStyle style = Style;
		if (Container == null)
		{
			drawer.DrawInvisibleObjectBounds(param, Bounds);
		}

		string title = GetTitle();
		drawer.DrawString(title, style.PartHeaderTextStyle,
			titleBounds, DiagramDrawer.CenterAlignmentFormat);

		// Draws a separator along the bottom edge only when the container holds some nested
		// element whose top lies below this one's bottom.
		if (Container != null && Container.NestedElements.Any(x => x.Bounds.Y > Bounds.Bottom))
		{
			drawer.DrawLine(style, new PointF(Bounds.X, Bounds.Bottom),
				new PointF(Bounds.Right, Bounds.Bottom));
		}

		if (!string.IsNullOrEmpty(ModelElement.TextDefinition))
		{
			drawer.DrawString(ModelElement.TextDefinition, style.TextStyle, definitionBounds);
		}
	}

	/// <summary>
	/// Stereotypes are checked in the order then, else, loop and the first match wins; with none of
	/// them the title is an empty string.
	/// </summary>
	private string GetTitle()
	{
		string title = "";
		if (ContainsStereotype((Stereotype)"then", false))
		{
			title = ThenBodyTitle;
		}
		else if (ContainsStereotype((Stereotype)"else", false))
		{
			title = ElseBodyTitle;
		}
		else if (ContainsStereotype((Stereotype)"loop", false))
		{
			title = LoopBodyTitle;
		}

		return title;
	}

	protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
	{
		string title = GetTitle();
		ItemStyle style = Style;

		// Example: inner bounds at (10,20) sized 100 by 80 with a title 15 high give titleBounds
		// (10,20,101,15) and definitionBounds (10,35,100,65).
		RectangleF bounds = Style.GetInnerBounds(Bounds);
		var titleHeight = drawer.MeasureOtherString(style, title, bounds.Width).Height;
		titleBounds = new RectangleF(bounds.X, bounds.Y, bounds.Width + 1, titleHeight);
		definitionBounds = new RectangleF(bounds.X, titleBounds.Bottom,
			bounds.Width, bounds.Bottom - titleBounds.Bottom);

		return base.CalculateLayoutInternal(drawer);
	}

	protected override DiagramNavigableField? GetFieldAtNormalized(Point location)
	{
		if (Bounds.Contains(location))
		{
			return GetDefinitionField();
		}

		return null;
	}

	public DiagramNavigableField GetDefinitionField()
	{
		return DiagramNavigableField.GetMultiLineTextField(this, null, "Definition", ModelElement.TextDefinition,
			Rectangle.Round(definitionBounds), Style.TextStyle.Font);
	}

	public override DiagramNavigableField? GetDefaultField()
	{
		return GetDefinitionField();
	}
}
