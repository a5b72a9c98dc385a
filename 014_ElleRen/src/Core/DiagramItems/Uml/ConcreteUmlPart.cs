using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An Concrete Uml Entity.
    /// </summary>
    [Serializable]
    public class ConcreteUmlPart : DiagramItems.Concrete.ConcreteEntity<UmlPart>
    {
        #region Constructors
        /// <summary>
        /// Constructor for deserialize
        /// </summary>
        protected ConcreteUmlPart() { }
        /// <summary>
        /// Basic Constructor
        /// </summary>
        /// <param name="umlPart">The Part.</param>
        public ConcreteUmlPart(UmlPart umlPart) : base(umlPart) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="umlPart">The Part</param>
        /// <param name="bounds">The Bounds</param>
        public ConcreteUmlPart(UmlPart umlPart, RectangleF bounds) : base(umlPart, bounds) { }
        #endregion
        /// <summary>
        /// Gets the Default Size of the Part.
        /// </summary>
        /// <returns>The Size.</returns>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 100, 40);
        }
        #region Save details
        /// <summary>
        /// Saves the Details.
        /// </summary>
        /// <param name="sxw">The xmlwriter.</param>
        public override void SaveDetails(ProjectXml.SimXmlWriter sxw)
        {
            //Do nothing. Detail is saved by Entity.
        }
        #endregion
        /// <summary>
        /// Draws the Part.
        /// </summary>
        /// <param name="drawer">The Diagram Drawer.</param>
        /// <param name="param">The Drawing Parameter.</param>
        protected override void DrawElement(DiagramRendering.DiagramDrawer drawer, DiagramRendering.DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);
            if (param.IsSelected)
                drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 10);
            if (param.IsHover)
                drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 10);
            drawer.DrawRectangleShadow(Style, bounds);
            drawer.DrawRectangleBackground(Style, bounds);
            if (ModelElement.AggregationKind == UmlAggregationKind.Composite)
                drawer.DrawRectangleBorder(Style, bounds);
            else
                drawer.DrawRectangleBorder(Style, DashStyle.Custom, new float[] { 7, 4 }, bounds);

            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
        }
        /// <summary>
        /// Gets the string representing the Name of the Item.
        /// </summary>
        /// <returns>The Name.</returns>
        public override string GetDisplayedName()
        {
            return ModelElement.GetPropertyString();
        }
        /// <summary>
        /// Calculates the Part's layout.
        /// </summary>
        /// <param name="drawer">The Diagram Drawer.</param>
        protected override void CalculateLayout(DiagramRendering.DiagramDrawer drawer)
        {
            CalculateStandardCenterLayout(drawer);
        }
         #region Load details
        /// <summary>
        /// Sets the item from an Xml element.
        /// </summary>
        /// <param name="reader">The SimXmlReader.</param>
        /// <param name="elem">The element.</param>
        public override void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
            //Do Nothing. Detail is saved by Entity.
        }
        /// <summary>
        /// Loads the Part.
        /// </summary>
        /// <param name="reader">The SimXmlReader.</param>
        /// <param name="elem">The XElement.</param>
        public override void LoadItemDetails(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
            //Do Nothing. Detail is saved by Entity.
        }
        #endregion
        /// <summary>
        /// Gets the Name field for the entity. The Name field is the first thing the command will interact with.
        /// </summary>
        /// <returns>The Field.</returns>
        public override DiagramNavigableField GetNameField()
        {
            if (IsNameDisplayed)
                return DiagramNavigableField.GetMultiLineTextField(this, null, "Name", ModelElement.GetPropertyString(), Rectangle.Round(NameBounds), Style.NameStyle.Font, true);
            return null;
        }
    }
}
