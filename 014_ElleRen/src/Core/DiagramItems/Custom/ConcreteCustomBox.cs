/*
 * A diagram box whose size, nesting, caption and container area come from its model element's
 * ElementDefinition, with base behaviour used in several places when the definition is null.
 * DrawElement hands shape drawing to ConcreteCustomEntityDrawer and then copies param.DrawnFields
 * into drawnFields. Hit-testing in GetFieldAtNormalized and keyboard navigation in EditNextField
 * both read that copy, so they see property fields only after at least one draw. The save and load
 * overrides are empty, so this class writes and reads no details of its own.
 */
namespace ElleRen.Core.DiagramItems.Custom;

using System.Text;
using System.Text.RegularExpressions;

using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

[Serializable]
public class ConcreteCustomBox : ConcreteEntity<CustomBox>
{
	/// <summary>
	/// Copy of the field areas recorded during the last draw. It is null until DrawElement runs,
	/// and while it is null, hit-testing and navigation use the base implementation. Its order sets
	/// the index that EditNextField steps through.
	/// </summary>
	private List<DrawnField>? drawnFields;

	public CustomBox CustomBox => ModelElement;
	protected ConcreteCustomBox() : base()
	{ }

	/// <summary>
	/// Initializes a new instance of the <see cref="ConcreteCustomBox"/> class.
	/// </summary>
	/// <param name="item">The item.</param>
	public ConcreteCustomBox(CustomBox item)
		: base(item)
	{
	}
	public ConcreteCustomBox(CustomBox item, RectangleF bounds)
		: base(item, bounds)
	{
	}

	/// <summary>
	/// Falls back to a 100x100 box when the element has no definition.
	/// </summary>
	public override RectangleF GetDefaultBounds()
	{
		return (ModelElement.Definition is null) 
            ? new RectangleF(0, 0, 100, 100) 
            : new RectangleF(0, 0, ModelElement.Definition.DefaultSize.Width, ModelElement.Definition.DefaultSize.Height);
	}

	/// <summary>
	/// SupportJumpToNext lets editing move from the name into the property fields through
	/// EditNextField.
	/// </summary>
	public override DiagramNavigableField GetNameField()
	{
		if (IsNameDisplayed)
		{
			DiagramNavigableField field = DiagramNavigableField.GetMultiLineTextField(this, null, "Name", GetDisplayedName(), 
                Rectangle.Round(NameBounds), Style.NameStyle.Font);
			field.SupportJumpToNext = true;
			return field;
		}
		return base.GetNameField();
	}

	/// <summary>
	/// Only width or height changes here; X and Y are always kept. FreeSize breaks out of the
	/// switch and reaches base.ApplyBoundsConstraints. The other handled sizing types return
	/// without calling base.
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
				// Example: DefaultSize 200x100 gives Ratio 2, and a box resized to 300x120 (wider
				// than tall) gets height 300 / 2 = 150.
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
				// FixedSize snaps both dimensions back to DefaultSize. A 180x70 box with a 120x60
				// default becomes 120x60 at the same position.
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

	/// <summary>
	/// The base rules must pass first. A custom container then defers to the item's diagram
	/// definition, called as IsNestingAllowed(containerDef, itemDef). A null or non-custom
	/// container is accepted once base allows it.
	/// </summary>
	public override bool IsContainerAllowed(IConcreteDiagramElement? container)
	{
		if (!base.IsContainerAllowed(container))
			return false;

		if ((container != null) && (container.ModelElement != null) 
            && container.ModelElement is ICustomElement)
		{
			//check nesting rules
			ElementDefinition containerDef
                = ((ICustomElement)container.ModelElement).Definition;
			ElementDefinition itemDef = ((ICustomElement)ModelElement).Definition;

			return itemDef.DiagramDefinition.IsNestingAllowed(containerDef, itemDef);
		}

		return true;
	}

	public override void SaveDetails(SimXmlWriter sxw)
	{
	}

	protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
	{
		ConcreteCustomEntityDrawer.DrawElementShape(this, drawer, param);

		// new List copies the entries, so later changes to param.DrawnFields leave this element's
		// list unchanged. The copy is taken after the shape is drawn.
		drawnFields = new(param.DrawnFields);
		DrawName(drawer, param);
	}

	/// <summary>
	/// A non-empty CaptionFormat replaces the plain name. A null definition or an empty format uses
	/// the base name.
	/// </summary>
	public override string GetDisplayedName()
	{
		if (!string.IsNullOrEmpty(ModelElement.Definition?.CaptionFormat))
			return GetNameByFormat();
		else
			return base.GetDisplayedName();
	}

	/// <summary>
	/// Example: format "{Name} ({Owner})" with Name "Pump" and property Owner "Plant" splits into
	/// "{Name}", " (", "{Owner}", ")" and yields "Pump (Plant)". A property that is not found adds
	/// nothing.
	/// </summary>
	private string GetNameByFormat()
	{
		string formatString = ModelElement.Definition.CaptionFormat;

		StringBuilder sb = new();

		// Each match is either a brace group up to the first '}' or a run of text without '{'. An
		// unclosed "{abc" matches neither at the '{', so that character is skipped and "abc" is
		// kept as literal text.
		Regex regex = new("(\\{[^}]+\\}|[^{]+)");

		foreach (var expression in regex.Matches(formatString))
		{
			string item = expression.ToString();
			if (item.StartsWith("{"))
			{
				//a property name
				string propertyName = item.Substring(1, item.Length - 2);
				// "Name" reads the element's own name instead of a property entry.
				if (propertyName == "Name")
				{
					sb.Append(Name);
				}
				else
				{
					var nameValuePair = ModelElement.Properties.FirstOrDefault(x => x.Key == propertyName);
					sb.Append(nameValuePair.Value ?? "");
				}
			}
			else
			{
				sb.Append(item);
			}
		}

		return sb.ToString();
	}

	/// <summary>
	/// Tests the recorded areas in draw order, and the first one containing the point wins. The
	/// returned field carries the property's current value from GetPropertyValue.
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

	protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
	{
		return CalculateStandardCenterLayout(drawer);
	}

	public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
	{
	}

	public override void LoadItemDetails(SimXmlReader reader, XElement elem)
	{
	}

	/// <summary>
	/// Forward order cycles name → drawnFields[0] → … → last → name, and reverse order runs the
	/// other way. With 3 fields, moving forward from index 2 fails 2 + 1 &lt; 3, so the name field
	/// comes next.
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

	/// <summary>
	/// Index is the field's position in drawnFields, which EditNextField uses to find the
	/// neighbour. SupportJumpToNext keeps the chain going.
	/// </summary>
	private DiagramNavigableField GetPropertyField(DrawnField field)
	{
		return new DiagramNavigableField(this, null, field.FieldName, 
            drawnFields!.IndexOf(field), 
            ModelElement.GetPropertyValue(field.FieldName), field.ScreenBounds)
		{
			SupportJumpToNext = true,
		};
	}

	/// <summary>
	/// Uses the shape's container area when the definition has a shape and that area is not empty;
	/// otherwise the whole Bounds.
	/// </summary>
	public override RectangleF GetContainerNestingArea()
	{
		if (ModelElement.Definition.Shape == null)
			return Bounds;

		var containerArea = ModelElement.Definition.Shape.GetContainerAreaBounds(Bounds);
		if (containerArea.IsEmpty)
			return Bounds;

		return containerArea;
	}

	/// <summary>
	/// Nested elements are judged against the same area as GetContainerNestingArea.
	/// </summary>
	protected override bool IsInContainerMainAreaInternal(PointF location)
	{
		return GetContainerNestingArea().Contains(location);
	}
}
