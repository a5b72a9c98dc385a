/*
 * An inline element that links to an ILinkableObject with an optional caption. It takes no space
 * in layout. Behind the text it spans, it paints a translucent fill with a solid underline. It is
 * saved as an "object-link" XML element, and loading rebuilds the link as an UnloadedReference
 * made from the stored uid and owner uid.
 */
using System;
using System.Drawing;
using RenneTo;

namespace ElleRen.Core.TextRendering
{
	[Serializable]
	public class ObjectLink : InlineObject
	{
		/// <summary>
		/// The getter returns SizeF.Empty and the setter discards its value, so layout never
		/// reserves room for the link itself.
		/// </summary>
		public override SizeF Size
		{
			get { return SizeF.Empty; }
			set { }
		}

		private ILinkableObject linkedObject;
		public ILinkableObject LinkedObject
		{
			get { return linkedObject; }
			set { linkedObject = value; }
		}

		private string caption;
		public string Caption
		{
			get { return caption; }
			set
			{
				// An empty caption is stored as null, so SaveToXml leaves out the caption
				// attribute. The constructor assigns the caption directly, without this step.
				if (value == "")
				{
					caption = null;
				}
				else
				{
					caption = value;
				}
			}
		}

		public ObjectLink(ILinkableObject linkedObject, string caption = null)
		{
			this.linkedObject = linkedObject;
			this.caption = caption;
		}

		public override void DrawBackground(IGraphics g, RectangleF bounds)
		{
			base.DrawBackground(g, bounds);

			// Alpha 100 of 255 gives a fill of about 39% opacity. The next call paints a 2-pixel
			// band inside the bottom edge, with coordinates truncated to int.
			g.FillRectangle(new SolidBrush(Color.FromArgb(100, Color.DodgerBlue)), Rectangle.Round(bounds));
			g.FillRectangle(new SolidBrush(Color.DodgerBlue), new Rectangle((int)bounds.X, (int)bounds.Bottom - 2, (int)bounds.Width, 2));
		}
		public override void Draw(IGraphics g, RectangleF bounds, bool isSelected)
		{

		}

		public override void SaveToXml(System.Xml.XmlTextWriter writer)
		{
			writer.WriteStartElement("object-link");
			// linkedObject.Uid is read without a check, so the link must hold an object before it
			// is saved.
			writer.WriteAttributeString("ref", linkedObject.Uid);
			if (linkedObject.ObjectOwner != null)
			{
				writer.WriteAttributeString("owner", linkedObject.ObjectOwner.Uid);
			}
			if (!string.IsNullOrEmpty(caption))
			{
				writer.WriteAttributeString("caption", caption);
			}
			writer.WriteEndElement();
		}

		public static ObjectLink LoadFromXml(System.Xml.Linq.XElement elem)
		{
			if (elem != null)
			{
				string objectUid = ElleRen.Core.Utils.XmlUtils.GetValue(elem.Attribute("ref"));
				string ownerUid = ElleRen.Core.Utils.XmlUtils.GetValue(elem.Attribute("owner"));
				string caption = ElleRen.Core.Utils.XmlUtils.GetValue(elem.Attribute("caption"));

				ILinkableObject linkObj = new UnloadedReference(objectUid, ownerUid);
				return new ObjectLink(linkObj, caption);
			}
			return null;
		}

		public override InlineObject DeepCopy()
		{
			// The copy is a new wrapper around the same linked object reference.
			return new ObjectLink(this.linkedObject, this.caption);
		}
	}
}
