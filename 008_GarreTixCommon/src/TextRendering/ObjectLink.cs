using System;
using System.Drawing;
using System.Xml.Linq;

using GarreTix.Common.Utils;
using System.Xml;

using GarreTix.Common.Drawing;

namespace GarreTix.Common.TextRendering
{
	#region ObjectLink class

	/// <summary>
	/// One object link in text.
	/// </summary>
	[Serializable]
	public class ObjectLink : InlineObject
	{
		#region Private Fields

		private ILinkableObject linkedObject;
		private string caption;

		#endregion

		#region InLine Object Members

		/// <summary>
		/// Sets and gets the size of this object in millimeters.
		/// Not used, but must be overriden.
		/// </summary>
		public override SizeF SizeInMM
		{
			get { return SizeF.Empty; }
			set { }
		}

		/// <summary>
		/// Overriden.
		/// </summary>
		public override bool CanBeSplitToMultiplePages
		{
			get { return false; }
		}

		#endregion
		
		#region Public Properties

		/// <summary>
		/// Gets or set the object which is linked to this link.
		/// </summary>
		public ILinkableObject LinkedObject
		{
			get { return linkedObject; }
			set { linkedObject = value; }
		}

		/// <summary>
		/// Gets or sets the caption of this object link.
		/// </summary>
		public string Caption
		{
			get { return caption; }
			set 
			{ 
				// An empty caption is stored as null, so a link with an empty caption and one with
				// no caption behave the same and neither writes a caption attribute.
				if(value == "")
				{
					caption = null;
				}
				else
				{
					caption = value;
				}
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="linkedObject"></param>
		/// <param name="caption"></param>
		public ObjectLink(ILinkableObject linkedObject, string caption = null)
		{
			this.linkedObject = linkedObject;
			this.caption = caption;
		}

		#endregion

		/// <summary>
		/// Draws the background.
		/// </summary>
		public override void DrawBackground(IGraphics g, RectangleF bounds)
		{
			base.DrawBackground(g, bounds);
			// Translucent fill over the whole link area, then a 2 pixel solid strip along the
			// bottom edge as an underline.
			g.FillRectangle(new SolidBrush(Color.FromArgb(100, Color.DodgerBlue)), Rectangle.Round(bounds));
			g.FillRectangle(new SolidBrush(Color.DodgerBlue), new Rectangle((int)bounds.X, (int)bounds.Bottom - 2, (int)bounds.Width, 2));
		}

		#region Draw Methods

		/// <summary>
		/// Draws this InlineObject.
		/// </summary>
		/// <param name="g">Graphics.</param>
		/// <param name="renderedPart">Rendered part for this InlineObject.</param>
		/// <param name="targetBounds">Bounds in to which to draw this InlineObject.</param>
		/// <param name="sourceBounds">Which part of this InlineObject to draw.</param>
		public override void Draw(IGraphics g, RenderedPart renderedPart, RectangleF targetBounds, RectangleF sourceBounds, bool isSelected, TextRenderer parentRenderer = null)
		{
		}

		#endregion

		#region Xml Serialization Members

		/// <summary>
		/// Saves this object to the passed XmlTextWriter.
		/// </summary>
		public override void SaveToXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("object-link");
			// The link is written by reference only: the linked object's uid and, when present,
			// its owner's uid, never the object itself.
			writer.WriteAttributeString("ref", linkedObject.ObjectUid);
			if (linkedObject.ObjectOwner != null)
			{
				writer.WriteAttributeString("owner", linkedObject.ObjectOwner.Uid);
			}
			if (!String.IsNullOrEmpty(caption))
			{
				writer.WriteAttributeString("caption", caption);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Loads an ObjectLink from the passed XElement.
		/// </summary>
		public static ObjectLink LoadFromXml(XElement elem)
		{
			if (elem != null)
			{
				string refElem = XmlUtils.GetValue(elem.Attribute("ref"));
				string owner = XmlUtils.GetValue(elem.Attribute("owner"));
				string caption = XmlUtils.GetValue(elem.Attribute("caption"));
				// Loading cannot resolve the target, so the link holds an UnloadedReference built
				// from the saved uids until something replaces it.
				return new ObjectLink(new UnloadedReference(refElem, owner), caption);
			}
			return null;
		}

		#endregion

		#region Deep Copy Methods

		/// <summary>
		/// Deep copies this object.
		/// </summary>
		/// <returns></returns>
		public override InlineObject DeepCopy()
		{
			// The copy shares the same linked object instance; only the link wrapper is new.
			return new ObjectLink(linkedObject, caption);
		}

		#endregion
	}

	#endregion
}
