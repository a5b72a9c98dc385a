/*
 * Defines UML nodes in two layers. The generic UmlNode<T> builds on UmlClass<T>, marks the element
 * as a container and passes saving and loading straight to UmlClass. The sealed-down UmlNode fixes
 * T to ConcreteUmlNode and the type name to "node", so a diagram shape for it is always a
 * ConcreteUmlNode.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.DiagramItems.Uml {
  [Serializable]
  public class UmlNode : UmlNode<ConcreteUmlNode> {
    /// <summary>
    /// Public constant, so other code can match the "node" type name without needing an instance.
    /// </summary>
    public const string ElementTypeName = "node";

    public override string TypeName {
      get {
        return ElementTypeName;
      }
    }

    public UmlNode(Project project, string name) : base(project, name) {
    }

    public UmlNode(Project project, string name, string id) : base(project, name, id) {
    }

    protected UmlNode() {
    }

    public override ConcreteUmlNode CreateTypedDiagramElement(RectangleF bounds) {
      return new ConcreteUmlNode(this, bounds);
    }
  }

  [Serializable]
  public abstract class UmlNode<T> : UmlClass<T>, IUmlNode where T : class, IConcreteDiagramElement {
    /// <summary>
    /// Returns true for every subclass, so nodes are treated as containers for other elements.
    /// </summary>
    public override bool IsContainer {
      get {
        return true;
      }
    }

    protected UmlNode() {
    }

    public UmlNode(Project project, string name) : base(project, name) {
    }

    public UmlNode(Project project, string name, string id) : base(project, name, id) {
    }

    /// <summary>
    /// Adds no node-specific detail, so the saved XML matches what UmlClass&lt;T&gt; writes.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
      base.SaveDetail(xw);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
      base.SetDetailsFromXElement(reader, elem);
    }
  }
}
