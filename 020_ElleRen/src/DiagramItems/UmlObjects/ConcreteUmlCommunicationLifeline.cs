/*
 * Draws a communication-diagram lifeline as a box labelled "name : classifier" in underlined text,
 * with stereotype rows above the label. Layout is recalculated only when it has been invalidated
 * or when the layout hash differs from the cached one. BindToEntities swaps the stored classifier
 * reference for the project's item with the same Uid.
 */
using System;
using ElleRen.Projecting.Linking;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

using System.Drawing;
using ElleRen.Projecting;

using ElleRen.Editing;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable()]
	public class ConcreteUmlCommunicationLifeline : Concrete.ConcreteEntity
	{
		protected ConcreteUmlCommunicationLifeline() {}

		public ConcreteUmlCommunicationLifeline(UmlCommunicationLifeline obj) : base(obj)
		{
		}

		public ConcreteUmlCommunicationLifeline(UmlCommunicationLifeline obj, RectangleF bounds) : base(obj, bounds)
		{
		}
		
		protected override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 150, 60);
		}
		
		public override void Draw(Visualisation.DiagramDrawer drawer, Visualisation.DrawingParameters param)
		{
			if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
			{
				CalculateLayout(drawer);
			}
			
			if (param.IsSelected) drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
			if (param.IsHover) drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));
			
			// draw actual shapes and text:
			drawer.DrawRectangleShadow(this, Style, bounds);
			drawer.DrawRectangleBackground(Style, bounds);
			drawer.DrawRectangleBorder(Style, bounds);
			// Clips drawing to the item's screen rectangle grown by 2, so text cannot spill far
			// outside the box. The clip is reset at the end of Draw.
			drawer.Graphics.SetClip(Utils.DrawingUtils.InflateRectangle(
				drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)),2));
			UmlCommunicationLifeline entity = (UmlCommunicationLifeline) this.DiagramItem;
			
			string nameAndClassifier = Name;
			nameAndClassifier += " : ";
			// A bound classifier's name wins over the stored ClassifierName. For example, Name "a"
			// and ClassifierName "Order" give "a : Order".
			if (entity.ClassifierReference != null)
			{
				nameAndClassifier += entity.ClassifierReference.Name;
			}
			else
			{
				nameAndClassifier += entity.ClassifierName;
			}
			
			DrawStereotypes(drawer, param);
			DrawElementText(drawer, param, nameAndClassifier, FontStyle.Underline);
			drawer.Graphics.ResetClip();
		}
		
	    private void CalculateLayout(Visualisation.DiagramDrawer drawer)
		{
			CalculateStandardCenterLayout(drawer);
		}
		
		/// <summary>
		/// The name row is 20 high and sits below all stereotype rows, so two stereotypes put it at
		/// Top + 40.
		/// </summary>
		private RectangleF GetNameBounds(Projecting.ConcreteDiagramItem item)
		{
			RectangleF bounds = item.Bounds;
			return new RectangleF(bounds.Left, item.Bounds.Top + 20 * item.Stereotypes.Count, item.Bounds.Width, 20);
		}
		
		private RectangleF GetStereotypeBounds(Projecting.ConcreteDiagramItem item, int index)
		{
			RectangleF bounds = item.Bounds;
			return new RectangleF(bounds.Left, item.Bounds.Top + 20 * index, item.Bounds.Width, 20);
		}
	
		/// <summary>
		/// Looks up the reference's Uid in the project, so the lifeline then points at the
		/// project's own classifier object. A null reference is left unchanged.
		/// </summary>
		public void BindToEntities(Projecting.Project project)
		{
			UmlCommunicationLifeline lifeline = (UmlCommunicationLifeline) this.DiagramItem;
			if(lifeline.ClassifierReference != null)
			{
				lifeline.ClassifierReference = (IClassifier)
					project.GetDiagramItemById(
						lifeline.ClassifierReference.Uid);
			}
		}

		/// <summary>
		/// These overrides are empty, so no lifeline-specific details are written or read beyond
		/// what the base class handles.
		/// </summary>
		protected override void SaveDetails(System.Xml.XmlTextWriter xw)
		{
		}
		
		protected override void SetDetailsFromXElement(System.Xml.Linq.XElement elem)
		{
		}

		protected override void LoadItemDetails(System.Xml.Linq.XElement elem)
		{
		}

    }
}
