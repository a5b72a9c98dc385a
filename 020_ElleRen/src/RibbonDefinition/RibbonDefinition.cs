/*
 * Holds a ribbon as a tree of a quick-access bar, tabs and context tab groups, merges a
 * differential definition onto a base one, and writes a definition as XML.
 * RibbonDefinitionCompletizer walks the levels tab group, tab, group and item. At each level the
 * override's entries are matched to base entries by Name and then merged, added, replaced or
 * dropped according to their Placement, in the override's order. Base entries left unmatched
 * follow in their base order. RibbonDefinitionSaver writes the same tree, leaving out attributes
 * that hold their default value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using ElleRen.Core.ApplicationCommands;
using ElleRen.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core;
using GarreTix.Common.Utils;
using GarreTix.Common.Drawing;

namespace ElleRen.RibbonDefinition
{
    /// <summary>
    /// repräsentiert die Definition des Ribbons einschließlich der QuickAccess-Toolbar
    /// </summary>
    public class RibbonDefinition
    {
        /// <summary>
        /// Created empty so a new definition never has a null bar; BuildCompleteDefinition replaces
        /// it through the setter.
        /// </summary>
        private RibbonQuickAccessBarDefinition quickAccessBar = new RibbonQuickAccessBarDefinition();
        private List<RibbonTabDefinition> tabs = new List<RibbonTabDefinition>();
        private List<RibbonTabGroupDefinition> contextGroups = new List<RibbonTabGroupDefinition>();

        /// <summary>
        /// gibt die Definition der QuickAccess-Toolbar an
        /// </summary>
        public RibbonQuickAccessBarDefinition QuickAccessBar
        {
            get { return quickAccessBar; }
            set { quickAccessBar = value; }
        }

        /// <summary>
        /// Tabs and ContextGroups expose the live lists, so callers can change them directly as
        /// well as through the add and remove methods.
        /// </summary>
        public List<RibbonTabDefinition> Tabs { get { return tabs; } }
        public List<RibbonTabGroupDefinition> ContextGroups { get { return contextGroups; } }

        public void AddTab(RibbonTabDefinition tab)
        {
            tabs.Add(tab);
        }
        /// <summary>
        /// List.Remove takes out only the first matching occurrence and does nothing if the tab is
        /// absent.
        /// </summary>
        public void RemoveTab(RibbonTabDefinition tab)
        {
            tabs.Remove(tab);
        }

        public void AddContextTabGroup(RibbonTabGroupDefinition tabGroup)
        {
            contextGroups.Add(tabGroup);
        }
        public void RemoveContextTabGroup(RibbonTabGroupDefinition tabGroup)
        {
            contextGroups.Remove(tabGroup);
        }
    }
    
    /// <summary>
    /// erstellt ein vollständiges RibbonDefinition-Objekt, indem es ein Basis-Ribbon und alle Änderungen am Ribbon berücksichtigt
    /// </summary>
    public class RibbonDefinitionCompletizer
    {
        // private fields
        private RibbonDefinition baseDefinition;
        /// <summary>
        /// The differential definition; may be null, in which case BuildCompleteDefinition returns
        /// baseDefinition.
        /// </summary>
        private RibbonDefinition definition;


        /// <summary>
        /// Erzeugt eine neue RibbonDefinitionCompletizer-Instanz
        /// </summary>
        /// <param name="baseDefinition">das initiale Ribbon</param>
        /// <param name="definition">das angepasste Ribbon</param>
        public RibbonDefinitionCompletizer(RibbonDefinition baseDefinition, RibbonDefinition definition)
        {
            this.baseDefinition = baseDefinition;
            this.definition = definition;
        }
    

        /// <summary>
        /// erstellt ein vollständiges RibbonDefinition-Objekt unter Berücksichtigung der Definitionsdifferenzen
        /// </summary>
        public RibbonDefinition BuildCompleteDefinition()
        {
            // No user changes: the base object itself is returned, not a new one, so later edits
            // to the result also change the base.
            if (definition == null)
            {
                return baseDefinition;
            }

            RibbonDefinition result = new RibbonDefinition();
            // The quick-access bar is not merged; the override's bar replaces the base bar
            // entirely.
            result.QuickAccessBar = definition.QuickAccessBar;

            BuildContextTabGroups(result);
            BuildTabs(result);
       
            return result;
        }

        private void BuildContextTabGroups(RibbonDefinition result)
        {
            // A working copy of the base list. Matched entries are removed from it, so what is
            // left at the end are the base groups the override never mentioned.
            List<RibbonTabGroupDefinition> baseContextTabGroups = new List<RibbonTabGroupDefinition>(baseDefinition.ContextGroups);

            foreach (var tabGroup in definition.ContextGroups)
            {
                // Default means the entry modifies a base entry of the same name; if none exists,
                // the entry is dropped.
                if (tabGroup.Placement == PlacementType.Default)
                {
                    // Names are compared with string ==, which is ordinal and case-sensitive. With
                    // duplicate names the first remaining base entry is taken, so a second
                    // override of the same name matches the next one.
                    var baseTabGroup = baseContextTabGroups.FirstOrDefault(x => x.Name == tabGroup.Name);
                    if (baseTabGroup != null)
                    {
                        baseContextTabGroups.Remove(baseTabGroup);

                        var revisedTabGroup = BuildCompleteDefinition(baseTabGroup, tabGroup);
                        result.AddContextTabGroup(revisedTabGroup);
                    }

                    continue;
                }

                // Added entries are taken as they are at the override's position; a base entry
                // with the same name is not touched and is still appended later.
                if (tabGroup.Placement == PlacementType.Add)
                {
                    result.AddContextTabGroup(tabGroup);
                    continue;
                }
                // Replace swaps in the override entry only when a base entry of that name exists;
                // otherwise nothing is added.
                if (tabGroup.Placement == PlacementType.Replace)
                {
                    var baseTabGroup = baseContextTabGroups.FirstOrDefault(x => x.Name == tabGroup.Name);
                    if (baseTabGroup != null)
                    {
                        baseContextTabGroups.Remove(baseTabGroup);
                        result.AddContextTabGroup(tabGroup);
                    }
                    continue;
                }
                // Remove drops the matching base entry; an unmatched Remove adds nothing and
                // changes nothing.
                if (tabGroup.Placement == PlacementType.Remove)
                {
                    var baseTabGroup = baseContextTabGroups.FirstOrDefault(x => x.Name == tabGroup.Name);
                    if (baseTabGroup != null)
                    {
                        baseContextTabGroups.Remove(baseTabGroup);
                        continue;
                    }
                }
            }

            // die übrigen verbleibenden Elemente hinzufügen
            foreach (var tabGroup in baseContextTabGroups)
            {
                // Leftovers go after every override entry, so touching an entry moves it forward.
                // Example: base [A, B] with override [B default] gives [B merged, A].
                result.AddContextTabGroup(tabGroup);
            }
        }

        /// <summary>
        /// Merges the tabs of one context tab group. Name, caption and color always come from the
        /// base group, so the override can change only its tab set.
        /// </summary>
        private RibbonTabGroupDefinition BuildCompleteDefinition(RibbonTabGroupDefinition baseTabGroup, RibbonTabGroupDefinition tabGroup)
        {
            // An override group with no tabs keeps the base group object unchanged.
            if (tabGroup.Tabs.Count == 0)
            {
                return baseTabGroup;
            }

            var result = new RibbonTabGroupDefinition(baseTabGroup.Name, baseTabGroup.Caption, baseTabGroup.Color);

            List<RibbonTabDefinition> baseTabs = new List<RibbonTabDefinition>(baseTabGroup.Tabs);

            foreach (var tab in tabGroup.Tabs)
            {
                // Here an unmatched Default tab is kept: baseTab is then null, Remove(null) finds
                // nothing, and the tab merge returns the override tab as it is.
                if (tab.Placement == PlacementType.Default)
                {
                    var baseTab = baseTabs.FirstOrDefault(x => x.Name == tab.Name);
                    baseTabs.Remove(baseTab);

                    var revisedTab = BuildCompleteDefinition(baseTab, tab);
                    result.AddTab(revisedTab);
                    continue;
                }

                if (tab.Placement == PlacementType.Add)
                {
                    result.AddTab(tab);
                    continue;
                }
                // Replace adds the override tab whether or not a base tab of that name existed.
                if (tab.Placement == PlacementType.Replace)
                {
                    var baseTab = baseTabs.FirstOrDefault(x => x.Name == tab.Name);
                    baseTabs.Remove(baseTab);
                    result.AddTab(tab);
                    continue;
                }
                // A Remove with no match changes nothing.
                if (tab.Placement == PlacementType.Remove)
                {
                    var baseTab = baseTabs.FirstOrDefault(x => x.Name == tab.Name);
                    baseTabs.Remove(baseTab);
                }
            }

            foreach (var tab in baseTabs)
            {
                result.AddTab(tab);
            }

            return result;
        }

        /// <summary>
        /// Merges the top-level tabs by the same rules as the context groups. Example: base [A, B,
        /// C] with override [C default, D add, B remove] gives [C merged, D, A]. C and B leave the
        /// working copy, D is inserted as given, and A, never mentioned, is appended last.
        /// </summary>
        private void BuildTabs(RibbonDefinition result)
        {
            List<RibbonTabDefinition> baseTabs = new List<RibbonTabDefinition>(baseDefinition.Tabs);
            
            foreach (var tab in definition.Tabs)
            {
                if (tab.Placement == PlacementType.Default)
                {
                    var baseTab = baseTabs.FirstOrDefault(x => x.Name == tab.Name);
                    if (baseTab != null)
                    {
                        baseTabs.Remove(baseTab);
                        var revisedTab = BuildCompleteDefinition(baseTab, tab);
                        result.AddTab(revisedTab);
                    }

                    continue;
                }

                if (tab.Placement == PlacementType.Add)
                {
                    result.AddTab(tab);
                    continue;
                }
                if (tab.Placement == PlacementType.Replace)
                {
                    var baseTab = baseTabs.FirstOrDefault(x => x.Name == tab.Name);
                    if (baseTab != null)
                    {
                        baseTabs.Remove(baseTab);
                        result.AddTab(tab);
                    }
                    continue;
                }
                if (tab.Placement == PlacementType.Remove)
                {
                    var baseTab = baseTabs.FirstOrDefault(x => x.Name == tab.Name);
                    if (baseTab != null)
                    {
                        baseTabs.Remove(baseTab);
                        continue;
                    }
                }
            }

            // die übrigen verbleibenden Elemente hinzufügen
            foreach (var tab in baseTabs)
            {
                result.AddTab(tab);
            }
        }

        /// <summary>
        /// Merges one tab. Name and caption come from the base and visibility from the override;
        /// groups are merged by the same placement rules.
        /// </summary>
        private RibbonTabDefinition BuildCompleteDefinition(RibbonTabDefinition baseTab, RibbonTabDefinition tab)
        {
            // Reached from the context-group merge when no base tab matched; the override tab is
            // then used as a complete tab.
            if (baseTab == null)
            {
                return tab;
            }

            // With no groups in the override, the base tab is returned unchanged, so the
            // override's Visible value has no effect in that case.
            if (tab.Groups.Count == 0)
            {
                return baseTab;
            }

            var result = new RibbonTabDefinition(baseTab.Name, baseTab.Caption);
            result.Visible = tab.Visible;

            List<RibbonGroupDefinition> baseGroups = new List<RibbonGroupDefinition>(baseTab.Groups);

            foreach (var group in tab.Groups)
            {
                // An unmatched Default group is dropped, as at the top level.
                if (group.Placement == PlacementType.Default)
                {
                    var baseGroup = baseGroups.FirstOrDefault(x => x.Name == group.Name);
                    if (baseGroup != null)
                    {
                        baseGroups.Remove(baseGroup);

                        var revisedGroup = BuildCompleteDefinition(baseGroup, group);
                        result.AddGroup(revisedGroup);
                    }

                    continue;
                }

                if (group.Placement == PlacementType.Add)
                {
                    result.AddGroup(group);
                    continue;
                }
                if (group.Placement == PlacementType.Replace)
                {
                    var baseGroup = baseGroups.FirstOrDefault(x => x.Name == group.Name);
                    if (baseGroup != null)
                    {
                        baseGroups.Remove(baseGroup);
                        result.AddGroup(group);
                    }
                    continue;
                }
                if (group.Placement == PlacementType.Remove)
                {
                    var baseGroup = baseGroups.FirstOrDefault(x => x.Name == group.Name);
                    if (baseGroup != null)
                    {
                        baseGroups.Remove(baseGroup);
                        continue;
                    }
                }
            }

            // die übrigen verbleibenden Elemente hinzufügen
            foreach (var tabGroup in baseGroups)
            {
                result.AddGroup(tabGroup);
            }
            
            return result;
        }

        /// <summary>
        /// Merges one group's items. Name, caption, dialog action and layout come from the base;
        /// only Visible comes from the override.
        /// </summary>
        private RibbonGroupDefinition BuildCompleteDefinition(RibbonGroupDefinition baseGroup, RibbonGroupDefinition group)
        {
            // No items in the override: the base group is returned unchanged, including its
            // visibility.
            if (group.Items.Count == 0)
            {
                return baseGroup;
            }

            var result = new RibbonGroupDefinition(baseGroup.Name, baseGroup.Caption, baseGroup.DialogAction, baseGroup.Layout);
            result.Visible = group.Visible;

            List<RibbonItemDefinition> baseItems = new List<RibbonItemDefinition>(baseGroup.Items);

            foreach (var item in group.Items)
            {
                // A Default item only fixes the position of the base item. The base object is
                // added, so the override item's own caption or visibility is not used.
                if (item.Placement == PlacementType.Default)
                {
                    var baseItem = baseItems.FirstOrDefault(x => x.Name == item.Name);
                    if (baseItem != null)
                    {
                        baseItems.Remove(baseItem);
                        result.AddItem(baseItem);
                    }

                    continue;
                }

                if (item.Placement == PlacementType.Add)
                {
                    result.AddItem(item);
                    continue;
                }
                if (item.Placement == PlacementType.Replace)
                {
                    var baseItem = baseItems.FirstOrDefault(x => x.Name == item.Name);
                    if (baseItem != null)
                    {
                        baseItems.Remove(baseItem);
                        result.AddItem(item);
                    }
                    continue;
                }
                if (item.Placement == PlacementType.Remove)
                {
                    var baseItem = baseItems.FirstOrDefault(x => x.Name == item.Name);
                    if (baseItem != null)
                    {
                        baseItems.Remove(baseItem);
                        continue;
                    }
                }
            }

            // die übrigen verbleibenden Elemente hinzufügen
            foreach (var tabGroup in baseItems)
            {
                // Example: base items [x, y, z] with override [z default] give [z, x, y].
                result.AddItem(tabGroup);
            }

            return result;
        }
    }

    /// <summary>
    /// dient zum Speichern einer RibbonDefinition-Instanz
    /// </summary>
    public class RibbonDefinitionSaver
    {
        // private fields
        private string fileName;
        /// <summary>
        /// Assigned only by the using statement in Save; the Write methods use it and so work only
        /// while Save runs.
        /// </summary>
        System.Xml.XmlTextWriter writer;


        /// <summary>
        /// erstellt einen neuen RibbonDefinitionSaver
        /// </summary>
        public RibbonDefinitionSaver(string fileName)
        {
            this.fileName = fileName;
        }


        /// <summary>
        /// speichert die übergebene RibbonDefinition-Instanz
        /// </summary>
        public void Save(RibbonDefinition definition)
        {
            // This XmlTextWriter constructor creates the file or overwrites an existing one; the
            // using block closes it even if writing throws.
            using (writer = new System.Xml.XmlTextWriter(fileName, Encoding.UTF8))
            {
                // The element order is fixed: quickAccessBar first, then one tab element per tab,
                // then the contextGroup elements, all under one ribbon root.
                writer.WriteStartElement("ribbon");

                WriteQuickAccessBar(definition.QuickAccessBar);
                WriteTabs(definition.Tabs);
                WriteContextGroups(definition.ContextGroups);

                writer.WriteEndElement();
            }
        }


        private void WriteQuickAccessBar(RibbonQuickAccessBarDefinition quickAccessBar)
        {
            writer.WriteStartElement("quickAccessBar");

            foreach (var item in quickAccessBar.Items)
            {
                WriteItem(item);
            }

            writer.WriteEndElement();
        }

        private void WriteTabs(List<RibbonTabDefinition> tabs)
        {
            foreach (var tab in tabs)
            {
                WriteTab(tab);
            }
        }

        private void WriteContextGroups(List<RibbonTabGroupDefinition> contextGroups)
        {
            foreach (var contextGroup in contextGroups)
            {
                writer.WriteStartElement("contextGroup");
                writer.WriteAttributeString("name", contextGroup.Name);

                if (!string.IsNullOrWhiteSpace(contextGroup.Caption))
                {
                    writer.WriteAttributeString("caption", contextGroup.Caption);
                }

                if (contextGroup.Color != Color.Transparent)
                {
                    writer.WriteAttributeString("color", DrawingUtils.GetColorHexString(contextGroup.Color));
                }

                WritePlacementAttribute(contextGroup.Placement);
                WriteTabs(contextGroup.Tabs);

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// A Default placement produces no attribute at all; every other value is written through
        /// GetPlacementString.
        /// </summary>
        private void WritePlacementAttribute(PlacementType placement)
        {
            if (placement != PlacementType.Default)
            {
                writer.WriteAttributeString("placement", GetPlacementString(placement));
            }
        }

        /// <summary>
        /// Maps Add, Remove, Append and Replace to lowercase attribute values; any other value
        /// yields an empty string.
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
                default:
                    return "";
            }

        }

        private void WriteTab(RibbonTabDefinition tab)
        {
            writer.WriteStartElement("tab");
            writer.WriteAttributeString("name", tab.Name);

            if (!string.IsNullOrWhiteSpace(tab.Caption))
            {
                writer.WriteAttributeString("caption", tab.Caption);
            }

            // Visibility is written only when false, so the attribute appears only on hidden tabs;
            // groups and action items follow the same rule.
            if (tab.Visible == false)
            {
                writer.WriteAttributeString("visible", XmlUtils.BooleanToString(tab.Visible));
            }

            WritePlacementAttribute(tab.Placement);

            foreach (var group in tab.Groups)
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
            {
                writer.WriteAttributeString("caption", group.Caption);
            }

            if (group.DialogAction != null)
            {
                // Only the dialog action's Name is stored.
                writer.WriteAttributeString("dialog", group.DialogAction.Name);
            }

            // A Default layout produces no attribute; Columns and Rows map to lowercase names.
            if (group.Layout != GarreTix.Ribbon.RibbonControl.RibbonGroupLayout.Default)
            {
                writer.WriteAttributeString("layout", LayoutToString(group.Layout));
            }

            if (group.Visible == false)
            {
                writer.WriteAttributeString("visible", XmlUtils.BooleanToString(group.Visible));
            }

            WritePlacementAttribute(group.Placement);

            foreach (var item in group.Items)
            {
                WriteItem(item);
            }

            writer.WriteEndElement();
        }

        private string LayoutToString(GarreTix.Ribbon.RibbonControl.RibbonGroupLayout ribbonGroupLayout)
        {
            switch (ribbonGroupLayout)
            {
                case GarreTix.Ribbon.RibbonControl.RibbonGroupLayout.Columns:
                    return "columns";
                case GarreTix.Ribbon.RibbonControl.RibbonGroupLayout.Rows:
                    return "rows";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Action items carry name, caption, visibility and placement; separator and wrap elements
        /// carry only placement; any other item type writes nothing.
        /// </summary>
        private void WriteItem(RibbonItemDefinition item)
        {
            if (item.Type == RibbonItemType.Action)
            {
                writer.WriteStartElement("item");
                writer.WriteAttributeString("name", item.Name);
                if (!String.IsNullOrWhiteSpace(item.Caption))
                {
                    writer.WriteAttributeString("caption", item.Caption);
                }

                if (item.Visible == false)
                {
                    writer.WriteAttributeString("visible", XmlUtils.BooleanToString(item.Visible));
                }

                WritePlacementAttribute(item.Placement);
                writer.WriteEndElement();
                return;
            }

            if (item.Type == RibbonItemType.Separator)
            {
                writer.WriteStartElement("separator");
                WritePlacementAttribute(item.Placement);
                writer.WriteEndElement();
                return;
            }

            if (item.Type == RibbonItemType.Wrap)
            {
                writer.WriteStartElement("wrap");
                WritePlacementAttribute(item.Placement);
                writer.WriteEndElement();
            }
        }
    }
}
