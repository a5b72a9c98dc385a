/*
 * Draws an object box for communication diagrams, labelled with an underlined "name : classifier"
 * string. A multi-object is drawn as two stacked boxes offset by 8 units, and an active object
 * gets an extra vertical line just inside each side. Before drawing, layout is recalculated with
 * the standard centred layout if it is stale. BindToEntities swaps a stored classifier reference
 * for the matching element found in the project. The same name-and-type text is used both for
 * display and for the editable name field.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable()]
    public class ConcreteUmlCommunicationLifeline : ConcreteEntity<UmlCommunicationLifeline>, IBindableFromProject
    {
        #region Construction

        protected ConcreteUmlCommunicationLifeline()
            : base()
        {
        }

        public ConcreteUmlCommunicationLifeline(UmlCommunicationLifeline obj)
            : base(obj)
        {
        }

        public ConcreteUmlCommunicationLifeline(UmlCommunicationLifeline obj, RectangleF bounds)
            : base(obj, bounds)
        {
        }

        #endregion

        #region Defaults

        public override RectangleF GetDefaultBounds()
        {
            // The default box is 150 x 60.
            return new RectangleF(0, 0, 150, 60);
        }

        #endregion

        #region Drawing

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Layout must be current before drawing, because the name is drawn in NameBounds and
            // that area is used for hit testing.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected) drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
            if (param.IsHover) drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));

            var element = this.ModelElement;
            RectangleF multiShadowBounds = RectangleF.Empty;
            RectangleF actualNormalBounds = bounds;

            // For a multi-object, the front box is shrunk by 8 in each dimension and a copy is
            // offset by (8, 8), so the pair fills the bounds. For example, bounds of (0, 0, 150,
            // 60) give a front box of (0, 0, 142, 52) and a back box of (8, 8, 142, 52).
            if (element.IsMultiObject)
            {
                actualNormalBounds = new RectangleF(Bounds.X, bounds.Y, Bounds.Width - 8, bounds.Height - 8);
                multiShadowBounds = new RectangleF(actualNormalBounds.X + 8, actualNormalBounds.Y + 8, actualNormalBounds.Width, actualNormalBounds.Height);
            }

            // The back box is drawn first, with the only shadow, so the front box's background
            // covers the overlap.
            if (element.IsMultiObject)
            {
                drawer.DrawRectangleShadow(Style, multiShadowBounds);
                drawer.DrawRectangleBackground(Style, multiShadowBounds);
                drawer.DrawRectangleBorder(Style, multiShadowBounds);
                drawer.DrawRectangleBackground(Style, actualNormalBounds);
                drawer.DrawRectangleBorder(Style, actualNormalBounds);
            }
            else
            {
                drawer.DrawRectangleShadow(Style, actualNormalBounds);
                drawer.DrawRectangleBackground(Style, actualNormalBounds);
                drawer.DrawRectangleBorder(Style, actualNormalBounds);
            }

            if (element.IsActive)
            {
                drawer.DrawInnerLine(Style, actualNormalBounds.X + 8, actualNormalBounds.Y, actualNormalBounds.X + 8, actualNormalBounds.Bottom);
                drawer.DrawInnerLine(Style, actualNormalBounds.Right - 8, actualNormalBounds.Y, actualNormalBounds.Right - 8, actualNormalBounds.Bottom);
            }

            // Text drawing is clipped to the element's screen rectangle grown by 2, so long names
            // or stereotypes cannot spill outside the box. The clip is reset once the text is
            // drawn.
            drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));
            DrawStereotypes(drawer, param);
            DrawName(drawer, param, FontStyle.Underline);
            DrawTaggedValues(drawer, param);
            drawer.Graphics.ResetClip();
        }

        public override string GetDisplayedName()
        {
            // The displayed name includes the classifier, so it reads as "name : classifier"
            // rather than the plain name.
            return GetNameAndType();
        }

        #endregion

        #region Layout

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            // Unlike the collaboration, this element always uses the centred layout.
            CalculateStandardCenterLayout(drawer);
        }

        private RectangleF GetNameBounds(IConcreteDiagramElement item)
        {
            // The name row is 20 tall and sits below one 20-unit row per stereotype. For example,
            // with two stereotypes it starts at Top + 40.
            RectangleF rect = new RectangleF(item.Bounds.Left, item.Bounds.Top + (20 * item.Stereotypes.Count), item.Bounds.Width, 20);
            return rect;
        }

        private RectangleF GetStereotypeBounds(IConcreteDiagramElement item, int index)
        {
            // Stereotype row `index` starts at Top + 20 * index and is 20 tall.
            RectangleF rect = new RectangleF(item.Bounds.Left, item.Bounds.Top + (20 * index), item.Bounds.Width, 20);
            return rect;
        }

        #endregion

        #region IBindableFromProject

        public bool BindToEntities(Project project)
        {
            var model = this.ModelElement;
            // Without a classifier reference there is nothing to resolve, so the method returns
            // true. Otherwise the reference's Uid is looked up across all repositories and the
            // reference is replaced by the element found. If no element matches, the method
            // returns false and the reference is left unchanged. A match that is not an
            // IClassifier makes the cast throw.
            if(model.ClassifierReference != null)
            {
                var entityClassifier = (IClassifier)project.FindModelElementInAllRepositories(model.ClassifierReference.Uid);
                if (entityClassifier == null) return false;
                model.ClassifierReference = entityClassifier;
            }

            return true;
        }

        #endregion

        #region Save & Load

        protected override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        protected override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        #endregion



        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            // A click in the name area returns a name field holding the combined name-and-type
            // text. Any other point is passed on to the base lookup.
            if (NameBounds.Contains(location))
            {
                return new DiagramNavigableField(this, null, DiagramNavigablePartTypes.Name, GetNameAndType(), Rectangle.Round(NameBounds));
            }

            return base.GetFieldAtNormalized(location);
        }

        private string GetNameAndType()
        {
            var element = this.ModelElement;
            // The result is built as "Name : X". X is the referenced classifier's name when a
            // reference is set, and the stored ClassifierName otherwise. For example, "order" with
            // classifier Order gives "order : Order".
            string nameAndType = Name;
            nameAndType += " : ";

            if (element.ClassifierReference != null)
            {
                nameAndType += element.ClassifierReference.Name;
            }
            else 
            {
                nameAndType += element.ClassifierName;
            }

            return nameAndType;
        }
    }
}
