/*
 * Draws an activity parameter node as a plain rectangle whose text is the model element's
 * parameter string rather than its bare name. The selection and hover outlines are rounded
 * rectangles with radius 10. DrawElement relays out the node when the layout is invalidated or
 * when GetLayoutHash changes. The XML hooks and the bounds constraint are empty, so any size is
 * accepted and nothing extra is saved.
 */
using System;
using System.Drawing;
using ElleRen.Core.Achilles;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlActivityParameterNode : ConcreteBorderNamedElement<UmlActivityParameterNode>
    {
        #region Constructors
        protected ConcreteUmlActivityParameterNode() { }

        public ConcreteUmlActivityParameterNode(UmlActivityParameterNode node) : base(node) { }

        public ConcreteUmlActivityParameterNode(UmlActivityParameterNode node, RectangleF bounds) : base(node, bounds) { }

        public override RectangleF GetDefaultBounds()
        {
            // The default size is 80x30.
            return new RectangleF(0, 0, 80, 30);
        }
        #endregion

        #region XML
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }
        #endregion

        #region Drawing
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);

            if (param.IsSelected)
                drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 10);
            if (param.IsHover)
                drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 10);

            drawer.DrawRectangleShadow(Style, bounds);
            drawer.DrawRectangleBackground(Style, bounds);
            drawer.DrawRectangleBorder(Style, bounds);
            DrawName(drawer, param);
        }
        #endregion

        #region Inherited methods
        public override string GetDisplayedName()
        {
            // DrawName and layout measurement use this text, which comes from the model element's
            // GetParameterString.
            return ModelElement.GetParameterString();
        }

        protected override int GetLayoutHash()
        {
            // Only the name, the stereotype count and the two display flags feed this hash, so a
            // change to any of them triggers a relayout on the next draw. A null name adds nothing
            // to the sum, and the sum wraps silently because C# arithmetic is unchecked by
            // default.
            int retValue = 0;
            if (this.Name != null)
                retValue += Name.GetHashCode();

            retValue += Stereotypes.Count.GetHashCode();
            retValue += ShowStereotypes.GetHashCode();
            retValue += ShowCustomId.GetHashCode();

            return retValue;
        }
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        /// <summary>
        /// This is left empty so the node keeps whatever width and height it is given.
        /// </summary>
        public override void ApplyBoundsConstraints()
        {
        }
        #endregion
    }
}
