/*
 * Holds a clip path read from SVG: an id, a clip rule, an optional GDI+ path and the child
 * elements it is built from. FromXElement fills only Elements, so Id, ClipRule, Path and ClipPath
 * stay unset until a caller assigns them.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using RenneTo.Svg;

namespace ElleRen.Svg.Svg
{
	public class SvgClipPath
	{
		#region Private Variables

		private string id;
		private string clipRule;
		private GraphicsPath path;

		private List<SvgElement> elements = new List<SvgElement>();


		#endregion
		#region Public Properties

		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public string ClipRule
		{
			get
			{
				return clipRule;
			}
			set
			{
				clipRule = value;
			}
		}

		public GraphicsPath Path
		{
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}

		public List<SvgElement> Elements
		{
			get
			{
				return elements;
			}
		}

		public string ClipPath { get; set; }

		#endregion



		/// <summary>
		/// Returns null for a null element. Children that SvgElement.FromXElement returns null for
		/// are skipped, not stored.
		/// </summary>
		public static SvgClipPath FromXElement(SvgFile owner, XElement xElem)
		{
			if (xElem == null)
			{
				return null;
			}

			SvgClipPath cp = new SvgClipPath();

			foreach (XElement child in xElem.Elements())
			{
				SvgElement el = SvgElement.FromXElement(owner, child);
				if (el != null)
				{
					cp.elements.Add(el);
				}
			}

			return cp;
		}
	}
}
