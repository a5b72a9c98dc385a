using System.Drawing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Filters;
using ElleRen.Core.Projecting.Management;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// What the diagram windows read and set on a diagram: its filter, the view it was left at, its
    /// model elements and the area that its content and its pages take.
    /// </summary>
    public abstract partial class Diagram
    {
        private Filter filter;

        /// <summary>The filter that the diagram's elements are shown through; null shows all.</summary>
        public Filter Filter => filter;

        public event EventHandler FilterChanged;

        /// <summary>
        /// Shows the elements that the filter matches and hides the others; null shows them all.
        /// </summary>
        public void ApplyFilter(Filter newFilter)
        {
            filter = newFilter;
            foreach (IConcreteDiagramElement element in AllElements)
                element.IsFilteredOut = newFilter != null && !newFilter.Matches(element);
            FilterChanged?.Invoke(this, EventArgs.Empty);
        }

        public void CancelFilter()
        {
            ApplyFilter(null);
        }

        /// <summary>The person who created the diagram.</summary>
        public Person Creator { get; set; }

        /// <summary>Whether crossing relationships draw hops; null leaves it to the application's setting.</summary>
        public bool? HopsEnabled { get; set; }

        /// <summary>The zoom and the view position that the diagram was last shown at.</summary>
        public float LastZoom { get; set; } = 1f;

        public PointF LastViewLocation { get; set; }

        /// <summary>Position of the diagram among its siblings in the project tree.</summary>
        public int ProjectTreeOrderIndex { get; set; }

        /// <summary>The model elements shown on the diagram, each once.</summary>
        public List<IModelElement> Elements => AllElements.Select(x => x.ModelElement).Where(x => x != null).Distinct().ToList();

        public List<ModelElementBase> ElementBases => Elements.Select(x => x.Base).Where(x => x != null).ToList();

        public List<IConcreteDiagramElement> FindElements(Func<IConcreteDiagramElement, bool> predicate)
        {
            return AllElements.Where(predicate).ToList();
        }

        public IConcreteDiagramElement GetFirstElement(string modelElementUid) => GetFirstItem(modelElementUid);

        public void RemoveItemByIID(string iid)
        {
            IConcreteDiagramElement element = GetItemByIid(iid);
            if (element != null) RemoveElement(element);
        }

        /// <summary>The folder or the model element that owns the diagram.</summary>
        public object GetParent() => Owner;

        /// <summary>The frame shape that frames the whole diagram, if it has one.</summary>
        public IConcreteDiagramElement Frame => AllElements.FirstOrDefault(x => x.ModelElement is IFrame frame && frame.IsDiagramFrame);

        /// <summary>True when a relationship on the diagram finds its own path.</summary>
        public bool HasAutoRoutedPaths => AllElements.OfType<ConcreteRelation>().Any(x => x.AutoPath != AutoPathType.None);

        /// <summary>The conditions of menu items shown for a diagram; a diagram fulfils all of them.</summary>
        public virtual bool IsConditionFulfilled(string condition)
        {
            return true;
        }

        /// <summary>Marks a diagram that is new in the project as added, for change tracking.</summary>
        public void SetAddedState()
        {
            ChangeTrackingState = ElleRen.Core.ChangeTracking.ChangeTrackingState.Added;
        }

        /// <summary>The area the content takes, optionally widened by a margin on each side.</summary>
        public Rectangle GetUsedBounds(bool withMargin = false, bool roundToPixels = true)
        {
            RectangleF bounds = GetBounds();
            if (withMargin && !bounds.IsEmpty) bounds.Inflate(10, 10);
            return roundToPixels ? Rectangle.Ceiling(bounds) : Rectangle.Truncate(bounds);
        }

        /// <summary>
        /// The diagram's pages from the origin, as large as its size and its content need; with
        /// includeOutlying, content above or left of the origin too; with wholePages, rounded up to
        /// whole pages of a diagram of several pages.
        /// </summary>
        public Rectangle GetBounds(bool includeOutlying, bool wholePages)
        {
            Rectangle area = new Rectangle(Point.Empty, GetSize());
            if (wholePages && Size != null && Size.Type == DiagramSizeType.MultiplePages)
            {
                Size page = Size.GetPixelSize(96).ToSize();
                if (page.Width > 0 && page.Height > 0)
                    area.Size = new Size((area.Width + page.Width - 1) / page.Width * page.Width, (area.Height + page.Height - 1) / page.Height * page.Height);
            }
            if (includeOutlying && ElementCount > 0)
                area = Rectangle.Union(area, Rectangle.Ceiling(GetBounds()));
            return area;
        }

        /// <summary>
        /// Adds a shape of the model element to the diagram; a relationship is joined to the shapes
        /// of its two ends that the diagram already holds.
        /// </summary>
        public IConcreteDiagramElement AddLinkToElement(IModelElement model, ICommonToolSettings settings)
        {
            if (model == null) return null;
            return AddElement(CreateLinkedElement(model));
        }

        /// <summary>
        /// A new shape of the model element at the size that shows it; a relationship's shape is joined to
        /// the shapes of its two ends that the diagram holds, its ends facing each other.
        /// </summary>
        public IConcreteDiagramElement CreateLinkedElement(IModelElement model)
        {
            IConcreteDiagramElement element = model.CreateDiagramElement();
            if (element is ConcreteRelation relation && model is IAbstractRelation abstractRelation)
            {
                relation.FromItem = abstractRelation.FromItem == null ? null : GetFirstItem(abstractRelation.FromItem.Uid);
                relation.ToItem = abstractRelation.ToItem == null ? null : GetFirstItem(abstractRelation.ToItem.Uid);
                relation.InitializePointsOfRelationLine();
            }
            else if (element != null && element.Bounds.Size.IsEmpty)
            {
                // the default size, grown to what the element's compartments need
                element.SetDefaultSize();
                element.Bounds = element.GetAutoSize(DiagramRendering.DiagramDrawer.MeasureDrawer, true, 0, true);
            }
            return element;
        }
    }
}
