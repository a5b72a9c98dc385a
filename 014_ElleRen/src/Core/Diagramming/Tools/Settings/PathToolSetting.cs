/*
 * Stores the path tool's direction, raising a change event on each property assignment, and saves
 * it to or loads it from an XML element as the enum member name.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Diagramming.Tools.Settings;

public class PathToolSetting : ToolSetting
{
    private PathDirectionType direction;

    public PathDirectionType Direction
    {
        get { return direction; }
        set
        {
            direction = value;
            OnSettingChanged(new SettingEventArgs(typeof(PathToolSetting), "Direction", value));
        }
    }

    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement("path-tool-settings");
        xw.WriteAttributeString("direction", this.direction.ToString());
        xw.WriteEndElement();
    }

    public static PathToolSetting FromXElement(XElement? xelem)
    {
        PathToolSetting pts = new PathToolSetting();
        // Sets the field, not the property, so loading raises no change event; Enum.Parse throws
        // on text naming no member.
        pts.direction = (PathDirectionType)Enum.Parse(typeof(PathDirectionType), XmlUtils.GetValue(xelem.Attribute("direction")));

        return pts;
    }
}
