/*
 * Creates or edits a tagged value. The tag name is typed or picked from the supplied names, the
 * type comes from a localized enumeration, and a hidden flag is set with a check box. A value
 * editor matching the chosen type is rebuilt inside the group box each time the type changes. The
 * constructors fill both combo boxes and select the first type. The edit constructor then copies
 * the existing value into the controls through BindData. Clicking OK builds a new TaggedValue from
 * the controls into Result, which the caller reads after the dialog closes.
 */
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using GarreTix.Localization.Special;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Lists.TaggedValues;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties
{
    public class TaggedValueEditorForm : DialogForm
    {
        /// <summary>
        /// Stays null until OK is clicked, unless a caller assigns it through Result.
        /// </summary>
        TaggedValue result;

        Project project;

        /// <summary>
        /// Null when creating a new value. ShowDefaultValueEditor uses it to decide what Definition
        /// the editor gets.
        /// </summary>
        TaggedValue editedTaggedValue;

        private Button cancelButton;
        private Button okButton;
        private Label tagNameLabel;
        private ThemedComboBox tagNameComboBox;
        private GroupBox valueGroupBox;
        private ThemedComboBox typeComboBox;
        private Label typeLabel;
        private CheckBox isHiddenCheckBox;

        private IContainer components = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal TaggedValue Result
        {
            get { return result; }
            set { result = value; }
        }

        public Project Project
        {
            get { return project; }
        }

        /// <summary>
        /// The ITaggedValueEditor currently shown in the group box. It is null until an editor has
        /// been built.
        /// </summary>
        ITaggedValueEditor activeEditor;
        LocalizedEnumeration<TaggedValueType> taggedValueTypes;

        /// <summary>
        /// Initialize must fill the type list before SelectedIndex is set. ShowDefaultValueEditor
        /// casts the selected item and switches on it, so it needs a selection.
        /// </summary>
        public TaggedValueEditorForm(Project project, string[] tagNames)
        {
            this.InitializeComponent();
            this.InitializeScalingAndTheme();

            this.project = project;

            this.tagNameComboBox.AddItems(tagNames);

            this.Initialize();

            this.typeComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Chaining means the lists are filled and an editor built before BindData overwrites the
        /// controls with the edited value.
        /// </summary>
        public TaggedValueEditorForm(Project project, string[] tagNames, TaggedValue editedTaggedValue)
            : this(project, tagNames)
        {
            this.editedTaggedValue = editedTaggedValue;

            this.BindData();
        }

        private void Initialize()
        {
            this.taggedValueTypes = new LocalizedEnumeration<TaggedValueType>("TaggedValues", "TaggedValueType");
            this.typeComboBox.AddItems(this.taggedValueTypes);
        }

        private void BindData()
        {
            this.tagNameComboBox.Text = this.editedTaggedValue.Name;

            // Selects the enumeration item whose Value equals the edited value's type.
            this.typeComboBox.SelectedItem =
                this.taggedValueTypes.FirstOrDefault(x => x.Value == this.editedTaggedValue.Type);

            this.isHiddenCheckBox.Checked = this.editedTaggedValue.IsHidden;

            // Rebuilt explicitly because editedTaggedValue is now set, so the new editor receives
            // the edited value's definition. Selecting an item that is already selected would not
            // change the index.
            this.ShowDefaultValueEditor();

            if (this.activeEditor != null)
            {
                // Assigned after the editor exists and has its Definition, so the value lands in
                // the editor for the matching type.
                this.activeEditor.Value = this.editedTaggedValue.Value;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // A fresh object is built, so the edited TaggedValue passed in is not modified. Value
            // and TypeDefinition keep the constructor's values when no editor is active.
            this.result = new TaggedValue("", "");
            this.result.Name = this.tagNameComboBox.Text;
            // The type combo is a DropDownList filled with LocalizedEnumerationItem entries, so
            // the selection can be cast back to read the enum value.
            this.result.Type = ((LocalizedEnumerationItem<TaggedValueType>)this.typeComboBox.SelectedItem).Value;
            this.result.IsHidden = this.isHiddenCheckBox.Checked;

            if (this.activeEditor != null)
            {
                this.result.Value = this.activeEditor.Value;
                this.result.TypeDefinition = this.activeEditor.TypeDefinition;
            }
        }

        /// <summary>
        /// Returns null when no Localizer instance exists. Otherwise it localizes the form using
        /// its LocalizedFormName and the "Form" section, then returns that localizer.
        /// </summary>
        public override GarreTix.Localization.SpecializedLocalizer ApplyLocalization()
        {
            if (Localizer.Instance == null)
                return null;

            var res = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Form");
            res.AutoLocalizeForm(this);
            return res;
        }

        public override string LocalizedFormName
        {
            get { return "TaggedValueEditorForm"; }
        }

        private void TypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowDefaultValueEditor();
        }

        /// <summary>
        /// Disposes the old editors before clearing the group box, because removing controls from
        /// the collection does not dispose them.
        /// </summary>
        private void ShowDefaultValueEditor()
        {
            foreach (Control item in this.valueGroupBox.Controls)
                item.Dispose();

            this.valueGroupBox.Controls.Clear();

            var selectedItem = (LocalizedEnumerationItem<TaggedValueType>)this.typeComboBox.SelectedItem;
            Control editor = null;

            // Maps each type to its editor. Text and LongText share TextValueEditor, differing
            // only in its flag. A type not listed leaves the group box empty and activeEditor
            // unchanged.
            switch (selectedItem.Value)
            {
                case TaggedValueType.Text:
                    editor = new TextValueEditor(false);
                    break;

                case TaggedValueType.LongText:
                    editor = new TextValueEditor(true);
                    break;

                case TaggedValueType.FormattedText:
                    editor = new FormattedTextValueEditor();
                    break;

                case TaggedValueType.Enumeration:
                    editor = new EnumerationValueEditor();
                    break;

                case TaggedValueType.Date:
                    editor = new DateValueEditor();
                    break;

                case TaggedValueType.Boolean:
                    editor = new CheckBoxEditor();
                    break;

                case TaggedValueType.Integer:
                    editor = new NumberValueEditor(0);
                    break;

                case TaggedValueType.Double:
                    editor = new NumberValueEditor(10);
                    break;

                case TaggedValueType.Reference:
                    editor = new TaggedValueReferencePicker(this.project);
                    break;

                default:
                    break;
            }

            if (editor != null)
            {
                // The theme is applied before the editor joins the group box.
                new ThemeApplicator(editor).Apply();
                this.valueGroupBox.Controls.Add(editor);

                // Scales the editor's height plus one for this form, once it has a parent.
                editor.Height = GarreTix.Common.Gui.Rendering.ApplicationRenderer.Scale(editor.Height + 1, this);

                // The cast requires every editor created above to implement ITaggedValueEditor.
                activeEditor = (ITaggedValueEditor)editor;

                // Large editors fill the whole group box. Others dock to the top at their scaled
                // height.
                if (activeEditor.IsLargeEditor)
                    editor.Dock = DockStyle.Fill;
                else editor.Dock = DockStyle.Top;

                // A new value gives the editor no definition. An edited value gives the
                // TaggedValue of its Definition when it has one, and otherwise the edited value
                // itself.
                if (this.editedTaggedValue == null)
                    activeEditor.Definition = null;
                else
                {
                    if (this.editedTaggedValue.Definition == null)
                        activeEditor.Definition = this.editedTaggedValue;
                    else activeEditor.Definition = this.editedTaggedValue.Definition.TaggedValue;
                }

                // Only editors that implement ILocalizable are localized.
                ILocalizable loc = activeEditor as ILocalizable;

                if (loc != null)
                    loc.ApplyLocalization();

                editor.Visible = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.tagNameLabel = new Label();
            this.tagNameComboBox = new ThemedComboBox();
            this.valueGroupBox = new GroupBox();
            this.typeComboBox = new ThemedComboBox();
            this.typeLabel = new Label();
            this.isHiddenCheckBox = new CheckBox();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(324, 228);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(243, 228);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "%%Buttons.Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // tagNameLabel
            // 
            this.tagNameLabel.AutoSize = true;
            this.tagNameLabel.Location = new Point(12, 15);
            this.tagNameLabel.Name = "tagNameLabel";
            this.tagNameLabel.Size = new Size(68, 13);
            this.tagNameLabel.TabIndex = 0;
            this.tagNameLabel.Text = "##TagName";
            // 
            // tagNameComboBox
            // 
            this.tagNameComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tagNameComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.tagNameComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.tagNameComboBox.Location = new Point(104, 12);
            this.tagNameComboBox.Name = "tagNameComboBox";
            this.tagNameComboBox.Size = new Size(295, 21);
            this.tagNameComboBox.TabIndex = 1;
            // 
            // valueGroupBox
            // 
            this.valueGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.valueGroupBox.Location = new Point(12, 89);
            this.valueGroupBox.Name = "valueGroupBox";
            this.valueGroupBox.Size = new Size(387, 133);
            this.valueGroupBox.TabIndex = 5;
            this.valueGroupBox.TabStop = false;
            this.valueGroupBox.Text = "##TaggedValue";
            // 
            // typeComboBox
            // 
            this.typeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.typeComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.typeComboBox.Location = new Point(104, 39);
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.Size = new Size(295, 21);
            this.typeComboBox.TabIndex = 3;
            this.typeComboBox.SelectedIndexChanged += new EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new Point(12, 42);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new Size(45, 13);
            this.typeLabel.TabIndex = 2;
            this.typeLabel.Text = "##Type";
            // 
            // isHiddenCheckBox
            // 
            this.isHiddenCheckBox.AutoSize = true;
            this.isHiddenCheckBox.Location = new Point(104, 66);
            this.isHiddenCheckBox.Name = "isHiddenCheckBox";
            this.isHiddenCheckBox.Size = new Size(82, 17);
            this.isHiddenCheckBox.TabIndex = 4;
            this.isHiddenCheckBox.Text = "##IsHidden";
            this.isHiddenCheckBox.UseVisualStyleBackColor = true;
            // 
            // TaggedValueEditorForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(411, 263);
            this.Controls.Add(this.isHiddenCheckBox);
            this.Controls.Add(this.typeComboBox);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.valueGroupBox);
            this.Controls.Add(this.tagNameComboBox);
            this.Controls.Add(this.tagNameLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(200, 264);
            this.Name = "TaggedValueEditorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Tagged Value";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
