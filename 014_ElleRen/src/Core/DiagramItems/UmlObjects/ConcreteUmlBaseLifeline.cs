using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.EventArguments;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Utils;
using GarreTix.Common.Geometry;
using ElleRen.ProjectXml;
using ElleRen.Core.Validation;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	/// <summary>
	/// Base class for UML lifeline that can be placed in a sequence diagram
	/// </summary>
	[Serializable]
	public abstract class ConcreteUmlBaseLifeline : ConcreteEntity<ModelElement>, IConcreteSequenceActionEnd
	{
		#region Private members

		private List<IUmlLifelineItem> lifelineItems = new List<IUmlLifelineItem>();
		/// <summary>
		/// ApplyBoundsConstraints lifts the top by (headerHeight - 60). With a header of 80 and a
		/// vertical offset of 50, the top Y is 30.
		/// </summary>
		private int headerHeight = 60;
		#endregion


		#region Protected members

		protected List<ConcreteUmlSequenceAction> associatedActions = new List<ConcreteUmlSequenceAction>();
		protected RectangleF objectRect;
		private int headerOffset;
		#endregion


		#region Properties

		/// <summary>
		/// Gets a collection containing the lifeline items associated with the object diagram
		/// </summary>
		public ReadOnlyCollection<IUmlLifelineItem> LifelineItems
		{
			get { return lifelineItems.AsReadOnly(); }
		}

		public override bool IsContainer
		{
			get { return true; }
		}

		public override bool IsComplicated
		{
			get { return true; }
		}

		public override bool AllowContainerAutoInflate
		{
			get { return false; }
		}

		public override bool IsRotationSupported
		{
			get { return false; }
		}

		public int HeaderHeight
		{
			get { return headerHeight; }
			set { headerHeight = value; }
		}

		public int HeaderOffset
		{
			get { return headerOffset; }
			set { headerOffset = value; }
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Initialises an instance of the ConcreteUmlBaseLifeline class without specifying the
		/// underlying model item.
		/// </summary>
		protected ConcreteUmlBaseLifeline()
		{
		}

		/// <summary>
		/// Initialises an instance of the ConcreteUmlBaseLifeline class with the associated 
		/// underling model item.
		/// </summary>
		/// <param name="item">The model element the lifeline represents</param>
		public ConcreteUmlBaseLifeline(ModelElement item)
			: base(item)
		{
		}

		/// <summary>
		/// Initialises an instance of the ConcreteUmlBaseLifeline class with the associated 
		/// underling model item.
		/// </summary>
		/// <param name="item">The model element the lifeline represents</param>
		/// <param name="bounds">Position of the item on the diagram canvas</param>
		public ConcreteUmlBaseLifeline(ModelElement item, RectangleF bounds)
			: base(item, bounds)
		{
		}
		#endregion

		#region IConcreteSequenceActionEnd Members

		public void MoveVertically(int step)
		{
			// Both the current and the preferred location are moved, so the two stay equal.
			SetLocation(new PointF(bounds.X, bounds.Y + step));
		}

		private void SetLocation(PointF value)
		{
			RectangleF oldBounds = bounds;
			bounds.Location = value;
			preferredBounds.Location = value;

			// Base handling and associated actions are updated before nested elements are
			// notified.
			OnBoundsChanged(oldBounds);
			NotifyNestedElementsAboutBoundsChange();
		}

		public IEnumerable<ConcreteUmlSequenceAction> AssociatedActions
		{
			get { return associatedActions.AsReadOnly(); }
		}

		/// <summary>
		/// Sets the bounds of the action end bypassing any additional logic. This is for internal 
		/// use only. Users should use the Bounds property setter which applies all bounds related rules.
		/// </summary>
		/// <param name="bounds"></param>
		public void SetBounds(RectangleF bounds)
		{
			// This sets the bounds only: no events are raised and PreferredBounds is left
			// unchanged. UpdateActivationBars relies on this to reset each bar from its preferred
			// bounds.
			this.bounds = bounds;
		}

		public int AssociatedActionCount
		{
			get { return associatedActions.Count; }
		}

		public void AddAssociatedAction(ConcreteUmlSequenceAction action)
		{
			// An action that is already listed is ignored, so each appears at most once.
			if (!associatedActions.Contains(action))
				associatedActions.Add(action);
		}

		public void RemoveAssociatedAction(ConcreteUmlSequenceAction action)
		{
			associatedActions.Remove(action);
		}

		/// <summary>
		/// This lifeline and every lifeline joined to it by messages, directly or through other
		/// lifelines; the messages of the items on a lifeline (activation bars ...) count as its own.
		/// </summary>
		public List<ConcreteUmlBaseLifeline> GetAllConnectedLifelines()
		{
			List<ConcreteUmlBaseLifeline> result = new List<ConcreteUmlBaseLifeline>();
			Stack<ConcreteUmlBaseLifeline> pending = new Stack<ConcreteUmlBaseLifeline>();
			pending.Push(this);
			while (pending.Count > 0)
			{
				ConcreteUmlBaseLifeline lifeline = pending.Pop();
				if (result.Contains(lifeline))
					continue;
				result.Add(lifeline);
				IEnumerable<ConcreteUmlSequenceAction> actions = lifeline.AssociatedActions
					.Concat(lifeline.LifelineItems.OfType<IConcreteSequenceActionEnd>().SelectMany(x => x.AssociatedActions));
				foreach (ConcreteUmlSequenceAction action in actions)
				{
					foreach (IConcreteSequenceActionEnd end in new[] { action.FromItem, action.ToItem })
					{
						ConcreteUmlBaseLifeline other = end as ConcreteUmlBaseLifeline ?? end?.GetLifeline();
						if (other != null && !result.Contains(other))
							pending.Push(other);
					}
				}
			}
			return result;
		}

		public ISequenceActionEnd ActionModelItem
		{
			get { return ModelElement as ISequenceActionEnd; }
		}

		/// <summary>
		/// A lifeline is the end itself: it grows to take in the point.
		/// </summary>
		public void EnlargeToInclude(PointF point, bool adjustConnectedLifelines = true)
		{
			ConcreteSequenceActionEndHelper.EnlargeToInclude(this, point, false);
		}

		/// <summary>
		/// A lifeline sits on no other lifeline, so there is nothing to adjust.
		/// </summary>
		public void AdjustConnectedLifelines()
		{
		}

		public ConcreteUmlBaseLifeline GetLifeline()
		{
			return this;
		}

		public void ApplyRestrictions()
		{
			UpdateBounds();
		}

		public void UpdateBounds()
		{
			RectangleF oldBounds = bounds;
			// The layout is invalidated only when the constraints actually changed the bounds.
			ApplyBoundsConstraints();

			//so that actions remain connected
			if (oldBounds != bounds)
			{
				InvalidateLayout();
			}
		}

		protected override RectangleF GetVisualArea()
		{
			return objectRect;
		}

		#endregion

		/// <summary>
		/// Gets the default bounds of the concrete item.
		/// </summary>
		/// <returns>The default size, and position of the item</returns>
		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(50, 50, 140, 500);
		}

		/// <summary>
		/// Returns the X offset (from center of the lifeline) of the lifeline items on the left or
		/// on the right (depending on the parameter) at the give location on the that lifeline.
		/// </summary>
		/// <param name="position">The Y offset from an object parent, where lifeline crosses 
		/// intersects a lifeline.</param>
		/// <param name="fromRight">True if to return the top most offset from right, or false 
		/// to get top most offset from left.</param>
		/// <returns>The offset value</returns>
		public float GetXOffsetAt(int position, bool fromRight)
		{
			// A lifeline with no items always returns 0.
			if (LifelineItems.Count == 0)
				return 0;

			int maxOffset = 0;
			// Right offsets start at 0 and left offsets at -10. The result is the largest offset
			// among the items that span the given Y, so it is never below these starting values.
			// Example: line at X 100 and an item's right edge at 115 gives 15.
			if (!fromRight)
				maxOffset = -10;

			// position is relative to the lifeline's top, so it is converted to an absolute Y.
			int isectY = (int)(position + Bounds.Y);
			int lineX = (int)(Bounds.X + (Bounds.Width / 2));

			foreach (IConcreteDiagramElement items in LifelineItems)
			{
				if (items.Bounds.Y <= isectY)
				{
					if (isectY <= items.Bounds.Bottom)
					{
						int offset = 0;
						if (fromRight)
							offset = (int)(items.Bounds.Right - lineX);
						else
							offset = -(int)(lineX - items.Bounds.Left);


						if (offset > maxOffset)
							maxOffset = offset;
					}
				}
			}

			return maxOffset;
		}

		public void UpdateActivationBars()
		{
			foreach (IUmlLifelineItem item in lifelineItems)
			{
				if (item is IConcreteSequenceActionEnd)
				{
					IConcreteSequenceActionEnd actionEnd = (IConcreteSequenceActionEnd)item;

					// Each bar is reset to its preferred bounds first, so repeated passes start
					// from the user's position instead of building on earlier results.
					actionEnd.SetBounds(actionEnd.PreferredBounds);
					float minY = float.MaxValue;
					float maxY = float.MinValue;
					if (actionEnd.AssociatedActionCount > 0 && actionEnd.AssociatedActions
						.Where(x => x.FromItem == actionEnd || x.ToItem == actionEnd).Any())
					{
						// The bar spans the Y values of its messages: minY is the earliest of them
						// and maxY the latest.
						minY = actionEnd.AssociatedActions.Select(x => (x.FromItem == actionEnd ? x.EndPoint.Y : x.StartPoint.Y)).Min(x => x);
						maxY = actionEnd.AssociatedActions.Select(x => (x.ToItem == actionEnd ? x.StartPoint.Y : x.EndPoint.Y)).Max(x => x);
					}

					// The top is the lower of the preferred Y and the earliest message, but never
					// above 130. With a preferred Y of 200, a message at 180 gives 180 and a
					// message at 100 gives 130.
					float newY = Math.Max(Math.Min(actionEnd.PreferredBounds.Y, minY), 130);
					// The bottom is stretched down to the latest message. With a top of 180, a
					// preferred height of 40 and maxY 260, the height is 80.
					float newH = Math.Max(newY + actionEnd.PreferredBounds.Height, maxY) - newY;

					actionEnd.SetBounds(new RectangleF(actionEnd.Bounds.X, newY, 20, newH));
				}
			}
			// Items are sorted by preferred Y so the scans below run from top to bottom.
			lifelineItems = lifelineItems.OrderBy(x => x.PreferredBounds.Y).ToList();

			float currentHeight = float.MinValue;
			List<IConcreteSequenceActionEnd> firstLevelBoxes = new List<IConcreteSequenceActionEnd>();
			
			//get all first level boxes - ie, boxes which don't have other boxes above them
			foreach (var item in lifelineItems)
			{
				if (item is IConcreteSequenceActionEnd)
				{
					IConcreteSequenceActionEnd actionEnd = (IConcreteSequenceActionEnd)item;
					// A box counts as first level only if it starts at or below the bottom of the
					// last box collected. Overlapping boxes are handled as nested boxes by the
					// recursion.
					if (actionEnd.Bounds.Y >= currentHeight)
					{
						firstLevelBoxes.Add(actionEnd);
						currentHeight = actionEnd.Bounds.Bottom;
					}
				}
			}

			// The shared set ensures each box is positioned only once per pass.
			HashSet<IConcreteSequenceActionEnd> processedBoxes = new HashSet<IConcreteSequenceActionEnd>();
			foreach (IConcreteSequenceActionEnd actionEnd in firstLevelBoxes)
			{
				UpdateActivationBar(actionEnd, 0, processedBoxes);
			}
		}

		//updates activation bar - moves it left/right depending on the value of level
		//ie for box at level 0 it will be the very left, for boxes at level 1 it will be shifted 10px to the right etc
		//it's a recursive function because if there's a box under the item, it must be updated first
		//this is done so that the boxes are adjusted so that they don't overlap
		//i know it's ugly, but i tried another approach which was a lot lot better, if you can call it that, but it turned out it only works
		//if sequence ends are being moved one by one; if there are more changes at the same time, then bars are not attached to the end of the 
		//associated actions, because when e.g. two items are moved, it's set when the first is moved, then when the second is moved
		//is resets the location of the bar ... not so nice
		private void UpdateActivationBar(IConcreteSequenceActionEnd activationBar, int level, HashSet<IConcreteSequenceActionEnd> processedBoxes)
		{
			//don't allow more than 10 levels; this is done to prevent a (very rare) case when there's an infinite loop
			//might happen if there are two activation bars overlapping each other, one placed below the other
			//in one recursive invokation i wold update first, in the other the second, and then the first again, and then
			//the second and so on... infinite loop ... :/
			if (level > 10)
				return;

			// Together with the level cap, this stops a box from being revisited through another
			// parent.
			if (processedBoxes.Contains(activationBar))
				return;
			processedBoxes.Add(activationBar);

			List<IConcreteSequenceActionEnd> childBoxes = new List<IConcreteSequenceActionEnd>();
			float currentHeight = activationBar.Bounds.Y;
			//get all first level boxes - ie, boxes which don't have other boxes above them
			foreach (IUmlLifelineItem lifelineItem in lifelineItems)
			{
				if (lifelineItem is IConcreteSequenceActionEnd)
				{
					IConcreteSequenceActionEnd childEnd = (IConcreteSequenceActionEnd)lifelineItem;
					if (childEnd != activationBar)
					{
						if (childEnd.Bounds.Y >= currentHeight)
						{
							// Children are boxes starting inside this bar that do not start above
							// the last child collected, so only the topmost chain is taken at this
							// level.
							if (childEnd.Bounds.Y < activationBar.Bounds.Bottom)
							{
								childBoxes.Add(childEnd);
								currentHeight = childEnd.Bounds.Bottom;
							}
						}
					}
				}
			}

			foreach (IConcreteSequenceActionEnd childBox in childBoxes)
			{
				// Children are positioned first, because their final bounds decide how far the
				// parent extends.
				UpdateActivationBar(childBox, level + 1, processedBoxes);
			}

			float childMinY = float.MaxValue;
			float childMaxY = float.MinValue;
			if (childBoxes.Count > 0)
			{
				childMinY = childBoxes.Select(x => x.Bounds.Y).Min();
				// The parent extends 10 px below its lowest child.
				childMaxY = childBoxes.Select(x => x.Bounds.Bottom + 10).Max();
			}
			
			float actionMinY = float.MaxValue;
			float actionMaxY = float.MinValue;
			if (activationBar.AssociatedActionCount > 0 && activationBar.AssociatedActions
				.Where(x => x.FromItem == activationBar || x.ToItem == activationBar).Any())
			{
				actionMinY = activationBar.AssociatedActions.Select(x => (x.FromItem == activationBar ? x.EndPoint.Y : x.StartPoint.Y)).Min(x => x);
				actionMaxY = activationBar.AssociatedActions.Select(x => (x.ToItem == activationBar ? x.StartPoint.Y : x.EndPoint.Y)).Max(x => x);
			}

			float minY = Math.Min(childMinY, actionMinY);
			float maxY = Math.Max(childMaxY, actionMaxY);
			float newY = activationBar.PreferredBounds.Y;
			if (minY < activationBar.PreferredBounds.Y)
				newY = minY;
			//make sure we don't move the bar to the location above the header
			newY = Math.Max(newY, 130);

			// The preferred bottom is kept unless children or messages reach lower.
			float newH = activationBar.PreferredBounds.Bottom - newY;
			if (maxY > activationBar.PreferredBounds.Bottom)
				newH = maxY - newY;

			// The bar is 20 px wide, centred on the lifeline and shifted 10 px right per level.
			// For a lifeline at X 50, 140 wide, and a bar 20 wide at level 2, the bar's X is 50 +
			// 70 - 10 + 20 = 130.
			activationBar.SetBounds(new RectangleF(
				bounds.X + bounds.Width / 2 - activationBar.Bounds.Width / 2 + (level * 10), newY, 20, newH));
		}

		public override void RemoveChildrenFromDiagram(Diagram diagram)
		{
			// we need to copy of since RemoveItem will cascade on the base class
			foreach (IConcreteDiagramElement item in new List<IUmlLifelineItem>(lifelineItems))
			{
				diagram.RemoveItem(item);
			}
		}

        public override void AddChildrenToDiagram(Diagram diagram)
        {
            foreach (IConcreteDiagramElement item in new List<IUmlLifelineItem>(lifelineItems))
            {
                diagram.AddElement(item);
            }
        }

		protected override void OnNestedItemRemoved(IConcreteDiagramElement item)
		{
			base.OnNestedItemRemoved(item);
			//remove lost item from the collection
			if (item is IUmlLifelineItem)
				RemoveLifelineItem((IUmlLifelineItem)item);
		}


		#region Inflation base on nested items

        public void AddLifelineItem(IUmlLifelineItem item)
		{
			lifelineItems.Add(item);
		}

		public void RemoveLifelineItem(IUmlLifelineItem item)
		{
			lifelineItems.Remove(item);
		}

		/// <summary>
		/// Forces the Bounds property to enforce all its constraints.
		/// </summary>
		public override void ApplyBoundsConstraints()
		{
			bounds = new RectangleF(bounds.X, GetVerticalOffset() - (headerHeight - 60), bounds.Width,
			                        bounds.Height);
		}

		protected float GetVerticalOffset()
		{
			// The first Create action sets the lifeline's top, so a created lifeline starts at its
			// create message. Without one the offset is 50.
			ConcreteUmlSequenceAction createAction = associatedActions.FirstOrDefault(
				x => x != null && x.ActionType == UmlSequenceActionType.Create);
			if (createAction == null)
				return 50;

			return createAction.Bounds.Y;
		}


		public override void OnBoundsChanged(RectangleF previousBounds)
		{
			base.OnBoundsChanged(preferredBounds);

			// Every associated action recomputes its bounds once the lifeline has moved.
			foreach (ConcreteUmlSequenceAction sequenceAction in associatedActions)
			{
				sequenceAction.UpdateActionBounds();
			}
		}

		#endregion


		#region Layout/Drawing methods

		protected override int GetLayoutHash()
		{
			int lastHashValue = base.GetLayoutHash();

			// The action count is part of the hash, so adding or removing a message triggers a new
			// layout.
			if (associatedActions != null)
				lastHashValue += associatedActions.Count * 17;

			return lastHashValue;
		}
		#endregion


		#region Hit detection methods

		/// <summary>
		/// Determines whether the specified location is on the element
		/// </summary>
		/// <param name="point">The point being checked.</param>
		/// <param name="ignoreLabels">whether to ignore labels in the test, mosty used for locations where entity name is moved to</param>
		/// <returns>True if the specified point is on the element, otherwise false</returns>
		public override bool ContainsPoint(Point point, bool ignoreLabels)
		{
			// Only the header rectangle counts as a hit, not the line below it.
			return objectRect.Contains(point);
		}

		public override bool ContainsPointOnBackground(Point point)
		{
			return SelectionBoundsAfterRotation.Contains(point);
		}

		public override Point GetPointOnBorder(double perimeterPosition)
		{
			Point pt = base.GetPointOnBorder(perimeterPosition);

			// Points below the header are moved onto the lifeline's vertical line.
			if (pt.Y > objectRect.Bottom)
				pt.X = (int)GetLifeLineX();

			return pt;
		}

		public Line GetMainLine()
		{
			float lineX = GetLifeLineX();
			// The main line runs from the bottom of the header to the bottom of the bounds, at the
			// header's centre X.
			return new Line(lineX, objectRect.Bottom, lineX, Bounds.Bottom);
		}

		public float GetLifeLineX()
		{
			return objectRect.X + objectRect.Width / 2;
		}

		#endregion
	}
}
