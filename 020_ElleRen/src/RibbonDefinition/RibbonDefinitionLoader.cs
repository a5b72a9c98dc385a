/*
 * Parses ribbon XML into a RibbonDefinition tree. The root element is named ribbon and holds an
 * optional quickAccessBar, tab elements, and contextGroup elements that wrap further tabs. Each
 * level reads its attributes through XmlUtils: blank captions become null, visibility defaults to
 * true, and a placement attribute on tabs, groups and items is mapped to a PlacementType. Items
 * and group dialog actions are resolved by name through UIActionCatalog.Default, and any item the
 * catalog does not resolve is dropped. Setting LoadOnlyQuickAccess before Load makes it skip tabs
 * and context groups.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;
using ElleRen.Core.CommandProcessing;
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.RibbonDefinition
{
    public class RibbonDefinitionLoader
    {
        /// <summary>
        /// This is the caller's stream, and Load reads it from its current position.
        /// </summary>
        Stream stream;

        private IApplicationCommandProcessorProvider processorProvider;
        private bool loadOnlyQuickAccess;
        public bool LoadOnlyQuickAccess
        {
            get { return loadOnlyQuickAccess; }
            set { loadOnlyQuickAccess = value; }
        }

        public RibbonDefinitionLoader(Stream stream)
        {
            this.stream = stream;
        }
        public RibbonDefinition Load(IApplicationCommandProcessorProvider processorProvider)
        {
            RibbonDefinition definition = new RibbonDefinition();
            this.processorProvider = processorProvider;
            XDocument xDoc;
            // DTDs are ignored and no resolver is set, so external entities are not fetched.
            // Whitespace-only text nodes are dropped while reading.
            XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, IgnoreWhitespace = true };
            using (XmlReader reader = XmlReader.Create(stream, readerSettings))
            {
                xDoc = XDocument.Load(reader);
            }
            XElement xRoot = xDoc.Root;

            // The comparison only matches an un-namespaced root named ribbon. Anything else yields
            // null rather than an empty definition, so callers must handle null.
            if (xRoot.Name != "ribbon")
                return null;

            LoadQuickAccessBar(definition, xRoot);
            if (!loadOnlyQuickAccess)
            {
                LoadTabs(definition, xRoot);
                LoadContextGroups(definition, xRoot);
            }

            return definition;
        }

        private void LoadQuickAccessBar(RibbonDefinition definition, XElement xRoot)
        {
            // Without a quickAccessBar element, QuickAccessBar is not assigned here and keeps
            // whatever value RibbonDefinition starts with.
            XElement xQuickAccessBar = xRoot.Element("quickAccessBar");
            if (xQuickAccessBar != null)
            {
                definition.QuickAccessBar = new RibbonQuickAccessBarDefinition();
                // Every child element is tried as an item whatever its name; unrecognised ones
                // come back null and are skipped.
                foreach (XElement xItem in xQuickAccessBar.Elements())
                {
                    var itemDefinition = LoadItem(xItem);
                    if (itemDefinition != null)
                        definition.QuickAccessBar.AddItem(itemDefinition);
                }
            }
        }

        private void LoadTabs(RibbonDefinition definition, XElement xRoot)
        {
            foreach (XElement xTab in xRoot.Elements("tab"))
            {
                var tabDefinition = LoadTab(xTab);
                // Tabs are added in document order, invisible ones included; their Visible flag is
                // recorded and the builder later skips them.
                definition.AddTab(tabDefinition);
            }
        }

        private void LoadContextGroups(RibbonDefinition definition, XElement xRoot)
        {
            foreach (XElement xCtxGroup in xRoot.Elements("contextGroup"))
            {
                string name = XmlUtils.GetValue(xCtxGroup.Attribute("name"));
                string caption = ConvertToNullIfEmpty(XmlUtils.GetValue(xCtxGroup.Attribute("caption")));
                // The color comes from a hex attribute, with Transparent passed to HexToColor as
                // its default.
                Color color = DrawingUtils.HexToColor(XmlUtils.GetValue(xCtxGroup.Attribute("color")), Color.Transparent);
                RibbonTabGroupDefinition groupDefinition = new RibbonTabGroupDefinition(name, caption, color);
                definition.AddContextTabGroup(groupDefinition);

                foreach (XElement xTab in xCtxGroup.Elements("tab"))
                {
                    var tabDefinition = LoadTab(xTab);
                    groupDefinition.AddTab(tabDefinition);
                }
            }
        }

        private string ConvertToNullIfEmpty(string text)
        {
            // Whitespace-only text counts as empty too, so a caption of "  " becomes null.
            if (string.IsNullOrWhiteSpace(text))
                return null;
            return text;
        }

        private RibbonTabDefinition LoadTab(XElement xTab)
        {
            string name = XmlUtils.GetValue(xTab.Attribute("name"));
            string caption = ConvertToNullIfEmpty(XmlUtils.GetValue(xTab.Attribute("caption")));
            // visible defaults to true when the attribute is absent.
            bool visible = XmlUtils.GetBooleanValue(xTab.Attribute("visible"), true);

            RibbonTabDefinition tabDefinition = new RibbonTabDefinition(name, caption);
            tabDefinition.Placement = GetPlacement(xTab);
            tabDefinition.Visible = visible;
            foreach (XElement xGroup in xTab.Elements("group"))
            {
                LoadGroups(tabDefinition, xGroup);
            }

            return tabDefinition;
        }

        private PlacementType GetPlacement(XElement xElem)
        {
            var placementRaw = XmlUtils.GetValue(xElem.Attribute("placement"));
            // Matching is exact and case-sensitive, so a missing or unknown value such as "Add"
            // gives Default.
            switch (placementRaw)
            {
                case "add":
                    return PlacementType.Add;
                case "remove":
                    return PlacementType.Remove;
                case "append":
                    return PlacementType.Append;
                case "replace":
                    return PlacementType.Replace;
                default:
                    return PlacementType.Default;
            }
        }

        private void LoadGroups(RibbonTabDefinition tab, XElement xGroup)
        {
            string name = XmlUtils.GetValue(xGroup.Attribute("name"));
            string caption = ConvertToNullIfEmpty(XmlUtils.GetValue(xGroup.Attribute("caption")));
            string dialogActionName = XmlUtils.GetValue(xGroup.Attribute("dialog"));
            string layoutRaw = XmlUtils.GetValue(xGroup.Attribute("layout"));
            bool visible = XmlUtils.GetBooleanValue(xGroup.Attribute("visible"), true);

            // The initial Columns is always overwritten below. Any value other than rows or
            // columns, including a missing attribute, gives Default, which the builder later
            // resolves from the group's controls.
            GarreTix.Ribbon.RibbonControl.RibbonGroupLayout layout = GarreTix.Ribbon.RibbonControl.RibbonGroupLayout.Columns;
            if (layoutRaw == "rows")
                layout = GarreTix.Ribbon.RibbonControl.RibbonGroupLayout.Rows;
            else if (layoutRaw == "columns")
                layout = GarreTix.Ribbon.RibbonControl.RibbonGroupLayout.Columns;
            else
                layout = GarreTix.Ribbon.RibbonControl.RibbonGroupLayout.Default;

            UIActionDefinition uiDialogAction = null;
            // The dialog name is looked up in the catalog only when it has text; otherwise the
            // group has no dialog action.
            if (!string.IsNullOrWhiteSpace(dialogActionName))
            {
                uiDialogAction = UIActionCatalog.Default.Get(dialogActionName);
            }
            RibbonGroupDefinition groupDefinition = new RibbonGroupDefinition(name, caption, uiDialogAction, layout);
            groupDefinition.Placement = GetPlacement(xGroup);
            groupDefinition.Visible = visible;
            // The group is attached to its tab before its items are read, so it is kept even if
            // every one of its items is dropped.
            tab.AddGroup(groupDefinition);

            foreach (XElement xItem in xGroup.Elements())
            {
                var itemDefinition = LoadItem(xItem);
                if (itemDefinition != null)
                    groupDefinition.AddItem(itemDefinition);
            }
        }

        /// <summary>
        /// Only item, separator and wrap elements are recognised. Matching is by local name, so any
        /// namespace is ignored; other elements return null.
        /// </summary>
        private RibbonItemDefinition LoadItem(XElement xItem)
        {
            switch (xItem.Name.LocalName)
            {
                case "item":
                    return LoadRibbonItem(xItem);
                case "separator":
                    return new RibbonItemDefinition(RibbonItemType.Separator) { Placement = GetPlacement(xItem) };
                case "wrap":
                    return new RibbonItemDefinition(RibbonItemType.Wrap) { Placement = GetPlacement(xItem) };
                default:
                    return null;
            }
        }

        private RibbonItemDefinition LoadRibbonItem(XElement xItem)
        {
            string name = XmlUtils.GetValue(xItem.Attribute("name"));
            string caption = ConvertToNullIfEmpty(XmlUtils.GetValue(xItem.Attribute("caption")));
            bool visible = XmlUtils.GetBooleanValue(xItem.Attribute("visible"), true);
            bool important = XmlUtils.GetBooleanValue(xItem.Attribute("important"), false);

            // The item's name doubles as its catalog key, while the caption is kept separately and
            // may be null.
            var uiDefinition = UIActionCatalog.Default.Get(name);

            // When the catalog gives null, the element vanishes from the definition without an
            // error.
            if (uiDefinition != null)
            {
                return new RibbonItemDefinition(name, caption, uiDefinition, visible) { Important = important, Placement=GetPlacement(xItem)};
            }

            return null;
        }

    }
}
