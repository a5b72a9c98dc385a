/*
 * Draws a strip of tab headers built from a plain list of caption strings, with no body. The first
 * tab is drawn as the active one and the others are lowered and open-sided.
 * CalculateLayoutInternal fills itemBounds, which DrawUIElement then reads. Hit-testing always
 * returns a single multi-line "Definition" field holding the tabs as text from TabsToString.
 */
using GarreTix.Common;
using GarreTix.Common.Cloning;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface
{
  [Serializable]
  public class ConcreteTabs : ConcreteUIObject
  {
    /// <summary>
    /// Per-tab header rectangles, cleared and rebuilt on every layout.
    /// </summary>
    private List<RectangleF> itemBounds = new List<RectangleF>();

    protected ConcreteTabs() { }

    public ConcreteTabs(UITabs obj) : base(obj) { }

    public ConcreteTabs(UITabs obj, RectangleF bounds) : base(obj, bounds) { }

    public override RectangleF GetDefaultBounds()
    {
      return new RectangleF(0, 0, 350, 30);
    }

    protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
    {
      var style = param.GetStyle(Style);
      var diagramTabs = (UITabs)ModelElement;

      var diagramBounds = Bounds;

      // With no tabs, a plain bordered rectangle is drawn and itemBounds is not used.
      if (diagramTabs.Tabs.Count == 0)
      {
        drawer.DrawRectangleShadow(style, diagramBounds);
        drawer.DrawRectangleBackground(style, diagramBounds);
        drawer.DrawRectangleBorder(style, Bounds);
        return;
      }

      var count = Math.Min(diagramTabs.Tabs.Count, itemBounds.Count);
      // Cap size is 10 plus the style's rounding, floored at 0.
      var tabCapSize = (int)Math.Max(0, 10 + style.RoundingModifier);

      for (int i = 0; i < count; i++)
      {
        var itemRect = itemBounds[i];
        var itemString = diagramTabs.Tabs[i];
        var itemPath = DrawingUtils.GetTabPath(itemRect, tabCapSize, false);
        // Shadows use the whole element's bounds as their reference rectangle, not each tab's own
        // rectangle.
        drawer.DrawPathShadow(style, itemPath, diagramBounds);
      }

      float activeTabStartX = 0;
      float activeTabEndX = 0;

      for (int i = 0; i < count; i++)
      {
        var itemRect = itemBounds[i];
        var itemString = diagramTabs.Tabs[i];

        GraphicsPath path;
        // Index 0 is always drawn as the active tab. Its X range is recorded so the baseline can
        // leave a gap beneath it.
        if (i == 0)
        {
          path = DrawingUtils.GetTabPath(itemRect, tabCapSize, false);
          activeTabStartX = itemRect.X;
          activeTabEndX = itemRect.Right;
        }
        else
        {
          path = DrawingUtils.GetTabPath(itemRect, tabCapSize, true);
        }

        drawer.DrawPathBackground(style, path, itemRect);
        drawer.DrawPathBorder(style, path, itemRect);

        var nameInnerRect = itemRect.DeflateRectangle(style.FieldPadding);

        DrawNameCaption(drawer, param, itemString, nameInnerRect);
        // A disabled control gets a half-transparent gray overlay (alpha 128) on each tab path.
        if (diagramTabs.Disabled)
        {
          var transparentGrayBrush = new SolidBrush(Color.FromArgb(128, Color.Gray));           
          drawer.FillPath(transparentGrayBrush, path);
        }
      }

      // Baseline along the bottom edge on both sides of the first tab, skipping the part beneath
      // it.
      drawer.DrawLine(style, new PointF(diagramBounds.X, diagramBounds.Bottom), new PointF(activeTabStartX, diagramBounds.Bottom));
      drawer.DrawLine(style, new PointF(activeTabEndX, diagramBounds.Bottom), new PointF(diagramBounds.Right, diagramBounds.Bottom));
    }

    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
    {
      var diagramTabs = (UITabs)ModelElement;

      var style = Style;
      var bounds = Bounds;

      itemBounds.Clear();

      // First pass: each tab is as wide as its caption plus the bar height, with tabs placed edge
      // to edge.
      float offset = bounds.X + style.Padding.Left;
      foreach (var itemString in diagramTabs.Tabs)
      {
        var size = drawer.MeasureNameString(style, itemString, Bounds.Width);

        var itemRect = new RectangleF(offset, bounds.Y, size.Width + bounds.Height, bounds.Height);
        itemBounds.Add(itemRect);
        offset += itemRect.Width;
      }

      var margin = style.Margin.Horizontal;

      // Spreads the remaining width evenly across the tabs. Example: Width 350, Padding.Left and
      // Padding.Right 5, margin 4, three tabs whose natural widths total 200 (so offset − X = 205)
      // gives (350 − 5 − 8 − 205) / 3 = 44 extra per tab.
      var itemAdditionalWidth = (bounds.Width - style.Padding.Right - (diagramTabs.Tabs.Count - 1) * margin - (offset - bounds.X)) / diagramTabs.Tabs.Count;

      offset = bounds.X + style.Padding.Left;

      // Tabs after the first move down by CapSize × 5 and shrink by the same amount, so all
      // bottoms stay on the baseline.
      var descentOffset = style.CapSize * 5;

      for (int i = 0; i < itemBounds.Count; i++)
      {
        var itemRect = itemBounds[i];
        itemRect.X = offset;
        itemRect.Width += itemAdditionalWidth;
        if (i != 0)
        {
          itemRect.Y += descentOffset;
          itemRect.Height -= descentOffset;
        }
        itemBounds[i] = itemRect;
        // The next tab starts one margin after this one.
        offset = itemRect.Right + margin;
      }

      return new LayoutCalculationInfo { };
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    public override DiagramNavigableField GetDefaultField()
    {
      return GetDefinitionField();
    }

    private DiagramNavigableField GetDefinitionField()
    {
      var diagramTabs = (UITabs)ModelElement;
      var definition = diagramTabs.TabsToString();
      return DiagramNavigableField.GetMultiLineTextField(this, null, "Definition", definition, Rectangle.Round(Bounds));
    }

    protected override DiagramNavigableField GetFieldAtNormalized(Point location)
    {
      // Any point inside the element maps to the same Definition field.
      return GetDefaultField();
    }

    /// <summary>
    /// Same sizing rule as the tab control's GetAutoSize, but with no nested elements to cover.
    /// </summary>
    public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
    {
      var style = Style;
      var diagramTabControl = (UITabs)ModelElement;
      float height = 0; // size of the longest label
      float width = 0; // all labels together 
      foreach (var tab in diagramTabControl.Tabs)
      {
        float w, h;
        (w, h) = drawer.MeasureNameString(style, tab, 400, false);
        height = Math.Max(h, height);
        width += w + style.Margin.Horizontal + style.FieldPadding.Horizontal;
      }
      var result = new RectangleF(X, Y, width + 10 + style.Padding.Horizontal, height + style.FieldPadding.Vertical + 3);
      return result;
    }
  }
}
