/*
 * A labelled diagram box whose drawing, default size, sizing rules and field navigation follow its
 * ElementDefinition in the same way as ConcreteCustomBox. It has no caption formatting, nesting
 * check or container area. DrawElement draws the shape through ConcreteCustomEntityDrawer and then
 * copies param.DrawnFields into drawnFields. Hit-testing and Tab navigation read that copy. The
 * save and load overrides are empty.
 */
namespace ElleRen.Core.DiagramItems.Custom;

using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

using System.Drawing;
using System.Xml.Linq;

[Serializable]
public class ConcreteCustomLabeledBox : ConcreteLabeledElement<CustomLabeledBox>
{
	/// <summary>
	/// Fields recorded by the last draw, in draw order. While this is null, hit-testing and
	/// navigation use the base behaviour.
	/// </summary>
	private List<DrawnField>? drawnFields;

	public CustomLabeledBox CustomBox => ModelElement;
	protected ConcreteCustomLabeledBox() : base()
	{ }

	/// <summary>
	/// Initializes a new instance of the <see cref="ConcreteCustomLabeledBox"/> class.
	/// </summary>
	/// <param name="item">The item.</param>
	public ConcreteCustomLabeledBox(CustomLabeledBox item)
		: base(item)
	{
	}
	public ConcreteCustomLabeledBox(CustomLabeledBox item, RectangleF bounds)
		: base(item, bounds)
	{
	}

	/// <summary>
	/// A 100x100 box is used when there is no definition.
	/// </summary>
	public override RectangleF GetDefaultBounds()
	{
		if (ModelElement.Definition == null)
			return new RectangleF(0, 0, 100, 100);
		return new RectangleF(0, 0, ModelElement.Definition.DefaultSize.Width, ModelElement.Definition.DefaultSize.Height);
	}

	/// <summary>
	/// Keeps X and Y and adjusts only the size. Example for FixedWidth with DefaultSize 120x60: a
	/// box resized to 200x90 becomes 120x90. FreeSize falls through to base, while the other
	/// handled cases return early.
	/// </summary>
	public override void ApplyBoundsConstraints()
	{
		ElementDefinition? def = ModelElement.Definition;
		if (def == null)
		{
			base.ApplyBoundsConstraints();
			return;
		}

		SizingType sizingType = def.SizingType;
		switch (sizingType)
		{
			case SizingType.FreeSize:
				break;

			case SizingType.FixedRatio:
				// Example: DefaultSize 150x50 gives Ratio 3, so 300x80 (wider than tall) becomes
				// 300x100.
				float Ratio = def.DefaultSize.Width / def.DefaultSize.Height;
				if (Width > Height)
				{
					float newHeight = Width / Ratio;
					RectangleF bounds = Bounds;
					if (newHeight != bounds.Height)
						Bounds = new RectangleF(bounds.X, bounds.Y, bounds.Width, newHeight);
				}
				else
				{
					float newWidth = Height / Ratio;
					RectangleF bounds = Bounds;
					if (newWidth != bounds.Width)
						Bounds = new RectangleF(bounds.X, bounds.Y, newWidth, bounds.Height);
				}
				return;

			case SizingType.FixedSize:
				if (Width != def.DefaultSize.Width || Height != def.DefaultSize.Height)
				{
					RectangleF bounds = Bounds;
					Bounds = new RectangleF(bounds.X, bounds.Y, def.DefaultSize.Width, def.DefaultSize.Height);
				}
				return;

			case SizingType.FixedWidth:
				if (Width != def.DefaultSize.Width)
				{
					RectangleF bounds = Bounds;
					Bounds = new RectangleF(bounds.X, bounds.Y, def.DefaultSize.Width, bounds.Height);
				}
				return;

			case SizingType.FixedHeight:
				if (Height != def.DefaultSize.Height)
				{
					RectangleF bounds = Bounds;
					Bounds = new RectangleF(bounds.X, bounds.Y, bounds.Width, def.DefaultSize.Height);
				}
				return;
		}

		base.ApplyBoundsConstraints();
	}

	public override void SaveDetails(SimXmlWriter sxw)
	{
	}

	protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
	{
		ConcreteCustomEntityDrawer.DrawElementShape(this, drawer, param);

		// Copied after the shape is drawn, and kept separate from param.DrawnFields.
		drawnFields = new(param.DrawnFields);
		DrawName(drawer, param);
	}

	public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
	{
	}

	public override void LoadItemDetails(SimXmlReader reader, XElement elem)
	{
	}

	/// <summary>
	/// SupportJumpToNext links the name into the property-field cycle of EditNextField.
	/// </summary>
	public override DiagramNavigableField GetNameField()
	{
		if (IsNameDisplayed)
		{
			DiagramNavigableField field = DiagramNavigableField.GetMultiLineTextField(this, null, "Name", 
                GetDisplayedName(), Rectangle.Round(NameBounds), Style.NameStyle.Font);
			field.SupportJumpToNext = true;
			return field;
		}
		return base.GetNameField();
	}

	/// <summary>
	/// The first recorded area containing the point wins. Otherwise the base hit-test is used.
	/// </summary>
	protected override DiagramNavigableField? GetFieldAtNormalized(Point location)
	{
		if (drawnFields != null)
		{
			foreach (DrawnField drawnField in drawnFields)
			{
				if (drawnField.ScreenBounds.Contains(location))
				{
					return new(this, null, drawnField.FieldName, 
                        ModelElement.GetPropertyValue(drawnField.FieldName), 
                        drawnField.ScreenBounds);
				}
			}
		}

		return base.GetFieldAtNormalized(location);
	}

	/// <summary>
	/// Reverse order goes from the name to the last field and from index 0 back to the name.
	/// Forward order goes from the name to index 0 and from the last field back to the name.
	/// </summary>
	public override DiagramNavigableField? EditNextField(IElementEditor diagramControl, DiagramNavigableField? editedField, bool reverseOrder, bool nextSection)
	{
		if (drawnFields != null)
		{
			if (reverseOrder)
			{
				if (editedField?.Name == "Name")
				{
					return GetPropertyField(drawnFields[^1]);
				}
				else if (editedField.Index - 1 >= 0)
				{
					DrawnField field = drawnFields[editedField.Index - 1];
					return GetPropertyField(field);
				}
				else
				{
					return GetNameField();
				}
			}
			else
			{
				if (editedField?.Name == "Name")
				{
					return GetPropertyField(drawnFields[0]);
				}
				else if (editedField.Index + 1 < drawnFields.Count)
				{
					DrawnField field = drawnFields[editedField.Index + 1];
					return GetPropertyField(field);
				}
				else
				{
					return GetNameField();
				}
			}
		}
		else
		{
			return base.EditNextField(diagramControl, editedField, reverseOrder, nextSection);
		}
	}

	private DiagramNavigableField GetPropertyField(DrawnField field)
    {
		// The IndexOf position becomes the field's Index, which EditNextField uses to step to the
		// next field.
		return new DiagramNavigableField(this, null, field.FieldName, drawnFields!.IndexOf(field), ModelElement.GetPropertyValue(field.FieldName), field.ScreenBounds)
		{
			SupportJumpToNext = true,
		};
	}

}
