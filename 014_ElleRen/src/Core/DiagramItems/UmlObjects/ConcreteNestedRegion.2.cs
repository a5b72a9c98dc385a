/*
 * Lays out regions stacked vertically inside a container, ordering siblings by their Y position.
 * When the container or its bounds change, ApplyBoundsConstraints stretches each region to the
 * container's width and reflows the whole stack with a 20-pixel minimum height, letting the last
 * region fill to the bottom. AdjustBounds enforces a 40-pixel minimum height after moves or nested
 * size changes. Rotation is offered only when there is no container.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Api;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Menus;
using ElleRen.Core.Projecting;
using ElleRen.Core.Validation;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public abstract class ConcreteNestedRegion : ConcreteEntity {
		
		/// <summary>
		/// Guards AdjustBounds against re-entry while it changes the bounds.
		/// </summary>
		private bool adjustingBounds;

		public override bool IsRotationSupported {
			get { return this.Container == null; }
		}

		public override float RotationAngle {
			// Reports 0 whenever rotation is unsupported, while keeping the stored angle.
			get { return this.IsRotationSupported ? base.RotationAngle : 0.0f; }
			set { base.RotationAngle = value; }
		}

		public override bool AllowSnapLinesForNestedSiblings {
			get { return false; }
		}

		public virtual bool IsSupportedContainer {
			get { return this.Container != null; }
		}
		
		protected ConcreteNestedRegion() {
		}

		public ConcreteNestedRegion(ModelElement item) : base(item) {
		}

		public ConcreteNestedRegion(ModelElement item, RectangleF bounds) : base(item, bounds) {
		}

		public override void OnContainerChanged(IConcreteDiagramElement oldContainer) {
			base.OnContainerChanged(oldContainer);
			this.ApplyBoundsConstraints();
		}

		protected override void OnUpdatedLocationByContainer() {
			base.OnUpdatedLocationByContainer();
			this.AdjustBounds();
		}

		protected override void OnUpdatedNestedItemSize() {
			base.OnUpdatedNestedItemSize();
			this.AdjustBounds();
		}

		protected override void OnContainerBoundsChanged() {
			base.OnContainerBoundsChanged();
			this.ApplyBoundsConstraints();
		}

		private void AdjustBounds() {
           
			if (!this.IsSupportedContainer) {
				return;
			}
			if (this.adjustingBounds) {
				return;
			}
			this.adjustingBounds = true;
			// A region shorter than 40 becomes 40 high and is pinned to the container's bottom
			// edge. For example, with the bottom at 300, it moves to Y 260.
			if (this.bounds.Height < 40) {
				this.bounds = new RectangleF(this.bounds.X, this.Container.Bounds.Bottom - 40, this.bounds.Width, 40);
				this.LayoutInvalidated = true;
			}
			this.adjustingBounds = false;
		}

		public override void ApplyBoundsConstraints() {
			base.ApplyBoundsConstraints();
			if (!this.IsSupportedContainer) {
				return;
			}
			if (this.Container.NestedItems == null) {
				return;
			}
			// The container's layout is refreshed first, so the container bounds and nesting area
			// read below are current.
			this.Container.RefreshLayout();
			this.LayoutInvalidated = true;
			RectangleF containerBounds = this.Container.Bounds;
			this.bounds = new RectangleF(containerBounds.X, this.bounds.Y, containerBounds.Width, this.bounds.Height);
			// The siblings are sorted by their old Y values before anything moves, so the index
			// reflects the order before this reflow.
			var otherRegions = this.GetSiblingRegions();
			int myIndex = otherRegions.IndexOf(this);
			if (myIndex == 0) {
				this.bounds.Y = this.Container.GetContainerNestingArea().Y;
			}
			ConcreteNestedRegion prevRegion;
			if (myIndex > 0) {
				prevRegion = otherRegions[myIndex - 1];
				if (prevRegion != null) {
					// The previous region is resized to end at this region's top, with a height of
					// at least 20.
					int max = Math.Max((int)(this.bounds.Y - prevRegion.Bounds.Y), 20);
					prevRegion.bounds = new RectangleF(prevRegion.Bounds.X, prevRegion.Bounds.Y, prevRegion.Bounds.Width, max);
				}
			}
			ConcreteNestedRegion nextRegion;
			if (myIndex < otherRegions.Count - 1) {
				nextRegion = otherRegions[myIndex + 1];
				if (nextRegion != null) {
					// The next region is moved down to start at this region's bottom and shrunk by
					// the same amount.
					int offset = (int)(this.bounds.Bottom - nextRegion.Bounds.Y);
					nextRegion.bounds = new RectangleF(nextRegion.Bounds.X, nextRegion.Bounds.Y + offset, nextRegion.Bounds.Width, nextRegion.Bounds.Height - offset);
				}
			}

			var currentY = this.Container.GetContainerNestingArea().Y;
			for ( int i = 0; i < otherRegions.Count; i++) {
				var region = otherRegions[i];
				if (region != null) {
					ConcreteNestedRegion otherRegionCasted = region;
					otherRegionCasted.bounds.Y = currentY;
					// Each region leaves 20 pixels for every region below it. For example, with
					// the nesting area at Y 100, the bottom at 300 and heights 50, 200 and 10: the
					// first region keeps 50 (100+50+40 ≤ 300), the second is cut to 300-150-20 =
					// 130, and the third is raised to 20 at Y 280.
					var totalMinHeightForBottomRegions = (otherRegions.Count - i - 1) * 20;
					if (currentY + otherRegionCasted.bounds.Height + totalMinHeightForBottomRegions > containerBounds.Bottom) {
						otherRegionCasted.bounds.Height = containerBounds.Bottom - otherRegionCasted.bounds.Y - totalMinHeightForBottomRegions;
					} else if (otherRegionCasted.bounds.Height < 20) {
						otherRegionCasted.bounds.Height = 20;
					}
					otherRegionCasted.LayoutInvalidated = true;
					currentY += otherRegionCasted.bounds.Height;
				}
			}
			ConcreteNestedRegion lastRegion = otherRegions.LastOrDefault();
			if (lastRegion != null) {
				// The last region is stretched or shrunk to reach the container's bottom exactly.
				// In the example above, this gives 300-280 = 20.
				lastRegion.bounds.Height = containerBounds.Bottom - lastRegion.bounds.Y;
			}
			for (int i = 0; i < otherRegions.Count; i++) {
				// Nested items are repositioned after all regions have their final bounds.
				otherRegions[i].UpdateNestedItemsLocation();
			}
			this.RefreshLayout();
		}

		public List<ConcreteNestedRegion> GetSiblingRegions() {
			if (this.IsSupportedContainer) {
				List<ConcreteNestedRegion> regions =
                    (from x in this.Container.NestedItems where x is ConcreteNestedRegion select (ConcreteNestedRegion)x)
                        .OrderBy(x => x.Bounds.Y)
                        .ToList();
				return regions;
			}
			return new List<ConcreteNestedRegion>();
		}

		public ConcreteNestedRegion GetPreviousRegion() {
			List<ConcreteNestedRegion> regions = this.GetSiblingRegions();
			if (regions.Count == 0) {
				return null;
			}
			int index = regions.IndexOf(this);
			// Returns null when this region is first or not in the list, where IndexOf gives -1.
			if (index < 1) {
				return null;
			}
			return regions[index - 1];
		}

		public ConcreteNestedRegion GetNextRegion() {
			List<ConcreteNestedRegion> regions = this.GetSiblingRegions();
			if (regions.Count == 0) {
				return null;
			}
			int index = regions.IndexOf(this);
			// Returns null when this region is last or not in the list.
			if (index == -1 || regions.Count < index + 2) {
				return null;
			}
			return regions[index + 1];
		}

		public void SetBoundsWithoutAnyEffects(RectangleF bounds) {
			// Writes the field directly, so none of this class's constraints or hooks run.
			this.bounds = bounds;
		}
}
}
