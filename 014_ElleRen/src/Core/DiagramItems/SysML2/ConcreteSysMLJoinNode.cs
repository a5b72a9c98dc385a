/*
 * Draws a SysML join node as a solid bar, filled with the style's border color. When it sits in a
 * diagram, its snap points come from a bar-specific helper. The node stores no details of its own.
 */
using ElleRen.Core.Diagramming.Guides;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Models.SysML2;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Text;
using ElleRen.ProjectXml;
using ElleRen.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2
{
  public class ConcreteSysMLJoinNode : ConcreteLabeledElement<SysMLJoinNode>
  {
    public ConcreteSysMLJoinNode() : base()
    { }

    public ConcreteSysMLJoinNode(SysMLJoinNode item) : base(item)
    { }

    public ConcreteSysMLJoinNode(SysMLJoinNode item, RectangleF bounds) : base(item, bounds)
    { }

    /// <summary>
    /// The default 250 by 10 size gives a wide, flat horizontal bar.
    /// </summary>
    public override RectangleF GetDefaultBounds()
    {
      return new RectangleF(0f, 0f, 250f, 10f);
    }

    /// <summary>
    /// Both persistence methods have empty bodies, so no details of this node are written or read
    /// here.
    /// </summary>
    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    { }

    public override void SaveDetails(SimXmlWriter xw)
    { }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
      ItemStyle style = param.GetStyle(Style);
      RectangleF bounds = this.Bounds;
      // A negative rounding modifier clamps to zero, so -3 gives a plain rectangle and 4 gives
      // corners of radius 4.
      var radius = Math.Max(0f, 0f + style.RoundingModifier);
      if (radius == 0)
      {
        drawer.DrawRectangleShadow(style, bounds);
        // The fill uses the border color rather than a fill color, which makes the whole bar
        // solid.
        drawer.FillRectangle(new SolidBrush(style.Border.BorderColor), bounds);
      }
      else
      {
        GraphicsPath gp = GarreTix.Common.Drawing.DrawingUtils.GetRoundRectPath(bounds, radius);
        drawer.DrawPathShadow(style, gp, bounds);
        drawer.FillPath(new SolidBrush(style.Border.BorderColor), gp);
      }
    }

    public override List<SnapPoint> GetSnapPoints()
    {
      if (ParentDiagram != null)
      {
        // The last argument says whether the bar is horizontal; for the default 250 by 10 bounds
        // it is true.
        var spList = SnapPointHelper.GetSnapPointForBarElement(this.ParentDiagram, this, Bounds.Width > Bounds.Height);
        if (spList.Count > 0)
          return spList;
      }

      // Used when there is no parent diagram or when the bar helper found no points.
      return base.GetSnapPoints();
    }
  }
}
