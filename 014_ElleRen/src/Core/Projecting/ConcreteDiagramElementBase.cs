using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The handle by which groups, layouts, selections and commands hold a diagram element; the
    /// element itself is its <see cref="Specification"/>, to which the members below hand on.
    /// </summary>
    public class ConcreteDiagramElementBase
    {
        public ConcreteDiagramElementBase(IConcreteDiagramElement specification)
        {
            Specification = specification;
        }

        /// <summary>The cloner copies only what has a constructor without parameters: a copied element gets its own handle.</summary>
        protected ConcreteDiagramElementBase() { }

        public IConcreteDiagramElement Specification { get; }

        /// <summary>The group whose member this element is, or null.</summary>
        public ElementGroup ParentElementGroup { get; set; }

        /// <summary>Rotation center used while the element is turned with a temporary group.</summary>
        public PointF? AbsoluteTemporaryRotationCenter { get; set; }

        public IConcreteDiagramElement Container => Specification.Container;

        public ContainerLayout ContainerLayout
        {
            get { return Specification.ContainerLayout; }
            set { Specification.ContainerLayout = value; }
        }

        public IModelElement ModelElement => Specification.ModelElement;

        public string Iid => Specification.Iid;

        public Diagram ParentDiagram
        {
            get { return Specification.ParentDiagram; }
            set { Specification.ParentDiagram = value; }
        }

        public RectangleF Bounds
        {
            get { return Specification.Bounds; }
            set { Specification.Bounds = value; }
        }

        public PointF Location
        {
            get { return Specification.Location; }
            set { Specification.Location = value; }
        }

        public SizeF Size
        {
            get { return Specification.Size; }
            set { Specification.Size = value; }
        }

        public float Width => Specification.Bounds.Width;

        public float RotationAngle
        {
            get { return Specification.RotationAngle; }
            set { Specification.RotationAngle = value; }
        }

        public PointF RelativeRotationCenter
        {
            get { return Specification.RelativeRotationCenter; }
            set { Specification.RelativeRotationCenter = value; }
        }

        public bool LayoutSuspended
        {
            get { return Specification.LayoutSuspended; }
            set { Specification.LayoutSuspended = value; }
        }

        public void InitializeLists() => Specification.InitializeLists();

        public bool IsContainer => Specification.IsContainer;

        public bool IsContainerAllowed(IConcreteDiagramElement container) => Specification.IsContainerAllowed(container);

        public void PerformLayout() => Specification.PerformLayout();

        public void RefreshLayout() => Specification.RefreshLayout();

        public void ResumeLayout(bool updateLayout) => Specification.ResumeLayout(updateLayout);

        public void SetMemento(Memento memento) => Specification.SetMemento(memento);

        public LocationSizeMemento GetFullLayoutMemento() => Specification.GetFullLayoutMemento(null);

        public List<FirmlyConnectedElementInfo> GetFirmlyConnectedElements(bool includeNested = false)
            => Specification.GetFirmlyConnectedElements(includeNested);

        public void UpdateRelationsAfterBoundsChanged(HashSet<IConcreteDiagramElement> elements, HashSet<ConcreteRelation> updated,
            PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState)
            => Specification.UpdateRelationsAfterBoundsChanged(elements, updated, startLocation, endLocation, savedLSState);

        /// <summary>An element can follow its group unless its position is locked or moving is not allowed.</summary>
        public bool CanBeMoved() => !Specification.IsPositionLocked && Specification.IsAllowedMoving();

        /// <summary>How many containers enclose the element: 0 for one placed directly on the diagram.</summary>
        public int GetNestingLevel()
        {
            int level = 0;
            for (IConcreteDiagramElement container = Specification.Container; container != null; container = container.Container)
                level++;
            return level;
        }

        /// <summary>
        /// The area that the element takes in its group: its bounds turned by its rotation angle
        /// around its rotation center.
        /// </summary>
        public RectangleF GetElementBoundsWithinGroup()
        {
            RectangleF bounds = Bounds;
            if (RotationAngle == 0)
                return bounds;
            PointF[] corners = { bounds.Location, new PointF(bounds.Right, bounds.Top), new PointF(bounds.Right, bounds.Bottom), new PointF(bounds.Left, bounds.Bottom) };
            using (Matrix matrix = new Matrix())
            {
                matrix.RotateAt(RotationAngle, AbsoluteTemporaryRotationCenter ?? Specification.AbsoluteRotationCenter);
                matrix.TransformPoints(corners);
            }
            return RectangleF.FromLTRB(corners.Min(p => p.X), corners.Min(p => p.Y), corners.Max(p => p.X), corners.Max(p => p.Y));
        }

        /// <summary>
        /// Places the element in a resized group: its bounds keep their share of the group's
        /// original bounds within the new ones.
        /// </summary>
        public void UpdateBoundsWithinGroup(RectangleF originalGroupBounds, RectangleF itemBounds, RectangleF itemPreferredBounds, RectangleF newGroupBounds)
        {
            float scaleX = originalGroupBounds.Width == 0 ? 1 : newGroupBounds.Width / originalGroupBounds.Width;
            float scaleY = originalGroupBounds.Height == 0 ? 1 : newGroupBounds.Height / originalGroupBounds.Height;
            RectangleF Scale(RectangleF r) => new RectangleF(
                newGroupBounds.X + (r.X - originalGroupBounds.X) * scaleX,
                newGroupBounds.Y + (r.Y - originalGroupBounds.Y) * scaleY,
                r.Width * scaleX, r.Height * scaleY);
            Specification.PreferredBounds = Scale(itemPreferredBounds);
            Specification.Bounds = Scale(itemBounds);
        }

        /// <summary>
        /// Writes the element as an "item": its id, its model element's id, its layout and details.
        /// </summary>
        public virtual void Save(SimXmlWriter sxw)
        {
            var xw = sxw.Writer;
            xw.WriteStartElement("item");
            xw.WriteAttributeString("uid", Specification.Uid);
            if (Specification.ModelElement != null)
                xw.WriteAttributeString("model", Specification.ModelElement.Uid);
            Specification.SaveLayoutAttributes(xw);
            Specification.SaveLayout(xw);
            Specification.SaveDetails(sxw);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Reads an "item" that Save wrote: the element is made again by its model element.
        /// Returns null when the model element is not in the diagram's project.
        /// </summary>
        public static ConcreteDiagramElementBase Load(SimXmlReader xr, Diagram diagram, XElement elem)
        {
            string modelId = (string)elem?.Attribute("model");
            if (modelId == null || diagram?.Project == null)
                return null;
            IModelElement model = diagram.Project.GetModelElementById(modelId, false);
            if (model == null)
                return null;
            IConcreteDiagramElement element = model.CreateDiagramElement();
            element.ParentDiagram = diagram;
            element.LoadLayout(elem);
            element.LoadItemDetails(xr, elem);
            return element.BaseElement;
        }
    }
}
