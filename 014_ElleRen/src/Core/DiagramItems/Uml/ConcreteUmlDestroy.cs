/*
 * Draws a fixed 40x40 cross that sits on a lifeline and keeps a list of the sequence actions that
 * end at it. When its container changes, it registers with the lifeline, points the model
 * element's Lifeline at that lifeline, and re-centres itself. The Bounds setter and container
 * moves re-centre it horizontally on the lifeline and then ask each associated action to recompute
 * its bounds. SetBounds chooses the vertical position from the first associated action's end
 * point, or centres the cross in the given rectangle when there are none. The persistence
 * overrides write and read nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Hitting;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.SchemaRegistry;
using ElleRen.ProjectXml;
using ElleRen.Synchro.Synchronization;
using System.ComponentModel;
using System;

namespace ElleRen.Core.DiagramItems.Uml
{
	/// <summary>
	/// This class is the concrete implementation of the abstract class UmlDestroy
	/// </summary>
	[Serializable]
	public class ConcreteUmlDestroy : ConcreteEntity<UmlDestroy>, IUmlLifelineItem, IConcreteSequenceActionEnd
	{
		/// <summary>
		/// Actions that end at this element; AddAssociatedAction keeps duplicates out. The list is
		/// created in InitializeLists, so it is null until that runs.
		/// </summary>
		private NotifyingList<ConcreteUmlSequenceAction> associatedActions;

		/// <summary>
		/// Gets an enumeration of elements associated with this UmlDestroy
		/// </summary>
		public IEnumerable<ConcreteUmlSequenceAction> AssociatedActions
		{
			get
			{
				return associatedActions.AsReadOnly();
			}
		}

		public override bool IsRotationSupported
		{
			get
			{
				return false;
			}
		}

		public override bool? OverridenShowName
		{
			get
			{
				return false;
			}
		}

		public override RectangleF Bounds
		{
			get
			{
				return base.Bounds;
			}
			set
			{
				// Only X and Y of the requested value are kept, and the size is forced to 40x40.
				// UpdateLocation may then replace X. For example, a value of (100, 200, 80, 80) on
				// a lifeline at X=50 with width 100 ends as (80, 200, 40, 40).
				base.Bounds = new RectangleF(value.X, value.Y, 40, 40);
				UpdateLocation();
			}
		}

		public ISequenceActionEnd ActionModelItem
		{
			get
			{
				return ModelElement;
			}
		}


		/// <summary>
		/// The default constructor. For use by Serializers. 
		/// Do not use to create this class in code.
		/// </summary>
		protected ConcreteUmlDestroy()
			: base()
		{
		}

		/// <summary>
		/// Used by Drag and Drop and the Toolbox to create this item in the diagram.
		/// </summary>
		/// <param name="item">The UML Destroy defined in the project file</param>
		public ConcreteUmlDestroy(UmlDestroy item)
			: base(item)
		{
		}

		public override void InitializeLists()
		{
			base.InitializeLists();
			associatedActions = new NotifyingList<ConcreteUmlSequenceAction>(this, "associatedActions");
		}

		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 40, 40);
		}

		public override void OnContainerChanged(IConcreteDiagramElement oldContainer)
		{
			base.OnContainerChanged(oldContainer);

			// The Contains check stops a repeated container change from registering this item
			// twice. The 'as UmlLifeline' cast leaves the model's Lifeline null when the
			// lifeline's model element is another type.
			ConcreteUmlBaseLifeline concreteUmlBaseLifeline = Container as ConcreteUmlBaseLifeline;
			if (concreteUmlBaseLifeline != null)
			{
				if (!concreteUmlBaseLifeline.LifelineItems.Contains(this))
				{
					concreteUmlBaseLifeline.AddLifelineItem(this);
				}
				ModelElement.Lifeline = concreteUmlBaseLifeline.ModelElement as UmlLifeline;
			}
			UpdateLocation();
		}

		protected override void OnContainerBoundsChanged()
		{
			base.OnContainerBoundsChanged();
			// Moving or resizing the lifeline repositions this item from the container's new
			// location.
			UpdateLocationByContainer(Container.Location);
		}

		private void UpdateLocation()
		{
			// update location according to current lifeline and required actions
			if (Container is ConcreteUmlBaseLifeline lifeline)
			{
				// Centres the cross on the lifeline: lifeline X + half the lifeline width - half
				// this width. The current Y is kept.
				Location = new PointF(lifeline.Bounds.X + lifeline.Bounds.Width / 2 - Bounds.Width / 2, Bounds.Y);
				// The actions run after the move because their ends depend on where this element
				// now is.
				foreach (ConcreteUmlSequenceAction action in associatedActions)
				{
					action.UpdateActionBounds();
				}
			}
		}

		public void SetBounds(RectangleF bounds)
		{
			// Only the first associated action counts; the cross is placed 20 above its end point,
			// so the action's end falls on the cross's centre. X is centred in the given width and
			// clamped at 0 offset.
			if (associatedActions.Count > 0)
			{
				ConcreteUmlSequenceAction action = associatedActions[0];
				SetBoundsWithoutRecalculation(new RectangleF(bounds.X + Math.Max(bounds.Width - 40, 0) / 2,
					action.EndPoint.Y - 20, 40, 40), true);
			}
			else
			{
				// With no actions the cross is centred in both directions. Example: bounds (0, 0,
				// 100, 60) gives X=30 and Y=10, since (100-40)/2=30 and (60-40)/2=10.
				SetBoundsWithoutRecalculation(new RectangleF(bounds.X + Math.Max(bounds.Width - 40, 0) / 2,
					bounds.Y + Math.Max(bounds.Height - 40, 0) / 2, 40, 40), true);
			}
		}

		/// <summary>
		/// Only unregisters from the owning lifeline; nothing else is released.
		/// </summary>
		public void Dispose()
		{
			if (Container is ConcreteUmlBaseLifeline)
			{
				((ConcreteUmlBaseLifeline)Container).RemoveLifelineItem(this);
			}
		}

		/// <summary>
		/// The lifeline registration happens after the base adds the item to its parent, and is
		/// skipped when the container is not a lifeline.
		/// </summary>
		public override void AddToParent()
		{
			base.AddToParent();
			if (Container is ConcreteUmlBaseLifeline)
			{
				((ConcreteUmlBaseLifeline)Container).AddLifelineItem(this);
			}
		}

		public override void RemoveFromParent()
		{
			// The base removal runs first, then the item leaves the lifeline's item list.
			base.RemoveFromParent();
			if (Container is ConcreteUmlBaseLifeline)
			{
				((ConcreteUmlBaseLifeline)Container).RemoveLifelineItem(this);
			}
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			using (Pen pen = new Pen(param.GetStyle(Style).Border.BorderColor, 2))
			{
				// The two diagonals of Bounds, drawn with a 2-pixel pen in the style's border
				// colour.
				drawer.DrawLine(pen, Bounds.X, Bounds.Y, Bounds.Right, Bounds.Bottom);
				drawer.DrawLine(pen, Bounds.X, Bounds.Bottom, Bounds.Right, Bounds.Y);
			}
		}

		protected override GraphicsPath GetElementOutlinePath()
		{
			// Each diagonal is its own figure, so the outline matches the drawn cross and encloses
			// no filled area between the lines.
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();
			path.AddLine(Bounds.X, Bounds.Y, Bounds.Right, Bounds.Bottom);
			path.CloseFigure();
			path.StartFigure();
			path.AddLine(Bounds.X, Bounds.Bottom, Bounds.Right, Bounds.Y);
			path.CloseFigure();
			return path;
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{

		}

		/// <summary>
		/// Shifts only Y by step and goes through SetLocation, not the Bounds setter.
		/// </summary>
		public void MoveVertically(int step)
		{
			SetLocation(new PointF(X, Y + step));
		}

		#region INotifiableItem Members

		/// <summary>
		/// This bypasses the 40x40 clamp and the horizontal re-centring of the Bounds setter. The
		/// steps run in order: apply the position, move PreferredBounds to it while keeping its
		/// size, raise the bounds change with the old bounds, then notify nested elements.
		/// </summary>
		private void SetLocation(PointF value)
		{
			RectangleF previousBounds = Bounds;
			SetBoundsWithoutRecalculation(value.X, value.Y, null, null);
			PreferredBounds = new RectangleF(value, PreferredBounds.Size);
			OnBoundsChanged(previousBounds);
			NotifyNestedElementsAboutBoundsChange();
		}

		public void UpdateBounds() { }

		#endregion

		public int AssociatedActionCount
		{
			get
			{
				return associatedActions.Count;
			}
		}

		public void RemoveAssociatedAction(ConcreteUmlSequenceAction action)
		{
			associatedActions.Remove(action);
		}

		/// <summary>
		/// Adding an action that is already present does nothing.
		/// </summary>
		public void AddAssociatedAction(ConcreteUmlSequenceAction action)
		{
			if (!associatedActions.Contains(action))
			{
				associatedActions.Add(action);
			}
		}

		public void EnlargeToInclude(PointF point, bool adjustConnectedLifelines = true)
		{
			// The adjustConnectedLifelines argument is not passed on; the shared helper used by
			// sequence action ends does the work.
			ConcreteSequenceActionEndHelper.EnlargeToInclude(this, point);
		}

		public void AdjustConnectedLifelines()
		{
			ConcreteSequenceActionEndHelper.AdjustConnectedLifelines(this);
		}

		public ConcreteUmlBaseLifeline GetLifeline()
		{
			return ConcreteSequenceActionEndHelper.GetOwningLifeline(this);
		}

		public void ApplyRestrictions()
		{
		}
	}
}
