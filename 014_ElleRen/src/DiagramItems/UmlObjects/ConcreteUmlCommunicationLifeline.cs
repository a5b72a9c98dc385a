/*
 * Draws a lifeline as a shadowed rectangle with stereotypes and an underlined label of the form
 * "name : classifier". The classifier part comes from the linked classifier when one is set, and
 * otherwise from a stored classifier name. BindToEntities replaces the linked classifier with the
 * item the project holds under the same id, so the label then follows that item. The default size
 * is 150 by 60, and the XML detail hooks add nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Utils;
using ElleRen.Visualisation;
using PointF = System.Drawing.PointF;
using Rectangle = System.Drawing.Rectangle;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class ConcreteUmlCommunicationLifeline : ConcreteEntity
	{
		protected ConcreteUmlCommunicationLifeline()
		{
		}
		
		public ConcreteUmlCommunicationLifeline(UmlCommunicationLifeline obj)
			: base(obj)
		{
		}
		
		public ConcreteUmlCommunicationLifeline(UmlCommunicationLifeline obj, RectangleF bounds)
			: base(obj, bounds)
		{
		}
		
		protected override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 150, 60);
		}
		
		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
			// Layout is redone when it is flagged stale or when the layout hash has changed since
			// the last pass.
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
			
			// The clip keeps the label inside the box inflated by 2; ResetClip at the end removes
			// it.
			drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));

			var obj = (UmlCommunicationLifeline)DiagramItem;
			// Example: name "order" with classifier "Order" gives "order : Order". With no
			// reference and a null stored name, the label ends in " : ".
			string name = Name;
			name += " : ";

			if (obj.ClassifierReference != null)
			{
				name += obj.ClassifierReference.Name;
			}
			else
			{
				name += obj.ClassifierName;
			}
			
			DrawStereotypes(drawer, param);
		 	DrawElementText(drawer, param, name, FontStyle.Underline);
			
			drawer.Graphics.ResetClip();
		}
		
		private void CalculateLayout(DiagramDrawer drawer)
		{
			CalculateStandardCenterLayout(drawer);
		}

		private RectangleF GetNameBounds(ConcreteDiagramItem item)
		{
			RectangleF rect = item.Bounds;
			return new RectangleF(rect.Left, item.Bounds.Top + 20 * item.Stereotypes.Count, item.Bounds.Width, 20);
		}

		private RectangleF GetStereotypeBounds(ConcreteDiagramItem item, int index)
		{
			RectangleF rect = item.Bounds;
			return new RectangleF(rect.Left, item.Bounds.Top + 20 * index, item.Bounds.Width, 20);
		}

		/// <summary>
		/// Looks up the classifier's id in the project and replaces the reference with the result.
		/// A null result clears the reference. The double cast compiles for any returned type, so a
		/// result that is not an IClassifier throws InvalidCastException at run time.
		/// </summary>
		public void BindToEntities(Project project)
		{
			var obj = (UmlCommunicationLifeline) DiagramItem;
			if (obj.ClassifierReference != null)
			{
				var cuoClassifierRef = project.GetDiagramItemById(obj.ClassifierReference.Uid);
				obj.ClassifierReference = (IClassifier) (object) cuoClassifierRef;
			}
		}

		protected override void SaveDetails(XmlTextWriter xw)
		{
		}
		
		protected override void SetDetailsFromXElement(XElement elem)
		{
		}
		
		protected override void LoadItemDetails(XElement elem)
		{
		}
	}
}
