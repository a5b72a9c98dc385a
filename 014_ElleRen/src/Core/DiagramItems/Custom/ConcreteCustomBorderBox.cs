/*
 * Keeps a definition-driven box attached to a border, sized and rotated according to its element
 * definition. ApplyBoundsConstraints enforces the definition's sizing type and, on its first call,
 * records whether the box is wider than tall. OnBoundsChanged turns the definition's rotation side
 * and the current border side into shapeAngle, which DrawElement passes to the shared custom-shape
 * drawing. After a non-sizing grip action, DoInternalGripAction swaps width and height so that the
 * box's orientation follows the border side it sits on.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.Mementos;
using SD = System.Drawing;

namespace ElleRen.Core.DiagramItems.Custom;

/// <summary>
/// A border box is a concrete element that is always attached to a border of a diagram or another diagram element that has the <see cref="IHasBorderElements"/> interface.
/// </summary>
[Serializable]
public class ConcreteCustomBorderBox : ConcreteBorderNamedElement<CustomBorderBox>
{
	#region Private fields...
	/// <summary>
	/// Drawing rotation in degrees, always 0 to 359. It is set only by OnBoundsChanged and stays at
	/// its last value when the definition has no rotation side.
	/// </summary>
	private float shapeAngle;
	/// <summary>
	/// Recorded orientation (Width &gt; Height). It is null until ApplyBoundsConstraints first
	/// runs, and DoInternalGripAction reads it through .Value, which throws if it is still null.
	/// </summary>
	private bool? isWideElement;
	#endregion

	/// <summary>
	/// Model element.
	/// </summary>
	public CustomBorderBox CustomBox => ModelElement;

	/// <summary>
	/// The alignment always comes from the model element's definition, and assigned values are
	/// discarded.
	/// </summary>
	public override BorderElementAlignment BorderElementAlignment
	{
		get => ModelElement.Definition.BorderElementAlignment;
		protected set {}
	}

	protected ConcreteCustomBorderBox() {}

	public ConcreteCustomBorderBox(CustomBorderBox item) : base(item) { }

	public ConcreteCustomBorderBox(CustomBorderBox item, SD.RectangleF bounds) : base(item, bounds) { }

	#region Overrides of ConcreteElement...

	public override void ApplyBoundsConstraints()
	{
		// The orientation is captured only once here; afterwards only a sizing grip in
		// DoInternalGripAction refreshes it.
		isWideElement ??= Width > Height;

		ElementDefinition def = ModelElement.Definition;
		if(def == null)
		{
			base.ApplyBoundsConstraints();
			return;
		}

		switch((SizingType)def.SizingType)
		{
			case SizingType.FreeSize:
				{
					break;
				}
			case SizingType.FixedSize:
				{
					// Both sides snap back to the default size while the position is kept; the
					// comparison skips reassigning Bounds when they already match.
					if(Width != def.DefaultSize.Width || Height != def.DefaultSize.Height)
					{ Bounds = new(Bounds.X, Bounds.Y, def.DefaultSize.Width, def.DefaultSize.Height); }
					break;
				}
			case SizingType.FixedWidth:
				{
					if(Width != def.DefaultSize.Width)
					{ Bounds = new(Bounds.X, Bounds.Y, def.DefaultSize.Width, Bounds.Height); }
					break;
				}
			case SizingType.FixedHeight:
				{
					if(Height != def.DefaultSize.Height)
					{ Bounds = new(Bounds.X, Bounds.Y, Bounds.Width, def.DefaultSize.Height); }
					break;
				}
			case SizingType.FixedRatio:
				{
					// Example: a default size of 200x100 gives a ratio of 2, so bounds of 300x120,
					// which are wider than tall, get a height of 150.
					var aspectRatio = (float)def.DefaultSize.Width / def.DefaultSize.Height;
					if(Width > Height)
					{
						var newNameHeight = Width / aspectRatio;
						if(newNameHeight != Bounds.Height)
						{ Bounds = new(Bounds.X, Bounds.Y, Bounds.Width, newNameHeight); }
					}
					else
					{
						var newNameWidth = Height / aspectRatio;
						if(newNameWidth != Bounds.Width)
						{ Bounds = new(Bounds.X, Bounds.Y, newNameWidth, Bounds.Height); }
					}
					break;
				}
			// Sizing values not listed above fall back to the base constraints.
			default:
				{
					base.ApplyBoundsConstraints();
					break;
				}
		}
	}

	public override void ChangeBoundsOnUserAction(RectangleF newBounds, bool isFinalPosition) => base.ChangeBoundsOnUserAction(newBounds, isFinalPosition);

	public override void OnBoundsChanged(RectangleF previousBounds)
	{
		base.OnBoundsChanged(previousBounds);
		// A null definition counts as no rotation, so shapeAngle is left unchanged.
		var rotationSideEnded = ModelElement.Definition?.RotateSideToBorder ?? RotationSide.None;
		if(rotationSideEnded != RotationSide.None)
		{
			// Adjust shape's angle according to the place where the RotateShape should be looking at rotation
			int correctionAngle = 0;
			switch(rotationSideEnded)
			{
				case RotationSide.Right: { correctionAngle = 0; break; }
				case RotationSide.Top: { correctionAngle = 90; break; }
				case RotationSide.Left: { correctionAngle = 180; break; }
				case RotationSide.Bottom: { correctionAngle = 270; break; }
			}

			// Determine angle between the RotateShape's "should be looking side" and the name position.
			int angle = 0;
			if(BorderSide == BorderElementPosition.Left) { angle = 0; }
			else if(BorderSide == BorderElementPosition.Top) { angle = 90 + 180; }
			else if(BorderSide == BorderElementPosition.Right) { angle = 180; }
			else if(BorderSide == BorderElementPosition.Bottom) { angle = 90; }

			// Compute resultant shape angle.
			var angleNew = (360 + (correctionAngle - angle)) % 360;

			// Change shape angle if it has changed.
			if(angleNew != shapeAngle)
			{ shapeAngle = angleNew; }
		}
	}

	protected override ItemGrip DoInternalGripAction(ItemGrip grip, PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
	{
		ItemGrip undoGrip = base.DoInternalGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
		if(ModelElement.Definition.RotateSideToBorder != RotationSide.None)
		{
			// After any of the eight sizing grips, the user's new shape becomes the recorded
			// orientation and nothing is swapped.
			if(grip.Type == GripType.BottomSize || grip.Type == GripType.LeftBottomSize || grip.Type == GripType.LeftSize || grip.Type == GripType.LeftTopSize || grip.Type == GripType.RightBottomSize || grip.Type == GripType.RightSize || grip.Type == GripType.RightTopSize || grip.Type == GripType.TopSize)
			{
				isWideElement = Width > Height;
				return undoGrip;
			}
			SD.RectangleF bounds = Bounds;
			// On the left or right border, width and height are swapped when the current
			// orientation differs from the recorded one; a square box is never swapped.
			if(BorderSide is BorderElementPosition.Left or BorderElementPosition.Right)
			{
				if(isWideElement.Value && bounds.Width < bounds.Height || !isWideElement.Value && bounds.Width > bounds.Height)
				{
					// Rotate element.
					SetBoundsWithoutRecalculation(new(bounds.X, bounds.Y, bounds.Height, bounds.Width), true);
					return undoGrip;
				}
			}
			else if(!isWideElement.Value && bounds.Width < bounds.Height || isWideElement.Value && bounds.Width > bounds.Height)
			{
				// On the top or bottom border, the swap happens when the current orientation
				// matches the recorded one, so a box recorded as wide, such as 80x40, becomes
				// 40x80 there.
				SetBoundsWithoutRecalculation(new(bounds.X, bounds.Y, bounds.Height, bounds.Width), true);
			}
		}
		return undoGrip;
	}

	public override RectangleF GetDefaultBounds()
	{
		ElementDefinition def = ModelElement.Definition;
		// Without a definition, a 100x100 box at the origin is used.
		return def == null ? new(0, 0, 100, 100) : new(0, 0, def.DefaultSize.Width, def.DefaultSize.Height);
	}

	public override void SaveDetails(SimXmlWriter sxw)
	{

	}

	protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
	{
		//Using ConcreteCustomEntityDrawer to avoid code duplication
		ConcreteCustomEntityDrawer.DrawElementShape(this, drawer, param, shapeAngle);

		DrawName(drawer, param);
	}

	public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

	public override void LoadItemDetails(SimXmlReader reader, XElement elem) { }

	public override DiagramNavigableField GetNameField()
	{
		if(IsNameDisplayed)
		{
			// When the name is shown, the field is multi-line over the rounded NameBounds, uses
			// the style's name font, and allows jumping to the next field.
			DiagramNavigableField field = DiagramNavigableField.GetMultiLineTextField(this, null, "Name", GetDisplayedName(), Rectangle.Round(NameBounds), Style.NameStyle.Font, true);
			field.SupportJumpToNext = true;
			return field;
		}
		return base.GetNameField();
	}

	#endregion
}
