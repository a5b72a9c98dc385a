/*
 * Writes a ribbon definition to an XML file under a root ribbon element. Inside it come a
 * quickAccessBar element, then the tabs directly, then one contextGroup element per context tab
 * group, each holding its tabs. Tabs hold group elements, and groups hold item, separator or wrap
 * elements. Attributes holding their default value are left out: caption when blank, visible when
 * true, color when transparent, layout when single column, placement when Default. Output goes to
 * a side file first, which replaces the target only after the writer has been closed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition
{
    public class RibbonDefinitionSaver
    {
        private string fileName;
        /// <summary>
        /// Set only inside Save and shared by every Write method, so those methods work only during
        /// a Save call.
        /// </summary>
        private XmlTextWriter writer;

        public RibbonDefinitionSaver(string fileName)
        {
            this.fileName = fileName;
        }

        public void Save(RibbonDefinition definition)
        {
            // Writing to a side file keeps an existing file at fileName intact if serialization
            // throws before the move.
            string savingFileName = fileName + ".saving";
            // The using block closes the side file before it is moved.
            using (writer = new XmlTextWriter(savingFileName, Encoding.UTF8))
            {
                writer.WriteStartElement("ribbon");
                WriteQuickAccessBar(definition.QuickAccessBar);
                WriteTabs(definition.Tabs);
                WriteContextGroups(definition.ContextGroups);
                writer.WriteEndElement();
                writer.Flush();
            }

            // File.Move throws if the destination exists, so the old file is deleted first;
            // File.Delete does nothing when the file is missing.
            File.Delete(fileName);
            File.Move(savingFileName, fileName);
        }

        private void WriteQuickAccessBar(RibbonQuickAccessBarDefinition quickAccessBar)
        {
            writer.WriteStartElement("quickAccessBar");
            foreach (RibbonItemDefinition item in quickAccessBar.Items)
            {
                WriteItem(item);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Used both at the root and inside each contextGroup, so tabs have the same shape in both
        /// places.
        /// </summary>
        private void WriteTabs(System.Collections.Generic.List<RibbonTabDefinition> tabs)
        {
            foreach (RibbonTabDefinition tab in tabs)
            {
                WriteTab(tab);
            }
        }

        private void WriteContextGroups(System.Collections.Generic.List<RibbonTabGroupDefinition> contextGroups)
        {
            foreach (RibbonTabGroupDefinition tabGroup in contextGroups)
            {
                writer.WriteStartElement("contextGroup");
                writer.WriteAttributeString("name", tabGroup.Name);
                if (!string.IsNullOrWhiteSpace(tabGroup.Caption))
                    writer.WriteAttributeString("caption", tabGroup.Caption);
                // A transparent color produces no attribute; any other color is written as a hex
                // string.
                if (tabGroup.Color != Color.Transparent)
                    writer.WriteAttributeString("color", DrawingUtils.GetColorHexString(tabGroup.Color));
                WritePlacementAttribute(tabGroup.Placement);

                WriteTabs(tabGroup.Tabs);

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// A Default placement writes no attribute, so this path never uses the empty string
        /// GetPlacementString returns for Default.
        /// </summary>
        private void WritePlacementAttribute(PlacementType placement)
        {
            if (placement != PlacementType.Default)
                writer.WriteAttributeString("placement", GetPlacementString(placement));
        }

        /// <summary>
        /// Maps placements to lowercase attribute values; Default and any unlisted value give an
        /// empty string.
        /// </summary>
        private string GetPlacementString(PlacementType placement)
        {
            switch (placement)
            {
                case PlacementType.Add:
                    return "add";
                case PlacementType.Remove:
                    return "remove";
                case PlacementType.Append:
                    return "append";
                case PlacementType.Replace:
                    return "replace";
                case PlacementType.Default:
                default:
                    return "";
            }
        }

        private void WriteTab(RibbonTabDefinition tab)
        {
            writer.WriteStartElement("tab");
            writer.WriteAttributeString("name", tab.Name);
            if (!string.IsNullOrWhiteSpace(tab.Caption))
                writer.WriteAttributeString("caption", tab.Caption);
            // Only false is written; a visible tab carries no visible attribute.
            if (!tab.Visible)
                writer.WriteAttributeString("visible", XmlUtils.BooleanToString(tab.Visible));
            WritePlacementAttribute(tab.Placement);

            foreach (RibbonGroupDefinition group in tab.Groups)
            {
                WriteGroup(group);
            }

            writer.WriteEndElement();
        }

        private void WriteGroup(RibbonGroupDefinition group)
        {
            writer.WriteStartElement("group");
            writer.WriteAttributeString("name", group.Name);
            if (!string.IsNullOrWhiteSpace(group.Caption))
                writer.WriteAttributeString("caption", group.Caption);
            if (!string.IsNullOrWhiteSpace(group.ImageKey))
                writer.WriteAttributeString("image", group.ImageKey);
            // The dialog is stored only by its action's name.
            if (group.DialogAction != null)
                writer.WriteAttributeString("dialog", group.DialogAction.Name);
            // The empty string that LayoutToString returns for SingleColumn is never written
            // because of this check.
            if (group.Layout != RibbonGroupLayout.SingleColumn)
                writer.WriteAttributeString("layout", LayoutToString(group.Layout));
            if (!group.Visible)
                writer.WriteAttributeString("visible", XmlUtils.BooleanToString(group.Visible));
            WritePlacementAttribute(group.Placement);

            foreach (RibbonItemDefinition item in group.Items)
            {
                WriteItem(item);
            }

            writer.WriteEndElement();
        }

        private string LayoutToString(RibbonGroupLayout ribbonGroupLayout)
        {
            switch (ribbonGroupLayout)
            {
                case RibbonGroupLayout.Rows:
                    return "rows";
                case RibbonGroupLayout.Columns:
                    return "columns";
                case RibbonGroupLayout.SingleColumn:
                default:
                    return "";
            }
        }

        /// <summary>
        /// Only action items carry a name, caption and visibility. Separators and wraps carry at
        /// most a placement attribute, and an item of any other type writes nothing.
        /// </summary>
        private void WriteItem(RibbonItemDefinition item)
        {
            if (item.Type == RibbonItemType.Action)
            {
                writer.WriteStartElement("item");
                writer.WriteAttributeString("name", item.Name);
                if (!string.IsNullOrWhiteSpace(item.Caption))
                    writer.WriteAttributeString("caption", item.Caption);
                if (!item.Visible)
                    writer.WriteAttributeString("visible", XmlUtils.BooleanToString(item.Visible));
                WritePlacementAttribute(item.Placement);
                writer.WriteEndElement();
            }
            else if (item.Type == RibbonItemType.Separator)
            {
                writer.WriteStartElement("separator");
                WritePlacementAttribute(item.Placement);
                writer.WriteEndElement();
            }
            else if (item.Type == RibbonItemType.Wrap)
            {
                writer.WriteStartElement("wrap");
                WritePlacementAttribute(item.Placement);
                writer.WriteEndElement();
            }
        }
    }
}
