/*
 * Lays out, draws, hit-tests and edits a CRC card on a diagram. CalculateLayout measures the text
 * of the wrapped CrcCard and stores rectangles for the name, superclass, subclasses and the two
 * lower columns. Draw and GetFieldAtNormalized both read those cached rectangles, so they match
 * the model only after a layout pass. Draw runs that pass when the layout is flagged invalid, when
 * GetLayoutHash differs from the cached hash, or when a list's count no longer matches its
 * rectangle list. A field from GetFieldAtNormalized carries a name and an index that SetField uses
 * to write edited text back into the model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Crc
{
	[Serializable]
	public class ConcreteCrcCard : ConcreteDiagramElement<CrcCard>
	{
		/// <summary>
		/// Layout cache filled by CalculateLayout. Entry i of each list is the rectangle for item i
		/// of the matching card list, and Draw and GetFieldAtNormalized index them in parallel.
		/// fourthPartitionY is the top of the lower area that is split into two columns.
		/// </summary>
		private RectangleF superclassLabelBounds;
		private RectangleF subclassesLabelBounds;
		private float fourthPartitionY;
		private RectangleF superClassBounds;
		private List<RectangleF> subClassesBounds = new List<RectangleF>();
		private List<RectangleF> collaboratorsBounds = new List<RectangleF>();
		private List<RectangleF> responsibilitiesBounds = new List<RectangleF>();
		
		protected ConcreteCrcCard()
		{}
		
		public ConcreteCrcCard(CrcCard item)
			:base(item)
		{}
		
		public ConcreteCrcCard(CrcCard item, RectangleF bounds)
			:base(item, bounds)
		{}

		/// <summary>
		/// A new card is 300 by 200 at the origin.
		/// </summary>
		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0f, 0f, 300, 200);
		}
		
		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
			//if this item needs to have its layout recalculated, do it now
			if(LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
			{
				// Done before any cached rectangle is read below, so a change of name,
				// stereotypes, flags, or responsibility or collaborator counts shows in this same
				// paint.
				CalculateLayout(drawer);
			}
			
			if(param.IsSelected)
			{
				drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
			}
			if(param.IsHover)
			{
				drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));
			}
			
			drawer.DrawRectangleShadow(Style, bounds);
			drawer.DrawRectangleBackground(Style, bounds);
			drawer.DrawRectangleBorder(Style, bounds);
			
			DrawName(drawer, param);
			//Draw superclass line
			drawer.DrawLine(Style.BorderPen, Bounds.Left, NameBounds.Bottom + 4, Bounds.Right, NameBounds.Bottom + 4);
			
			CrcCard card = ModelElement;
			drawer.DrawString("Superclass:", Style.TextFont, Style.TextStyle.Brush, superclassLabelBounds, DiagramDrawer.LeftAlignmentFormat);
			if (card.SuperClass != null)
			{
				drawer.DrawString(card.SuperClass.Name, Style.TextFont, Style.TextStyle.Brush, superClassBounds, DiagramDrawer.LeftAlignmentFormat);
			}
			
			//draw subclasses
			drawer.DrawString("Subclasses:", Style.TextFont, Style.TextStyle.Brush, subclassesLabelBounds, DiagramDrawer.LeftAlignmentFormat);
			
			//if the number of subclasses on the CRC Card has chanced
			//we have to recalculate the layout
			if(card.SubClasses.Count != subClassesBounds.Count)
			{
				// GetLayoutHash leaves out the subclass count, so this check is what re-lays out
				// the card when a subclass is added or removed. It runs before the loop so that
				// subClassesBounds[i] exists for every i.
				CalculateLayout(drawer);
			}
			
			for(int i = 0; i < card.SubClasses.Count; i++)
			{
				CrcCollaborator subclass = card.SubClasses[i];
				// The trailing comma matches the string CalculateLayout measured, so the rectangle
				// width fits the text.
				drawer.DrawString(subclass.Name + ",", Style.TextFont, Style.TextStyle.Brush, subClassesBounds[i], DiagramDrawer.LeftAlignmentFormat);
			}
			
			//draw fourth partition
			drawer.DrawLine(Style.BorderPen, Bounds.Left, fourthPartitionY, Bounds.Right, fourthPartitionY);
			// The vertical divider at half the width matches the collaborator column start,
			// because bounds.X + columnWidth + margin equals bounds.X + Width / 2.
			drawer.DrawLine(Style.BorderPen, Bounds.Left + Bounds.Width / 2, fourthPartitionY, Bounds.Left + Bounds.Width / 2, Bounds.Bottom);
			
			//if the number of responsibilities on the CRC Card has chanced
			//we have to recalculate the layout
			if(card.Responsibilities.Count != responsibilitiesBounds.Count)
			{
				CalculateLayout(drawer);
			}
			
			//draw responsibilities
			for(int i = 0; i < card.Responsibilities.Count; i++)
			{
				string responsibility = card.Responsibilities[i].Text;
				
				drawer.DrawString(responsibility,  Style.TextFont, Style.TextStyle.Brush, responsibilitiesBounds[i], DiagramDrawer.LeftAlignmentFormat);
			}
			
			//if the number of collaborations on the CRC Card has chanced
			//we have to recalculate the layout
			if(card.Collaborators.Count != collaboratorsBounds.Count)
			{
				CalculateLayout(drawer);
			}
			for(int i = 0; i < card.Collaborators.Count; i++)
			{
				CrcCollaborator collaborator = card.Collaborators[i];
				
				drawer.DrawString(collaborator.Name,  Style.TextFont, Style.TextStyle.Brush, collaboratorsBounds[i], DiagramDrawer.LeftAlignmentFormat);
			}
				
		}

		/// <summary>
		/// Adds the hash codes of what changes the name area and the lower columns. An Int32 hashes
		/// to itself, so counts enter as plain numbers: 2 responsibilities with 3 collaborators
		/// sums the same as 3 with 2. Draw's separate count checks still catch each list's change.
		/// </summary>
		protected override int GetLayoutHash()
		{
			int result = 0;
			result += Name.GetHashCode();
			result += Stereotypes.Count.GetHashCode();
			result += ShowStereotypes.GetHashCode();
			result += ShowCustomId.GetHashCode();
			CrcCard card = ModelElement;
			result += card.Responsibilities.Count.GetHashCode();
			result += card.Collaborators.Count.GetHashCode();
			return result;
		}
		
		/// <summary>
		/// Moves a y cursor down the card: the name, an 8 unit gap, the superclass row, 8 more, the
		/// subclass rows, one more row height and 8, and then the two lower columns side by side
		/// from the same y. All rectangles are absolute diagram coordinates taken from bounds.
		/// </summary>
		protected override void CalculateLayout(DiagramDrawer drawer)
		{
			//calculate the bounds of this normal item
			float y = bounds.Y;
			float x = bounds.X;
			const float margin = 8;
			// With a 300 wide card columnWidth is 142, which leaves an 8 unit gap before the right
			// column.
			float columnWidth = bounds.Width / 2 - margin;
			
			//set the bounds of the name partition
			SizeF nameSize = drawer.MeasureNameString(Style, Name, bounds.Width);
			float nameHeight = nameSize.Height;
			NameBounds = new RectangleF(bounds.Left, y, bounds.Width, nameHeight);
			y += NameBounds.Height;
			
			y += 8;
			
			//create superclass bounds
			CrcCard card = ModelElement;
			// The string is measured even with no superclass, so the row keeps a height for the
			// "Superclass:" label. That height is reused for the subclasses label row.
			string superclassString = " ";
			if (card.SuperClass != null)
			{
				superclassString += card.SuperClass.Name;
			}
			
			float superClassHeight = drawer.MeasureNameString(Style, superclassString, bounds.Width).Height;
			superClassBounds = new RectangleF(bounds.Left +100, y, bounds.Width - 100, superClassHeight);
			superclassLabelBounds = new RectangleF(bounds.Left, y, 100, superClassHeight);
			
			//move y below the superclass partition
			y += superClassBounds.Height;

			//calculate bounds of subclasses
			y += 8;
			
			subclassesLabelBounds = new RectangleF(bounds.Left, y, 100, superClassHeight);
			
			//create subclasses bounds
			subClassesBounds.Clear();
			// subclassX is relative to bounds.Left. The first row starts after the 100 wide label
			// and wrapped rows start at 50. Example with width 300 and names 120 wide: the first
			// sits at 100, ending at 220, which fits. The second would end at 340, so it wraps to
			// x 50 on the next row, and subclassX becomes 170.
			float subclassX = 100;
			foreach (CrcCollaborator subclass in card.SubClasses)
			{
				string subclassString;
				if(card.SubClasses != null)
				{
					subclassString = subclass.Name + ",";
				}
				else
				{
					subclassString = "";
				}

				SizeF subclassesSize = drawer.MeasureNameString(Style, subclassString, bounds.Width);
				if(subclassX + subclassesSize.Width > bounds.Width)
				{
					subclassX = 50;
					y += subclassesSize.Height;
				}
				subClassesBounds.Add(new RectangleF(bounds.Left + subclassX , y, subclassesSize.Width, subclassesSize.Height));
				subclassX += subclassesSize.Width;
			}
			
			y += superClassBounds.Height;
			
			//calculate bounds of responsibilities and collaborators
			y += 8;
			
			fourthPartitionY = y;
			
			float firstY = y;
			
			//create responsibilities bounds
			if(responsibilitiesBounds.Count != 0)
			{
				responsibilitiesBounds.Clear();
			}
			responsibilitiesBounds.Capacity = card.Responsibilities.Count;
			for(int i = 0; i < card.Responsibilities.Count; i++)
			{
				string responsibility = card.Responsibilities[i].Text;
				
				float responsibilityHeight = drawer.MeasureOtherString(Style, responsibility, bounds.Width).Height;
				RectangleF responsibilityBounds = new RectangleF(x, y, columnWidth, responsibilityHeight);
				
				responsibilitiesBounds.Add(responsibilityBounds);
				y += responsibilityBounds.Height;
			}
			
			// The collaborators start again at the top of the lower area, so both columns begin
			// level.
			y = firstY;
			
			//move the Width of the columns x to the right to insert collaborators
			x = bounds.X + columnWidth + margin;
			
			//define collaborators bounds
			if(collaboratorsBounds.Count != 0)
			{
				collaboratorsBounds.Clear();
			}
			collaboratorsBounds.Capacity = card.Collaborators.Count;
			for(int i = 0; i < card.Collaborators.Count; i++)
			{
				CrcCollaborator collaborator = card.Collaborators[i];
				string collaboratorString = collaborator.Name;
				
				float collaboratorHeight = drawer.MeasureOtherString(Style, collaboratorString, bounds.Width).Height;
				RectangleF collaboratorBounds = new RectangleF(x, y, columnWidth, collaboratorHeight);
				collaboratorsBounds.Add(collaboratorBounds);
				y += collaboratorBounds.Height;
			}
				
			//update the cachedLayoutHash
			cachedLayoutHash = GetLayoutHash();
			LayoutInvalidated = false;
		}
		
		/// <summary>
		/// Tests the cached rectangles in a fixed order (name, superclass, subclasses,
		/// responsibilities, collaborators) and returns the first hit, or null. The field name and
		/// index are what SetField switches on. The list indexes come from the cached rectangles,
		/// so they assume the last layout still matches the model.
		/// </summary>
		protected override DiagramNavigableField GetFieldAtNormalized(Point location)
		{
			// test name
			if (NameBounds.Contains(location))
			{
				return GetNameField();
			}
			
			CrcCard card = ModelElement;
			if (card.SuperClass != null && superClassBounds.Contains(location))
			{
				return new DiagramNavigableField(this, null, "SuperClass", card.SuperClass.Name, Rectangle.Round(superClassBounds));
			}
			
			//test subclasses
			for (int i = 0; i < subClassesBounds.Count; i++)
			{
				RectangleF r = subClassesBounds[i];

				if (r.Contains(location))
				{
					return new DiagramNavigableField(this, null, "SubClass", i, card.SubClasses[i].Name, subClassesBounds[i]);
				}
			}
			
			//test fourth quadrant
			//responsibilities
			for (int i = 0; i < responsibilitiesBounds.Count; i++)
			{
				RectangleF r = responsibilitiesBounds[i];

				if (r.Contains(location))
				{
					return new DiagramNavigableField(this, null, "Responsibility", i, card.Responsibilities[i].Text, responsibilitiesBounds[i]);
				}
			}
			//collaborators
			for (int i = 0; i < collaboratorsBounds.Count; i++)
			{
				if (collaboratorsBounds[i].Contains(location))
				{
					return new DiagramNavigableField(this, null, "Collaborator", i, card.Collaborators[i].Name, collaboratorsBounds[i]);
				}
			}
			return null;
		}
		
		/// <summary>
		/// Writes newValue to the model member named by field.Name, using field.Index for list
		/// entries, and returns true. Any other name returns false. dependantChangeMemento is
		/// always null. The SuperClass case renames the existing superclass object, which
		/// GetFieldAtNormalized only offers when one exists.
		/// </summary>
		public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
		{
		    dependantChangeMemento = null;
			//test name
			switch (field.Name)
			{
				case "Name":
					Name = newValue;
					return true;
				case "SuperClass":
					CrcCard cardSup = ModelElement;
					cardSup.SuperClass.Name = newValue;
					return true;
				case "SubClass":
					CrcCard cardSub = ModelElement;
					cardSub.SubClasses[field.Index].Name = newValue;
					return true;
				case "Responsibility":
					CrcCard cardRes = ModelElement;
					cardRes.Responsibilities[field.Index].Text = newValue;
					return true;
				case "Collaborator":
					CrcCard cardCol = ModelElement;
					cardCol.Collaborators[field.Index].Name = newValue;
					return true;
			}
			return false;
		}
		#region IO Methods
		public override void SaveDetails(SimXmlWriter xw)
		{	
		}
		
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
		
		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
		}
		#endregion
	}
}
