/*
 * Stores the direction setting for path (relation) tools and moves it to and from XML. It raises a
 * change event from its property setter and reads back through a static factory.
 */
using System;

using ElleRen.Core.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.DiagramTools.Settings
{
    public class PathToolSetting : ToolSetting
    {
        private PathDirectionType direction;
        /// <summary>
        /// Every assignment raises the notification with the setting name "Direction", even when
        /// the value is unchanged.
        /// </summary>
        public PathDirectionType Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
                OnSelectionChanged(new SettingEventArgs(typeof(PathToolSetting), "Direction", value));
            }
        }

        /// <summary>
        /// Writes a single path-tool-settings element whose direction attribute holds the enum's
        /// member name.
        /// </summary>
        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("path-tool-settings");
            xw.WriteAttributeString("direction", direction.ToString());

            xw.WriteEndElement();
        }

        /// <summary>
        /// Enum.Parse throws if the attribute text is not a PathDirectionType name. The backing
        /// field is set directly, so no change event fires while loading.
        /// </summary>
        public static PathToolSetting FromXElement(XElement xelem)
        {
            return new PathToolSetting()
            {
                direction = (PathDirectionType)Enum.Parse(typeof(PathDirectionType),
                        XmlUtils.GetValue(xelem.Attribute("direction")))
            };
        }
    }
}
