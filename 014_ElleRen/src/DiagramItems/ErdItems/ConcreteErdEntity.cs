/*
 * Draws an entity box: a rounded border, then stereotypes, the name, a divider line, and one row
 * per attribute, with key attributes set in bold or italic. CalculateLayout stacks these rows down
 * from the top of the bounds and stores one rectangle per row. Draw recomputes that layout when it
 * is flagged stale or the layout hash has changed, and DrawAttributes also recomputes it when the
 * number of rows no longer matches the number of attributes. The same rectangles drive hit
 * testing, which maps a point to a name, stereotype or attribute field, and SetField writes the
 * edit back. GetAutoSize measures the same stack without storing anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;
using PointF = System.Drawing.PointF;
using Rectangle = System.Drawing.Rectangle;

namespace ElleRen.Core.DiagramItems.Erd
{
	[Serializable]
	public class ConcreteErdEntity : ConcreteEntity<ErdEntity>, IConcreteErdEntity
	{
		/// <summary>
		/// One rectangle per attribute, in attribute order; index i must match Attributes[i] for
		/// both drawing and hit testing.
		/// </summary>
		private List<RectangleF> attributesBounds = new List<RectangleF>();

		protected ConcreteErdEntity()
		{
		}

		public ConcreteErdEntity(ErdEntity erdEntity)
			: base(erdEntity)
		{
		}
		
		public ConcreteErdEntity(ErdEntity erdEntity, RectangleF bounds)
			: base(erdEntity, bounds)
		{
		}

		/// <summary>
		/// Whether the attributes show their nullability; unset follows the diagram.
		/// </summary>
		public bool? ShowNullability { get; set; }

		/// <summary>
		/// Whether the attributes show their description; unset follows the diagram.
		/// </summary>
		public bool? ShowFieldDescription { get; set; }

		/// <summary>
		/// This property and IsNullabilityDisplayed resolve an unset setting to false.
		/// </summary>
		public bool IsFieldDescriptionDisplayed => ShowFieldDescription ?? false;

		public bool IsNullabilityDisplayed => ShowNullability ?? false;

		/// <summary>
		/// Whether the entity shows its description and its data rows; unset means no.
		/// </summary>
		public bool? ShowDescription { get; set; }

		public bool IsDescriptionDisplayed => ShowDescription ?? false;

		/// <summary>
		/// An unset value resolves to false in IsDataDisplayed.
		/// </summary>
		public bool? ShowData { get; set; }

		public bool IsDataDisplayed => ShowData ?? false;

		public IErdEntity BaseErdEntity => ModelElement;

		/// <summary>
		/// Layout comes first, so NameBounds and the row rectangles match the current name,
		/// stereotypes and attribute count before anything is painted.
		/// </summary>
		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
			if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
			{
				CalculateLayout(drawer);
			}
		
			// The selection and hover outlines are drawn before the body, so the body painted
			// afterwards covers whatever part of them falls inside the box.
			if (param.IsSelected)
			{
				drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 4);
			}
			if (param.IsHover)
			{
				drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 4);
			}

			// The rounded path is built once and used for shadow, background and border in that
			// order, so the border ends up on top.
			var border = DrawingUtils.GetRoundRectPath(bounds, 4);
			drawer.DrawPathShadow(Style, border, bounds);
			drawer.DrawPathBackground(Style, border, bounds);
			drawer.DrawPathBorder(Style, border, bounds);
			
			// Clips to the bounds after RectangleToScreen, inflated by 2, so long names or
			// attributes do not spill outside the box; ResetClip at the end removes the clip.
			drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));
			
			DrawStereotypes(drawer, param);
		 	DrawName(drawer, param);
			
			// The divider sits 4 units below the name, in the middle of the 8-unit gap that
			// CalculateLayout leaves before the first attribute.
			drawer.DrawLine(Style.BorderPen, Bounds.Left, NameBounds.Bottom + 4, Bounds.Right, NameBounds.Bottom + 4);
			
			DrawAttributes(drawer, param);

			drawer.Graphics.ResetClip();
		}

		/// <summary>
		/// Draws each attribute in its stored row, left aligned and vertically centred, and trims
		/// it by character when it is too wide.
		/// </summary>
		private void DrawAttributes(DiagramDrawer drawer, DrawingParameters param)
		{
			StringFormat sf = new StringFormat()
			{
				Alignment = StringAlignment.Near,
				LineAlignment = StringAlignment.Center,
				Trimming = StringTrimming.Character
			};

			var erd = ModelElement;
			// Rebuilds the rows if attributes were added or removed since the last layout;
			// otherwise attributesBounds[i] below could be missing or belong to another attribute.
			if (attributesBounds.Count != erd.Attributes.Count)
			{
				CalculateLayout(drawer);
			}
			
			for (var i = 0; i < erd.Attributes.Count; i++)
			{
				var attr = erd.Attributes[i];
				Font font = Style.TextFont;
				
				// Primary and foreign key gives bold italic, primary key only gives bold, foreign
				// key only gives italic, and neither keeps the style font.
				if (attr.IsPrimaryKey)
				{
					if (attr.IsForeignKey)
					{
						font = new Font(font, FontStyle.Bold | FontStyle.Italic);
					}
					else
					{
						font = new Font(font, FontStyle.Bold);
					}
				}
				else if (attr.IsForeignKey)
				{
					font = new Font(font, FontStyle.Italic);
				}
				
				drawer.DrawString(attr.ToString(), font, Style.TextStyle.Brush, attributesBounds[i], sf);
			}
		}
		
		public override void SaveDetails(SimXmlWriter xw)
		{
		}
		
		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
		}

		/// <summary>
		/// Sums the hash codes of the values that change the number of rows or the name. Draw
		/// compares the result with cachedLayoutHash to decide on a new layout. Changes that keep
		/// these values, such as renaming an attribute, leave the hash as it was; only
		/// LayoutInvalidated then forces a new layout. Because it is a sum, different inputs can
		/// give the same hash.
		/// </summary>
		protected override int GetLayoutHash()
		{
			int hash = 0;
			hash += Name.GetHashCode();
			hash += Stereotypes.Count.GetHashCode();
			hash += ShowStereotypes.GetHashCode();
			hash += ShowCustomId.GetHashCode();
			
			var erd = ModelElement;
			hash += erd.Attributes.Count.GetHashCode();
			return hash;
		}

		/// <summary>The size that shows the stereotypes, the name and every attribute, stacked as CalculateLayout stacks them.</summary>
		public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0)
		{
			// A maxWidth of 0 means the 350 default. Width starts at 60 as a floor, and height
			// starts at 8 for the gap below the name.
			float maxAutosizeWidth = maxWidth == 0 ? 350 : maxWidth, width = 60, height = 8;
			// The widest line sets the width, and the heights add up, because the rows are
			// stacked.
			void Grow(SizeF size)
			{
				width = Math.Max(width, size.Width);
				height += size.Height;
			}
			// The condition checks AreStereotypesDisplayed on every pass, so hidden stereotypes
			// add no height.
			for (int i = 0; AreStereotypesDisplayed && i < Stereotypes.Count; i++)
				Grow(drawer.MeasureStereotypeString(Style, "«" + Stereotypes[i] + "»", maxAutosizeWidth));
			Grow(drawer.MeasureNameString(Style, Name, maxAutosizeWidth));
			foreach (var attr in ModelElement.Attributes)
				Grow(drawer.MeasureOtherString(Style, attr.ToString(), maxAutosizeWidth));
			// The 5-unit margin below the attribute rows is added only when there is at least one
			// attribute, as in CalculateLayout.
			if (ModelElement.Attributes.Count > 0)
				height += 5;
			// Example: a widest line of 123.2 and a summed height of 77.5 give a size of 134 by 78
			// (124 plus 10 padding, and 78). The location is kept.
			return new RectangleF(Location, new SizeF((float)Math.Ceiling(width) + 10, (float)Math.Ceiling(height)));
		}

		/// <summary>
		/// Walks down from bounds.Y and gives each stereotype, the name and each attribute a
		/// full-width rectangle as tall as its text measured at the current width. It then records
		/// the hash and clears the stale flag. Example: top 100, two stereotypes of 15 and a name
		/// of 18 give stereotype rows at 100 and 115, the name at 130, and the first attribute at
		/// 156.
		/// </summary>
		protected override void CalculateLayout(DiagramDrawer drawer)
		{
			var erd = ModelElement;
			
			float pos = bounds.Y;

			if (AreStereotypesDisplayed)
			{
				// The old rows are cleared before refilling, so rows from the previous layout are
				// not left in front of the new ones.
				if (stereotypesBounds.Count != 0)
				{
					stereotypesBounds.Clear();
				}
				// Capacity can be set here only because the list is empty; a value below Count
				// would throw.
				stereotypesBounds.Capacity = Stereotypes.Count;

				for (int i = 0; i < Stereotypes.Count; i++)
				{
					SizeF size = drawer.MeasureStereotypeString(Style, "«" + Stereotypes[i] + "»", bounds.Width);
					float height = size.Height;
					RectangleF rect = new RectangleF(bounds.Left, pos, bounds.Width, height);
					stereotypesBounds.Add(rect);
					pos += height;
				}
			}
			else
			{
				if (stereotypesBounds.Count != 0)
				{
					stereotypesBounds.Clear();
				}
			}

			SizeF s = drawer.MeasureNameString(Style, Name, bounds.Width);
			float h = s.Height;
			NameBounds = new RectangleF(bounds.Left, pos, bounds.Width, h);
			pos += NameBounds.Height;
			
			// 8-unit gap between the name and the first attribute; Draw puts the divider in its
			// middle.
			pos += 8;

			if (erd.Attributes.Count > 0)
			{
				if (attributesBounds.Count != 0)
				{
					attributesBounds.Clear();
				}
				attributesBounds.Capacity = erd.Attributes.Count;

				for (int i = 0; i < erd.Attributes.Count; i++)
				{
					var attr = erd.Attributes[i];

					float hgt = drawer.MeasureOtherString(Style, attr.ToString(), bounds.Width).Height;
					var rect = new RectangleF(bounds.X, pos, bounds.Width, hgt);
					attributesBounds.Add(rect);
					pos += rect.Height;
				}

				// 5-unit bottom margin, matching GetAutoSize.
				pos += 5;
			}
			else
			{
				if (attributesBounds.Count != 0)
				{
					attributesBounds.Clear();
				}
			}
			
			// Stored so that later Draw calls skip the layout until a value in GetLayoutHash
			// changes or the layout is invalidated.
			cachedLayoutHash = GetLayoutHash();
			LayoutInvalidated = false;
		}

	    /// <summary>
	    /// Checks the name first, then the stereotypes, then the attributes. It returns null when
	    /// the point lies in none of them, for example in the gap under the name.
	    /// </summary>
	    protected override DiagramNavigableField GetFieldAtNormalized(Point location)
		{
			var erd = ModelElement;

			if (NameBounds.Contains(location))
				return GetNameField();
			
			for (int i = 0; i < stereotypesBounds.Count; i++)
			{
				RectangleF rect = stereotypesBounds[i];
				if (rect.Contains(location))
					return new DiagramNavigableField(this, null, "Stereotype", i, Stereotypes[i], stereotypesBounds[i]);
			}

            for (int i = 0; i < attributesBounds.Count; i++)
            {
                if (attributesBounds[i].Contains(location))
                    return new DiagramNavigableField(this, erd.Attributes[i], "Attribute", i, erd.Attributes[i].Name, attributesBounds[i]);
            }

            return null;
		}

		/// <summary>
		/// dependantChangeMemento is always null here; field names not handled below return false.
		/// </summary>
		public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
		{
			dependantChangeMemento = null;
			switch (field.Name)
			{
				case "Name" :
					Name = newValue;
					return true;
				case "Stereotype" :
					// Edits a copy of the list, converts the new text with Stereotype's explicit
					// conversion from string, and hands the whole list to SetStereotypes instead
					// of changing Stereotypes in place.
					var stereotypes = Stereotypes.ToList();
					stereotypes[field.Index] = (Stereotype)newValue;
					SetStereotypes(stereotypes);
					return true;
                case "Attribute":
                    var erd = ModelElement;
                    // Renames the attribute at the row's index. The attribute count is unchanged,
                    // so GetLayoutHash gives the same value as before.
                    erd.Attributes[field.Index].Name = newValue;
                    return true;
			}
			return false;
		}
	}
}
