using System;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An Concrete Uml Entity.
    /// </summary>
    [Serializable]
    public class ConcreteUmlCommunicationLifeline : DiagramItems.Concrete.ConcreteEntity<UmlCommunicationLifeline>, IBindableFromProject
    {
        #region Constructors
        /// <summary>
        /// Constructor for deserialize
        /// </summary>
        protected ConcreteUmlCommunicationLifeline() { }
        /// <summary>
        /// Basic Constructor
        /// </summary>
        /// <param name="obj">The Part.</param>
        public ConcreteUmlCommunicationLifeline(UmlCommunicationLifeline obj) : base(obj) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="obj">The Part</param>
        /// <param name="bounds">The Bounds</param>
        public ConcreteUmlCommunicationLifeline(UmlCommunicationLifeline obj, RectangleF bounds) : base(obj, bounds) { }
        #endregion
        /// <summary>
        /// Gets the Default Size of the CommunicationLifeline
        /// </summary>
        /// <returns>The Size.</returns>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 150, 60);
        }
        /// <summary>
        /// Draws the Lifeline.
        /// </summary>
        /// <param name="drawer">The Diagram Drawer.</param>
        /// <param name="param">The Drawing Parameter.</param>
        protected override void DrawElement(DiagramRendering.DiagramDrawer drawer, DiagramRendering.DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);
            if (param.IsSelected)
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
            if (param.IsHover)
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));
            UmlCommunicationLifeline umlPart = ModelElement;
            RectangleF mBounds = RectangleF.Empty;
            RectangleF firstBounds = bounds;
            if (umlPart.IsMultiObject)
            {
                firstBounds = new RectangleF(Bounds.X, bounds.Y, Bounds.Width - 8, bounds.Height - 8);
                mBounds = new RectangleF(firstBounds.X + 8, firstBounds.Y + 8, firstBounds.Width, firstBounds.Height);
            }
            if (umlPart.IsMultiObject)
            {
                drawer.DrawRectangleShadow(Style, mBounds);
                drawer.DrawRectangleBackground(Style, mBounds);
                drawer.DrawRectangleBorder(Style, mBounds);
                drawer.DrawRectangleBackground(Style, firstBounds);
                drawer.DrawRectangleBorder(Style, firstBounds);
            }
            else
            {
                drawer.DrawRectangleShadow(Style, firstBounds);
                drawer.DrawRectangleBackground(Style, firstBounds);
                drawer.DrawRectangleBorder(Style, firstBounds);
            }
            if (umlPart.IsActive)
            {
                drawer.DrawInnerLine(Style, firstBounds.X + 8, firstBounds.Y, firstBounds.X + 8, firstBounds.Bottom);
                drawer.DrawInnerLine(Style, firstBounds.Right - 8, firstBounds.Y, firstBounds.Right - 8, firstBounds.Bottom);

            }
            drawer.Graphics.SetClip(GarreTix.Common.Drawing.DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));
            DrawStereotypes(drawer, param);
            DrawName(drawer, param, FontStyle.Underline);
            DrawTaggedValues(drawer, param);
            drawer.Graphics.ResetClip();
        }
        /// <summary>
        /// Gets the string representing the Name of the Item.
        /// </summary>
        /// <returns>The Name.</returns>
        public override string GetDisplayedName()
        {
            return GetNameAndType();
        }
        /// <summary>
        /// Calculates the Lifeline layout.
        /// </summary>
        /// <param name="drawer">The Diagram Drawer.</param>
        protected override void CalculateLayout(DiagramRendering.DiagramDrawer drawer)
        {
            CalculateStandardCenterLayout(drawer);
        }
        private RectangleF GetNameBounds(IConcreteDiagramElement item)
        {
            return new RectangleF(item.Bounds.Left, item.Bounds.Top + 20 * item.Stereotypes.Count, item.Bounds.Width, 20);
        }
        private RectangleF GetStereotypeBounds(IConcreteDiagramElement item, int index)
        {
            return new RectangleF(item.Bounds.Left, item.Bounds.Top + 20 * index, item.Bounds.Width, 20);
        }
        /// <summary>
        /// Binds the Part to entities.
        /// </summary>
        /// <param name="project">The Project.</param>
        /// <returns>true - if successful.</returns>
        public bool BindToEntities(Projecting.Project project)
        {
            UmlCommunicationLifeline part = ModelElement;
            if (part.ClassifierReference != null)
            {
                IClassifier entity = (IClassifier)project.FindModelElementInAllRepositories(part.ClassifierReference.Uid);
                if (entity == null)
                    return false;
                part.ClassifierReference = entity;
            }
            return true;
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
        #region Load details
        /// <summary>
        /// Sets the item from an XElement.
        /// </summary>
        /// <param name="reader">The SimXmlReader.</param>
        /// <param name="elem">The XElement.</param>
        public override void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
            //Do nothing. Detail is saved by Entity.
        }

        /// <summary>
        /// Loads Item Details.
        /// </summary>
        /// <param name="reader">The SimXmlReader.</param>
        /// <param name="elem">The XElement.</param>
        public override void LoadItemDetails(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
            //Do nothing - because Entity handled this
            return;
        }
        #endregion
        #region Fields
        /// <summary>
        /// Gets the Type Name Field in the lifeline. Otherwise leaves the rest as normal.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns>The field.</returns>
        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            if (NameBounds.Contains(location))
            {
                return new DiagramNavigableField(this, null, "Name", GetNameAndType(), Rectangle.Round(NameBounds));
            }
            return base.GetFieldAtNormalized(location);
        }

        private string GetNameAndType()
        {
            string fullName = Name;
            fullName += " : ";
            if (ModelElement.ClassifierReference != null)
                fullName += ModelElement.ClassifierReference.Name;
            else
                fullName += ModelElement.ClassifierName;
            return fullName;
        }
        #endregion
    }
}
