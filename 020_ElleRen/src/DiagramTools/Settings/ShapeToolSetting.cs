/*
 * Holds the shape-tool options: how the default size is chosen and the size itself. It saves them
 * as attributes of a shape-tool-settings element and rebuilds an instance from that element,
 * raising a change event on each property set.
 */
using System;

using ElleRen.Core.Utils;
using System.Xml;
using System.Drawing;

namespace ElleRen.DiagramTools.Settings
{
    public class ShapeToolSetting : ToolSetting
    {
        /// <summary>
        /// Written and read by enum member name under the size-type attribute.
        /// </summary>
        private DefaultSizeType sizeType;
        public DefaultSizeType SizeType
        {
            get
            {
                return sizeType;
            }
            set
            {
                sizeType = value;
                OnSelectionChanged(new SettingEventArgs(typeof(ShapeToolSetting), "SizeType", value));
            }
        }

        /// <summary>
        /// Round-trips through XmlUtils.SizeToString when saved and XmlUtils.SizeFromString when
        /// loaded.
        /// </summary>
        private SizeF defaultSize;
        public SizeF DefaultSize
        {
            get
            {
                return defaultSize;
            }
            set
            {
                defaultSize = value;
                OnSelectionChanged(new SettingEventArgs(typeof(ShapeToolSetting), "DefaultSize", value));
            }
        }

        /// <summary>
        /// Writes both attributes inside one element that ToolSetting.FromXElement recognises by
        /// its name.
        /// </summary>
        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("shape-tool-settings");
            xw.WriteAttributeString("size-type", sizeType.ToString());
            xw.WriteAttributeString("default-size",XmlUtils.SizeToString(defaultSize));

            xw.WriteEndElement();
        }

        /// <summary>
        /// Enum.Parse throws if size-type is not a DefaultSizeType name. Both fields are set
        /// directly, so loading raises no change events.
        /// </summary>
        public static ShapeToolSetting FromXElement(System.Xml.Linq.XElement xelem)
        {
            return new ShapeToolSetting()
            {
                sizeType = (DefaultSizeType)Enum.Parse(typeof(DefaultSizeType),
                        XmlUtils.GetValue(xelem.Attribute("size-type"))),
                defaultSize = XmlUtils.SizeFromString(
                    XmlUtils.GetValue(xelem.Attribute("default-size")))
            };
        }
    }
}
