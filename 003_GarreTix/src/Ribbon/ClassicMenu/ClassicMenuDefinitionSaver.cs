/*
 * Writes a ClassicMenuDefinition to a file in the same XML shape the loader reads. Save opens one
 * XmlTextWriter into the writer field, which WriteMenus, WriteMenu and the item writers share, so
 * those helpers only work while Save's using block is open. Optional attributes are left out when
 * blank, and visible is written only when false. This matches the loader's defaults, so a save
 * followed by a load gives back the same values.
 */
using System.Xml;
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Text;

namespace GarreTix.Ribbon.ClassicMenu
{
    public class ClassicMenuDefinitionSaver
    {
        private string fileName;
        /// <summary>
        /// Holds a writer only while Save runs, and that writer is disposed at the end of Save;
        /// before the first Save the field is null.
        /// </summary>
        private XmlTextWriter writer;

        public ClassicMenuDefinitionSaver(string fileName)
        {
            this.fileName = fileName;
        }

        public void Save(ClassicMenuDefinition definition)
        {
            // Creates or overwrites the file at fileName. Disposing the writer at the end of the
            // block flushes and closes it.
            using (writer = new XmlTextWriter(fileName, Encoding.UTF8))
            {
                writer.WriteStartElement("menuDefinition");

                WriteMenus(definition.Menus);

                writer.WriteEndElement();
            }
        }

        private void WriteMenus(List<Menu> menus)
        {
            foreach (var menu in menus)
            {
                WriteMenu(menu);
            }
        }

        private void WriteMenu(Menu menu)
        {
            writer.WriteStartElement("menu");
            writer.WriteAttributeString("name", menu.Name);
            // A blank caption is omitted, and on reload the loader then falls back to the name.
            if (!string.IsNullOrWhiteSpace(menu.Caption))
            {
                writer.WriteAttributeString("caption", menu.Caption);
            }
            if (!menu.Visible)
            {
                writer.WriteAttributeString("visible", XmlUtils.BooleanToString(menu.Visible));
            }
            if (!string.IsNullOrWhiteSpace(menu.Reference))
            {
                writer.WriteAttributeString("ref", menu.Reference);
            }
            if (!string.IsNullOrWhiteSpace(menu.Context))
            {
                writer.WriteAttributeString("context", menu.Context);
            }
            if (!string.IsNullOrWhiteSpace(menu.Command))
            {
                writer.WriteAttributeString("command", menu.Command);
            }
            if (!string.IsNullOrWhiteSpace(menu.Icon))
            {
                writer.WriteAttributeString("icon", menu.Icon);
            }
            // Items are written by runtime type. A null entry, or any MenuItem subtype not listed
            // here, matches no branch and is skipped.
            foreach (var item in menu.Items)
            {
                if (item is Menu)
                {
                    WriteMenu((Menu)item);
                }
                else if (item is MenuCommandItem)
                {
                    WriteMenuCommandItem((MenuCommandItem)item);
                }
                else if (item is MenuSeparator)
                {
                    WriteSeparator();
                }
                else if (item is ContextPart)
                {
                    WriteContextPart((ContextPart)item);
                }
            }
            writer.WriteEndElement();
        }

        private void WriteContextPart(ContextPart item)
        {
            writer.WriteStartElement("contextPart");
            // Unlike the optional menu attributes, context is written even when it is blank.
            writer.WriteAttributeString("context", item.Context);
            writer.WriteEndElement();
        }

        private void WriteMenuCommandItem(MenuCommandItem item)
        {
            writer.WriteStartElement("item");
            writer.WriteAttributeString("name", item.Name);
            if (!string.IsNullOrWhiteSpace(item.Caption))
            {
                writer.WriteAttributeString("caption", item.Caption);
            }
            if (!item.Visible)
            {
                writer.WriteAttributeString("visible", XmlUtils.BooleanToString(item.Visible));
            }
            writer.WriteEndElement();
        }

        private void WriteSeparator()
        {
            writer.WriteStartElement("separator");
            writer.WriteEndElement();
        }
    }
}
