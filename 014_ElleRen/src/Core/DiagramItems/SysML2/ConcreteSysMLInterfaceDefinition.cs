/*
 * Diagram node for a SysML interface definition. Every constructor and both persistence methods
 * hand off to the definition-node base, so this type only fixes the model type the node shows.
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
  public class ConcreteSysMLInterfaceDefinition : ConcreteSysMLDefinitionNode<SysMLInterfaceDefinition>
  {
    public ConcreteSysMLInterfaceDefinition() : base()
    { }

    public ConcreteSysMLInterfaceDefinition(SysMLInterfaceDefinition item) : base(item)
    { }

    public ConcreteSysMLInterfaceDefinition(SysMLInterfaceDefinition item, RectangleF bounds) : base(item, bounds)
    { }

    /// <summary>
    /// Nothing beyond the base details is read or written for this node; loading and saving stay
    /// symmetric through the base.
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
