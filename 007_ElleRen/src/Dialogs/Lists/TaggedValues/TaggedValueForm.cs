/*
 * Edits one DefaultTaggedValue: its name, type, multiple-values and hidden flags, a default value
 * entered in a type-specific editor control, and the list of stereotyped types it applies to. The
 * constructors build the controls and the type list, then either keep a blank tagged value or bind
 * a given one into the controls. Picking a type in the combo box rebuilds the editor inside
 * defaultValuePanel. OK writes the control values back into the edited object itself. Closing any
 * other way asks for confirmation once contentWasChanged has been set by a user edit.
 */
using GarreTix.Controls;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.EnhancedList;
using GarreTix.Localization;
using GarreTix.Localization.Special;
using ElleRen.Core.Projecting.TaggedValues;
using ElleRen.Dialogs.Pickers;

namespace ElleRen.Dialogs.Lists.TaggedValues
{
    public partial class TaggedValueForm
        : GarreTix.Controls.Base.DialogForm
    {
        /// <summary>
        /// Initialize must run before any binding, because BindTaggedValue looks up items in
        /// taggedValueTypes. editedTaggedValue is assigned only after Initialize, so an editor
        /// built before then gets a null Definition (see the check in ShowDefaultValueEditor).
        /// </summary>
        public TaggedValueForm()
        {
            InitializeComponent();

            InitializeScalingAndTheme();

            SetMinimumSize(365, 275);

            Initialize();

            this.editedTaggedValue =
                new DefaultTaggedValue(
                    new ElleRen.Core.Projecting.TaggedValue("", ""));
        }

        /// <summary>
        /// this() runs first, so the blank value it creates is replaced here. The caller's object
        /// is the one changed when OK is pressed.
        /// </summary>
        public TaggedValueForm(DefaultTaggedValue taggedValue)
            : this()
        {
            editedTaggedValue = taggedValue;

            BindTaggedValue(editedTaggedValue);
        }

        /// <summary>
        /// The type is selected before the editor is built, and the editor's Value is set last,
        /// after its Definition. contentWasChanged stays false because the controls are not focused
        /// while they are filled here.
        /// </summary>
        private void BindTaggedValue(DefaultTaggedValue defaultTaggedValue)
        {
            nameTextBox.Text = defaultTaggedValue.TaggedValue.Name;
            typeComboBox.SelectedValue =
                taggedValueTypes.FirstOrDefault(x => x.Value == defaultTaggedValue.TaggedValue.Type);
            multipleValuesCheckBox.Checked = defaultTaggedValue.TaggedValue.MultipleValues;
            isHiddenCheckBox.Checked = defaultTaggedValue.TaggedValue.IsHidden;

            SetAppliesTo(defaultTaggedValue.AppliesTo);

            // Called directly so the editor matches the bound type even when setting SelectedValue
            // raised no change event.
            ShowDefaultValueEditor();

            if (activeEditor is not null)
            {
                activeEditor.Value = defaultTaggedValue.TaggedValue.Value;
            }
        }

        /// <summary>
        /// The combo box holds LocalizedEnumerationItem entries for TaggedValueType, which
        /// ShowDefaultValueEditor and okButton_Click cast SelectedValue back to.
        /// </summary>
        private void Initialize()
        {
            taggedValueTypes = new LocalizedEnumeration<ElleRen.Core.Projecting.TaggedValueType>(
                "TaggedValues", "TaggedValueType");

            typeComboBox.Clear();
            typeComboBox.AddItems(taggedValueTypes);
        }

        /// <summary>
        /// The Focused check counts only changes made by the user, not selections made by
        /// BindTaggedValue.
        /// </summary>
        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowDefaultValueEditor();

            if (typeComboBox.Focused)
                contentWasChanged = true;
        }

        /// <summary>
        /// Replaces the default-value editor with one that matches the selected type. Boolean and
        /// Link share TextValueEditor and differ only by its flag. Integer and Float share
        /// NumberValueEditor, with 0 and 10 passed to it. A type with no case adds no editor to the
        /// panel.
        /// </summary>
        private void ShowDefaultValueEditor()
        {
            // remove everything
            foreach (var control in defaultValuePanel.Controls)
                ((Control)control).Dispose();

            // The old editors are disposed before the collection is cleared, because Clear only
            // detaches them.
            defaultValuePanel.Controls.Clear();

            // display appropriate editor
            var taggedValueType =
                ((LocalizedEnumerationItem<ElleRen.Core.Projecting.TaggedValueType>)typeComboBox.SelectedValue).Value;

            Control editor = null;

            switch (taggedValueType)
            {
                case ElleRen.Core.Projecting.TaggedValueType.Boolean:
                    editor = new TextValueEditor(false);
                    break;
                case ElleRen.Core.Projecting.TaggedValueType.Link:
                    editor = new TextValueEditor(true);
                    break;
                case ElleRen.Core.Projecting.TaggedValueType.Memo:
                    editor = new FormattedTextValueEditor();
                    break;
                case ElleRen.Core.Projecting.TaggedValueType.Enumeration:
                    editor = new EnumerationValueEditor();
                    break;
                case ElleRen.Core.Projecting.TaggedValueType.DateTime:
                    editor = new DateValueEditor();
                    break;
                case ElleRen.Core.Projecting.TaggedValueType.CheckBox:
                    editor = new CheckBoxEditor();
                    break;
                case ElleRen.Core.Projecting.TaggedValueType.Integer:
                    editor = new NumberValueEditor(0);
                    break;
                case ElleRen.Core.Projecting.TaggedValueType.Float:
                    editor = new NumberValueEditor(10);
                    break;
            }

            if (editor is not null)
            {
                defaultValuePanel.Controls.Add(editor);

                activeEditor = (ITaggedValueEditor)editor;

                // Large editors take the whole panel, and the others dock at the top at their own
                // height.
                if (activeEditor.IsLargeEditor)
                    editor.Dock = DockStyle.Fill;
                else
                    editor.Dock = DockStyle.Top;

                if (editedTaggedValue is not null)
                    activeEditor.Definition = editedTaggedValue.TaggedValue;
                else
                    activeEditor.Definition = null;

                // Edits made inside the editor mark the dialog as changed, which OnFormClosing
                // then checks.
                activeEditor.ContentChanged += new ContentChangedEventHandler(activeEditor_ContentChanged);

                if (activeEditor is ILocalizable localizableEditor)
                    localizableEditor.ApplyLocalization();

                editor.Visible = true;
            }
        }

        private void activeEditor_ContentChanged(object sender, EventArgs e)
        {
            contentWasChanged = true;
        }

        /// <summary>
        /// Runs before the dialog closes with DialogResult.OK, which the designer sets on this
        /// button. The selected item is turned into the enum by an explicit cast. Value and
        /// TypeDefinition are copied only when an editor exists, so otherwise they keep their
        /// earlier values.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            editedTaggedValue.TaggedValue.Name = nameTextBox.Text;

            editedTaggedValue.TaggedValue.Type =
                ((ElleRen.Core.Projecting.TaggedValueType)((LocalizedEnumerationItem<ElleRen.Core.Projecting.TaggedValueType>)typeComboBox.SelectedValue));

            if (activeEditor is not null)
            {
                editedTaggedValue.TaggedValue.Value = activeEditor.Value;
                editedTaggedValue.TaggedValue.TypeDefinition = activeEditor.TypeDefinition;
            }

            editedTaggedValue.TaggedValue.MultipleValues = multipleValuesCheckBox.Checked;
            editedTaggedValue.TaggedValue.IsHidden = isHiddenCheckBox.Checked;

            editedTaggedValue.AppliesTo.Set(GetAppliesTo(), false);
        }

        /// <summary>
        /// Collects the Tag of each list item that is a StereotypedType, in list order. Items whose
        /// Tag is anything else are skipped.
        /// </summary>
        private List<ElleRen.Core.MetaModel.StereotypedType> GetAppliesTo()
        {
            var types = new List<Core.MetaModel.StereotypedType>();

            foreach (var item in applyToTypesListBox.Items)
            {
                if (item.Tag is Core.MetaModel.StereotypedType)
                {
                    types.Add((Core.MetaModel.StereotypedType)item.Tag);
                }
            }

            return types;
        }

        /// <summary>
        /// The list is cleared first, so binding again replaces the entries rather than adding to
        /// them.
        /// </summary>
        private void SetAppliesTo(IList<Core.MetaModel.StereotypedType> applyTos)
        {
            applyToTypesListBox.Clear();

            foreach (var applyTo in applyTos)
            {
                AddItemToApplyToListBox(applyTo);
            }
        }

        /// <summary>
        /// The shown text comes from ToString. The icon is looked up by the type's name at the
        /// form's current DPI, and an applyTo with a null Type gets no image.
        /// </summary>
        private void AddItemToApplyToListBox(Core.MetaModel.StereotypedType applyTo)
        {
            applyToTypesListBox.AddItem(new ImageListItem
            {
                Text = applyTo.ToString(),

                Image = applyTo.Type is not null ?
                    Core.Icons.ProjectTreeIcons.ImageList.GetImage(applyTo.Type.Name, GarreTix.Common.Collections.IconSize.Icon16, this.DeviceDpi)
                    : null,

                Tag = applyTo
            });
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (nameTextBox.Focused)
                contentWasChanged = true;
        }

        private void multipleValuesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (multipleValuesCheckBox.Focused)
                contentWasChanged = true;
        }

        private void typesTree_AfterCheck(object sender, GarreTix.Controls.FastTree.NodeEventArgs e)
        {
            contentWasChanged = true;
        }

        /// <summary>
        /// Only closes without OK are checked. Validate runs before the flag is read. Any answer
        /// other than Yes cancels the close and resets DialogResult to None, so the dialog stays
        /// open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult is not DialogResult.OK)
            {
                Validate();

                if (contentWasChanged)
                {
                    if (OptionalMessageBoxForm.ShowLocalizedMessageBox(this, "CloseTaggedValueDialog", MessageBoxIcon.Information,
                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, "TaggedValueDialogCloseMsgBox", DialogResult.Yes) is not DialogResult.Yes)
                    {
                        e.Cancel = true;
                        this.DialogResult = DialogResult.None;
                    }
                }
            }

            base.OnFormClosing(e);
        }

        private void addStereotypedTypeButton_Click(object sender, EventArgs e)
        {
            // The picker is owned by this dialog and disposed after it closes. Only one chosen
            // type is added.
            using (var pickerForm = new StereotypedTypePickerForm())
            {
                pickerForm.Owner = this;

                if (pickerForm.ShowDialog() == DialogResult.OK)
                {
                    AddItemToApplyToListBox(pickerForm.SelectedType);
                }
            }
        }

        private void addTypesButton_Click(object sender, EventArgs e)
        {
            using (var pickerForm = new ElementTypePickerForm())
            {
                pickerForm.Owner = this;

                if (pickerForm.ShowDialog() == DialogResult.OK)
                {
                    // Each picked element type is wrapped in a new StereotypedType and becomes its
                    // own list entry.
                    foreach (var type in pickerForm.SelectedTypes)
                        AddItemToApplyToListBox(new Core.MetaModel.StereotypedType(type));
                }
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // The list allows a single selection, so at most one entry is removed.
            applyToTypesListBox.RemoveSelected();
        }

        private void isHiddenCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (isHiddenCheckBox.Focused)
                contentWasChanged = true;
        }
    }
}
