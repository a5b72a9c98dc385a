/*
 * Defines a fixed set of named control values, disable and enable, parsed from XMI text and saved
 * as element text.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
	public class ControlValue
	{
    /// <summary>
    /// Declared before Disable and Enable because static initializers run in text order, and each
    /// constructor adds itself to this list.
    /// </summary>
    static List<ControlValue> items = new List<ControlValue>();
    public static readonly ControlValue Disable = new ControlValue("disable");
    public static readonly ControlValue Enable = new ControlValue("enable");


    private string name;

    public string Name { get { return name; } }

    public ControlValue (string name)
    {
      items.Add (this);
      this.name = name;
    }

    /// <summary>
    /// Trims the input, then matches names exactly and case-sensitively. Null or unknown text
    /// yields null.
    /// </summary>
    public static ControlValue Parse(string name)
    {
      if (name == null) return null;
      name = name.Trim();
      foreach (ControlValue item in items)
      {
        if (item.name == name) return item;
      }
      return null;
    }

    public static ControlValue Load(XmiFile file, XmiElement owner, XElement elem)
    {
      return Parse (GarreTix.Common.Utils.XmlUtils.GetValue(elem));
    }

    public void Save (XmlTextWriter xw, string elementName)
    {
      xw.WriteElementString (elementName, name);
    }
  }
}
