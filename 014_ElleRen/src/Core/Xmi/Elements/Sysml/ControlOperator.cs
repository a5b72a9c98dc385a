/*
 * Maps the SysML ControlOperator stereotype, which may extend a behavior or an operation. Two
 * static Load overloads lead into LoadContent, which reads the base content and then base_Behavior
 * and base_Operation. SaveContent writes them back in that order. CreateStereotypeInstance gives a
 * diagram stereotype without either reference.
 */
using ElleRen.Core.Xmi.Elements.Uml;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Common;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
	public class ControlOperator : XmiStereotype, IControlOperator
	{
    private IBehavior _base_Behavior;
    private IOperation _base_Operation;


    public IBehavior Base_Behavior 
    {
      set { _base_Behavior = value; }
      get { return _base_Behavior; }
    }

    public IOperation Base_Operation 
    {
      set { _base_Operation = value; }
      get { return _base_Operation; }
    }

    internal ControlOperator(XmiFile file, XmiElement parent) : base(file, parent) { }

    /// <summary>
    /// Constructs a new element and loads the child named name. Returns null only when parentElem
    /// is null.
    /// </summary>
    public static IControlOperator Load (XmiFile file, XmiElement owner, XElement parentElem, string name)
    {
      if (parentElem == null) return null;
      ControlOperator element = new ControlOperator (file, owner);
      element.LoadContent (parentElem.Element(name));
      return element;
    }

    /// <summary>
    /// Keeps the XmiElement.Load result if it is a ControlOperator. Otherwise it builds and loads a
    /// new one.
    /// </summary>
    public static IControlOperator Load (XmiFile file, XmiElement owner, XElement xelem)
    {
      if (xelem == null) return null;
      ControlOperator element = XmiElement.Load (file, owner, xelem) as ControlOperator;
      if (element == null)
      {
        element = new ControlOperator (file, owner);
        element.LoadContent (xelem);
      }
      return element;
    }

    protected override void LoadContent (XElement xelem)
    {
      base.LoadContent (xelem);
      this.Base_Behavior = Behavior.Load (File, this, xelem, "base_Behavior");
      this.Base_Operation = Operation.Load (File, this, xelem, "base_Operation");
    }

    public override void SaveContent (XmlTextWriter xw)
    {
      base.SaveContent (xw);
      // Both references are saved by calling Save on them directly, so both must be set.
      this.Base_Behavior.Save (xw, "base_Behavior");
      this.Base_Operation.Save (xw, "base_Operation");
    }

    public override StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
    {
        return new ControlOperatorStereotype() ;
    }

  }
}
