/*
 * Reads a menu definition XML document from a stream into a ClassicMenuDefinition tree. Load
 * parses the whole document and checks the root element. LoadMenus then walks each top-level menu
 * element, and LoadMenu and LoadItem recurse through child elements, so menus can nest to any
 * depth. Missing attributes fall back to defaults: caption falls back to the name and visible to
 * true.
 */
using GarreTix.Common.Utils;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace GarreTix.Ribbon.ClassicMenu
{
    public class ClassicMenuDefinitionLoader
    {
        /// <summary>
        /// Load reads from the stream's current position. Disposing the XmlReader leaves the stream
        /// open, because CloseInput defaults to false, so the caller still owns it.
        /// </summary>
        private Stream stream;

        public ClassicMenuDefinitionLoader(Stream stream)
        {
            this.stream = stream;
        }

        public ClassicMenuDefinition Load()
        {
            ClassicMenuDefinition result = new ClassicMenuDefinition();
            // With DTD processing prohibited, a document containing a DOCTYPE makes XDocument.Load
            // throw an XmlException. The null resolver means no external resource is fetched.
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            XDocument xDefinition;
            using (var reader = XmlReader.Create(stream, readerSettings))
            {
                xDefinition = XDocument.Load(reader);
            }

            var xRoot = xDefinition.Root;
            // The root must be named menuDefinition with no namespace. Any other root returns null
            // rather than an empty definition, so callers must check for null.
            if (xRoot.Name != "menuDefinition")
            {
                return null;
            }

            LoadMenus(result, xRoot);

            return result;
        }

        private void LoadMenus(ClassicMenuDefinition definition, XElement xRoot)
        {
            // Only direct menu children of the root are read; other top-level elements are
            // ignored.
            var xMenus = xRoot.Elements("menu");
            foreach (var xMenu in xMenus)
            {
                var menu = LoadMenu(xMenu);
                definition.Menus.Add(menu);
            }
        }

        private Menu LoadMenu(XElement xMenu)
        {
            var name = XmlUtils.GetValue(xMenu.Attribute("name"));
            var reference = XmlUtils.GetValue(xMenu.Attribute("ref"));
            var caption = XmlUtils.GetValue(xMenu.Attribute("caption")) ?? name;
            var context = XmlUtils.GetValue(xMenu.Attribute("context"));
            var command = XmlUtils.GetValue(xMenu.Attribute("command"));
            var visible = XmlUtils.GetBooleanValue(xMenu.Attribute("visible"), true);

            var menu = new Menu(name, caption);
            menu.Name = name;
            menu.Visible = visible;
            menu.Reference = reference;
            menu.Context = context;
            menu.Command = command;
            menu.Icon = XmlUtils.GetValue(xMenu.Attribute("icon"));

            // Every child element adds one entry whatever its name, so an unrecognised element
            // adds the null that LoadItem returns.
            foreach (var xItem in xMenu.Elements())
            {
                menu.Items.Add(LoadItem(xItem));
            }

            return menu;
        }

        /// <summary>
        /// Maps an element's local name to a model type. A nested menu recurses into LoadMenu, and
        /// any other name yields null.
        /// </summary>
        private MenuItem LoadItem(XElement xItem)
        {
            switch (xItem.Name.LocalName)
            {
                case "item":
                    return LoadCommandItem(xItem);
                case "separator":
                    return new MenuSeparator();
                case "menu":
                    return LoadMenu(xItem);
                case "contextPart":
                    return LoadContextPart(xItem);
                default:
                    return null;
            }
        }

        private MenuCommandItem LoadCommandItem(XElement xItem)
        {
            string name = XmlUtils.GetValue(xItem.Attribute("name"));
            string caption = XmlUtils.GetValue(xItem.Attribute("caption")) ?? name;
            bool visible = XmlUtils.GetBooleanValue(xItem.Attribute("visible"), true);
            return new MenuCommandItem(name, caption, visible);
        }
        private ContextPart LoadContextPart(XElement xItem)
        {
            return new ContextPart(XmlUtils.GetValue(xItem.Attribute("context")));
        }
    }
}
