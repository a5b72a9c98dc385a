/*
 * Holds how one toolbox group is shown: name, list style, sort order, whether its name shows, icon
 * size and expanded state. It converts these to and from a group-setting XML element. FromXElement
 * reads each attribute with a fallback, and Save writes all six back using invariant number
 * formatting. The private helpers map the enum values to and from their names.
 */
using GarreTix.Common.Utils;
using System.Xml.Linq;
using GarreTix.Controls.ExpanderToolbar;
using System.Xml;
using System;
using System.Globalization;

namespace ElleRen.Toolbox
{
    public class ToolboxGroupSetting
    {
        /// <summary>
        /// The element name that Save writes and that ToolboxManager reads back when loading the
        /// toolbox file.
        /// </summary>
        public const string ElementName = "group-setting";
        private string name;
        private bool showName;
        private int iconSize;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public GarreTix.Controls.ExpanderToolbar.ButtonListStyle Style
        {
            get { return style; }
            set { style = value; }
        }
        public GroupSortType SortType
        {
            get { return sortType; }
            set { sortType = value; }
        }
        public bool ShowName
        {
            get { return showName; }
            set { showName = value; }
        }
        public int IconSize
        {
            get { return iconSize; }
            set { iconSize = value; }
        }
        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; }
        }


        /// <summary>
        /// Missing attributes fall back per field: show-name and expanded default to false, and
        /// icon-size defaults to 0, which ToolboxManager takes as "keep the group's own size". An
        /// unknown sort value becomes Default. A style outside the four known names throws
        /// NotSupportedException out of this method. Here expanded defaults to false, unlike the
        /// true of a new instance.
        /// </summary>
        internal static ToolboxGroupSetting FromXElement(XElement xsetting)
        {
            var result = new ToolboxGroupSetting();
            result.name = XmlUtils.GetValue(xsetting.Attribute("name"));
            result.style = StyleFromString(XmlUtils.GetValue(xsetting.Attribute("style")));
            result.showName = XmlUtils.GetBooleanValue(xsetting.Attribute("show-name"), defaultValue: false);
            result.iconSize = Parsers.ParseIntInvariant(XmlUtils.GetValue(xsetting.Attribute("icon-size")), 0);
            result.expanded = XmlUtils.GetBooleanValue(xsetting.Attribute("expanded"), defaultValue: false);
            result.sortType = SortTypeFromString(XmlUtils.GetValue(xsetting.Attribute("sort")));
            return result;
        }

        internal void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement(ElementName);
            xw.WriteAttributeString("name", name);
            xw.WriteAttributeString("style", StyleToString(style));
            xw.WriteAttributeString("expanded", XmlUtils.BooleanToString(expanded));
            xw.WriteAttributeString("show-name", XmlUtils.BooleanToString(showName));
            // Written with the invariant culture, matching the invariant parse in FromXElement.
            xw.WriteAttributeString("icon-size", iconSize.ToString(NumberFormatInfo.InvariantInfo));
            xw.WriteAttributeString("sort", SortTypeToString(sortType));
            xw.WriteEndElement();
        }

        private static string SortTypeToString(GroupSortType style)
        {
            return style switch
            {
                GroupSortType.Default => "Default",
                GroupSortType.Alphabetically => "Alphabetically",
                GroupSortType.ByPriority => "ByPriority",
                _ => throw new NotSupportedException(),
            };
        }

        /// <summary>
        /// Any string other than the four names maps to Default rather than failing. Matching is
        /// case-sensitive, so "alphabetically" in lower case becomes Default.
        /// </summary>
        private static GroupSortType SortTypeFromString(string style)
        {
            return style switch
            {
                "Default" => GroupSortType.Default,
                "Alphabetically" => GroupSortType.Alphabetically,
                "ByPriority" => GroupSortType.ByPriority,
                "Custom" => GroupSortType.Custom,
                _ => GroupSortType.Default,
            };
        }

        private static string StyleToString(GarreTix.Controls.ExpanderToolbar.ButtonListStyle style)
        {
            return style switch
            {
                ButtonListStyle.Icons => "Icons",
                ButtonListStyle.IconsWithLabel => "IconsWithLabel",
                ButtonListStyle.LargeIcons => "LargeIcons",
                ButtonListStyle.Custom => "Custom",
                _ => throw new NotSupportedException(),
            };
        }

        /// <summary>
        /// Unlike SortTypeFromString, there is no fallback: any other string throws
        /// NotSupportedException.
        /// </summary>
        private static GarreTix.Controls.ExpanderToolbar.ButtonListStyle StyleFromString(string style)
        {
            return style switch
            {
                "Icons" => ButtonListStyle.Icons,
                "IconsWithLabel" => ButtonListStyle.IconsWithLabel,
                "LargeIcons" => ButtonListStyle.LargeIcons,
                "Custom" => ButtonListStyle.Custom,
                _ => throw new NotSupportedException(),
            };
        }

        /// <summary>
        /// Initial values for instances built with new, such as those ToolboxManager creates for
        /// groups it has not seen. FromXElement overwrites every field from the XML.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ButtonListStyle style = ButtonListStyle.IconsWithLabel;
        private GroupSortType sortType = GroupSortType.Default;
        private bool expanded = true;
    }
}
