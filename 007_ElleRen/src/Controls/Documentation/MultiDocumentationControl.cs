using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.TextRendering;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Projecting;
using GarreTix.Controls.CustomTabControl;

namespace ElleRen.Controls.Documentation
{
    /// <summary>
    /// The documentation of an item in its sections: one tab a section (the main one first, then
    /// the item's predefined and named sections), each a formatted text editor. The texts edited
    /// here reach the items through the change commands the control builds.
    /// </summary>
    public class MultiDocumentationControl : UserControl, ElleRen.Dialogs.Properties.ISaveableEditor
    {
        // Not a TabControl, which the theme replaces once by a copy of its pages at that time.
        private BetterTabControl sectionTabs = new BetterTabControl { Dock = DockStyle.Fill };
        private readonly Dictionary<string, ItemDocumentation> documentations = new Dictionary<string, ItemDocumentation>();
        private readonly Dictionary<string, FormattedTextEditor.FormattedTextEditor> editors = new Dictionary<string, FormattedTextEditor.FormattedTextEditor>();
        private Project project;
        private bool binding;

        public event FormattedTextChangedEventHandler FormattedTextChanged;

        public MultiDocumentationControl()
        {
            Controls.Add(sectionTabs);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set
            {
                project = value;
                foreach (var editor in editors.Values)
                    editor.Project = value;
            }
        }

        /// <summary>The item whose documentation is edited (it offers the predefined sections).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDocumentable ActiveElement { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object AIRequest { get; set; }

        public bool ShowAIButton { get; set; }

        /// <summary>The sections as edited, by section name (the main section under "").</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, ItemDocumentation> Documentations => documentations;

        /// <summary>Shows copies of the sections, with the main and the active item's predefined sections where they are missing.</summary>
        public void SetDocumentations(List<ItemDocumentation> sections)
        {
            binding = true;
            documentations.Clear();
            editors.Clear();
            sectionTabs.Dispose();
            Controls.Add(sectionTabs = new BetterTabControl { Dock = DockStyle.Fill });
            var names = new List<string> { ItemDocumentation.MainSectionName };
            names.AddRange(ActiveElement?.GetPredefinedDocumentationSections() ?? ItemDocumentation.GetDefaultDocumentationSections());
            names.AddRange((sections ?? new List<ItemDocumentation>()).Select(x => x.SectionName ?? ItemDocumentation.MainSectionName));
            foreach (string name in names.Distinct())
            {
                var section = sections?.FirstOrDefault(x => (x.SectionName ?? ItemDocumentation.MainSectionName) == name)?.Clone()
                              ?? new ItemDocumentation(name, new FormattedText());
                documentations[name] = section;
                AddTab(section);
            }
            binding = false;
        }

        /// <summary>Shows the item's sections, the tab of the named section chosen.</summary>
        public void SetDocumentationsFrom(IDocumentable item, string selectedSection)
        {
            ActiveElement = item;
            SetDocumentations(item?.Documentations?.ToList());
            sectionTabs.SwitchToTab(sectionTabs.TabPages.FirstOrDefault(x => x.Name == selectedSection));
        }

        /// <summary>The sections as edited, as a dialog's saved state keeps them.</summary>
        public object GetEditorState()
        {
            return documentations.Values.Select(x => x.Clone()).ToList();
        }

        public void SetEditorState(object state)
        {
            SetDocumentations((List<ItemDocumentation>)state);
        }

        public void Clear()
        {
            ActiveElement = null;
            SetDocumentations(null);
        }

        private void AddTab(ItemDocumentation section)
        {
            string name = section.SectionName ?? ItemDocumentation.MainSectionName;
            var editor = new FormattedTextEditor.FormattedTextEditor { Dock = DockStyle.Fill, Project = project, FormattedText = section.Documentation };
            editor.FormattedTextChanged += (s, e) => Editor_FormattedTextChanged(name, editor, e);
            var page = new BetterTabPage(name, section.IsMain ? "Documentation" : name);
            page.AddControl(editor);
            sectionTabs.AddTab(page);
            editors[name] = editor;
        }

        private void Editor_FormattedTextChanged(string sectionName, FormattedTextEditor.FormattedTextEditor editor, EventArgs e)
        {
            if (binding)
                return;
            documentations[sectionName].Documentation = editor.FormattedText;
            FormattedTextChanged?.Invoke(this, e);
        }

        /// <summary>The command giving the item the edited sections; null when none differs from the item's.</summary>
        public Command GetCombinedChangeCommand(IDocumentable element)
        {
            return element == null ? null : GetCombinedChangeCommand(new List<IDocumentable> { element });
        }

        public Command GetCombinedChangeCommand(IEnumerable<IDocumentable> elements)
        {
            var commands = GetChangeCommands(elements?.ToList() ?? new List<IDocumentable>());
            // One section's command stands alone, so the text typed into it adds to its undo step.
            return commands.Count == 0 ? null : commands.Count == 1 ? commands[0] : new CombinedCommand("ChangeDocumentation", commands);
        }

        /// <summary>One command a section whose text differs from the items' text of that section.</summary>
        public List<Command> GetChangeCommands(List<IDocumentable> elements)
        {
            var commands = new List<Command>();
            elements = elements.Where(x => x != null).ToList();
            if (elements.Count == 0)
                return commands;
            foreach (var section in documentations.Values)
            {
                string name = section.SectionName ?? ItemDocumentation.MainSectionName;
                var changed = elements.Where(item => !IsSameText(item.Documentations?.FirstOrDefault(x => (x.SectionName ?? ItemDocumentation.MainSectionName) == name), section)).ToList();
                if (changed.Count > 0)
                    commands.Add(new SetDocumentationCommand(changed, name, section.IsExportable, section.Documentation ?? new FormattedText()));
            }
            return commands;
        }

        /// <summary>A section missing on the item is the same as an empty one.</summary>
        private static bool IsSameText(ItemDocumentation current, ItemDocumentation edited)
        {
            if (current == null || current.IsEmpty)
                return edited.IsEmpty;
            return current.Documentation.Equals(edited.Documentation);
        }

        public void FocusText()
        {
            if (sectionTabs.ActiveTab != null && editors.TryGetValue(sectionTabs.ActiveTab.Name, out var editor))
                editor.FocusText();
        }

        public void UpdateToolbarVisibility()
        {
            foreach (var editor in editors.Values)
                editor.UpdateToolbarVisibility();
        }
    }
}
