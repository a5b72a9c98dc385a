using System;

using ElleRen.Core.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.DiagramTools.Settings
{
    /// <summary>
    /// Options for the selection tool. The public name constants let listeners match
    /// SettingEventArgs.SettingName without repeating literals.
    /// </summary>
    public class SelectionToolSetting : ToolSetting
    {
        public static readonly String IgnoreLabelsSettingName = "IgnoreLabels";
        public static readonly String SelectionTypeSettingName = "SelectionType";
        private SelectionType selectionType;
        public SelectionType SelectionType
        {
            get
            {
                return selectionType;
            }
            set
            {
                selectionType = value;
                OnSelectionChanged(new SettingEventArgs(typeof(SelectionToolSetting),
                    SelectionTypeSettingName, value));
            }
        }

        private bool ignoreLabels;
        public bool IgnoreLabels
        {
            get
            {
                return ignoreLabels;
            }
            set
            {
                ignoreLabels = value;
                OnSelectionChanged(new SettingEventArgs(typeof(SelectionToolSetting),
                    IgnoreLabelsSettingName, value));
            }
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("selection-tool-settings");
            xw.WriteAttributeString("selection-type", selectionType.ToString());
            // Written through the property, which only reads the field, so saving raises no event.
            xw.WriteAttributeString("ignore-labels", XmlUtils.BooleanToString(IgnoreLabels));
            xw.WriteEndElement();
        }

        /// <summary>
        /// Loading sets selectionType through its field but IgnoreLabels through its property, so
        /// it raises one change event on the new object before any handler can be attached. An
        /// unknown selection-type name makes Enum.Parse throw.
        /// </summary>
        public static SelectionToolSetting FromXElement(XElement xelem)
        {
            return new SelectionToolSetting()
            {
                selectionType = (SelectionType)Enum.Parse(typeof(SelectionType),
                        XmlUtils.GetValue(xelem.Attribute("selection-type"))),
                IgnoreLabels = XmlUtils.GetBooleanValue(xelem.Attribute("ignore-labels"))
            };
        }
    }
}
