/*
 * Draws the body of a custom element from its ElementDefinition, and draws nothing when the
 * element has no definition. It can rotate the graphics about the element's centre and then draws
 * one shape, chosen from ShapeType, the custom Shape or ShapeImage. Stereotypes, tagged values and
 * the definition's icons follow, and the saved transform is restored last. Both custom box classes
 * call DrawElementShape from their DrawElement.
 */
using GarreTix.Common.Drawing;

using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

using System.Drawing.Drawing2D;

namespace ElleRen.Core.DiagramItems.Custom
{
	public static class ConcreteCustomEntityDrawer
	{
		/// <summary>
		/// angle is in degrees. Any multiple of 360, including the default 0, leaves the transform
		/// untouched.
		/// </summary>
		public static void DrawElementShape(ConcreteDiagramElement item, DiagramDrawer drawer, DrawingParameters param, float angle = 0)
		{
			ElementDefinition? def 
				= ((ICustomElement)item.ModelElement).Definition;

			RectangleF bounds = item.Bounds;
			var style = param.GetStyle(item.Style);
			Matrix? oldMatrix = null;

            if (def != null)
            {
                if (angle % 360 != 0)
                {
                    // Saved so it can be restored at the end. The restore happens only when a
                    // rotation was applied.
                    oldMatrix = drawer.Graphics.Transform;

                    Matrix t = new();
                    // Starting from the current transform keeps the existing zoom and scroll. The
                    // rotation is added about the element centre converted to screen coordinates.
                    t.Multiply(drawer.Graphics.Transform);
                    t.RotateAt(angle, drawer.PointToScreen(
                        DrawingUtils.OffsetPoint(DrawingUtils.GetCenterOfRectangle(item.Bounds), Point.Empty)));

                    drawer.Graphics.Transform = t;

                    //adjust bounds
                    if ((Math.Abs(angle - 90) < 45) || (Math.Abs(angle - 270) < 45))
                    {
                        //0 1, 1 0
                        float oldWidth = bounds.Width;
                        // Near 90 or 270 degrees, width and height swap about the same centre so
                        // the rotated shape covers the original footprint. Example: (0,0,100,40)
                        // becomes X 30, Y -30, 40x100.
                        bounds.X += (bounds.Width - bounds.Height) / 2;
                        bounds.Y += (bounds.Height - bounds.Width) / 2;
                        bounds.Width = bounds.Height;
                        bounds.Height = oldWidth;
                    }
                }

                // The built-in ShapeType values take precedence, then the custom Shape, then
                // ShapeImage, then a plain rectangle. Each shape is drawn as shadow, background
                // and border in that order, so the border ends on top.
                if (def.ShapeType == ShapeType.Rectangle)
                {
                    //draw normal rectangle
                    drawer.DrawRectangleShadow(style, bounds);
                    drawer.DrawRectangleBackground(style, bounds);
                    drawer.DrawRectangleBorder(style, bounds);
                }
                else if (def.ShapeType == ShapeType.Ellipse)
                {
                    //draw ellipse
                    drawer.DrawEllipseShadow(style, bounds);
                    drawer.DrawEllipseBackground(style, bounds);
                    drawer.DrawEllipseBorder(style, bounds);
                }
                else if (def.ShapeType == ShapeType.Diamond)
                {
                    var shape = ShapeLibrary.GetDiamondShape(bounds);
                    drawer.DrawPathShadow(style, shape, bounds);
                    drawer.DrawPathBackground(style, shape, bounds);
                    drawer.DrawPathBorder(style, shape, bounds);
                }
                else if (def.ShapeType == ShapeType.RoundedRectangle)
                {
                    // Fixed corner radius of 10.
                    var shape = DrawingUtils.GetRoundRectPath(bounds, 10);
                    drawer.DrawPathShadow(style, shape, bounds);
                    drawer.DrawPathBackground(style, shape, bounds);
                    drawer.DrawPathBorder(style, shape, bounds);
                }
                else if (def.Shape != null)
                {
                    def.Shape.Draw(drawer, param, bounds, item, false, false, null);
                }
                else if (def.ShapeImage != null)
                {
                    // The bitmap is requested at the ceiling of the bounds size and at the
                    // drawer's Dpi.
                    drawer.DrawImage(def.ShapeImage.GetBitmap(Size.Ceiling(bounds.Size), drawer.Dpi), bounds);
                }
                else
                {
                    //draw normal rectangle
                    drawer.DrawRectangleShadow(style, bounds);
                    drawer.DrawRectangleBackground(style, bounds);
                    drawer.DrawRectangleBorder(style, bounds);
                }

                //stereotypes and tagged values
                item.DrawStereotypes(drawer, param);
                item.DrawTaggedValues(drawer, param);

                //draw icons
                DrawIcons(drawer, item, def, param);

                // The restore comes after stereotypes, tagged values and icons, so these are drawn
                // under the rotation as well.
                if (oldMatrix != null)
                {
                    //restore old matrix
                    drawer.Graphics.Transform = oldMatrix;
                }
            }
		}


		/// <summary>
		/// Icons are drawn in definition order. An image is used before a shape, and an icon with
		/// neither is skipped. Placement uses item.Bounds, not the swapped bounds used for the
		/// body.
		/// </summary>
		private static void DrawIcons(DiagramDrawer drawer, ConcreteDiagramElement item, ElementDefinition definition, DrawingParameters param)
		{
			foreach (var icon in definition.Icons)
			{
				RectangleF iconBounds = GetIconBounds(icon, item.Bounds);

				if (icon.Image != null)
				{
					drawer.DrawImage(icon.Image, iconBounds);
				}
				else if (icon.Shape != null)
				{
					icon.Shape.Draw(drawer, param, iconBounds, item, false, false, null);
				}
			}
		}

		/// <summary>
		/// Size, then alignment, then offset. Example: Relative size 0.2x0.2 in (0,0,100,50) gives
		/// 20x10. Far/Near alignment gives X 80, Y 0. A Relative offset of -0.1, 0.1 then gives X
		/// 70, Y 5.
		/// </summary>
		private static RectangleF GetIconBounds(IconDefinition icon, RectangleF bounds)
		{
			RectangleF r = new();

			//size
			if (icon.SizeType == ElleRen.Core.CustomDiagramming.ValueType.Absolute)
			{
				//absolute width and height
				r.Width = icon.Width;
				r.Height = icon.Height;
			}
			else if (icon.SizeType == ElleRen.Core.CustomDiagramming.ValueType.Relative)
			{
				r.Width = bounds.Width * icon.Width;
				r.Height = bounds.Height * icon.Height;
			}

			//alignment
			switch (icon.HorizontalAlignment)
			{
				case Alignment.Near:
					r.X = bounds.X;
					break;

				case Alignment.Center:
					r.X = bounds.X + (bounds.Width - r.Width) / 2;
					break;

				case Alignment.Far:
					r.X = bounds.Right - r.Width;
					break;
			}

			switch (icon.VerticalAlignment)
			{
				case Alignment.Near:
					r.Y = bounds.Y;
					break;

				case Alignment.Center:
					r.Y = bounds.Y + (bounds.Height - r.Height) / 2;
					break;

				case Alignment.Far:
					r.Y = bounds.Bottom - r.Height;
					break;
			}

			//offset
			if (icon.LocationOffsetType == ElleRen.Core.CustomDiagramming.ValueType.Absolute)
			{
				r.X += icon.LocationOffsetX;
				r.Y += icon.LocationOffsetY;
			}
			else if (icon.LocationOffsetType == ElleRen.Core.CustomDiagramming.ValueType.Relative)
			{
				r.X += bounds.Width * icon.LocationOffsetX;
				r.Y += bounds.Height * icon.LocationOffsetY;
			}

			return r;
		}
    }
}
