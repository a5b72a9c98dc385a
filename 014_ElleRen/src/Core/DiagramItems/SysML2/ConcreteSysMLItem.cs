/*
 * Diagram node for a SysML item usage that accepts an item definition dropped onto it and makes it
 * the usage's definition. The diagram-element overloads unwrap the dropped element to its model
 * element and defer to the model-element overloads. Every case this type does not handle falls
 * through to the usage-node base.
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
  public class ConcreteSysMLItem : ConcreteSysMLUsageNode<SysMLItemUsage>
  {
    public ConcreteSysMLItem() : base()
    { }

    public ConcreteSysMLItem(SysMLItemUsage item) : base(item)
    { }

    public ConcreteSysMLItem(SysMLItemUsage item, RectangleF bounds) : base(item, bounds)
    { }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
      base.LoadItemDetails(reader, elem);
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
      base.SaveDetails(xw);
    }

    /// <summary>
    /// Answers yes when the dropped element's model element qualifies; a null element is passed on
    /// as null rather than dereferenced.
    /// </summary>
    public override bool CanBeElementDroppedToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = new PointF())
    {
      if (CanBeElementDroppedToThisElement(element?.ModelElement, name, insideContainerArea, position))
        return true;
      return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
    }

    /// <summary>
    /// Qualifies when an item definition arrives with no name or the name "Definition", or when
    /// nothing arrives but the name is "Definition". For example, an item definition with name
    /// "Other" fails both tests and goes to the base.
    /// </summary>
    public override bool CanBeElementDroppedToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = new PointF())
    {
      if ((element is SysMLItemDefinition && (name == null || name == "Definition")) ||
        (element == null && name == "Definition"))
        return true;
      return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
    }

    public override DropElementResult DropElementToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = new PointF())
    {
      if (CanBeElementDroppedToThisElement(element, name, insideContainerArea, position))
        return DropElementToThisElement(element.ModelElement, name, insideContainerArea, position);
      return base.DropElementToThisElement(element, name, insideContainerArea, position);
    }

    /// <summary>
    /// The check here uses only the element and name, with the default container flag and position.
    /// </summary>
    public override DropElementResult DropElementToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = new PointF())
    {
      if (CanBeElementDroppedToThisElement(element, name))
      {
        // A null element that passed the "Definition" test is not an item definition, so it falls
        // through to the base.
        if (element is SysMLItemDefinition sysMLItemDefinition)
        {
          SysMLItemUsage usage = this.ModelElement;
          IModelElement oldValue = usage.Definition;
          usage.Definition = sysMLItemDefinition;
          // The result holds the property name, the replaced definition (possibly null) and the
          // changed usage, so the caller can see what was changed.
          return new DropElementResult("Definition", oldValue, usage);
        }
      }
      return base.DropElementToThisElement(element, name, insideContainerArea, position);
    }
  }
}
