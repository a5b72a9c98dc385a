using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Diagramming.Tools.Settings;

/// <summary>
/// The setting of a pan tool button: whether a click may still select an element while panning.
/// </summary>
public class PanToolSetting : ToolSetting
{
    private bool allowSelection;

    public bool AllowSelection
    {
        get { return allowSelection; }
        set
        {
            allowSelection = value;
            OnSettingChanged(new SettingEventArgs(typeof(PanToolSetting), "AllowSelection", value));
        }
    }

    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement("pan-tool-settings");
        xw.WriteAttributeString("allow-selection", allowSelection ? "true" : "false");
        xw.WriteEndElement();
    }

    public static PanToolSetting FromXElement(XElement xelem)
    {
        return new PanToolSetting { allowSelection = XmlUtils.GetValue(xelem.Attribute("allow-selection")) == "true" };
    }
}
