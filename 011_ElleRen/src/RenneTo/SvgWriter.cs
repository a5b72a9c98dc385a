/*
 * Streams an SVG 1.1 document through an XmlTextWriter, one element per call, from System.Drawing
 * shapes, pens, fonts, images and GDI+ paths. Calls must follow document order: BeginWrite opens
 * the root svg element, definitions go between WriteStartDefinitions and WriteEndDefinitions,
 * drawing calls follow, and Close ends the root and the stream. Write(command) ties clip and
 * transform state to output: SetClip and SetTransform only record a change, and the next command
 * opens a fresh g element carrying the current clip-path and transform, closing the previous one
 * first. Lengths get DefaultUnit appended, while path, point and dash data are bare numbers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Xml;

namespace RenneTo
{
	public class SvgWriter : IDisposable
	{
		/// <summary>
		/// Created by either constructor and closed only through Close or Dispose; every Write
		/// method appends to whatever element is currently open on it.
		/// </summary>
		private XmlTextWriter xw;

		private SizeF size;
		public SizeF Size
		{
			get { return size; }
			set { size = value; }
		}
		/// <summary>
		/// Suffix that GetUnitLength appends to every length; set it before BeginWrite so the root
		/// width and height use it too.
		/// </summary>
		private string defaultUnit = "px";
		public string DefaultUnit
		{
			get { return defaultUnit; }
			set { defaultUnit = value; }
		}
		/// <summary>
		/// When false, BeginWrite omits both the XML declaration and the DOCTYPE.
		/// </summary>
		public bool WriteDocType { get; set; } = true;
		private string description;
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Set by Close so a later Close or Dispose does nothing more.
		/// </summary>
		private bool isClosed;
		/// <summary>
		/// True while a g opened by WriteBeginGraphics is still open, so the next
		/// WriteBeginGraphics closes it first and graphics groups stay siblings instead of nesting.
		/// </summary>
		private bool graphicsStarted;
		public SvgWriter(string filename)
		{
			xw = new XmlTextWriter(filename, Encoding.UTF8);
		}

		public SvgWriter(System.IO.Stream stream)
		{
			xw = new XmlTextWriter(stream, Encoding.UTF8);
		}

		public void BeginWrite()
		{
			if (WriteDocType)
			{
				// WriteStartDocument(false) emits the XML declaration with standalone="no" and
				// must precede any other output.
				xw.WriteStartDocument(false);
			}

			xw.WriteComment("Created with Diagram Studio (https://www.diagramstudio.example)");

			if (WriteDocType)
			{
				xw.WriteDocType("svg", "-//W3C//DTD SVG 1.1//EN", "http://www.w3.org/Graphics/SVG/1.1/DTD/svg11.dtd", null);
			}

			// The root stays open until Close; a Size of 800 by 600 with unit px gives width
			// "800px" and height "600px".
			xw.WriteStartElement("svg");
			xw.WriteAttributeString("width", GetUnitLength(size.Width));
			xw.WriteAttributeString("height", GetUnitLength(size.Height));
			xw.WriteAttributeString("version", "1.1");
			xw.WriteAttributeString("xmlns", "http://www.w3.org/2000/svg");
			// Declares the xlink prefix that WriteImage relies on for its href attribute.
			xw.WriteAttributeString("xmlns", "xlink", null, "http://www.w3.org/1999/xlink");
			xw.WriteElementString("desc", description);
		}

		public void WriteStartDefinitions()
		{
			// Must be paired with WriteEndDefinitions; WriteDefinition calls made in between
			// become children of defs.
			xw.WriteStartElement("defs");
		}

		public void WriteEndDefinitions()
		{
			xw.WriteEndElement();
		}

		public void WriteDefinition(ElleRen.Svg.Svg.SvgFill def)
		{
			// Only linear and radial gradients produce output; any other fill type writes nothing.
			if (def is ElleRen.Svg.Svg.SvgLinearGradient g)
				WriteLinearGradient(g);
			else if (def is ElleRen.Svg.Svg.SvgRadialGradient p)
				WriteRadialGradient(p);
		}

		public void WriteDefinition(ElleRen.Svg.Svg.SvgClipPath def)
		{
			xw.WriteStartElement("clipPath");
			xw.WriteAttributeString("id", def.Id);

			if (!string.IsNullOrEmpty(def.ClipRule))
				xw.WriteAttributeString("clip-rule", def.ClipRule);

			if (!string.IsNullOrEmpty(def.ClipPath))
				xw.WriteAttributeString("clip-path", def.ClipPath);

			// The clip shape is a single path child with no fill or stroke attributes.
			WritePath(def.Path);

			xw.WriteEndElement();
		}

		public void WriteLinearGradient(ElleRen.Svg.Svg.SvgLinearGradient def)
		{
			xw.WriteStartElement("linearGradient");
			xw.WriteAttributeString("id", def.Name);
			xw.WriteAttributeString("x1", GetUnitLength(def.StartPoint.X));
			xw.WriteAttributeString("y1", GetUnitLength(def.StartPoint.Y));
			xw.WriteAttributeString("x2", GetUnitLength(def.EndPoint.X));
			xw.WriteAttributeString("y2", GetUnitLength(def.EndPoint.Y));

			// Alpha is moved out of each stop color: stop-color gets the RGB with alpha forced to
			// 255 and stop-opacity gets A/255, so A = 128 gives about 0.502. Offset becomes a
			// percentage, 0.25 giving "25%".
			foreach (SvgGradientStop s in def.Stops)
			{
				xw.WriteStartElement("stop");
				xw.WriteAttributeString("offset", (s.Offset * 100).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "%");
				xw.WriteAttributeString("stop-color", RenneTo.Colors.GetHexColor(Color.FromArgb(255, s.Color)));
				xw.WriteAttributeString("stop-opacity", (s.Color.A / (float)255).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xw.WriteEndElement();
			}

			xw.WriteEndElement();
		}

		public void WriteRadialGradient(ElleRen.Svg.Svg.SvgRadialGradient def)
		{
			xw.WriteStartElement("radialGradient");
			xw.WriteAttributeString("id", def.Name);

			// In percent mode the stored values are fractions scaled by 100, so a center of 0.5
			// becomes "50%"; otherwise they are lengths with DefaultUnit. fx and fy come from
			// EndCenterPoint.
			if (def.IsPercent)
			{
				xw.WriteAttributeString("cx", string.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "{0}%", def.CenterPoint.X * 100));
				xw.WriteAttributeString("cy", string.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "{0}%", def.CenterPoint.Y * 100));
				xw.WriteAttributeString("r", string.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "{0}%", def.Radius * 100));
				xw.WriteAttributeString("fx", string.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "{0}%", def.EndCenterPoint.X * 100));
				xw.WriteAttributeString("fy", string.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "{0}%", def.EndCenterPoint.Y * 100));
			}
			else
			{
				xw.WriteAttributeString("cx", GetUnitLength(def.CenterPoint.X));
				xw.WriteAttributeString("cy", GetUnitLength(def.CenterPoint.Y));
				xw.WriteAttributeString("r", GetUnitLength(def.Radius));
				xw.WriteAttributeString("fx", GetUnitLength(def.EndCenterPoint.X));
				xw.WriteAttributeString("fy", GetUnitLength(def.EndCenterPoint.Y));
			}

			// Stops are written exactly as in WriteLinearGradient.
			foreach (SvgGradientStop s in def.Stops)
			{
				xw.WriteStartElement("stop");
				xw.WriteAttributeString("offset", (s.Offset * 100).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "%");
				xw.WriteAttributeString("stop-color", RenneTo.Colors.GetHexColor(Color.FromArgb(255, s.Color)));
				xw.WriteAttributeString("stop-opacity", (s.Color.A / (float)255).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xw.WriteEndElement();
			}

			xw.WriteEndElement();
		}

		/// <summary>
		/// No fill or stroke attribute is written, so painting is left to inherited or default
		/// styles.
		/// </summary>
		public void WriteRectangle(RectangleF rect, string id = null)
		{
			xw.WriteStartElement("rect");
			if (id != null)
			{
				xw.WriteAttributeString("id", id);
			}

			xw.WriteAttributeString("x", GetUnitLength(rect.X));
			xw.WriteAttributeString("y", GetUnitLength(rect.Y));
			xw.WriteAttributeString("width", GetUnitLength(rect.Width));
			xw.WriteAttributeString("height", GetUnitLength(rect.Height));
			xw.WriteEndElement();
		}

		public void WriteRectangle(Pen pen, RectangleF rect, string id = null)
		{
			xw.WriteStartElement("rect");
			if (id != null)
			{
				xw.WriteAttributeString("id", id);
			}

			xw.WriteAttributeString("x", GetUnitLength(rect.X));
			xw.WriteAttributeString("y", GetUnitLength(rect.Y));
			xw.WriteAttributeString("width", GetUnitLength(rect.Width));
			xw.WriteAttributeString("height", GetUnitLength(rect.Height));
			// fill none keeps the pen overload an outline only.
			xw.WriteAttributeString("fill", "none");
			WriteStrokeAttributes(pen);
			xw.WriteEndElement();
		}

		public void WriteImage(Image image, RectangleF bounds)
		{
			xw.WriteStartElement("image");
			xw.WriteAttributeString("x", GetUnitLength(bounds.X));
			xw.WriteAttributeString("y", GetUnitLength(bounds.Y));
			xw.WriteAttributeString("width", GetUnitLength(bounds.Width));
			xw.WriteAttributeString("height", GetUnitLength(bounds.Height));
			// Embeds the image inline as a PNG data URI under the xlink prefix declared in
			// BeginWrite.
			xw.WriteAttributeString("xlink:href", "data:image/png;base64," + ImageToBase64(image, System.Drawing.Imaging.ImageFormat.Png));
			xw.WriteEndElement();
		}

		private string ImageToBase64(Image image, System.Drawing.Imaging.ImageFormat format)
		{
			// Encodes the whole image in memory, so the attribute grows with the image size; the
			// stream is disposed before returning.
			using (var ms = new System.IO.MemoryStream())
			{
				image.Save(ms, format);
				var imageBytes = ms.ToArray();
				return Convert.ToBase64String(imageBytes);
			}
		}

		public void WriteRectangleWithCustomStyle(string style, RectangleF rect, string id = null)
		{
			xw.WriteStartElement("rect");
			if (id != null)
			{
				xw.WriteAttributeString("id", id);
			}

			xw.WriteAttributeString("x", GetUnitLength(rect.X));
			xw.WriteAttributeString("y", GetUnitLength(rect.Y));
			xw.WriteAttributeString("width", GetUnitLength(rect.Width));
			xw.WriteAttributeString("height", GetUnitLength(rect.Height));
			// The style string is written verbatim, so callers supply complete CSS declarations.
			xw.WriteAttributeString("style", style);
			xw.WriteEndElement();
		}

		public void WriteRectangle(string fillStyle, RectangleF rect, string id = null)
		{
			xw.WriteStartElement("rect");
			if (id != null)
			{
				xw.WriteAttributeString("id", id);
			}

			xw.WriteAttributeString("x", GetUnitLength(rect.X));
			xw.WriteAttributeString("y", GetUnitLength(rect.Y));
			xw.WriteAttributeString("width", GetUnitLength(rect.Width));
			xw.WriteAttributeString("height", GetUnitLength(rect.Height));
			xw.WriteAttributeString("fill", fillStyle);
			xw.WriteEndElement();
		}

		public void WriteStrokeAttributes(Pen pen)
		{
			// Color goes through Colors.GetHexColor; width is a unit length, while dash offset and
			// miter limit are bare invariant numbers.
			xw.WriteAttributeString("stroke", RenneTo.Colors.GetHexColor(pen.Color));
			xw.WriteAttributeString("stroke-width", GetUnitLength(pen.Width));
			// Only a Custom dash style yields a stroke-dasharray; predefined styles such as Dash
			// write none and so render solid.
			if (pen.DashStyle == DashStyle.Custom)
			{
				xw.WriteAttributeString("stroke-dasharray", GetStrokeDashArray(pen.DashPattern));
			}

			xw.WriteAttributeString("stroke-dashoffset", pen.DashOffset.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
			xw.WriteAttributeString("stroke-linejoin", GetStrokeLineJoin(pen.LineJoin));
			xw.WriteAttributeString("stroke-miterlimit", pen.MiterLimit.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
		}

		private string GetStrokeLineJoin(LineJoin lineJoin)
		{
			switch (lineJoin)
			{
				case LineJoin.Bevel:
					return "bevel";
				case LineJoin.Miter:
				// MiterClipped has no separate SVG value and is written as plain miter.
				case LineJoin.MiterClipped:
					return "miter";
				case LineJoin.Round:
					return "round";
				default:
					return "mitter";
			}
		}

		private string GetStrokeDashArray(float[] values)
		{
			// Joins values with commas and drops the trailing one: {4, 2} gives "4,2", and an
			// empty pattern gives an empty string.
			var result = new StringBuilder();
			foreach (float v in values)
			{
				result.Append(v.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				result.Append(",");
			}

			if (result.Length > 0)
			{
				result.Remove(result.Length - 1, 1);
			}

			return result.ToString();
		}

		public void WriteEllipse(RectangleF rect)
		{
			xw.WriteStartElement("ellipse");
			// SVG ellipses take a center and radii, so the bounding rectangle is converted: (10,
			// 20, 40, 30) gives cx 30, cy 35, rx 20, ry 15.
			xw.WriteAttributeString("cx", GetUnitLength(rect.X + rect.Width / 2));
			xw.WriteAttributeString("cy", GetUnitLength(rect.Y + rect.Height / 2));
			xw.WriteAttributeString("rx", GetUnitLength(rect.Width / 2));
			xw.WriteAttributeString("ry", GetUnitLength(rect.Height / 2));
			xw.WriteEndElement();
		}

		public void WriteEllipse(Pen pen, RectangleF rect)
		{
			xw.WriteStartElement("ellipse");
			xw.WriteAttributeString("cx", GetUnitLength(rect.X + rect.Width / 2));
			xw.WriteAttributeString("cy", GetUnitLength(rect.Y + rect.Height / 2));
			xw.WriteAttributeString("rx", GetUnitLength(rect.Width / 2));
			xw.WriteAttributeString("ry", GetUnitLength(rect.Height / 2));
			xw.WriteAttributeString("fill", "none");
			WriteStrokeAttributes(pen);
			xw.WriteEndElement();
		}

		public void WriteEllipse(string fillStyle, RectangleF rect)
		{
			xw.WriteStartElement("ellipse");
			xw.WriteAttributeString("cx", GetUnitLength(rect.X + rect.Width / 2));
			xw.WriteAttributeString("cy", GetUnitLength(rect.Y + rect.Height / 2));
			xw.WriteAttributeString("rx", GetUnitLength(rect.Width / 2));
			xw.WriteAttributeString("ry", GetUnitLength(rect.Height / 2));
			xw.WriteAttributeString("fill", fillStyle);
			xw.WriteEndElement();
		}

		public void WriteLine(float x1, float y1, float x2, float y2)
		{
			xw.WriteStartElement("line");
			xw.WriteAttributeString("x1", GetUnitLength(x1));
			xw.WriteAttributeString("y1", GetUnitLength(y1));
			xw.WriteAttributeString("x2", GetUnitLength(x2));
			xw.WriteAttributeString("y2", GetUnitLength(y2));
			xw.WriteEndElement();
		}

		public void WriteLine(Pen pen, float x1, float y1, float x2, float y2)
		{
			xw.WriteStartElement("line");
			xw.WriteAttributeString("x1", GetUnitLength(x1));
			xw.WriteAttributeString("y1", GetUnitLength(y1));
			xw.WriteAttributeString("x2", GetUnitLength(x2));
			xw.WriteAttributeString("y2", GetUnitLength(y2));
			WriteStrokeAttributes(pen);
			xw.WriteEndElement();
		}

		public void WritePolyline(PointF[] points)
		{
			xw.WriteStartElement("polyline");
			// This overload sets fill none but no stroke, so the line shows only if a stroke is
			// inherited.
			xw.WriteAttributeString("fill", "none");
			xw.WriteAttributeString("points", GetPointsData(points));
			xw.WriteEndElement();
		}

		private string GetPointsData(PointF[] points)
		{
			// Each point becomes "x,y " with a trailing space and no unit: (1, 2) and (3.5, 4)
			// give "1,2 3.5,4 ".
			StringBuilder result = new StringBuilder();
			foreach (PointF v in points)
			{
				result.Append(GetNumber(v.X));
				result.Append(",");
				result.Append(GetNumber(v.Y));
				result.Append(" ");
			}

			return result.ToString();
		}

		public void WritePolyline(Pen pen, PointF[] points)
		{
			xw.WriteStartElement("polyline");
			xw.WriteAttributeString("points", GetPointsData(points));
			xw.WriteAttributeString("fill", "none");
			WriteStrokeAttributes(pen);
			xw.WriteEndElement();
		}

		private string GetNumber(float value)
		{
			return value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
		}

		public void WritePolygon(PointF[] points)
		{
			xw.WriteStartElement("polygon");
			xw.WriteAttributeString("points", GetPointsData(points));
			xw.WriteEndElement();
		}

		public void WritePolygon(string fillStyle, PointF[] points)
		{
			xw.WriteStartElement("polygon");
			xw.WriteAttributeString("points", GetPointsData(points));
			xw.WriteAttributeString("fill", fillStyle);
			xw.WriteEndElement();
		}

		public void WritePolygon(Pen pen, PointF[] points)
		{
			xw.WriteStartElement("polygon");
			xw.WriteAttributeString("fill", "none");
			xw.WriteAttributeString("points", GetPointsData(points));
			WriteStrokeAttributes(pen);
			xw.WriteEndElement();
		}

		public void WriteText(string text, RectangleF bounds, Font font, string fillStyle)
		{
			xw.WriteStartElement("text");
			// The text is anchored at the top-left corner of bounds; width and height are not
			// used.
			float x = bounds.X, y = bounds.Y;
			xw.WriteAttributeString("x", GetUnitLength(x));
			xw.WriteAttributeString("y", GetUnitLength(y));
			xw.WriteAttributeString("font-family", font.FontFamily.Name);
			// Size is labelled pt whatever unit the Font itself was created with.
			xw.WriteAttributeString("font-size", font.Size.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "pt");
			if (font.Bold)
			{
				xw.WriteAttributeString("font-weight", "bold");
			}

			if (font.Italic)
			{
				xw.WriteAttributeString("font-style", "italic");
			}

			// Builds a comma-joined decoration list; with both flags it becomes
			// "underline,line-through" once the trailing comma is cut.
			string deco = "";
			if (font.Underline)
			{
				deco += "underline,";
			}

			if (font.Strikeout)
			{
				deco += "line-through,";
			}

			if (deco != "")
			{
				deco = deco.Substring(0, deco.Length - 1);
				xw.WriteAttributeString("text-decoration", deco);
			}

			xw.WriteAttributeString("fill", fillStyle);
			// WriteString escapes markup characters, so the text is stored as character data.
			xw.WriteString(text);
			xw.WriteEndElement();
		}

		private string GetUnitLength(double length)
		{
			// Invariant formatting keeps '.' as the decimal point in every culture: 12.5 with unit
			// px gives "12.5px".
			return length.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + defaultUnit;
		}

		public void Close()
		{
			if (isClosed)
			{
				return;
			}

			// Ends only the innermost open element, which is the svg root only if every group,
			// graphics block and definitions section was already closed.
			xw.WriteEndElement();
			xw.Flush();
			xw.Close();
			isClosed = true;
		}

		public void Dispose()
		{
			// Delegates to Close, so a using block finishes the document.
			Close();
		}

		public void WritePath(GraphicsPath path)
		{
			xw.WriteStartElement("path");
			xw.WriteAttributeString("d", GetPathData(path));
			xw.WriteEndElement();
		}

		public void WritePath(string fillStyle, GraphicsPath path)
		{
			xw.WriteStartElement("path");
			xw.WriteAttributeString("d", GetPathData(path));
			xw.WriteAttributeString("fill", fillStyle);
			xw.WriteEndElement();
		}

		private string GetPathData(GraphicsPath path)
		{
			StringBuilder data = new StringBuilder();
			// PathPoints and PathTypes are parallel arrays with one type byte per point.
			PointF[] points = path.PathPoints;
			byte[] types = path.PathTypes;
			bool close = false;
			bool write = false;
			PathPointType previous = PathPointType.Start;
			for (int i = 0; i < points.Length; ++i)
			{
				close = false;
				write = true;
				PathPointType type = (PathPointType)types[i];
				// Clears the marker bit so marked points fall into the same cases as unmarked
				// ones.
				if (((int)type & (int)PathPointType.PathMarker) == (int)PathPointType.PathMarker)
					type = (PathPointType)((int)type - (int)PathPointType.PathMarker);
				switch (type)
				{
					// A rectangle with types Start, Line, Line, Line|CloseSubpath gives "M 0 0 L
					// 10 0  10 10  0 10 z ": L is written once and the later line points reuse it.
					case PathPointType.Start:
						data.Append("M");
						write = true;
						break;
					case PathPointType.Bezier:
						// Consecutive Bezier points share one C; GDI+ stores each curve segment as
						// three points, which SVG reads as two controls and an end point.
						if (previous != type)
							data.Append("C");
						write = true;
						break;
					case PathPointType.Line:
						if (previous != type)
							data.Append("L");
						write = true;
						break;
					// A point that also closes its subpath is written normally and then followed
					// by z.
					case PathPointType.Line | PathPointType.CloseSubpath:
						if (previous != PathPointType.Line)
							data.Append("L");
						write = true;
						close = true;
						break;
					case PathPointType.Bezier | PathPointType.CloseSubpath:
						if (previous != PathPointType.Bezier)
							data.Append("C");
						write = true;
						close = true;
						break;
				}

				// previous keeps the close flag, so after a closing point the next Line or Bezier
				// point writes its letter again.
				previous = type;

				if (write)
				{
					data.Append(" ");
					data.Append(points[i].X.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
					data.Append(" ");
					data.Append(points[i].Y.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
					data.Append(" ");
				}

				if (close)
				{
					data.Append("z ");
				}
			}

			return data.ToString();
		}

		public void WritePath(Pen pen, GraphicsPath path)
		{
			xw.WriteStartElement("path");
			xw.WriteAttributeString("fill", "none");
			xw.WriteAttributeString("d", GetPathData(path));
			WriteStrokeAttributes(pen);
			xw.WriteEndElement();
		}

		public void WriteEndGraphics()
		{
			// Closes the innermost open element, meant to be the g from WriteBeginGraphics, and
			// clears the flag so the next WriteBeginGraphics does not close again.
			graphicsStarted = false;
			xw.WriteEndElement();
		}

		private string currentClipPath;
		private bool clipChanged;
		public void SetClip(string clipPath)
		{
			// Only a different id marks the clip as changed; setting the same id again opens no
			// new group.
			if (currentClipPath != clipPath)
				clipChanged = true;

			currentClipPath = clipPath;
		}

		/// <summary>
		/// Opens a group clipped by the clip path with this id; WriteEndGraphics closes it.
		/// </summary>
		public void WriteBeginClip(string clipPath)
		{
			xw.WriteStartElement("g");
			xw.WriteAttributeString("clip-path", "url(#" + clipPath + ")");
		}

		public void WriteClip()
		{
			// Adds the attribute to the element currently open, so it must follow a start element
			// before any content is written.
			xw.WriteAttributeString("clip-path", "url(#" + currentClipPath + ")");
		}

		public void WriteBeginGraphics()
		{
			if (graphicsStarted)
			{
				WriteEndGraphics();
			}

			xw.WriteStartElement("g");

			// The new g always gets a clip-path attribute and, when a matrix is set, a transform,
			// both from the current state rather than only what changed.
			WriteClip();
			WriteTransform();

			// Clearing both flags lets later Write calls reuse this group until SetClip or
			// SetTransform changes state again.
			clipChanged = false;
			transformChanged = false;

			graphicsStarted = true;
		}

		private Matrix currentTransform;
		private bool transformChanged;
		internal void SetTransform(Matrix matrix)
		{
			// Stores the Matrix reference, so changes made to that object before the next group
			// opens are what get written.
			currentTransform = matrix;
			transformChanged = true;
		}

		public void WriteTransform()
		{
			if (currentTransform != null)
			{
				StringBuilder sb = new StringBuilder();

				// Matrix.Elements lists m11, m12, m21, m22, dx, dy, the same order as SVG matrix(a
				// b c d e f); the identity gives "matrix(1 0 0 1 0 0)".
				foreach (float f in currentTransform.Elements)
				{
					sb.Append(f.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
					sb.Append(' ');
				}

				if (sb.Length > 0)
					sb.Remove(sb.Length - 1, 1);
				xw.WriteAttributeString("transform", "matrix(" + sb.ToString() + ")");
			}
		}

		public void Write(ISvgDrawingCommand command)
		{
			// A new group opens only when clip or transform changed since the last one; otherwise
			// the command draws into the current group, or into the root if none was opened.
			if (clipChanged || transformChanged)
				WriteBeginGraphics();

			// The command calls back into this writer's Write methods to emit its elements.
			command.Execute(this);
		}

		public void WriteGroup(string groupName)
		{
			// Must be matched by WriteEndGroup, which ends whatever element is innermost.
			xw.WriteStartElement("g");
			xw.WriteAttributeString("id", groupName);
		}

		public void WriteEndGroup()
		{
			xw.WriteEndElement();
		}
	}
}
