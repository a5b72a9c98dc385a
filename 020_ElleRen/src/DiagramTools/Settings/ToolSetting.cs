/*
 * Base class for per-tool settings. It provides the SettingChanged event, a Save hook that
 * subclasses override, and a static reader that picks the concrete settings class from the XML
 * element name.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Diagramming.Tools.Settings
{
    public abstract class ToolSetting
    {
        public delegate void SettingChangedEventHandler(object sender, SettingEventArgs e);

        public event SettingChangedEventHandler SettingChanged;

        /// <summary>
        /// Raises SettingChanged only when at least one handler is subscribed. Subclass setters
        /// call this.
        /// </summary>
        protected virtual void OnSettingChanged(SettingEventArgs e)
        {
            if (SettingChanged!=null)
            {
                SettingChanged(this, e);
            }
        }
        

        /// <summary>
        /// The base writes nothing. Each concrete setting writes its own element inside the tool
        /// element opened by the caller.
        /// </summary>
        public virtual void Save(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Takes the outer tool element and looks only at its first child. The child's name decides
        /// which subclass parses it. An unrecognised name returns null.
        /// </summary>
        public static ToolSetting FromXElement(XElement xelem)
        {
            XElement content = xelem.Elements().FirstOrDefault();
            if (content.Name == "shape-tool-settings")
            {
                return ShapeToolSetting.FromXElement(content);
            }
            if (content.Name == "path-tool-settings")
            {
                return PathToolSetting.FromXElement(content);
            }
            if (content.Name=="selection-tool-settings")
            {
                return SelectionToolSetting.FromXElement(content);
            }
            if (content.Name == "pan-tool-settings")
            {
                return PanToolSetting.FromXElement(content);
            }
            return null;
        }
    }
}
