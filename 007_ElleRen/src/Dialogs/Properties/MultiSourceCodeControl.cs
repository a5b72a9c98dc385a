/*
 * Lets the user view and edit an element's source code text for each code language and each
 * section. Loading an owner fills the section combo from the owner, then the language combo from
 * the installed templates plus any extra languages in the owner's sets. It preselects the first
 * language and section that hold non-empty code. Changing either combo calls SelectSourceCode,
 * which shows the buffered edit if there is one and the stored code otherwise. Typing records the
 * text in editedSourceCodes and raises DataChanged; the element's code changes only when
 * GetSaveCommand's commands run or SetSourceCodes is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.SourceCodes;
using ElleRen.Core.Generation.SourceCode;
using ElleRen.SyntaxHighlighting;
using ElleRen.Synchro.Synchronization;
using ElleRen.Properties;

namespace ElleRen.Dialogs.Properties {
    using Settings = ElleRen.Properties.Settings;

    public partial class MultiSourceCodeControl : PropertiesEditorPage, ILocalizable, ISaveableEditor {

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISourceCodeOwner Element {
            get { return element; }
            set { element = value; }
        }

        public event EventHandler DataChanged;

        private void OnDataChanged(EventArgs e) {
            if (DataChanged != null)
                DataChanged(this, e);
        }

        /// <summary>
        /// The language last read by SelectSourceCode; the TextChanged handler files edits under
        /// this value rather than reading the combo again.
        /// </summary>
        private string activeSourceCodeLanguage;
        private ISourceCodeOwner element;
        /// <summary>
        /// Unsaved edits, keyed by language id, then by section uid, then holding the text. Only
        /// sections typed into appear here.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> editedSourceCodes = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Only this constructor replaces the designer's Consolas font with the SourceCodeFont
        /// setting; the dialog/project constructor keeps the designer font.
        /// </summary>
        public MultiSourceCodeControl() {
            InitializeComponent();
            this.bodyCodeEditor.Font = Settings.Default.SourceCodeFont;
        }

        public MultiSourceCodeControl(IPropertiesDialog form, Project project) : base(form, project) {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            this.ApplyLocalization();
        }

        public SpecializedLocalizer ApplyLocalization() {

            SpecializedLocalizer sl = Localizer.Instance.GetControlLocalizer(this);
            sl.AutoLocalizeControl(this);
            return sl;
        }

        public string LocalizedFormName {
            get {
                return "MultiSourceCodeControl";
            }
        }

        private void BindSourceCodeSections() {

            sectionComboBox.Clear();
            foreach (SourceCodeSection section in this.element.GetSourceCodeSections()) {
                sectionComboBox.AddItem(section);
            }
        }

        private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            SelectSourceCode();
        }

        /// <summary>
        /// When language is null, the editor keeps whatever text it last showed. A missing
        /// SourceCodeSet for the language is added to the element at once, outside the edit buffer.
        /// A null result from GetSourceCode is shown as an empty editor.
        /// </summary>
        private void SelectSourceCode() {

            var language = GetActiveLanguage();
            this.activeSourceCodeLanguage = language;

            var section = GetActiveSection();

            // With no code language installed (no code templates in the profile) there is no code to show.
            if (this.element != null && language != null) {

                if (this.element.SourceCodeSets != null) {
                    if (!this.element.SourceCodeSets.ContainsKey(language)) {
                        this.element.SourceCodeSets.Add(language, new SourceCodeSet(this.element, language));
                    }
                }

                this.bodyCodeEditor.Keywords = new SyntaxHighlightResolver().GetSyntaxHighlightKeywords(language);

                this.bodyCodeEditor.Text = GetSourceCode(language, section) ?? "";
            }
        }

        /// <summary>
        /// Section items are normally SourceCodeSection objects, read by Uid; a plain string is
        /// used as is. Anything else yields null, and SetEditedSourceCode then drops the edit.
        /// </summary>
        private string GetActiveSection() {
            string section = null;
            if (sectionComboBox.SelectedValue is SourceCodeSection sourceCodeSection) {
                section = sourceCodeSection.Uid;
            } else
                section = sectionComboBox.SelectedValue as string;
            return section;
        }

        /// <summary>
        /// CodeLanguage items come from the templates; plain strings are languages found only in
        /// the element's SourceCodeSets.
        /// </summary>
        private string GetActiveLanguage() {
            string language = null;
            if (languageComboBox.SelectedValue is string sel)
                language = sel;
            else {
                var clsel = languageComboBox.SelectedValue as CodeLanguage;
                if (clsel != null)
                    language = clsel.Id;
            }
            return language;
        }

        private void BindSourceCodeLanguages() {

            if (this.element == null)
                return;

            string activeLanguage = string.Empty;
            string firstSection = string.Empty;
            // Both values come from the first set holding any non-empty code. Example: sets cs
            // {a:"", b:"x"} and vb {c:"y"} give activeLanguage "cs" and firstSection "b".
            if (this.element.SourceCodeSets != null && element.SourceCodeSets.Any(x => x.Value?.SourceCodes.Any(y => !string.IsNullOrEmpty(y.Value)) == true)) {
                activeLanguage = element.SourceCodeSets.Where(x => x.Value?.SourceCodes.Any(y => !string.IsNullOrEmpty(y.Value)) == true)
                    .Select(x => x.Key).FirstOrDefault();
                firstSection = element.SourceCodeSets.Select(x => x.Value?.SourceCodes.Where(y => !string.IsNullOrEmpty(y.Value))
                    .Select(y => y.Key).FirstOrDefault()).Where(x => !string.IsNullOrEmpty(x)).FirstOrDefault();
            }

            this.languageComboBox.Clear();
            var languageList = new List<string>();
            foreach (CodeLanguage language in SourceCodeTemplates.Languages.ToArray()) {
                this.languageComboBox.AddItem(language);
                languageList.Add(language.Id);

                if (activeLanguage == language.Id)
                    this.languageComboBox.SelectedIndex = this.languageComboBox.ItemsCount - 1;
            }

            // Languages stored on the element but lacking a template are appended as plain
            // strings, so their existing code can still be opened.
            var selectedIndex = -1;
            if (this.element.SourceCodeSets != null) {
                foreach (var item in this.element.SourceCodeSets.Keys) {
                    if (!languageList.Contains(item)) {
                        this.languageComboBox.AddItem(item);
                        if (activeLanguage == item)
                            selectedIndex = this.languageComboBox.ItemsCount - 1;
                    }
                }
            }
            if (selectedIndex != -1)
                this.languageComboBox.SelectedIndex = selectedIndex;

            // Falls back to the first language when no set had non-empty code.
            if (this.languageComboBox.SelectedIndex == -1)
                this.languageComboBox.SelectedIndex = 0;

            // The section is matched by uid among the items already bound by
            // BindSourceCodeSections. When it does not match, the first section is chosen.
            var firstSectionItem = sectionComboBox.Items.OfType<SourceCodeSection>().FirstOrDefault(x => x.Uid == firstSection);
            sectionComboBox.SelectedValue = firstSectionItem;
            if (sectionComboBox.SelectedIndex == -1 && sectionComboBox.ItemsCount > 0)
                sectionComboBox.SelectedIndex = 0;
        }

        private void bodyCodeEditor_TextChanged(object sender, EventArgs e) {

            // SelectSourceCode adds a set for the active language whenever SourceCodeSets is
            // non-null, so this check drops edits mainly when the element has no SourceCodeSets.
            if (this.activeSourceCodeLanguage != null && this.element.SourceCodeSets != null &&
                this.element.SourceCodeSets.ContainsKey(this.activeSourceCodeLanguage)) {

                var section = GetActiveSection();

                SetEditedSourceCode(this.activeSourceCodeLanguage, section, this.bodyCodeEditor.Text);

                NotifyChange();
            }
        }

        /// <summary>
        /// Creates the inner dictionary and the section entry on demand. A null language or section
        /// discards the text.
        /// </summary>
        private void SetEditedSourceCode(string language, string section, string text) {

            if (language == null || section == null)
                return;

            if (!this.editedSourceCodes.ContainsKey(language))
                this.editedSourceCodes.Add(language, new Dictionary<string, string>());

            var sourceCodes = this.editedSourceCodes[language];

            if (!sourceCodes.ContainsKey(section))
                sourceCodes.Add(section, null);

            sourceCodes[section] = text;
        }

        /// <summary>
        /// Buffered text wins over stored text, so switching sections and back keeps unsaved edits.
        /// Returns null when neither the buffer nor the element has the language.
        /// </summary>
        private string GetSourceCode(string language, string section) {

            if (this.editedSourceCodes.ContainsKey(language)) {
                var sourceCodes = this.editedSourceCodes[language];
                if (sourceCodes.ContainsKey(section))
                    return sourceCodes[section];
            }

            if (this.element.SourceCodeSets != null && this.element.SourceCodeSets.ContainsKey(language)) {

                var sourceCodeSet = this.element.SourceCodeSets[language];
                return sourceCodeSet.GetSourceCode(section);
            }

            return null;
        }

        private void NotifyChange() {
            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Forwards the diagram element's model element; a null element reaches LoadSourceCodeOwner
        /// as null and yields false.
        /// </summary>
        protected override bool LoadElement(IConcreteDiagramElement element) {
            return LoadElement(element?.ModelElement);
        }

        protected override bool LoadElement(IModelElement element) {
            ISourceCodeOwner sourceCodeOwner = element as ISourceCodeOwner;
            return LoadSourceCodeOwner(sourceCodeOwner);
        }

        /// <summary>
        /// Returns false for elements that are not source code owners and leaves the current
        /// element unchanged. Sections must be bound before languages because
        /// BindSourceCodeLanguages selects a section item by uid.
        /// </summary>
        internal bool LoadSourceCodeOwner(ISourceCodeOwner sourceCodeOwner) {
            if (sourceCodeOwner == null)
                return false;

            this.element = sourceCodeOwner;

            BindSourceCodeSections();
            BindSourceCodeLanguages();

            return true;
        }

        /// <summary>
        /// Diagram elements get no save command; code is saved only through the model element
        /// overload.
        /// </summary>
        public override Command GetSaveCommand(ref IConcreteDiagramElement element) {
            return null;
        }

        /// <summary>
        /// Builds one SetSourceCodeCommand per buffered language/section pair, even when the text
        /// matches what is stored. Example: a buffer with cs sections s1 and s2 gives two commands.
        /// An empty buffer still returns a CombinedCommand, holding no commands.
        /// </summary>
        public override Command GetSaveCommand(ref IModelElement element) {

            ISourceCodeOwner sourceCodeOwner = element as ISourceCodeOwner;
            if (sourceCodeOwner == null)
                return null;

            List<Command> commands = new List<Command>();
            foreach (var al in this.editedSourceCodes) {

                var language = al.Key;
                foreach (var section in al.Value) {
                    var sectionUid = section.Key;
                    var sourceCode = section.Value;
                    commands.Add(new SetSourceCodeCommand(sourceCodeOwner, language, sectionUid, sourceCode));
                }
            }

            return new CombinedCommand("SetSourceCodes", commands);
        }

        /// <summary>
        /// The argument is a local copy, so any reassignment made through the ref parameter does
        /// not reach the caller.
        /// </summary>
        public Command GetSourceCodeSaveCommand(IModelElement element) {
            return GetSaveCommand(ref element);
        }

        /// <summary>
        /// Writes the buffered text straight into owner.SourceCodeSets, creating missing sets and
        /// section entries. The buffer is not cleared, so repeated calls write the same texts
        /// again.
        /// </summary>
        internal void SetSourceCodes(ISourceCodeOwner owner) {

            var sourceCodeSets = owner.SourceCodeSets;

            foreach (var al in this.editedSourceCodes) {

                var alUid = al.Key;
                foreach (var type in al.Value) {
                    var typeUid = type.Key;
                    var sourceCode = type.Value;

                    if (!sourceCodeSets.ContainsKey(alUid)) {
                        sourceCodeSets.Add(alUid, new SourceCodeSet(owner, alUid));
                    }

                    if (!sourceCodeSets[alUid].SourceCodes.ContainsKey(typeUid)) {
                        sourceCodeSets[alUid].SourceCodes.Add(typeUid, null);
                    }

                    sourceCodeSets[alUid].SourceCodes[typeUid] = sourceCode;
                }
            }
        }

        private void sectionComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            SelectSourceCode();
        }

        /// <summary>
        /// Returns the live buffer, not a copy, so later edits also change the returned object.
        /// </summary>
        public object GetEditorState() {
            return this.editedSourceCodes;
        }

        /// <summary>
        /// Any other state type is ignored. The editor text is not refreshed here; the new buffer
        /// shows at the next SelectSourceCode.
        /// </summary>
        public void SetEditorState(object state) {
            if (state is Dictionary<string, Dictionary<string, string>>) {
                this.editedSourceCodes = (Dictionary<string, Dictionary<string, string>>)state;
            }
        }
    }
}
