/*
 * Keeps one code body per language in sourceCodes and edits one language at a time in a shared
 * text box. Changing the language text first stores the box's text under the old language, then
 * shows the new language's code or an empty box. GetSaveCommand stores the current text the same
 * way and passes every non-empty body to a SetSourceCodesCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Property page of an element's source code, one body a language: the language is chosen or
    /// typed above, its code is edited below; a language left with no code is dropped on saving.
    /// </summary>
    public class SourceCodeDefinitionControl : PropertiesEditorPage
    {
        private readonly ComboBox languageComboBox = new ComboBox { Name = "languageComboBox", Dock = DockStyle.Top };
        private readonly TextBox codeTextBox = new TextBox { Name = "codeTextBox", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, AcceptsReturn = true, AcceptsTab = true, WordWrap = false, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f) };
        /// <summary>
        /// Working copy of the element's bodies keyed by language; it is cleared and filled on load
        /// and otherwise changes only through StoreCurrentCode.
        /// </summary>
        private readonly Dictionary<string, string> sourceCodes = new Dictionary<string, string>();
        /// <summary>
        /// This is the language whose code the box shows; while it is empty, text typed in the box
        /// is never stored.
        /// </summary>
        private string currentLanguage = "";

        public SourceCodeDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            languageComboBox.TextChanged += LanguageComboBox_TextChanged;
            codeTextBox.TextChanged += (sender, e) => FieldValueChanged();
            Controls.Add(codeTextBox);
            Controls.Add(languageComboBox);
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            if (item is not ISourceCodeElement element) return false;
            sourceCodes.Clear();
            // The bodies are copied pair by pair, so edits never alter the element's own
            // dictionary.
            foreach (KeyValuePair<string, string> pair in element.SourceCodeBody ?? new Dictionary<string, string>()) sourceCodes[pair.Key] = pair.Value;
            languageComboBox.Items.Clear();
            languageComboBox.Items.AddRange(sourceCodes.Keys.ToArray());
            // currentLanguage is set before the combo text, so the TextChanged handler sees no
            // switch and does not store the previous box text under the new language.
            currentLanguage = sourceCodes.Keys.FirstOrDefault() ?? "";
            languageComboBox.Text = currentLanguage;
            codeTextBox.Text = sourceCodes.TryGetValue(currentLanguage, out string code) ? code : "";
            return true;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            if (item is not ISourceCodeElement element) return null;
            // The box text reaches sourceCodes only when stored, so without this step the edits to
            // the language on screen would be lost.
            StoreCurrentCode();
            return new SetSourceCodesCommand(element, sourceCodes.Where(x => !string.IsNullOrEmpty(x.Value)).ToDictionary(x => x.Key, x => x.Value));
        }

        private void StoreCurrentCode()
        {
            if (currentLanguage.Length > 0) sourceCodes[currentLanguage] = codeTextBox.Text;
        }

        private void LanguageComboBox_TextChanged(object sender, EventArgs e)
        {
            string language = languageComboBox.Text.Trim();
            // This runs on every keystroke; deleting the last letter of "Java" stores the code
            // under "Java" and shows the empty code of "Jav", and such intermediate languages left
            // empty are dropped on save.
            if (language == currentLanguage) return;
            StoreCurrentCode();
            currentLanguage = language;
            codeTextBox.Text = sourceCodes.TryGetValue(language, out string code) ? code : "";
        }
    }
}
