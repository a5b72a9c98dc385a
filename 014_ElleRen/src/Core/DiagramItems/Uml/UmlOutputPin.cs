/*
 * Defines the UML output pin, which the generic UmlPin base specialises to ConcreteUmlOutputPin
 * diagram shapes under the type name "output-pin".
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
  [Serializable]
  public class UmlOutputPin : UmlPin<ConcreteUmlOutputPin> {
    public override string TypeName {
      get { return "output-pin"; }
    }

    protected UmlOutputPin() {
    }

    public UmlOutputPin(Project project, string name) : base(project, name) {
    }

    public UmlOutputPin(Project project, string name, string id) : base(project, name, id) {
    }

    /// <summary>
    /// Passes this model element into the new shape, so the shape refers back to the pin.
    /// </summary>
    public override ConcreteUmlOutputPin CreateTypedDiagramElement(RectangleF bounds) {
      return new ConcreteUmlOutputPin(this, bounds);
    }
  }
}
