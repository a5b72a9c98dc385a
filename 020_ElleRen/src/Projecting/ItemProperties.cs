/*
 * Exposes one ConcreteDiagramItem to a property grid: each property reads and writes straight
 * through to the wrapped item or its DiagramItem, while Category groups the entries and Browsable
 * hides the Item reference. The item must be set before any property is used, because every
 * accessor dereferences it.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ElleRen.Projecting
{
	public class ItemProperties
	{
		private ConcreteDiagramItem item;

		[Browsable(false)]
		public ConcreteDiagramItem Item
		{
			get { return item; }
			set { item = value; }
		}

		[Category("Main")]
		public string Name
		{
			get { return item.Name; }
			set { item.Name = value; }
		}

		[Category("Main")]
		public string Id
		{
			get { return item.DiagramItem.CustomID; }
			set { item.DiagramItem.CustomID = value; }
		}

		[Category("Main")]
		public string[] Stereotypes
		{
			get { return item.Stereotypes.ToArray(); }
			set
			{
				// Replaces the whole list, so setting ["a","b"] leaves exactly those two
				// stereotypes in that order.
				item.Stereotypes.Clear();
				item.Stereotypes.AddRange(value);
			}
		}

		[Category("Appearance")]
		public bool ShowID
		{
			get { return item.ShowCustomId; }
			set { item.ShowCustomId = value; }
		}

		[Category("Appearance")]
		public bool ShowParentName
		{
			get { return item.ShowParentName; }
			set { item.ShowParentName = value; }
		}

		[Category("Location")]
		public float X
		{
			get { return item.Bounds.X; }
			set
			{
				// Bounds is a RectangleF struct returned by a property, so one field can't be
				// assigned in place; the rectangle is rebuilt, e.g. (10,20,30,50) with X=5 becomes
				// (5,20,30,50).
				item.Bounds = new System.Drawing.RectangleF(value, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
			}
		}

		[Category("Location")]
		public float Y
		{
			get { return item.Bounds.Y; }
			set
			{
				item.Bounds = new System.Drawing.RectangleF(item.Bounds.X, value, item.Bounds.Width, item.Bounds.Height);
			}
		}
	
		[Category("Size")]
		public float Width
		{
			get { return item.Bounds.Width; }
			set
			{
				item.Bounds = new System.Drawing.RectangleF(item.Bounds.X, item.Bounds.Y, value, item.Bounds.Height);
			}
		}

		[Category("Size")]
		public float Height
		{
			get { return item.Bounds.Height; }
			set
			{
				item.Bounds = new System.Drawing.RectangleF(item.Bounds.X, item.Bounds.Y, item.Bounds.Width, value);
			}
		}

		[Category("Main")]
		public VisibilityModifier Visibility
		{
			get { return item.DiagramItem.Visibility; }
			set
			{
				item.DiagramItem.Visibility = value;
			}
		}

		public ItemProperties(ConcreteDiagramItem item)
		{
			this.item = item;
		}
	}
}
