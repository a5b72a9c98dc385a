/*
 * Draws a tab-control diagram element: a row of tab headers above a body rectangle, with nested
 * elements assigned to individual tabs through their ContainerPage. CalculateLayoutInternal asks
 * TabControlLayout for the active-tab, body and per-tab bounds and paths, and stores them in
 * fields that drawing, hit-testing and simulated mouse clicks read. The active tab is held in
 * activeTab and mirrored into ActiveContainerPage as the tab's Uid. It is saved as an attribute of
 * a "tab-control" XML element and restored on load by matching that Uid. As an expandable element
 * it can also draw any one tab as a separate state, showing only that tab's nested elements.
 */
using GarreTix.Common;
using GarreTix.Common.Cloning;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.UserInterface.Simulation;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface
{
  [Serializable]
  public class ConcreteTabControl : ConcreteUIObject, IExpandableElement
  {
    /// <summary>
    /// Set by CalculateLayoutInternal; tabBodyBounds also serves as the container's main area and
    /// nesting area.
    /// </summary>
    private RectangleF activeTabBounds;
    private RectangleF tabBodyBounds;

    /// <summary>
    /// One rectangle per tab, at the same index as in the model's Tabs. Being NonSerialized, it can
    /// be null after deserialization until layout runs, which is why the readers check for null.
    /// </summary>
    [NonSerialized]
    [NonClonable]
    private List<RectangleF> tabsBounds = new();

    /// <summary>
    /// Each thread gets its own path list, starting empty. DrawUIElement compares its count with
    /// the tab count, so a thread that has not laid out yet triggers CalculateLayout before
    /// drawing.
    /// </summary>
    [NonSerialized]
    [NonClonable]
    private ThreadLocal<List<GraphicsPath>> tabsPaths = new(() => new List<GraphicsPath>());

    public bool SupportAutoHoverStyle { get { return false; } }

    [OnlyReferenceCopy]
    private UITab activeTab;

    public override bool IsContainer { get { return true; } }

    [Comparable(IsReference = true)]
    public UITab ActiveTab
    {
      get { return activeTab; }
      set
      {
        // Setting the same tab, or any tab while the element is locked, is ignored: nothing is
        // marked changed and no notification is raised.
        if (activeTab != value && !IsLocked())
        {
          MarkAsChanged();
          activeTab = value;
          // Keeps ActiveContainerPage equal to the active tab's Uid, or null when the active tab
          // is cleared.
          ActiveContainerPage = activeTab?.Uid;
          OnPropertyChanged(value, "ActiveTab");
        }
      }
    }

    protected ConcreteTabControl()
    {
      ShowName = false;
    }

    public ConcreteTabControl(UITabControl obj) : base(obj)
    {
      ShowName = false;
    }

    public ConcreteTabControl(UITabControl obj, RectangleF bounds) : base(obj, bounds)
    {
      ShowName = false;
    }

    public override RectangleF GetDefaultBounds()
    {
      return new RectangleF(0, 0, 300, 200);
    }

    protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
    {
      var diagramTabControl = (UITabControl)ModelElement;
      // Layout is redone here only when this thread's path count differs from the tab count.
      // Adding or removing a tab triggers it; renaming a tab does not.
      if (tabsPaths.Value.Count != diagramTabControl.Tabs.Count)
      {
        CalculateLayout(drawer);
      }
      DrawTabControl(drawer, param, activeTabBounds, tabBodyBounds, tabsBounds, tabsPaths.Value);
    }

    private void DrawTabControl(DiagramDrawer drawer, DrawingParameters param, RectangleF activeTabBounds,
      RectangleF tabBodyBounds, List<RectangleF> tabsBounds, List<GraphicsPath> tabsPaths)
    {
      var style = param.GetStyle(Style);
      var diagramTabControl = (UITabControl)ModelElement;

      if (tabsBounds != null)
      {
        for (int i = 0; i < Math.Min(tabsBounds.Count, tabsPaths.Count); i++)
        {
          var tabPath = tabsPaths[i];
          var tabBounds = tabsBounds[i];
          drawer.DrawPathShadow(style, tabPath, tabBounds);
        }
      }

      // Open outline that runs from the active tab's left edge to the body's top-left corner,
      // around the body, and back to the active tab's right edge. The gap it leaves under the
      // active tab makes that tab look joined to the body.
      var bordersPoints = new PointF[]
      {
        new PointF(activeTabBounds.X, tabBodyBounds.Y),
        new PointF(tabBodyBounds.X, tabBodyBounds.Y),
        new PointF(tabBodyBounds.X, tabBodyBounds.Bottom),
        new PointF(tabBodyBounds.Right, tabBodyBounds.Bottom),
        new PointF(tabBodyBounds.Right, tabBodyBounds.Y),
        new PointF(activeTabBounds.Right, tabBodyBounds.Y)
      };

      drawer.DrawRectangleShadow(style, tabBodyBounds);

      if (tabsBounds != null)
      {
        // Bounds and paths may have different lengths, so only the shorter count is drawn. Tabs[i]
        // is indexed with the same i.
        for (int i = 0; i < Math.Min(tabsBounds.Count, tabsPaths.Count); i++)
        {
          var tabBounds = tabsBounds[i];
          var tabPath = tabsPaths[i];
          var diagramTab = diagramTabControl.Tabs[i];

          drawer.DrawPathBackground(style, tabPath, tabBounds);
          drawer.DrawPathBorder(style, tabPath, tabBounds);

          var innerBounds = tabBounds.DeflateRectangle(style.FieldPadding);
          DrawNameCaption(drawer, param, diagramTab.Name, innerBounds);
        }
      }

      drawer.DrawRectangleBackground(style, tabBodyBounds);
      drawer.DrawLines(style, bordersPoints);
    }

    /// <summary>
    /// List and ThreadLocal do not override GetHashCode, so these terms follow object identity. The
    /// hash changes when a new tabsBounds list is assigned, not when its contents change, and the
    /// ThreadLocal's term stays fixed when its Value is replaced.
    /// </summary>
    protected override int GetLayoutHash()
    {
      var hash = base.GetLayoutHash();
      if (tabsBounds != null)
      {
        hash += tabsBounds.GetHashCode();
      }

      if (tabsPaths != null)
      {
        hash += tabsPaths.GetHashCode();
      }

      return hash;
    }

    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
    {
      var info = base.CalculateLayoutInternal(drawer);
      var diagramTabControl = (UITabControl)ModelElement;
      // Tab height base is 5 plus the style's rounding, floored at 0. For example, a modifier of 3
      // gives 8 and a modifier of -8 gives 0.
      var tabHeightBase = Math.Max(0, 5 + Style.RoundingModifier);
      // The layout uses the current ActiveTab, so changing the active tab needs a new layout
      // before the bounds are correct.
      var tabControlLayout = TabControlLayout.CalculateLayout(drawer, diagramTabControl, ActiveTab, Bounds, (int)tabHeightBase);
      activeTabBounds = tabControlLayout.ActiveTabBounds;
      tabBodyBounds = tabControlLayout.TabBodyBounds;
      tabsBounds = tabControlLayout.TabsBounds;
      tabsPaths.Value = tabControlLayout.TabsPaths;
      return info;
    }

    protected override void UpdateLayout(DiagramDrawer drawer)
    {
      base.UpdateLayout(drawer);
    }

    public override void SaveDetails(SimXmlWriter sxw)
    {
      base.SaveDetails(sxw);
      var xtw = sxw.MainWriter;
      // The element is written even without an active tab; only the active-tab attribute is left
      // out.
      xtw.WriteStartElement("tab-control");
      if (activeTab != null)
      {
        xtw.WriteAttributeString("active-tab", activeTab.Uid);
      }
      xtw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
      base.LoadItemDetails(reader, elem);
      var tabControlElem = elem.Element("tab-control");
      if (tabControlElem != null)
      {
        var diagramTabControl = (UITabControl)ModelElement;
        var activeTabRef = tabControlElem.Attribute("active-tab").GetValue();
        if (activeTabRef != null)
        {
          // Goes through the ActiveTab setter, so a locked element keeps its old tab. A Uid that
          // matches no tab sets ActiveTab to null.
          ActiveTab = diagramTabControl.Tabs.FirstOrDefault(x => x.Uid == activeTabRef);
        }
      }
    }

    public override DiagramNavigableField GetNameField()
    {
      return null;
    }

    /// <summary>
    /// Returns a field for the first tab whose header contains the point, named "Tab_" plus the tab
    /// index and carrying the tab's name.
    /// </summary>
    protected override DiagramNavigableField GetFieldAtNormalized(Point location)
    {
      if (tabsBounds != null)
      {
        var diagramTabControl = (UITabControl)ModelElement;
        for (int i = 0; i < Math.Min(tabsBounds.Count, diagramTabControl.Tabs.Count); i++)
        {
          var tabBounds = tabsBounds[i];
          var tab = diagramTabControl.Tabs[i];
          if (tabBounds.Contains(location))
          {
            return new DiagramNavigableField(this, tab, $"Tab_{i}", tab.Name, Rectangle.Round(tabBounds));
          }
        }
      }
      return null;
    }

    protected override bool IsInContainerMainAreaInternal(PointF location)
    {
      return tabBodyBounds.Contains(location);
    }

    public override RectangleF GetContainerNestingArea()
    {
      return tabBodyBounds;
    }

    /// <summary>
    /// An index outside the current layout, or a missing layout, yields RectangleF.Empty instead of
    /// throwing.
    /// </summary>
    public RectangleF GetTabBounds(int i)
    {
      if (tabsBounds == null || i < 0 || i >= tabsBounds.Count)
      {
        return RectangleF.Empty;
      }
      return tabsBounds[i];
    }

    public override Command GetGripCommand(CanvasProcessor canvasProcessor, ItemGrip grip, ItemGripAction action = ItemGripAction.Primary)
    {
      // Activation-button grips choose a tab by the grip's PointIndex and return a command that
      // makes it active. All other grips go to the base handler.
      if (grip != null && grip.Type == GripType.ActivationButton)
      {
        var diagramTabControl = (UITabControl)ModelElement;
        if (diagramTabControl.Tabs.Count > 0)
        {
          var tab = diagramTabControl.Tabs[Math.Max(Math.Min(grip.PointIndex, diagramTabControl.Tabs.Count), 0)];
          return new SetActiveTabForDiagramTabControlCommand(this, tab);
        }
      }
      return base.GetGripCommand(canvasProcessor, grip);
    }

    /// <summary>
    /// A state per tab, named by the tab.
    /// </summary>
    public List<string> GetExpandableStateNames()
    {
      return ((UITabControl)ModelElement).Tabs.Select(x => x.Name).ToList();
    }

    public int GetExpandableStateCount()
    {
      var diagramTabControl = (UITabControl)ModelElement;
      return diagramTabControl.Tabs.Count;
    }

    /// <summary>
    /// Every state reports the element's current size.
    /// </summary>
    public System.Drawing.SizeF GetStateSize(DiagramDrawer drawer, DrawingParameters param, int stateIndex)
    {
      return Bounds.Size;
    }


    /// <summary>
    /// Lays out the control again with the chosen tab active and its origin moved to maxBounds,
    /// using a fixed tab height base of 5. It draws that layout clipped to maxBounds, then draws
    /// the tab's nested elements shifted into place, and finally restores param's offset and clip.
    /// </summary>
    public void DrawState(DiagramDrawer drawer, DrawingParameters param, int stateIndex, RectangleF maxBounds)
    {
      var savedOffset = param.Offset;
      var savedClipBounds = param.ClipBounds;

      var diagramTabControl = (UITabControl)ModelElement;
      var origBounds = Bounds;

      // layout
      var b = origBounds;
      b.X = maxBounds.X;
      b.Y = maxBounds.Y;
      var tabControlLayout = TabControlLayout.CalculateLayout(drawer, diagramTabControl, diagramTabControl.Tabs[stateIndex], b, (int)5);

      // The graphics clip is saved and put back so later drawing is not limited to maxBounds.
      var oldClip = drawer.Graphics.Clip;
      drawer.Graphics.SetClip(drawer.RectangleToScreen(maxBounds));
      DrawTabControl(drawer, param, tabControlLayout.ActiveTabBounds, tabControlLayout.TabBodyBounds, tabControlLayout.TabsBounds, tabControlLayout.TabsPaths);
      drawer.Graphics.Clip = oldClip;

      // Screen-space shift. Example: with origBounds.X = 100, maxBounds.X = 400 and Zoom = 2,
      // offset.X = 600.
      var offset = new PointF((maxBounds.X - origBounds.X) * drawer.Zoom, (maxBounds.Y - origBounds.Y) * drawer.Zoom);
      param.Offset = offset;

      var newBounds = maxBounds;

      // Shifts the clip back into the element's own coordinates. In the example above, 600 / 2 =
      // 300 is subtracted, so the clip starts at X = 100.
      newBounds.Offset(-offset.X / drawer.Zoom, -offset.Y / drawer.Zoom);
      param.ClipBounds = newBounds;

      DrawNestedElements(drawer, param, diagramTabControl.Tabs[stateIndex].Uid);

      param.Offset = savedOffset;
      param.ClipBounds = savedClipBounds;
    }

    public void MouseDown(SimulationContext context, PointF location, GuiSimulationMouseButton button)
    {
      var uiNode = (UITabControl)ModelElement;
      // Uses the last computed tab bounds. If headers overlap, the last matching tab wins, because
      // each match reassigns ActiveTab.
      for (int i = 0; i < tabsBounds.Count; i++)
      {
        var bounds = tabsBounds[i];
        if (bounds.Contains(location))
        {
          ActiveTab = uiNode.Tabs[i];
        }
      }
    }

    public void MouseMove(SimulationContext context, PointF location, GuiSimulationMouseButton button)
    {

    }

    public void MouseUp(SimulationContext context, PointF location, GuiSimulationMouseButton button)
    {

    }

    public void KeyDown(SimulationContext context, Keys keys)
    {

    }

    public void KeyUp(SimulationContext context, Keys keys)
    {

    }

    /// <summary>
    /// Width is the sum of the label widths, each with margins and field padding added, and height
    /// is the tallest label. Both grow to cover the nested elements of every tab. Example: labels
    /// 40 and 60 wide with Margin.Horizontal 4 and FieldPadding.Horizontal 6 give width 120. The
    /// final width is max(120, nested right − X) + 10 + Padding.Horizontal.
    /// </summary>
    public override System.Drawing.RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
    {
      var style = Style;
      var diagramTabControl = (UITabControl)ModelElement;
      float height = 0; // size of the longest label
      float width = 0; // all labels together 
      float r = 0, bottom = 0;
      foreach (var tab in diagramTabControl.Tabs)
      {
        float w, h;
        (w, h) = drawer.MeasureNameString(style, tab.Name, 400, false);
        height = Math.Max(h, height);
        width += w + style.Margin.Horizontal + style.FieldPadding.Horizontal;
        var nested = ElementGroup.GetGroupBounds(this.NestedElements.Where(x => x.ContainerPage == tab.Uid));
        // r and bottom start at 0, so nested groups that end before X or Y add nothing.
        r = Math.Max(r, nested.Right);
        bottom = Math.Max(bottom, nested.Bottom);
      }
      var result = new RectangleF(X, Y, Math.Max(width, Math.Max(0, r - X)) + 10 + style.Padding.Horizontal, height + Math.Max(0, bottom - Y) + style.FieldPadding.Vertical + 3);
      return result;
    }

    public void DoubleClick(SimulationContext context, PointF location, GuiSimulationMouseButton button)
    {

    }

    public void DoDefaultAction(SimulationContext context)
    {

    }
  }
}
