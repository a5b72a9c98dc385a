/*
 * Draws a metadata usage node as a box with a snipped corner and a small flag square in its
 * top-right corner, with its name and SysML fields clipped to the box. Drop handling lets a
 * metadata definition be dropped onto the node. The dropped definition replaces the usage's
 * Definition, and the result carries the previous value. Each drop overload first tries the
 * definition rule, then defers to the base class.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Xml;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Extensions;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Scripting;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using ElleRen.ProjectXml;
namespace ElleRen.Core.DiagramItems.SysML2;
public class ConcreteSysMLMetadata : ConcreteSysMLUsageNode<SysMLMetadataUsage>
{
    #region Constructors
    public ConcreteSysMLMetadata() : base()
    {
    }
    public ConcreteSysMLMetadata(SysMLMetadataUsage item) : base(item)
    {
    }
    public ConcreteSysMLMetadata(SysMLMetadataUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
    #endregion

    #region Persistence/loading/Saving
    /// <summary>
    /// Neither load nor save reads or writes any details of its own.
    /// </summary>
    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
    }
    #endregion

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        RectangleF bounds = Bounds;
        // A zero width or height draws nothing, which also keeps the path helpers away from empty
        // rectangles.
        if (bounds.Width == 0 || bounds.Height == 0)
        {
            return;
        }
        ItemStyle style = param.GetStyle(Style);
        // Negative rounding modifiers are clamped to 0.
        float roundPercent = Math.Max(0.0f, style.RoundingModifier);
        // The flag is a square of 10 * CapSize sitting at the right edge of the top, e.g. 10 by 10
        // with CapSize 1.
        float flagHeight = 10 * style.CapSize;
        RectangleF flagBounds = new RectangleF(bounds.Right - flagHeight, bounds.Y, flagHeight, flagHeight);
        // Both outlines use a snip size of twice the flag height, with only the second corner flag
        // set. The flag is drawn after the body so it shows on top.
        GraphicsPath path = DrawingUtils.GetRoundSnippedRectPath(bounds, roundPercent, flagHeight * 2, roundPercent, roundPercent, false, true, false, false);
        GraphicsPath flagPath = DrawingUtils.GetRoundSnippedRectPath(flagBounds, 0, flagHeight * 2, roundPercent, 0, false, true, false, false);
        drawer.DrawPathShadow(style, path, bounds);
        drawer.DrawPathBackground(style, path, bounds);
        drawer.DrawPathBorder(style, path, bounds);
        drawer.DrawPathBackground(style, flagPath, flagBounds);
        drawer.DrawPathBorder(style, flagPath, flagBounds);
        DrawName(drawer, param);
        // Clipping to the screen bounds inflated by 2 keeps field text inside the box while
        // leaving room for the border. ResetClip afterwards restores full drawing.
        drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height)), 2));
        DrawSysMLFields(drawer, param, false);
        drawer.Graphics.ResetClip();
    }

    public override bool CanBeElementDroppedToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = default(PointF))
    {
        // Unwraps to the model element, so a diagram element and its model element are judged by
        // the same rule.
        if (CanBeElementDroppedToThisElement(element?.ModelElement, name, insideContainerArea, position))
        {
            return true;
        }
        return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
    }
    public override bool CanBeElementDroppedToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = default(PointF))
    {
        // Accepts a metadata definition when no slot name or "Definition" is given. A null element
        // with name "Definition" also returns true, which answers whether the slot exists at all.
        if ((element is SysMLMetadataDefinition && (name == null || name == "Definition")) || (element == null && name == "Definition"))
        {
            return true;
        }

        return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
    }

    public override DropElementResult DropElementToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = default(PointF))
    {
        if (CanBeElementDroppedToThisElement(element, name, insideContainerArea, position))
        {
            // An accepted drop is handled by the model-element overload, which does the actual
            // assignment.
            return DropElementToThisElement(element.ModelElement, name, insideContainerArea, position);
        }
        return base.DropElementToThisElement(element, name, insideContainerArea, position);
    }
    public override DropElementResult DropElementToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = default(PointF))
    {
        if (CanBeElementDroppedToThisElement(element, name))
        {
            if (element is SysMLMetadataDefinition def)
            {
                SysMLMetadataUsage p = ModelElement;
                // The previous definition, possibly null, goes into the result together with the
                // slot name and the usage.
                IModelElement prevDefinition = p.Definition;
                p.Definition = def;
                return new DropElementResult("Definition", prevDefinition, p);
            }
        }
        return base.DropElementToThisElement(element, name, insideContainerArea, position);
    }
}
