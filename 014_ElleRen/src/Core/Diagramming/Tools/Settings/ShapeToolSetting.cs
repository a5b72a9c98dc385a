/*
 * Stores the shape tool's default-size mode and default size, raising a change event with the
 * setting name on each property assignment. Save writes both as attributes of a
 * shape-tool-settings element, and FromXElement reads the same attribute names back, so the two
 * must stay matched.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Diagramming.Tools.Settings;

public class ShapeToolSetting : ToolSetting
{
    private DefaultSizeType sizeType;
    private SizeF defaultSize;

    public DefaultSizeType SizeType
    {
        get { return sizeType; }
        set
        {
            sizeType = value;
            OnSettingChanged(new SettingEventArgs(typeof(ShapeToolSetting), "SizeType", value));
        }
    }

    public SizeF DefaultSize
    {
        get { return defaultSize; }
        set
        {
            defaultSize = value;
            OnSettingChanged(new SettingEventArgs(typeof(ShapeToolSetting), "DefaultSize", value));
        }
    }

    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement("shape-tool-settings");
        xw.WriteAttributeString("size-type", this.sizeType.ToString());
        xw.WriteAttributeString("default-size", XmlUtils.SizeToString(this.defaultSize));
        xw.WriteEndElement();
    }

    public static ShapeToolSetting FromXElement(XElement? xelem)
    {
        ShapeToolSetting sts = new ShapeToolSetting();
        // Fields are set directly, so loading raises no change event; size-type is the enum member
        // name written by Save.
        sts.sizeType = (DefaultSizeType)Enum.Parse(typeof(DefaultSizeType), XmlUtils.GetValue(xelem.Attribute("size-type")));
        sts.defaultSize = XmlUtils.SizeFromString(XmlUtils.GetValue(xelem.Attribute("default-size")));

        return sts;
    }
}
