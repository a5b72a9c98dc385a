/*
 * Lays out and paints a UML object box: optional stereotype rows, an underlined "name :
 * classifier" title, a separator, and one row per attribute. It also maps a point back to the row
 * under it for in-place editing. CalculateLayout measures the rows top to bottom into rectangle
 * fields that Draw, GetFieldAt and SetField read. Draw reruns it when the layout is invalidated or
 * its hash differs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.Utils;

namespace ElleRen.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents a concrete UML Object.
	/// </summary>
	[Serializable]
	public class ConcreteUmlObject : ConcreteEntity
	{
		#region Polja i svojstva

		/// <summary>
		/// Attribute rows from the last layout, in attribute order. Draw indexes this list by
		/// attribute position, which stays aligned because the attribute count is part of the
		/// layout hash.
		/// </summary>
		private List<RectangleF> attributesBounds = new List<RectangleF>();

		#endregion

		#region Konstruktori

		protected ConcreteUmlObject()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ConcreteUmlObject"/> with the specified parameters.
		/// </summary>
		public ConcreteUmlObject(UmlObject umlObject)
			: base(umlObject)
		{
		}

		public ConcreteUmlObject(UmlObject umlObject, RectangleF bounds)
			: base(umlObject, bounds)
		{
		}

		#endregion

		#region Crtanje

		public override void Draw(DiagramDrawer drawer, ElleRen.Visualisation.DrawingParameters param)
		{
			if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
			{
				CalculateLayout(drawer);
			}

			if (param.IsSelected)
			{
				drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
			}

			if (param.IsHover)
			{
				drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));
			}

			drawer.DrawRectangleShadow(this, Style, bounds);
			drawer.DrawRectangleBackground(Style, bounds);
			drawer.DrawRectangleBorder(Style, bounds);

			// Restricts painting to the box's screen rectangle passed through InflateRectangle
			// with 2, so text that does not fit is cut off; the clip is reset at the end of Draw.
			drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(
					Bounds.X, Bounds.Y,
					Bounds.Width, Bounds.Height)),
					2));

			StringFormat sfCenter = new StringFormat
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center,
				Trimming = StringTrimming.Character
			};

			StringFormat sfNear = new StringFormat
			{
				Alignment = StringAlignment.Near,
				LineAlignment = StringAlignment.Center,
				Trimming = StringTrimming.Character
			};

			//
			// Draw stereotypes:
			//

			DrawStereotypes(drawer, param);

			//
			// Draw name:
			//

			UmlObject umlObject = (UmlObject)DiagramItem;

			// The title is the name, then " : ", then the linked classifier's name, or the stored
			// classifier name when none is linked; name "order" with classifier "Order" gives
			// "order : Order".
			string nameText = Name;
			nameText += " : ";
			if (umlObject.ClassifierReference != null)
			{
				nameText += umlObject.ClassifierReference.Name;
			} else {
				nameText += umlObject.ClassifierName;
			}

			drawer.DrawString(nameText, new Font(Style.NameFont, Style.NameFont.Style | FontStyle.Underline), Style.NameBrush, nameBounds, sfCenter);

			// The separator lies 4 below the title row, midway in the 8 that CalculateLayout
			// leaves after the name.
			drawer.DrawLine(Style.BorderPen, Bounds.Left, nameBounds.Bottom + 4, Bounds.Right, nameBounds.Bottom + 4);

			//
			// Draw attributes:
			//

			for (int i = 0; i < umlObject.Attributes.Count; i++)
			{
				UmlObjectAttribute attr = umlObject.Attributes[i];
				drawer.DrawString(attr.ToString(), Style.TextFont, Style.TextBrush, attributesBounds[i], sfNear);
			}

			drawer.Graphics.ResetClip();
		}

		/// <summary>
		/// Fixed rows of 20: the name starts at Top + 20 × stereotype count, so two stereotypes put
		/// it at Top + 40, and stereotype row n starts at Top + 20 × n.
		/// </summary>
		private RectangleF GetNameBounds(ConcreteDiagramItem item)
		{
			RectangleF bounds = item.Bounds;

			return new RectangleF(bounds.Left, item.Bounds.Top + 20 * item.Stereotypes.Count, item.Bounds.Width, 20);
		}

		private RectangleF GetStereotypeBounds(ConcreteDiagramItem item, int index)
		{
			RectangleF bounds = item.Bounds;

			return new RectangleF(bounds.Left, item.Bounds.Top + 20 * index, item.Bounds.Width, 20);
		}

		#endregion

		/// <summary>
		/// Replaces the stored classifier reference with the project's item of the same Uid, so
		/// this must run once that item is in the project. A found item that is not an IClassifier
		/// makes the cast throw.
		/// </summary>
		public void BindToEntities(Project project)
		{
			UmlObject umlObject = (UmlObject)DiagramItem;

			if (umlObject.ClassifierReference != null)
			{
				umlObject.ClassifierReference = (IClassifier)project.GetDiagramItemById(umlObject.ClassifierReference.Uid);
			}

		}

		#region Serijalizacija

		protected override void SaveDetails(XmlTextWriter xw)
		{
		}

		protected override void SetDetailsFromXElement(XElement elem)
		{
		}

		protected override void LoadItemDetails(XElement elem)
		{
		}

		#endregion

		#region Layout Calculation
		/// <summary>
		/// Adds up the hash codes of the inputs that shape the layout, wrapping on overflow. Only
		/// the stereotype and attribute counts are included, so editing one entry's text without
		/// changing a count leaves the hash the same.
		/// </summary>
		protected override int GetLayoutHash()
		{
			int value = 0;

			value += Name.GetHashCode();
			value += Stereotypes.Count.GetHashCode();
			value += ShowStereotypes.GetHashCode();
			value += ShowCustomId.GetHashCode();

			UmlObject umlObject = (UmlObject)DiagramItem;
			value += umlObject.Attributes.Count.GetHashCode();

			return value;
		}

		/// <summary>
		/// Moves currentY down from the top edge, giving each row the full width and its measured
		/// text height. It then stores the hash and clears LayoutInvalidated, so Draw skips
		/// recomputing until something changes.
		/// </summary>
		private void CalculateLayout(DiagramDrawer drawer)
		{
			UmlObject umlObject = (UmlObject)DiagramItem;
			float currentY = bounds.Y;

			//
			// Calculate stereotype heights:
			//

			if (ShowStereotypes)
			{
				if (stereotypesBounds.Count != 0)
				{
					stereotypesBounds.Clear();
				}

				stereotypesBounds.Capacity = Stereotypes.Count;
				for (int i = 0; i < Stereotypes.Count; i++)
				{
					SizeF size = drawer.MeasureStereotypeString(Style, "«" + Stereotypes[i] + "»", bounds.Width);
					float height = size.Height;
					RectangleF stereotypeBounds = new RectangleF(bounds.Left, currentY, bounds.Width, height);
					stereotypesBounds.Add(stereotypeBounds);
					currentY += height;
				}
			}
			else
			{
				// With stereotypes hidden no rows are kept, so the name starts at the top edge and
				// GetFieldAt finds no stereotype.
				if (stereotypesBounds.Count != 0)
				{
					stereotypesBounds.Clear();
				}
			}

			//
			// Calculate name height:
			//

			SizeF nameSize = drawer.MeasureNameString(Style, Name, bounds.Width);
			float nameHeight = nameSize.Height;
			nameBounds = new RectangleF(bounds.Left, currentY, bounds.Width, nameHeight);
			currentY += nameBounds.Height;
			// Example: a top of 100, two stereotypes 15 high and an 18-high name put the name at
			// 130 and the first attribute at 156.
			currentY += 8;

			//
			// Calculate attribute heights:
			//

			if (umlObject.Attributes.Count > 0)
			{
				if (attributesBounds.Count != 0)
				{
					attributesBounds.Clear();
				}

				attributesBounds.Capacity = umlObject.Attributes.Count;
				for (int i = 0; i < umlObject.Attributes.Count; i++)
				{
					UmlObjectAttribute attr = umlObject.Attributes[i];
					float height = drawer.MeasureOtherString(Style, attr.ToString(), bounds.Width).Height;
					RectangleF attBounds = new RectangleF(bounds.X, currentY, bounds.Width, height);
					attributesBounds.Add(attBounds);
					currentY += attBounds.Height;
				}
				currentY += 5;
			}
			else
			{
				if (attributesBounds.Count != 0)
				{
					attributesBounds.Clear();
				}
			}

			cachedLayoutHash = GetLayoutHash();
			LayoutInvalidated = false;
		}

		/// <summary>
		/// Returns a field at the specified point on the diagram.
		/// </summary>
		public override DiagramItemField GetFieldAt(Point location)
		{
			// Tests the name, then the stereotypes, then the attributes against the last layout's
			// rectangles and returns the first hit, or null when the point lies in none of them.
			UmlObject umlObject = (UmlObject)DiagramItem;

			// Test whether the point belongs to the name.

			if (nameBounds.Contains(location))
			{
				return new DiagramItemField(this, "Name", Name, Rectangle.Round(nameBounds));
			}

			// Test whether the point belongs to any of the stereotypes.

			for (int i = 0; i < stereotypesBounds.Count; i++)
			{
				RectangleF stereotypeBounds = stereotypesBounds[i];

				if (stereotypeBounds.Contains(location))
				{
					return new DiagramItemField(this, "Stereotype", i, Stereotypes[i], stereotypesBounds[i]);
				}
			}

			// Test whether the point belongs to any of the attributes.

			for (int i = 0; i < attributesBounds.Count; i++)
			{
				if (attributesBounds[i].Contains(location))
				{
					return new DiagramItemField(this, "Attribute", i, umlObject.Attributes[i].Name, attributesBounds[i]);
				}
			}

			return null;
		}

		/// <summary>
		/// Writes edited text back by field name and row index, with the index taken from the field
		/// built in GetFieldAt; any other field name returns false and changes nothing.
		/// </summary>
		public override bool SetField(DiagramItemField field, string newValue)
		{
			switch (field.Name)
			{
				case "Name":
					Name = newValue;
					return true;
				case "Stereotype":
					Stereotypes[field.Index] = newValue;
					return true;
				case "Attribute":
					UmlObject umlObject = (UmlObject)DiagramItem;
					umlObject.Attributes[field.Index].Name = newValue;
					return true;
			}
			return false;
		}
		#endregion

	}
}
