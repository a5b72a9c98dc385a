/*
 * Diagram node for a SysML interface usage, plus a relation type for an interface connection. The
 * node adds nothing of its own to the usage-node base: its constructors, load and save all pass
 * straight through. It declares four layout values, two line heights and two header rectangles,
 * that the code here never sets or reads.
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
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2
{
  public class ConcreteSysMLInterface : ConcreteSysMLUsageNode<SysMLInterfaceUsage>
  {
    protected float afterInterfacesLineY;
    protected float afterEndsLineY;
    protected RectangleF interfacesHeaderBounds;
    protected RectangleF endsHeaderBounds;

    public ConcreteSysMLInterface() : base()
    { }

    public ConcreteSysMLInterface(SysMLInterfaceUsage item) : base(item)
    { }

    public ConcreteSysMLInterface(SysMLInterfaceUsage item, RectangleF bounds) : base(item, bounds)
    { }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
      base.LoadItemDetails(reader, elem);
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
      base.SaveDetails(xw);
    }
  }

  public class ConcreteSysMLInterfaceConnection : ConcreteRelation<SysMLInterfaceConnection>
  {
    public ConcreteSysMLInterfaceConnection() : base()
    { }

    public ConcreteSysMLInterfaceConnection(SysMLInterfaceConnection item) : base(item)
    { }

    /// <summary>
    /// The connection's relation text is always the empty string, so the relation carries no text
    /// label.
    /// </summary>
    public override string GetRelationText()
    {
      return "";
    }

    /// <summary>
    /// The override's body is empty, so this type adds no shape of its own when the element is
    /// drawn.
    /// </summary>
    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
    }
  }
}
