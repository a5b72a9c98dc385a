/*
 * Models the destruction mark on a sequence-diagram lifeline, drawn as a 40 by 40 cross that may
 * live only inside a lifeline container. Whenever the mark is placed, moved or re-parented, it
 * registers in the lifeline's item list and snaps horizontally to the lifeline's centre. It then
 * asks the lifeline to refresh its activation bars and each linked sequence action to recompute
 * its bounds. Dispose, AddToParent and RemoveFromParent keep the lifeline's item list in step with
 * whether the mark is present.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class ConcreteUmlDestroy : ConcreteEntity, IDisposable, IUmlLifelineItem
	{
		/// <summary>
		/// Sequence actions whose bounds depend on this mark's position; UpdateLocation refreshes
		/// each one after every move.
		/// </summary>
		List<ConcreteUmlSequenceAction> associatedActions = new List<ConcreteUmlSequenceAction>();
		
		public List<ConcreteUmlSequenceAction> AssociatedActions 
		{
			get { return associatedActions; }
			set { associatedActions = value; }
		}
		
		public override RectangleF Bounds 
		{
			get 
			{ 
				return base.Bounds;
			}
			set 
			{
				// Only the position is taken from the new value and the size is forced to 40, so
				// setting (100, 250, 80, 10) gives (100, 250, 40, 40) before the horizontal snap.
				base.Bounds = new RectangleF(value.X, value.Y, 40, 40);
				UpdateLocation();
			}
		}
		
		public override bool AllowContainerChange 
		{
			get 
			{
				return false;
			}
		}
		
		public override Type AllowedContainer 
		{
			get 
			{
				return typeof(UmlLifeline);
			}
		}
		
		protected ConcreteUmlDestroy()
		{
		}
		
		public ConcreteUmlDestroy(UmlDestroy item)
			: base(item)
		{
		}

		protected override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 40, 40);
		}

		protected override void OnContainerChanged()
		{
			base.OnContainerChanged();
			if (Container is ConcreteUmlLifeline) {
				ConcreteUmlLifeline lifeline = (ConcreteUmlLifeline)Container;
				lifeline.LifelineItems.Add(this);
			}
			UpdateLocation();
		}
		
		void UpdateLocation() 
		{
			if (Container is ConcreteUmlLifeline) {
				ConcreteUmlLifeline lifeline = (ConcreteUmlLifeline)Container;
				// Centres the mark on the lifeline and keeps its own Y; a lifeline at X 200 and
				// width 120 gives 200 + 60 - 20 = 240.
				Location = new PointF(lifeline.Bounds.X + lifeline.Bounds.Width / 2 - Bounds.Width / 2, Bounds.Y);
				lifeline.UpdateActivationBars();
				foreach (ConcreteUmlSequenceAction action in associatedActions) {
					action.UpdateBounds();
				}
			}
		}

		internal void SetBounds(RectangleF bounds)
		{
			// Writes the backing field directly, skipping the 40 by 40 size rule and the snap that
			// the Bounds setter applies.
			this.bounds = bounds;
		}

		public void Dispose()
		{
			if (Container is ConcreteUmlLifeline) {
				ConcreteUmlLifeline lifeline = (ConcreteUmlLifeline)Container;
				lifeline.LifelineItems.Remove(this);
			}
		}

		public override void AddToParent()
		{
			base.AddToParent();
			if (Container != null) {
				((ConcreteUmlLifeline)Container).LifelineItems.Add(this);
			}
		}

		public override void RemoveFromParent()
		{
			base.RemoveFromParent();
			if (Container != null) {
				((ConcreteUmlLifeline)Container).LifelineItems.Remove(this);
			}
		}

		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
			// Selection and hover crosses are drawn first so the 2-pixel border-coloured cross
			// stays on top.
			if (param.IsSelected) {
				drawer.DrawLine(drawer.SelectionPen, Bounds.X, Bounds.Y, Bounds.Right, Bounds.Bottom);
				drawer.DrawLine(drawer.SelectionPen, Bounds.X, Bounds.Bottom, Bounds.Right, Bounds.Y);
			}
			
			if (param.IsHover) {
				drawer.DrawLine(drawer.HoverPen, Bounds.X, Bounds.Y, Bounds.Right, Bounds.Bottom);
				drawer.DrawLine(drawer.HoverPen, Bounds.X, Bounds.Bottom, Bounds.Right, Bounds.Y);
			}
			
			using (Pen p = new Pen(Style.BorderColor, 2)) {
				drawer.DrawLine(p, Bounds.X, Bounds.Y, Bounds.Right, Bounds.Bottom);
				drawer.DrawLine(p, Bounds.X, Bounds.Bottom, Bounds.Right, Bounds.Y);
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
