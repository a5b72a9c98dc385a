using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Svg.Svg;

namespace RenneTo.Svg
{
    /// <summary>
    /// Represents drawing element in an svg
    /// </summary>
    public abstract class SvgElement
    {
        /// <summary>
        /// Gets or sets Owner of this element
        /// </summary>
        public SvgFile Owner { get; set; }

        /// <summary>
        /// Gets or sets optional SVG style classes.
        /// </summary>
        public List<string> StyleClasses { get; set; }

        /// <summary>
        /// Gets or sets optional style associated with an element.
        /// This value specifies a style for use when rendering this element.
        /// </summary>
        public SvgStyle Style { get; set; }

        /// <summary>
        /// Gets a <see cref="SvgTransformationList"/> structure that contains all transform associated with this element.
        /// </summary>
        public SvgTransformationList Transform { get; set; }

        public abstract RectangleF GetBounds();

        /// <summary>
        /// Returns null for a null node or for any element name not listed below, so callers must
        /// handle null.
        /// </summary>
        public static SvgElement FromXElement(SvgFile owner, XElement xelem)
        {
            if (xelem == null) return null;

            SvgElement element = null;
            switch (xelem.Name.LocalName)
            {
                case "g":
                    element = SvgGroup.FromXElement(owner, xelem);
                    break;
                case "path":
                    element = SvgPath.FromXElement(owner, xelem);
                    break;
                case "polygon":
                    element = SvgPolygon.FromXElement(owner, xelem);
                    break;
                case "polyline":
                    element = SvgPolyline.FromXElement(owner, xelem);
                    break;
                case "rect":
                    element = SvgRectangle.FromXElement(owner, xelem);
                    break;
                case "ellipse":
                    element = SvgEllipse.FromXElement(owner, xelem);
                    break;
                case "circle":
                    element = SvgCircle.FromXElement(owner, xelem);
                    break;
                case "line":
                    element = SvgLine.FromXElement(owner, xelem);
                    break;
            }

            // Shared attributes are applied only after the concrete shape is built, and override
            // whatever that shape's own parser set for them.
            if (element != null)
            {
                element.Owner = owner;
                // Class is taken as a list of names from the class attribute.
                element.StyleClasses = SvgFile.GetStringList(XmlUtils.GetValue(xelem.Attribute("class")));
                element.Style = SvgStyle.FromXElement(owner, xelem);
                // No transform attribute is passed on as null; GetBounds treats a null Transform
                // as untransformed.
                element.Transform = SvgTransformation.ParseTransform(XmlUtils.GetValue(xelem.Attribute("transform")));
            }

            return element;
        }

        /// <summary>
        /// Returns value of stroke width attribute associated with the current element.
        /// </summary>
        /// <param name="defaultValue">Default value to use, if not specified, default is one</param>
        /// <returns>Stroke width value set for element, otherwise default value</returns>
        public float GetStrokeWidthValue(float defaultValue = 1)
        {
            if (Style != null) return Style.GetStrokeWidthValue(defaultValue);
            return defaultValue;
        }

        /// <summary>
        /// When a style is present its result is based on default(Color), not on defaultColor;
        /// defaultColor is used only when Style is null.
        /// </summary>
        public Color GetStrokeColor(Color defaultColor = default)
        {
            if (Style != null) return Style.GetStrokeColor(default(Color));
            return defaultColor;
        }

        /// <summary>
        /// Gets the current transformation matrix for the element.
        /// Changes to this matrix do not affect the object.
        /// </summary>
        /// <returns>Transform matrix.</returns>
        public Matrix GetTransformMatrix()
        {
            // Without a transform this returns a new identity matrix. A new Matrix is returned
            // either way, so the caller should dispose it.
            return Transform?.GetTransformMatrix() ?? new Matrix();
        }

        /// <summary>
        /// Gets the current modified transformation matrix for the element.
        /// Original element's transform matrix will be modified with specified parameters and returned.
        /// </summary>
        /// <param name="scaleX">Scaling value in x</param>
        /// <param name="scaleY">Scaling value in y</param>
        /// <param name="offsetX">Translation value in x</param>
        /// <param name="offsetY">Translation value in y</param>
        /// <returns>Transform matrix.</returns>
        public Matrix GetTransformMatrix(float scaleX, float scaleY, float offsetX, float offsetY)
        {
            // Without a transform the scale and offset arguments are ignored and an identity
            // matrix is returned.
            return Transform?.GetTransformMatrix(scaleX, scaleY, offsetX, offsetY) ?? new Matrix();
        }

        /// <summary>
        /// Transforms an array of points by the current transformation matrix.
        /// </summary>
        /// <param name="points">A <see cref="PointF"/> array that represents the points to transform.</param>
        public void TransformPoints(PointF[] points)
        {
            // Changes the array in place.
            GetTransformMatrix().TransformPoints(points);
        }
    }
}
