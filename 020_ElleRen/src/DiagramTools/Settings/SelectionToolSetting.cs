/*
 * Holds the selection tool's options: selection type, label ignoring, field selection and freehand
 * mode. Each public setter raises SettingChanged, carrying one of the shared name constants and
 * the new value. Save writes the values as attributes of one XML element, and FromXElement
 * rebuilds an instance from that element.
 */
using System;

using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Diagramming.Tools.Settings
{
    public class SelectionToolSetting : ToolSetting
    {
        /// <summary>
        /// These names are the SettingName values that listeners receive. Comparing against the
        /// constants keeps them matched to the setters.
        /// </summary>
        public static readonly String IgnoreLabelsSettingName = "IgnoreLabels";
        public static readonly String SelectionTypeSettingName = "SelectionType";
        public static readonly String SelectFieldsSettingName = "SelectFields";
        public static readonly String IsFreehandSettingName = "IsFreehand";
        private SelectionType selectionType;
        /// <summary>
        /// Each set raises the event, even when the value is unchanged.
        /// </summary>
        public SelectionType SelectionType
        {
            get
            {
                return selectionType;
            }
            set
            {
                selectionType = value;
                OnSettingChanged(new SettingEventArgs(typeof(SelectionToolSetting),
                    SelectionTypeSettingName, value));
            }
        }

        /// <summary>
        /// Serialized through XmlUtils boolean helpers rather than bool.ToString.
        /// </summary>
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
                OnSettingChanged(new SettingEventArgs(typeof(SelectionToolSetting),
                    IgnoreLabelsSettingName, value));
            }
        }

        /// <summary>
        /// Saved as the enum member name. When it is missing at load time, it falls back to Never.
        /// </summary>
        private FieldSelectionType selectFields;
        public FieldSelectionType SelectFields
        {
            get
            {
                return selectFields;
            }
            set
            {
                selectFields = value;
                OnSettingChanged(new SettingEventArgs(typeof(SelectionToolSetting),
                    SelectFieldsSettingName, value));
            }
        }

        /// <summary>
        /// Selection by a freehand lasso instead of a rectangle.
        /// </summary>
        private bool isFreehand;
        public bool IsFreehand
        {
            get
            {
                return isFreehand;
            }
            set
            {
                isFreehand = value;
                OnSettingChanged(new SettingEventArgs(typeof(SelectionToolSetting),
                    IsFreehandSettingName, value));
            }
        }

        /// <summary>
        /// Attribute names here must match those read in FromXElement. The enums are written by
        /// name, and the booleans use XmlUtils.BooleanToString.
        /// </summary>
        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("selection-tool-settings");
            xw.WriteAttributeString("selection-type", selectionType.ToString());
            xw.WriteAttributeString("ignore-labels", XmlUtils.BooleanToString(IgnoreLabels));
            xw.WriteAttributeString("select-fields", selectFields.ToString());
            xw.WriteAttributeString("freehand", XmlUtils.BooleanToString(isFreehand));
            xw.WriteEndElement();
        }

        /// <summary>
        /// selection-type is parsed with Enum.Parse, which throws on text that is not a member
        /// name. select-fields is optional: with no attribute it becomes FieldSelectionType.Never,
        /// so elements without it still load. IgnoreLabels goes through its setter and raises
        /// SettingChanged, but no handler can be attached yet inside the initializer. The other
        /// values are written straight to their fields.
        /// </summary>
        public static SelectionToolSetting FromXElement(XElement xelem)
        {
            return new SelectionToolSetting()
            {
                selectionType = (SelectionType)Enum.Parse(typeof(SelectionType),
                        XmlUtils.GetValue(xelem.Attribute("selection-type"))),
                IgnoreLabels = XmlUtils.GetBooleanValue(xelem.Attribute("ignore-labels")),
                selectFields = xelem.Attribute("select-fields") == null ? FieldSelectionType.Never :
                    (FieldSelectionType)Enum.Parse(typeof(FieldSelectionType), XmlUtils.GetValue(xelem.Attribute("select-fields"))),
                isFreehand = XmlUtils.GetBooleanValue(xelem.Attribute("freehand"))
            };
        }
    }
}
