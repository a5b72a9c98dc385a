/*
 * Draws a custom relationship from its ElementDefinition: the selection first, then the line, then
 * up to two caps at each end, then the texts. With no definition, only the selection and texts are
 * drawn. Only the name can be hit-tested or edited.
 */
namespace ElleRen.Core.DiagramItems.Custom;

using GarreTix.Common.Geometry;

using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

using System.Xml.Linq;

[Serializable]
public class ConcreteCustomRelationship : ConcreteRelation<CustomRelationship>
{
	protected ConcreteCustomRelationship() : base()
	{ }
	/// <summary>
	/// Initializes a new instance of the <see cref="ConcreteCustomRelationship"/> class.
	/// </summary>
	/// <param name="item">The item.</param>
	public ConcreteCustomRelationship(CustomRelationship item)
		: base(item)
	{
	}

	/// <summary>
	/// The pen is cloned so the width and line-style changes do not touch the style's pen, and
	/// using disposes the clone. Example: BorderWidth 1.5 and LineSize 2 give width 3. A LineSize
	/// of 0 or less skips the line but still draws the caps.
	/// </summary>
	protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
	{
		DrawSelection(drawer, param);

		ElementDefinition? def = ModelElement.Definition;
		if (def != null)
		{
			ItemStyle style = param.GetStyle(Style);

			if (def.LineSize > 0)
			{
				using Pen pen = (Pen)style.Border.BorderPen.Clone();
				pen.Width = style.Border.BorderWidth * def.LineSize;

				def.LineStyle?.ApplyToPen(pen);

				DrawRelationLine(drawer, param, pen);
			}

			Line line = GetStartLine();
			// The offset returned by the first cap is passed to the second, so a second cap is
			// drawn relative to the first. It resets to 0 for the end caps.
			float dashOffset = 0;

			if (def.StartCap != null)
			{
				dashOffset = RelationshipCaps.DrawRelationship(drawer, param, style, line, def.StartCap, dashOffset);
			}

			if (def.SecondStartCap != null)
			{
				dashOffset = RelationshipCaps.DrawRelationship(drawer, param, style, line, def.SecondStartCap, dashOffset);
			}

			line = GetEndLine();
			dashOffset = 0;

			if (def.EndCap != null)
			{
				dashOffset = RelationshipCaps.DrawRelationship(drawer, param, style, line, def.EndCap, dashOffset);
			}

			if (def.SecondEndCap != null)
			{
				dashOffset = RelationshipCaps.DrawRelationship(drawer, param, style, line, def.SecondEndCap, dashOffset);
			}
		}

		DrawRelationshipTexts(drawer, param, "");
	}

	public override string GetRelationText()
	{
		return "";
	}

	public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
	{
	}

	public override DiagramNavigableField GetNameField()
	{
		return new(this, null, "Name", GetDisplayedName(), Rectangle.Round(NameBounds))
		{
			ConcreteField = Fields.FirstOrDefault(x => x.Field is NameField),
			MultilineText = true,
		};
	}

	/// <summary>
	/// Only the name area responds. Any other point returns null with no fallback to base.
	/// </summary>
	protected override DiagramNavigableField? GetFieldAtNormalized(Point location)
	{
		if (NameBounds.Contains(location))
		{
			return GetNameField();
		}
		return null;
	}
}
