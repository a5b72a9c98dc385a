/*
 * Draws a UML package as a tab rectangle above a body rectangle. The tab grows with the number of
 * stereotypes, and the name and stereotypes are drawn in it. Layout is recalculated when it has
 * been invalidated or the layout hash has changed. Nothing package-specific is saved or loaded.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class ConcreteUmlPackage : ConcreteEntity
	{
		protected ConcreteUmlPackage()
		{
		}

		public ConcreteUmlPackage(UmlPackage umlPackage) : base(umlPackage) { }
		public ConcreteUmlPackage(UmlPackage umlPackage, RectangleF bounds) : base(umlPackage, bounds) { }

		private GraphicsPath GetShapePath(RectangleF bounds)
		{
		    RectangleF mainRectangle = bounds;
		    mainRectangle.Y += 25;
		    mainRectangle.Height -= 25;

			RectangleF sideRectangle =
				new RectangleF(bounds.Left, bounds.Top, Math.Min(150, mainRectangle.Width-10), 25);

			GraphicsPath packagePath = new GraphicsPath();
			packagePath.AddRectangle(mainRectangle);
            packagePath.AddRectangle(sideRectangle);

		    return packagePath;
		}


		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
		    if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);

            // The tab height is 25 plus 20 per stereotype. With two stereotypes it is 65, so the
            // body starts 65 below the top and is 65 shorter.
            float stereotypeSpace = 25 + 20 * Stereotypes.Count;


            // Create the shape path
            RectangleF mainRectangle = Bounds;
            mainRectangle.Y += stereotypeSpace;
            mainRectangle.Height -= stereotypeSpace;

		    // The tab width is the body width minus 10, capped at 150. A 200-wide package gets a
		    // 150 tab, and an 80-wide one gets a 70 tab.
		    RectangleF sideRectangle = new RectangleF(
                    Bounds.Left, Bounds.Top, Math.Min(150, mainRectangle.Width - 10), stereotypeSpace);

            GraphicsPath packagePath = new GraphicsPath();
            packagePath.AddRectangle(mainRectangle);
            packagePath.AddRectangle(sideRectangle);

            // The shadow follows the combined path, so it covers both the tab and the body.
            drawer.DrawPathShadow(this, Style, packagePath, bounds);

            if (param.IsSelected)
                drawer.DrawPath(drawer.SelectionPen, packagePath);

            if (param.IsHover)
                drawer.DrawPath(drawer.HoverPen, packagePath);

            drawer.DrawRectangleBackground(Style, sideRectangle);
            drawer.DrawRectangleBorder(Style, sideRectangle);
            DrawStereotypes(drawer, param);
            DrawName(drawer, param);

            // When the stereotypes use up the whole height, the body is skipped and only the tab
            // is drawn.
            if (mainRectangle.Height > 0)
            {
                drawer.DrawRectangleBackground(Style, mainRectangle);
                drawer.DrawRectangleBorder(Style, mainRectangle);
            }
		}

        /// <summary>
        /// Repeats Draw's geometry so that the text layout is computed within the tab rectangle
        /// rather than the whole bounds.
        /// </summary>
        private void CalculateLayout(DiagramDrawer drawer)
        {
            float stereotypeSpace = 25 + 20 * Stereotypes.Count;

            // Create the shape path
            RectangleF mainRectangle = Bounds;
            mainRectangle.Y += stereotypeSpace;
            mainRectangle.Height -= stereotypeSpace;

            RectangleF sideRectangle = new RectangleF(
                Bounds.Left, Bounds.Top, Math.Min(150, mainRectangle.Width - 10), stereotypeSpace);

            // Uses the same tab rectangle that Draw builds, so both methods must keep the same
            // sizes.
            CalculateStandardCenterLayout(drawer, sideRectangle);
        }


        #region Persistance
        protected override void SaveDetails(XmlTextWriter xw) { }
        
        protected override void SetDetailsFromXElement(XElement elem) {}

        protected override void LoadItemDetails(XElement elem) {}
        #endregion
	}
}
