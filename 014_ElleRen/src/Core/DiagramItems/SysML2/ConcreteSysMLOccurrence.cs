/*
 * Provides a generic base for occurrence-like usage nodes and a concrete occurrence usage node
 * that draws a box with stereotypes, name, tagged values and compartments. Layout walks a running
 * Y down the inner bounds. It stacks stereotypes, name, tagged values, a padded separator and
 * compartments, and returns the final Y as the content height. Drawing reads afterNameLineY from
 * that layout, so layout must run before drawing. Dropping an occurrence definition sets the
 * usage's Definition and hands back the previous one.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Extensions;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using ElleRen.ProjectXml;
namespace ElleRen.Core.DiagramItems.SysML2;
public abstract class ConcreteSysMLOccurrence<T> : ConcreteSysMLUsageNode<T> where T : class, IModelElement
{
    /// <summary>
    /// Protected layout positions for section dividers and header areas, starting at 0 and
    /// RectangleF.Empty.
    /// </summary>
    protected float afterOccurrencesLineY = 0;
    protected float afterPartsLineY = 0;
    protected float afterTimeslicesLineY = 0;
    protected float afterSnapshotsLineY = 0;

    protected RectangleF occurrencesHeaderBounds = RectangleF.Empty;
    protected RectangleF partsHeaderBounds = RectangleF.Empty;
    protected RectangleF timeslicesHeaderBounds = RectangleF.Empty;
    protected RectangleF snapshotsHeaderBounds = RectangleF.Empty;

    #region Constructors
    protected ConcreteSysMLOccurrence() : base()
    {
    }
    public ConcreteSysMLOccurrence(T item) : base(item)
    {
    }
    public ConcreteSysMLOccurrence(T item, RectangleF bounds) : base(item, bounds)
    {
    }
    #endregion
}

public class ConcreteSysMLOccurrence : ConcreteSysMLOccurrence<SysMLOccurrenceUsage>, IConcreteElementWithSysMLFields
{
    #region Constructors
    protected ConcreteSysMLOccurrence() : base()
    {
    }
    public ConcreteSysMLOccurrence(SysMLOccurrenceUsage item) : base(item)
    {
    }
    public ConcreteSysMLOccurrence(SysMLOccurrenceUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
    #endregion

    #region Persistence/loading/Saving
    /// <summary>
    /// Persistence is passed straight to the base class; the occurrence adds no fields of its own.
    /// </summary>
    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
        base.LoadItemDetails(reader, elem);
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
        base.SaveDetails(xw);
    }
    #endregion

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        RectangleF bounds = Bounds;
        ItemStyle style = Style;
        DrawRectangle(drawer, param, bounds, 20, false, null, null);
        // Clip to the bounds inflated by 2 on screen so stereotypes, name and fields cannot spill
        // outside the box.
        drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height)), 2));
        DrawStereotypes(drawer, param, false);

        DrawSysMLName(drawer, param);
        // The separator under the name is only drawn when fields are shown, at the Y stored by
        // CalculateLayoutInternal.
        if (AreFieldsDisplayed)
        {
            drawer.DrawLine(style, new PointF(Bounds.Left, afterNameLineY), new PointF(Bounds.Right, afterNameLineY));
        }

        DrawSysMLFields(drawer, param, true);

        drawer.Graphics.ResetClip();
    }

    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
    {
        var bounds = Bounds;
        var style = Style;
        var nodeBounds = style.GetInnerBounds(bounds);

        // currentY starts at the top of the inner bounds, after style insets, and each layout step
        // advances it by ref.
        var currentY = nodeBounds.Y;


        CalculateStereotypesLayout(drawer, nodeBounds, ref currentY);

        var nameSize = drawer.MeasureNameString(Style, GetDisplayedName(), nodeBounds.Width);
        // Width is truncated and padded by 1, e.g. 99.6 gives 100. Height is capped to the inner
        // height so a long name cannot exceed the box.
        NameBounds = new RectangleF(nodeBounds.Left, currentY, (int)nodeBounds.Width + 1, Math.Min(nameSize.Height, nodeBounds.Height));
        currentY += NameBounds.Height;

        CalculateTaggedValues(drawer, nodeBounds, ref currentY);

        var paddingHeight = style.GetBorderWidth() + style.Padding.Vertical;
        afterNameLineY = currentY + paddingHeight / 2;
        currentY += paddingHeight;

        CalculateCompartments(drawer, nodeBounds, ref currentY);

        // The final Y is returned as the layout result, marking where content ends.
        return new(currentY);
    }

    public override bool CanBeElementDroppedToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = default(PointF))
    {
        if (CanBeElementDroppedToThisElement(element?.ModelElement, name, insideContainerArea, position))
        {
            return true;
        }
        return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
    }
    public override bool CanBeElementDroppedToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = default(PointF))
    {
        // Same definition-slot rule as other usage nodes: an occurrence definition under no name
        // or "Definition", or a null element probing "Definition".
        if ((element is SysMLOccurrenceDefinition && (name == null || name == "Definition")) || (element == null && name == "Definition"))
        {
            return true;
        }

        return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
    }

    public override DropElementResult DropElementToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = default(PointF))
    {
        if (CanBeElementDroppedToThisElement(element, name, insideContainerArea, position))
        {
            return DropElementToThisElement(element.ModelElement, name, insideContainerArea, position);
        }
        return base.DropElementToThisElement(element, name, insideContainerArea, position);
    }
    public override DropElementResult DropElementToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = default(PointF))
    {
        if (CanBeElementDroppedToThisElement(element, name))
        {
            if (element is SysMLOccurrenceDefinition def)
            {
                SysMLOccurrenceUsage usage = ModelElement;
                IModelElement prevDefinition = usage.Definition;
                // The old definition is kept in the result before being replaced.
                usage.Definition = def;
                return new DropElementResult("Definition", prevDefinition, usage);
            }
        }
        return base.DropElementToThisElement(element, name, insideContainerArea, position);
    }
}
