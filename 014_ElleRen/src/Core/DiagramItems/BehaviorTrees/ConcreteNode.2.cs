/*
 * Draws a behavior-tree node as a box split into a fixed-width left column (traceability link and
 * tag) and a right part (component name and behavior, with operator and label in the top-right
 * corner). CalculateLayout fills the private bounds fields, DrawNodeShape and DrawElement paint
 * from them, and GetFieldAtNormalized hit-tests against them. DrawElement recomputes the layout
 * whenever the layout is flagged invalid or GetLayoutHash no longer matches the cached hash. Every
 * text comes from the model element cast to INode.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.Diagramming;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Menus;
using ElleRen.Core.Projecting;
using ElleRen.Core.Validation;
using ElleRen.ProjectXml;
using System.Drawing;
using ElleRen.Core.Utils;


namespace ElleRen.Core.DiagramItems.BehaviorTrees
{
    [Serializable]
    public abstract class ConcreteNode : ConcreteNestedRegion
    {



        /// <summary>
        /// Filled by CalculateLayout and read by DrawNodeShape for the divider line, so the layout
        /// must run before the shape is drawn.
        /// </summary>
        protected RectangleF leftPartBounds;
        private RectangleF rightPartBounds;
        private RectangleF behaviorBounds;
        private RectangleF tagBounds;
        private RectangleF traceabilityBounds;
        private RectangleF labelBounds;
        private RectangleF operatorBounds;

        /// <summary>
        /// Fixed width of the left column, used by both CalculateLayout and GetAutoSize.
        /// </summary>
        private int leftPartWidth=60;


        public override bool IsSupportedContainer {
			get {
                // Narrows the base rule, so the base region's bounds adjustments run only when
                // this node sits in a ConcreteAtomicComposition.
                return this.Container is ConcreteAtomicComposition;
			}
		}

        protected ConcreteNode()
        {
        }

        public ConcreteNode(ModelElement item)
            : base(item)
        {
        }

        public ConcreteNode(ModelElement item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 120, 50);
        }

        public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0)
        {
            // A maxWidth of 0 means no limit was given, so the name is measured against 350.
            float width = maxWidth == 0 ? 350 : maxWidth;
            float leftBoundWidtValue =60;
            float nameWidth = 0;
            float totalHeight = 0;

            SizeF nameSize = drawer.MeasureNameString(this.Style, this.GetDisplayedName(), width);

            nameWidth = nameSize.Width + 5;
            // The width used is at least 60. For example, a name 100 wide gives 105, which
            // replaces 60.
            if (nameWidth > leftBoundWidtValue) { 
                    leftBoundWidtValue = nameWidth; 
            }
            totalHeight = totalHeight + nameSize.Height;

     

                RectangleF newBounds;
                RectangleF oldBounds = this.Bounds;
                // The result keeps the current position. Its width is the measured value plus
                // horizontal padding plus the 60-wide left column, and its height is the name
                // height plus vertical padding plus 20.
                newBounds = new RectangleF(
                    oldBounds.X, this.Bounds.Y,
                    leftBoundWidtValue+ this.Style.Padding.Horizontal+leftPartWidth,
                    totalHeight + this.Style.Padding.Vertical+20);
            return Rectangle.Ceiling(newBounds);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Also catches text edits that did not set LayoutInvalidated, because the hash covers
            // the name and the shown node fields.
            if (this.LayoutInvalidated || this.cachedLayoutHash != GetLayoutHash())
            {
                this.CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(this.Bounds));
            }
            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(this.Bounds));
            }


            DrawNodeShape(drawer, param);


            // Clips to the screen-space bounds inflated by 2, so long text cannot paint outside
            // the box. The clip is cleared at the end of the method.
            drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(this.Bounds.X, this.Bounds.Y, this.Bounds.Width, this.Bounds.Height)), 2));
            // Throws InvalidCastException if the model element does not implement INode.
            INode stateMachine = (INode)this.ModelElement;

            // A resolved component reference takes priority over the free-text component.
            if (stateMachine.ComponentReference == null)
            {
                drawer.DrawString(stateMachine.Component, this.Style.NameStyle, Rectangle.Round(this.NameBounds));
            }
            else
            {
                drawer.DrawString(stateMachine.ComponentReference.Name, this.Style.NameStyle, Rectangle.Round(this.NameBounds));
            }


            

            string behaviorString = stateMachine.BehaviorText;
            drawer.DrawString(behaviorString, this.Style.NameStyle, Rectangle.Round(this.behaviorBounds));

            string traceabilityString;
            if (stateMachine.TraceabilityLinkReference == null)
            {
                traceabilityString = stateMachine.TraceabilityLink;
                drawer.DrawString(traceabilityString, this.Style.NameStyle, Rectangle.Round(this.traceabilityBounds));
            }
            else
            {
                var traceabilityStringsplit = stateMachine.TraceabilityLinkReference.Name;
                drawer.DrawString(traceabilityStringsplit, this.Style.NameStyle, Rectangle.Round(this.traceabilityBounds));
            }

            string tagString;
            // The tag area is drawn when there is a tag or a traceability status, since TagText is
            // shown either way.
            if (!string.IsNullOrEmpty(stateMachine.Tag) || stateMachine.TraceabilityStatus != null)
            {
                tagString = stateMachine.TagText;
                drawer.DrawString(tagString, this.Style.NameStyle, Rectangle.Round(this.tagBounds));
            }

            if (!string.IsNullOrEmpty(stateMachine.Label))
            {
                drawer.DrawString(stateMachine.Label, this.Style.TextStyle, Rectangle.Round(this.labelBounds));
            }

            // The label and operator bounds are only recalculated when these values are present.
            // They are therefore only drawn when present, so stale rectangles stay unused.
            if (stateMachine.NodeOperator != null)
            {
                drawer.DrawString(stateMachine.NodeOperator.Symbol, this.Style.TextStyle, Rectangle.Round(this.operatorBounds));
            }
           


            drawer.Graphics.ResetClip();
        }

        protected virtual void DrawNodeShape(DiagramDrawer drawer, DrawingParameters param) {
            // Painted in order: shadow, then background, then border. The divider line is drawn
            // last so it stays on top.
            drawer.DrawRectangleShadow(this.Style, this.bounds);
            drawer.DrawRectangleBackground(this.Style, this.bounds);
            drawer.DrawRectangleBorder(this.Style, this.bounds);
            drawer.DrawLine(this.Style.Border.BorderPen, leftPartBounds.Right, Bounds.Top, leftPartBounds.Right, Bounds.Bottom);
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            RectangleF innerRect =
                DrawingUtils.GetInnerBounds(this.bounds, this.Style.Padding);
            float currentStartY = innerRect.Y;

            currentStartY = innerRect.Y;
            INode stateMachine = (INode)this.ModelElement;

            // The right part is the inner rectangle minus the left column.
            rightPartBounds = new RectangleF(innerRect.X +leftPartWidth, innerRect.Y, innerRect.Width-leftPartWidth, innerRect.Height);

            SizeF nameSize = drawer.MeasureNameString(this.Style, this.Name, rightPartBounds.Width);
            float nameHeight=nameSize.Height;
            this.NameBounds = new RectangleF(rightPartBounds.Left, currentStartY, rightPartBounds.Width, nameHeight);

            currentStartY += NameBounds.Height;



            SizeF behaviorSize = drawer.MeasureNameString(this.Style, stateMachine.BehaviorText, rightPartBounds.Width);
            float behaviorHeight = behaviorSize.Height;
            this.behaviorBounds = new RectangleF(rightPartBounds.Left, currentStartY, rightPartBounds.Width, behaviorHeight);

            currentStartY += behaviorHeight;
            // Name and behavior are first stacked from the top, then both are shifted down by half
            // the leftover height, which centres them. For example, with the top at 10, the bottom
            // at 100 and two 15-high texts, currentStartY is 40 and the offset is (100-40)/2 = 30.
            // If the texts overflow, the offset is clamped at 0.
            float offsetNameBehaviorY = Math.Max((rightPartBounds.Bottom - currentStartY) / 2, 0);
            this.NameBounds = DrawingUtils.OffsetRectangle(this.NameBounds,  0, offsetNameBehaviorY);
            behaviorBounds.Offset(0, offsetNameBehaviorY);


            // The operator and label are stacked again from the top of the right part. Each is
            // right-aligned with 1 pixel of slack, and the operator is followed by a 2-pixel gap.
            currentStartY = rightPartBounds.Top;
            if (stateMachine.NodeOperator != null)
            {
                SizeF operatorSize = drawer.MeasureOtherString(this.Style, stateMachine.NodeOperator.Symbol, rightPartBounds.Width);
                operatorBounds = new RectangleF(
                    rightPartBounds.Right - operatorSize.Width - 1, currentStartY,
	                    operatorSize.Width + 1, operatorSize.Height);
                currentStartY += operatorBounds.Height + 2;
            }
            if (!string.IsNullOrEmpty(stateMachine.Label))
            {
                SizeF labelSize = drawer.MeasureOtherString(this.Style, stateMachine.Label, rightPartBounds.Width);
                this.labelBounds = new RectangleF(rightPartBounds.Right - labelSize.Width - 1, currentStartY,
                    labelSize.Width + 1, labelSize.Height);
                currentStartY += this.labelBounds.Height;
            }
            

            //left bounds

            currentStartY = innerRect.Top;
             // The left column starts at the inner rectangle's left edge and spans its full
             // height.
             leftPartBounds = new RectangleF(innerRect.X, innerRect.Y, leftPartWidth, innerRect.Height);

            SizeF traceabilitySize = drawer.MeasureNameString(this.Style, stateMachine.TraceabilityLink, leftPartBounds.Width);
            float traceabilityHeight = traceabilitySize.Height;
                this.traceabilityBounds = new RectangleF(leftPartBounds.Left, 
                    currentStartY, 
                    leftPartBounds.Width, traceabilityHeight);

                currentStartY += traceabilityHeight;



            // The tag height is measured against the whole inner width, while its rectangle is
            // limited to the left column.
            float tagHeight = drawer.MeasureNameString(this.Style, stateMachine.TagText, innerRect.Width).Height;
                this.tagBounds = new RectangleF(leftPartBounds.Left,
                    currentStartY, 
                    leftPartBounds.Width, tagHeight);
                currentStartY += tagHeight;


            // Centres the traceability and tag pair vertically in the same way as the name and
            // behavior.
            float offsetTagTraceabilityY = Math.Max((innerRect.Bottom - currentStartY) / 2, 0);
            this.traceabilityBounds.Offset(0, offsetTagTraceabilityY);
            this.tagBounds.Offset(0, offsetTagTraceabilityY);

            

            // Storing the hash and clearing the flag here prevents DrawElement from recomputing on
            // every paint.
            this.cachedLayoutHash = this.GetLayoutHash();
            this.LayoutInvalidated = false;
        }

        protected override int GetLayoutHash()
        {
            // Sums the hash codes of the name and each non-null node field. DrawElement compares
            // this sum with the cached value to detect changes that affect layout.
            int hash = 0;
            hash += this.Name.GetHashCode();
            INode stateMachine = (INode)this.ModelElement;
            if (stateMachine.Behavior != null)
            {
                hash += stateMachine.Behavior.GetHashCode();
            }
            if (stateMachine.NodeOperator != null)
            {
                hash += stateMachine.NodeOperator.GetHashCode();
            }
            if (stateMachine.Label != null)
            {
                hash += stateMachine.Label.GetHashCode();
            }
            if (stateMachine.Tag != null)
            {
                hash += stateMachine.Tag.GetHashCode();
            }
            if (stateMachine.TraceabilityLink != null)
            {
                hash += stateMachine.TraceabilityLink.GetHashCode();
            }
            if (stateMachine.TraceabilityStatus != null)
            {
                hash += stateMachine.TraceabilityStatus.GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// These overrides are empty and do not call the base, so no node-specific detail is
        /// written or read.
        /// </summary>
        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            INode stateMachine = (INode)this.ModelElement;
            
                // Fields are tested in this order and the first rectangle containing the point
                // wins. The operator area has no field, and a point outside every area yields
                // null.
                if (this.NameBounds.Contains(location))
                {
                    return this.GetNameField();
                }
                else if (this.behaviorBounds.Contains(location))
                {
                    return new DiagramNavigableField(this, null, "Behavior", stateMachine.Behavior, Rectangle.Round(this.behaviorBounds));
                }                
                else if (this.labelBounds.Contains(location))
                {
                    return new DiagramNavigableField(this, null, "Label", stateMachine.Label, Rectangle.Round(this.labelBounds));
                }
                else if (this.tagBounds.Contains(location))
                {
                    return new DiagramNavigableField(this, null, "Tag", stateMachine.Tag, Rectangle.Round(this.tagBounds));
                }
                else if (this.traceabilityBounds.Contains(location))
                {
                    return new DiagramNavigableField(this, null, "TraceabilityLink", stateMachine.TraceabilityLinkReference == null ? stateMachine.TraceabilityLink : stateMachine.TraceabilityLinkReference.Name, Rectangle.Round(this.traceabilityBounds));
                }
               
                return null;
            
        }

        public override DiagramNavigableField GetNameField()
        {
            INode stateMachine = (INode)this.ModelElement;
                // The name area edits the "Component" field. Its shown value follows the same
                // reference-over-text rule as the drawn name.
                return new DiagramNavigableField(this, null, "Component", stateMachine.ComponentReference == null ? stateMachine.Component : stateMachine.ComponentReference.Name, Rectangle.Round(this.NameBounds));


           
        }
    }
}
