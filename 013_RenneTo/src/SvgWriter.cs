/*
 * Streams an SVG document straight to a file through an XmlTextWriter, one element per call, with
 * nothing buffered or revisited. Callers set Size, DefaultUnit and Description, call BeginWrite to
 * open the svg root, make any mix of shape, text, path and definition writes, and then call Close.
 * Lengths go through GetUnitLength, which adds the unit suffix, while path data and point lists
 * use bare invariant numbers. Paired calls such as WriteStartDefinitions and WriteEndDefinitions,
 * or WriteBeginGraphics and WriteEndGraphics, keep an element open between them, so every opened
 * element must be ended before Close ends the root.
 */
using System;
using System.Drawing;
using System.Text;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Globalization;

namespace RenneTo
{
	/// <summary>
	/// Provides functionality for writing graphics in SVG format
	/// </summary>
	/// <example>
	///<code>
	///class Test
	///{
	///	void Main()
	///	{
	///		SvgWriter sw = new SvgWriter("data.svg");
	///		sw.Size = new SizeF(300, 250);
	///		sw.BeginWrite();
	///		sw.WriteLine(10, 10, 200, 200);
	///		sw.Close();
	///	}
	///}
	///</code>
	/// </example>
	public class SvgWriter: IDisposable
	{
		// Fields
		
		XmlTextWriter xw;
		/// <summary>
		/// Read only in BeginWrite, so it must be set before that call; later changes never reach
		/// the file.
		/// </summary>
		SizeF size;
		/// <summary>
		/// Appended to each length at write time, so changing it partway through mixes units within
		/// one document.
		/// </summary>
		string defaultUnit = "px";
		string description;
		
		// Properties

		/// <summary>
		/// Gets or sets image size
		/// </summary>
		public SizeF Size
		{
			set{ size = value; }
			get{ return size; }
		}
		
		/// <summary>
		/// Gets or sets default unit, e.g. "px"
		/// </summary>
		public string DefaultUnit
		{
			get { return this.defaultUnit; }
			set { this.defaultUnit = value; }
		}
		
		/// <summary>
		/// Gets or sets the image description
		/// </summary>
		public string Description
		{
			get{ return description; }
			set{ description = value; }
		}

		/// <summary>
		/// Creates a new instance of <see cref="RenneTo.SvgWriter"/> 
		/// initializing it with a specified filename.
		/// </summary>
		/// <param name="filename">Image filename.</param>
		public SvgWriter(string filename)
		{
			// The file is created here, or truncated if it already exists, and stays open until
			// Close.
			xw = new XmlTextWriter(filename, System.Text.Encoding.UTF8);
		}

		/// <summary>
		/// Starts writing the image
		/// </summary>
		public void BeginWrite()
		{
			// Start the document
			xw.WriteStartDocument(false);
			xw.WriteDocType("svg", "-//W3C//DTD SVG 1.1//EN", "http://www.w3.org/Graphics/SVG/1.1/DTD/svg11.dtd", null);
			
			// Begin the SVG image
			xw.WriteStartElement ("svg");
			// With Size 300×250 and unit "px", this yields width="300px" and height="250px".
			xw.WriteAttributeString("width", GetUnitLength(size.Width));
			xw.WriteAttributeString("height", GetUnitLength(size.Height));
			xw.WriteAttributeString("version", "1.1");
			xw.WriteAttributeString("xmlns", "http://www.w3.org/2000/svg");
			xw.WriteElementString("desc", this.description);
		}
		
		/// <summary>
		/// Opens a defs element that stays open, so definitions written before WriteEndDefinitions
		/// become its children; because WriteEndDefinitions ends whatever element is innermost,
		/// nothing else may be left open in between.
		/// </summary>
		public void WriteStartDefinitions ()
		{
			xw.WriteStartElement ("defs");
		}
		
		public void WriteEndDefinitions ()
		{
			xw.WriteEndElement ();
		}
		
		public void WriteDefinition (SvgLinearGradient def)
		{
			WriteLinearGradient (def);
		}
		
		/// <summary>
		/// Writes a clipPath whose id is the name other elements refer to, holding the outline as a
		/// path with no fill or stroke attributes of its own.
		/// </summary>
		public void WriteDefinition (SvgClipPath def)
		{
			xw.WriteStartElement ("clipPath");
			xw.WriteAttributeString ("id", def.Id);
			WritePath (def.Path);
			xw.WriteEndElement ();
		}

		public void WriteLinearGradient (SvgLinearGradient def)
		{
			xw.WriteStartElement ("linearGradient");
			xw.WriteAttributeString ("id", def.Name);
			xw.WriteAttributeString ("x1", GetUnitLength(def.StartPoint.X));
			xw.WriteAttributeString ("y1", GetUnitLength(def.StartPoint.Y));
			xw.WriteAttributeString ("x2", GetUnitLength(def.EndPoint.X));
			xw.WriteAttributeString ("y2", GetUnitLength(def.EndPoint.Y));
			foreach (SvgGradientStop stop in def.Stops)
			{
				xw.WriteStartElement ("stop");
				// Offset is stored as a fraction and written as a percentage, so 0.25 becomes
				// "25%".
				xw.WriteAttributeString ("offset", (stop.Offset * 100).ToString (NumberFormatInfo.InvariantInfo) + "%");
				xw.WriteAttributeString ("stop-color", Colors.GetHexColor(stop.Color));
				xw.WriteEndElement ();
			}
			xw.WriteEndElement ();
		}
		
		public void WriteRectangle (RectangleF rect)
		{
			xw.WriteStartElement ("rect");
			xw.WriteAttributeString("x", GetUnitLength(rect.X));
			xw.WriteAttributeString("y", GetUnitLength(rect.Y));
			xw.WriteAttributeString("width", GetUnitLength(rect.Width));
			xw.WriteAttributeString("height", GetUnitLength(rect.Height));
			xw.WriteEndElement();
		}

		/// <summary>
		/// Pen overloads set fill to none so only the outline shows, while string overloads set
		/// fill and write no stroke.
		/// </summary>
		public void WriteRectangle (Pen pen, RectangleF rect)
		{
			xw.WriteStartElement ("rect");
			xw.WriteAttributeString("x", GetUnitLength(rect.X));
			xw.WriteAttributeString("y", GetUnitLength(rect.Y));
			xw.WriteAttributeString("width", GetUnitLength(rect.Width));
			xw.WriteAttributeString("height", GetUnitLength(rect.Height));
			xw.WriteAttributeString ("fill", "none");
			WriteStrokeAttributes (pen);
			xw.WriteEndElement();
		}

		public void WriteRectangle (string fillStyle, RectangleF rect)
		{
			xw.WriteStartElement ("rect");
			xw.WriteAttributeString("x", GetUnitLength(rect.X));
			xw.WriteAttributeString("y", GetUnitLength(rect.Y));
			xw.WriteAttributeString("width", GetUnitLength(rect.Width));
			xw.WriteAttributeString("height", GetUnitLength(rect.Height));
			xw.WriteAttributeString ("fill", fillStyle);
			xw.WriteEndElement();
		}
		
		/// <summary>
		/// Adds attributes to the element whose start tag is still open, so callers must invoke it
		/// after their own attributes and before WriteEndElement or any content.
		/// </summary>
		public void WriteStrokeAttributes (Pen pen)
		{
			xw.WriteAttributeString ("stroke", Colors.GetHexColor (pen.Color));
			xw.WriteAttributeString ("stroke-width", GetUnitLength (pen.Width));
			// Only a Custom dash style emits stroke-dasharray; other styles leave it out, yet the
			// dash offset is written for all of them.
			if (pen.DashStyle == DashStyle.Custom)
				xw.WriteAttributeString ("stroke-dasharray", GetStrokeDashArray (pen));
			xw.WriteAttributeString ("stroke-dashoffset", pen.DashOffset.ToString (NumberFormatInfo.InvariantInfo));
			xw.WriteAttributeString ("stroke-linejoin", GetStrokeLineJoin (pen.LineJoin));
			xw.WriteAttributeString ("stroke-miterlimit", pen.MiterLimit.ToString (NumberFormatInfo.InvariantInfo));
		}
		
		string GetStrokeLineJoin (LineJoin lineJoin)
		{
			switch (lineJoin)
			{
				case LineJoin.Bevel: return "bevel";
				// Both GDI+ miter variants map to SVG's single miter value.
				case LineJoin.Miter:
				case LineJoin.MiterClipped: return "miter";
				case LineJoin.Round: return "round";
				default: return "mitter";
			}
		}
		
		/// <summary>
		/// Joins the pen's dash pattern with commas and then drops the trailing one: {3, 1.5}
		/// builds "3,1.5," and returns "3,1.5".
		/// </summary>
		string GetStrokeDashArray (Pen pen)
		{
			StringBuilder sb = new StringBuilder ();
			foreach (float val in pen.DashPattern)
			{
				sb.Append (val.ToString (NumberFormatInfo.InvariantInfo));
				sb.Append (",");
			}
			sb.Remove (sb.Length - 1, 1);
			return sb.ToString ();
		}
		
		public void WriteEllipse (RectangleF rect)
		{
			xw.WriteStartElement ("ellipse");
			// SVG ellipses are centre-based, so the bounding box is converted: rect (10, 20, 100,
			// 50) gives cx 60, cy 45, rx 50, ry 25.
			xw.WriteAttributeString("cx", GetUnitLength(rect.X + rect.Width/2));
			xw.WriteAttributeString("cy", GetUnitLength(rect.Y + rect.Height/2));
			xw.WriteAttributeString("rx", GetUnitLength(rect.Width/2));
			xw.WriteAttributeString("ry", GetUnitLength(rect.Height/2));
			xw.WriteEndElement();
		}

		public void WriteEllipse (Pen pen, RectangleF rect)
		{
			xw.WriteStartElement ("ellipse");
			xw.WriteAttributeString("cx", GetUnitLength(rect.X + rect.Width/2));
			xw.WriteAttributeString("cy", GetUnitLength(rect.Y + rect.Height/2));
			xw.WriteAttributeString("rx", GetUnitLength(rect.Width/2));
			xw.WriteAttributeString("ry", GetUnitLength(rect.Height/2));
			xw.WriteAttributeString ("fill", "none");
			WriteStrokeAttributes (pen);
			xw.WriteEndElement();
		}

		public void WriteEllipse (string fillStyle, RectangleF rect)
		{
			xw.WriteStartElement ("ellipse");
			xw.WriteAttributeString("cx", GetUnitLength(rect.X + rect.Width/2));
			xw.WriteAttributeString("cy", GetUnitLength(rect.Y + rect.Height/2));
			xw.WriteAttributeString("rx", GetUnitLength(rect.Width/2));
			xw.WriteAttributeString("ry", GetUnitLength(rect.Height/2));
			xw.WriteAttributeString ("fill", fillStyle);
			xw.WriteEndElement();
		}

		public void WriteLine (float x1, float y1, float x2, float y2)
		{
			xw.WriteStartElement ("line");
			xw.WriteAttributeString("x1", GetUnitLength(x1));
			xw.WriteAttributeString("y1", GetUnitLength(y1));
			xw.WriteAttributeString("x2", GetUnitLength(x2));
			xw.WriteAttributeString("y2", GetUnitLength(y2));
			xw.WriteEndElement();
		}

		public void WriteLine (Pen pen, float x1, float y1, float x2, float y2)
		{
			xw.WriteStartElement ("line");
			xw.WriteAttributeString("x1", GetUnitLength(x1));
			xw.WriteAttributeString("y1", GetUnitLength(y1));
			xw.WriteAttributeString("x2", GetUnitLength(x2));
			xw.WriteAttributeString("y2", GetUnitLength(y2));
			WriteStrokeAttributes (pen);
			xw.WriteEndElement();
		}
		
		public void WritePolyline (PointF[] points)
		{
			xw.WriteStartElement ("polyline");
			xw.WriteAttributeString ("fill", "none");
			xw.WriteAttributeString("points", GetPointsData(points));
			xw.WriteEndElement();
		}

		/// <summary>
		/// Formats points as "x,y" pairs, each followed by a space and without units as SVG point
		/// lists require: {(1,2), (3.5,4)} gives "1,2 3.5,4 ", and an empty array gives an empty
		/// string.
		/// </summary>
		string GetPointsData (PointF[] points)
		{
			StringBuilder sb = new StringBuilder ();
			foreach (PointF p in points)
			{
				sb.Append (GetNumber (p.X));
				sb.Append (",");
				sb.Append (GetNumber (p.Y));
				sb.Append (" ");
			}
			return sb.ToString ();
		}

		public void WritePolyline (Pen pen, PointF[] points)
		{
			xw.WriteStartElement ("polyline");
			xw.WriteAttributeString("points", GetPointsData(points));
			xw.WriteAttributeString ("fill", "none");
			WriteStrokeAttributes (pen);
			xw.WriteEndElement();
		}
		
		/// <summary>
		/// Invariant formatting keeps a dot as the decimal separator whatever the current culture,
		/// so 1.5 never becomes "1,5".
		/// </summary>
		string GetNumber (float value)
		{
			return value.ToString (NumberFormatInfo.InvariantInfo);
		}

		public void WritePolygon (PointF[] points)
		{
			xw.WriteStartElement ("polygon");
			xw.WriteAttributeString("points", GetPointsData(points));
			xw.WriteEndElement();
		}

		public void WritePolygon (string fillStyle, PointF[] points)
		{
			xw.WriteStartElement ("polygon");
			xw.WriteAttributeString("points", GetPointsData(points));
			xw.WriteAttributeString ("fill", fillStyle);
			xw.WriteEndElement();
		}

		public void WritePolygon (Pen pen, PointF[] points)
		{
			xw.WriteStartElement ("polygon");
			xw.WriteAttributeString ("fill", "none");
			xw.WriteAttributeString("points", GetPointsData(points));
			WriteStrokeAttributes (pen);
			xw.WriteEndElement();
		}

		public void WriteText (string text, RectangleF bounds, Font font, string fillStyle)
		{
			xw.WriteStartElement ("text");
			float x = bounds.X;
			float y = bounds.Y;
			
			xw.WriteAttributeString("x", GetUnitLength(x));
			xw.WriteAttributeString("y", GetUnitLength(y));
			xw.WriteAttributeString("font-family", font.FontFamily.Name);
			// The size gets a "pt" suffix whatever unit the Font was created with.
			xw.WriteAttributeString("font-size", font.Size.ToString(NumberFormatInfo.InvariantInfo) + "pt");
			if (font.Bold)
				xw.WriteAttributeString("font-weight", "bold");
			if (font.Italic)
				xw.WriteAttributeString("font-style", "italic");
			
			// Decoration names are collected with trailing commas and the last comma is trimmed,
			// so an underlined, struck-out font yields "underline,line-through"; with neither, the
			// attribute is omitted.
			string decoration = "";
			if (font.Underline) decoration += "underline,";
			if (font.Strikeout) decoration += "line-through,";
			
			if (decoration != "") {
				decoration = decoration.Substring (0, decoration.Length - 1);
				xw.WriteAttributeString("text-decoration", decoration);
			}

			xw.WriteAttributeString("fill", fillStyle);
			// WriteString escapes XML special characters, so text containing < or & keeps the
			// document well-formed.
			xw.WriteString(text);
			xw.WriteEndElement();
		}

		/// <summary>
		/// Formats invariantly and appends defaultUnit, so 12.5 with "px" gives "12.5px".
		/// </summary>
		string GetUnitLength(double length)
		{
			return length.ToString(NumberFormatInfo.InvariantInfo) + defaultUnit;
		}
		
		/// <summary>
		/// Closes the output stream
		/// </summary>
		public void Close()
		{
			// Ends the innermost open element, which is the svg root only when every group or defs
			// element has already been ended, and then closes the file.
			xw.WriteEndElement();
			xw.Close();
		}
		
		/// <summary>
		/// Closes the output stream
		/// </summary>
		public void Dispose()
		{
			// Lets a using block finish the document through Close.
			Close();
		}
		
		public void WritePath (GraphicsPath path)
		{
			xw.WriteStartElement ("path");
			xw.WriteAttributeString ("d", GetPathData (path));
			xw.WriteEndElement ();
		}

		public void WritePath (string fillStyle, GraphicsPath path)
		{
			xw.WriteStartElement ("path");
			xw.WriteAttributeString ("d", GetPathData (path));
			xw.WriteAttributeString ("fill", fillStyle);
			xw.WriteEndElement ();
		}
		
		/// <summary>
		/// Translates GDI+ point types into SVG path commands: a Start point emits M, runs of Line
		/// or Bezier points share one L or C letter before their coordinates, and a point flagged
		/// CloseSubpath adds z after itself. For a closed 10×5 rectangle, the types Start, Line,
		/// Line, Line|Close give about "M 0 0 L 10 0 10 5 0 5 z".
		/// </summary>
		string GetPathData (GraphicsPath path)
		{
			StringBuilder sb = new StringBuilder ();
			PointF[] points = path.PathPoints;
			byte[] types = path.PathTypes;
			bool isEnd = false;
			bool writePoint = false;
			PathPointType prevType = PathPointType.Start;

			for (int n=0; n<points.Length; n++)
			{
				isEnd = false;
				writePoint = true;
				PathPointType ptype = (PathPointType) types [n];

				// The PathMarker flag (32) is stripped so marked points fall into the same cases
				// as unmarked ones.
				if ((ptype & PathPointType.PathMarker) == PathPointType.PathMarker)
					ptype -= 32;

				switch (ptype)
				{
					case PathPointType.Start: 
						sb.Append ("M");
						writePoint = true;
						break;
						
					case PathPointType.Bezier:
						// SVG repeats the previous command for extra coordinates, so a letter is
						// written only when the type changes, and consecutive Bezier points, three
						// per curve segment, follow one C.
						if (prevType != ptype)
							sb.Append ("C");
						writePoint = true;
						break;

					case PathPointType.Line:
						if (prevType != ptype)
							sb.Append ("L");
						writePoint = true;
						break;

					// The closing point's type includes the CloseSubpath bit, so it is compared
					// with plain Line to decide whether an L is still needed.
					case PathPointType.CloseSubpath | PathPointType.Line: 
						if (prevType != PathPointType.Line) sb.Append ("L");
						writePoint = true;
						isEnd = true;
						break;

					case PathPointType.CloseSubpath | PathPointType.Bezier: 
						if (prevType != PathPointType.Bezier) sb.Append ("C");
						writePoint = true;
						isEnd = true;
						break;
				}

				// After a closing point, prevType holds the combined value, so a following Line or
				// Bezier run writes its letter again.
				prevType = ptype;
					
				if (writePoint)
				{
					sb.Append(" ");
					sb.Append(points[n].X.ToString (NumberFormatInfo.InvariantInfo));
					sb.Append(" ");
					sb.Append(points[n].Y.ToString (NumberFormatInfo.InvariantInfo));
					sb.Append(" ");
				}
				
				if (isEnd)
					sb.Append("z ");
			}
			
			return sb.ToString ();
		}

		public void WritePath (Pen pen, GraphicsPath path)
		{
			xw.WriteStartElement ("path");
			xw.WriteAttributeString ("fill", "none");
			xw.WriteAttributeString ("d", GetPathData (path));
			WriteStrokeAttributes (pen);
			xw.WriteEndElement ();
		}
		
		public void WriteEndGraphics ()
		{
			xw.WriteEndElement ();
		}
		
		/// <summary>
		/// Opens a g group that stays open until WriteEndGraphics, so elements written in between
		/// become its children.
		/// </summary>
		public void WriteBeginGraphics ()
		{
			xw.WriteStartElement ("g");
		}
	}
	
	/// <summary>
	/// Gradient colour stop with a fractional offset, compared by value.
	/// </summary>
	public class SvgGradientStop
	{
		double offset;
		Color color;
		
		public double Offset
		{
			get { return offset; }
			set { offset = value; }
		}
		
		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		public SvgGradientStop (double offset, Color color)
		{
			this.offset = offset;
			this.color = color;
		}
		
		public override bool Equals (object obj)
		{
			if (!(obj is SvgGradientStop)) return false;
			SvgGradientStop other = (SvgGradientStop) obj;
			// Color equality also compares how the colour was made, so Color.Red and the same
			// value built with FromArgb count as different stops.
			if (other.color != color) return false;
			if (other.offset != offset) return false;
			return true;
		}

		public override int GetHashCode ()
		{
			int hashCode = 0;
			// Summing both hashes gives equal stops equal hash codes, matching Equals.
			hashCode += offset.GetHashCode ();
			hashCode += color.GetHashCode ();
			return hashCode;
		}
	}
	
	/// <summary>
	/// Named clipping outline written by WriteDefinition(SvgClipPath), where Id becomes the
	/// clipPath element's id.
	/// </summary>
	public class SvgClipPath
	{
		string id;
		GraphicsPath path;

		public string Id
		{
			get{ return id; }
			set{ id = value; }
		}
		
		public GraphicsPath Path
		{
			get{ return path; }
			set{ path = value; }
		}
	}
}
