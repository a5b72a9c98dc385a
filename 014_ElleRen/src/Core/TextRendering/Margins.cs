/*
 * Holds four float margins and their left-plus-right and top-plus-bottom sums, in whatever unit
 * the caller uses. Constructors build zero, explicit, per-axis or uniform margins, and Save and
 * FromXElement round-trip them through a margins element using invariant number formatting.
 */
using System;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.ProjectXml;
using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering
{
	[Serializable]
	public class Margins
	{
		private float left = 0;
		private float right = 0;
		private float top = 0;
		private float bottom = 0;

		public float Left
		{
			get { return left; }
			set { left = value; }
		}

		public float Right
		{
			get { return right; }
			set { right = value; }
		}

		public float Top
		{
			get { return top; }
			set { top = value; }
		}

		public float Bottom
		{
			get { return bottom; }
			set { bottom = value; }
		}

		public float Vertical
		{
			get { return top + bottom; }
		}

		public float Horizontal
		{
			get { return left + right; }
		}

		public Margins()
		{
		}

		public Margins(float left, float right, float top, float bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		/// <summary>
		/// Each axis total is split evenly: Margins(10, 20) gives top and bottom 5 each, left and
		/// right 10 each.
		/// </summary>
		public Margins(float vertical, float horizontal)
		{
			this.left = horizontal / 2;
			this.right = this.left;
			this.top = vertical / 2;
			this.bottom = this.top;
		}

		public Margins(float all)
		{
			this.left = all;
			this.right = all;
			this.top = all;
			this.bottom = all;
		}

		public void Save(XmlTextWriter writer)
		{
			writer.WriteStartElement("margins");
			// Invariant formatting keeps the decimal separator independent of the current culture,
			// matching ParseFloatInvariant on load.
			writer.WriteAttributeString("left", left.ToString(SimXmlWriter.InvariantNumberFormat));
			writer.WriteAttributeString("right", right.ToString(SimXmlWriter.InvariantNumberFormat));
			writer.WriteAttributeString("top", top.ToString(SimXmlWriter.InvariantNumberFormat));
			writer.WriteAttributeString("bottom", bottom.ToString(SimXmlWriter.InvariantNumberFormat));
			writer.WriteEndElement();
		}

		public static Margins FromXElement(XElement xelem)
		{
			// A missing element yields all-zero margins, and below each missing or unparsable
			// attribute defaults to 0 on its own.
			if (xelem == null)
				return new Margins();

			Margins margins = new Margins();

			margins.left = XmlUtils.GetValue(xelem.Attribute("left")).ParseFloatInvariant(0f);
			margins.right = XmlUtils.GetValue(xelem.Attribute("right")).ParseFloatInvariant(0f);
			margins.top = XmlUtils.GetValue(xelem.Attribute("top")).ParseFloatInvariant(0f);
			margins.bottom = XmlUtils.GetValue(xelem.Attribute("bottom")).ParseFloatInvariant(0f);

			return margins;
		}
	}
}
