/*
 * Diagram node for a SysML item definition. All constructors and both persistence methods defer to
 * the definition-node base, so the node keeps only the base's stored details.
 */
using ElleRen.Core.Diagramming.Guides;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Models.SysML2;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Text;
using ElleRen.ProjectXml;
using ElleRen.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2
{
  public class ConcreteSysMLItemDefinition : ConcreteSysMLDefinitionNode<SysMLItemDefinition>
  {
    public ConcreteSysMLItemDefinition() : base()
    { }

    public ConcreteSysMLItemDefinition(SysMLItemDefinition item) : base(item)
    { }

    public ConcreteSysMLItemDefinition(SysMLItemDefinition item, RectangleF bounds) : base(item, bounds)
    { }

    /// <summary>
    /// Reads nothing beyond the base details, matching a save that writes only base details.
    /// </summary>
    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
      base.LoadItemDetails(reader, elem);
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
      base.SaveDetails(xw);
    }
  }
}
