/*
 * Lets the user build a StyleIdentifier in one of three modes picked by radio buttons: a class
 * name alone, an element category with an optional class name, or an element type and/or
 * stereotype with an optional class name. Every control change handler ends in SetResult, which
 * asks HasResult whether the current mode has enough input and then either assigns Identifier or
 * clears the field. Assigning Identifier writes the value back into the controls through
 * BindIdentifier and raises StyleIdentifierChanged. The updating flag, shared by SetResult,
 * SetPanels and BindIdentifier, stops control events fired during that write-back from rebuilding
 * the identifier.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Dialogs.Styles
{
    public partial class StyleIdentifierControl : UserControl, ILocalizable
    {
        /// <summary>
        /// True only while BindIdentifier is writing into the controls; SetResult and SetPanels
        /// return at once while it is set.
        /// </summary>
        private bool updating;
        private StyleIdentifier identifier;
        /// <summary>
        /// Raised on each assignment to Identifier, including those made by SetResult; not raised
        /// when SetResult finds no result and clears the field directly.
        /// </summary>
        public event EventHandler StyleIdentifierChanged;
        private void OnStyleIdentifierChanged(EventArgs e)
        {
            if (StyleIdentifierChanged != null)
                StyleIdentifierChanged(this, e);
        }

        /// <summary>
        /// Hidden from designer serialization, so the designer writes no value for it into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StyleIdentifier Identifier
        {
            get
            {
                return identifier;
            }
            set
            {
                // Stores first, then pushes the value into the controls, then notifies, so
                // listeners see controls that already match.
                identifier = value;
                BindIdentifier(identifier);
                OnStyleIdentifierChanged(EventArgs.Empty);
            }
        }

        public StyleIdentifierControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it fills the combo boxes created there;
            // localization of the rest waits for OnLoad.
            BindData();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ApplyLocalization();
        }

        private void BindData()
        {
            // The first entry carries a null object, and BindElementTypes treats any
            // non-DiagramType object as no filter.
            diagramFilterComboBox.Items.Add(new ObjectComboItem("(All elements)", null));
            foreach (KeyValuePair<string, DiagramType> kvp in MetaModel.Instance.DiagramTypes.OrderBy(x => x.Value.Name))
                diagramFilterComboBox.Items.Add(new ObjectComboItem(kvp.Value.Name, kvp.Value));
            // BindElementTypes below reads this selection, so the element type list starts
            // unfiltered.
            diagramFilterComboBox.SelectedIndex = 0;

            BindElementTypes();
            BindElementCategories();
        }

        /// <summary>
        /// With no element type selected, offers every stereotype; otherwise only those for the
        /// selected type.
        /// </summary>
        private void BindStereotypes()
        {
            ElementType selType = GetSelectedType();
            stereotypeComboBox.BeginUpdate();
            stereotypeComboBox.Items.Clear();
            if (selType == null)
            {
                stereotypeComboBox.Items.AddRange(StereotypeManager.Instance.AllStereotypes.ToArray());
            }
            else
            {
                stereotypeComboBox.Items.AddRange(StereotypeManager.Instance.GetStereotypesFor(selType).ToArray());
            }
            stereotypeComboBox.EndUpdate();
        }

        /// <summary>
        /// ElementCategory.None is not offered, so category mode can only yield one of these four
        /// values.
        /// </summary>
        private void BindElementCategories()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            elementCategoryComboBox.Items.Add(new ObjectComboItem(localizer.Get("Entity", true), ElementCategory.Entity));
            elementCategoryComboBox.Items.Add(new ObjectComboItem(localizer.Get("Relationship", true), ElementCategory.Relationship));
            elementCategoryComboBox.Items.Add(new ObjectComboItem(localizer.Get("Drawing", true), ElementCategory.Drawing));
            elementCategoryComboBox.Items.Add(new ObjectComboItem(localizer.Get("Container", true), ElementCategory.Container));
        }

        /// <summary>
        /// Lists the selected diagram's allowed elements, or all element types when the filter is
        /// empty or "(All elements)", sorted by name.
        /// </summary>
        private void BindElementTypes()
        {
            List<ElementType> types = new List<ElementType>();
            if (diagramFilterComboBox.SelectedItem != null && ((ObjectComboItem)diagramFilterComboBox.SelectedItem).ObjectItem is DiagramType)
                types = new List<ElementType>(((DiagramType)((ObjectComboItem)diagramFilterComboBox.SelectedItem).ObjectItem).AllowedElements);
            else
                types = MetaModel.Instance.ElementTypes.ToList();
            types = types.OrderBy(x => x.Name).ToList();
            // Clearing the items also drops the current element type selection.
            itemTypeComboBox.Items.Clear();
            foreach (ElementType type in types)
                itemTypeComboBox.Items.Add(new ObjectComboItem(type.ToString(), type));
        }

        private void classNameTextBox_TextChanged(object sender, EventArgs e)
        {
            SetResult();
        }

        private void SetResult()
        {
            if (updating)
                return;
            // On no result, the field is cleared directly, so neither BindIdentifier nor
            // StyleIdentifierChanged runs and the controls keep their state.
            if (HasResult())
            {
                string cls = classNameTextBox.Text.Trim();
                if (generalRadioButton.Checked)
                    Identifier = new StyleIdentifier(cls);
                else if (forElementCategoryRadioButton.Checked)
                {
                    if (!string.IsNullOrEmpty(cls))
                        Identifier = new StyleIdentifier(cls, GetSelectedCategory());
                    else
                        Identifier = new StyleIdentifier(GetSelectedCategory());
                }
                else if (forSpecialElementRadioButton.Checked)
                {
                    ElementType type = GetSelectedType();
                    StereotypedType stype = null;
                    // With only a stereotype typed, for example "X", the result is
                    // StereotypedType(null, "X", "X").
                    if (type == null)
                        stype = new StereotypedType(null, stereotypeComboBox.Text.Trim(), stereotypeComboBox.Text.Trim());
                    else
                        stype = new StereotypedType(type.Type, stereotypeComboBox.Text.Trim(), type.DefaultName);
                    if (!string.IsNullOrEmpty(cls))
                        Identifier = new StyleIdentifier(cls, stype);
                    else
                        Identifier = new StyleIdentifier(stype);
                }
            }
            else
                identifier = null;
        }

        /// <summary>
        /// General mode needs a non-blank class name, category mode a selected category, special
        /// mode a selected type or non-blank stereotype text; with no radio checked there is never
        /// a result.
        /// </summary>
        private bool HasResult()
        {
            if (generalRadioButton.Checked)
                return classNameTextBox.Text.Trim() != "";
            else if (forSpecialElementRadioButton.Checked)
            {
                if (itemTypeComboBox.SelectedItem != null || !string.IsNullOrWhiteSpace(stereotypeComboBox.Text))
                 return true;
                return false;
             }
            else if (forElementCategoryRadioButton.Checked)
            {
                if (elementCategoryComboBox.SelectedItem != null)
                    return true;
                return false;
            }
            return false;
        }

        private void diagramFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetResult();
        }

        private void itemTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetResult();
            // Rebuilds the result first, then refills the stereotype list for the newly chosen
            // type.
            BindStereotypes();
        }

        private void stereotypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetResult();
            // BindElementTypes clears the element type list, so a stereotype pick drops the
            // element type selection.
            BindElementTypes();
        }

        private void elementCategoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetResult();
        }


        private void generalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetPanels();
        }

        private void forSpecialElementRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetPanels();
        }

        private void forElementCategoryRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetPanels();
        }

        /// <summary>
        /// Enables only the options panel of the checked mode, then recomputes the result.
        /// </summary>
        private void SetPanels()
        {
            if (updating)
                return;
            forSpecialElementOptionsPanel.Enabled = forSpecialElementRadioButton.Checked;
            forElementCategoryPanel.Enabled = forElementCategoryRadioButton.Checked;
            SetResult();
        }

        private void stereotypeComboBox_TextChanged(object sender, EventArgs e)
        {
            SetResult();
        }

        private void BindIdentifier(StyleIdentifier identifier)
        {
            // Returns if a bind is already running.
            if (updating)
                return;
            updating = true;
            if (identifier == null)
            {
                forElementCategoryRadioButton.Checked = false;
                forSpecialElementRadioButton.Checked = false;
                generalRadioButton.Checked = false;
                stereotypeComboBox.Text = "";
                elementCategoryComboBox.SelectedIndex = -1;
                diagramFilterComboBox.SelectedIndex = -1;
                itemTypeComboBox.SelectedIndex = -1;
                classNameTextBox.Text = "";
            }
            else
            {
                // Setting a radio button to true unchecks its siblings, so the last true one wins;
                // an identifier with both a class name and a type ends in special element mode.
                generalRadioButton.Checked = !string.IsNullOrWhiteSpace(identifier.ClassName);
                forElementCategoryRadioButton.Checked = identifier.Category != ElementCategory.None;
                forSpecialElementRadioButton.Checked = identifier.Type != null;
                // Set here because SetPanels returns early while updating is true.
                forSpecialElementOptionsPanel.Enabled = forSpecialElementRadioButton.Checked;
                forElementCategoryPanel.Enabled = forElementCategoryRadioButton.Checked;

                elementCategoryComboBox.SetSelectedObjectItemValue(identifier.Category);
                if (identifier.Type != null)
                {
                    // Resets the filter to "(All elements)"; the handler this fires does nothing
                    // because updating is set.
                    diagramFilterComboBox.SelectedIndex = 0;
                    itemTypeComboBox.SetSelectedObjectItemValue(MetaModel.Instance.GetElementType(identifier.Type.Type));
                    if (identifier.Type.Stereotype != null)
                        stereotypeComboBox.Text = identifier.Type.Stereotype.Name;
                    else
                        stereotypeComboBox.Text = "";
                }
                else
                {
                    stereotypeComboBox.Text = "";
                    diagramFilterComboBox.SelectedIndex = -1;
                    itemTypeComboBox.SelectedIndex = -1;
                }
                classNameTextBox.Text = identifier.ClassName;
            }
            updating = false;
        }

        private ElementCategory GetSelectedCategory()
        {
            // Throws if no category is selected; SetResult calls it only after HasResult has
            // checked that.
            return (ElementCategory)((ObjectComboItem)elementCategoryComboBox.SelectedItem).ObjectItem;
        }

        private ElementType GetSelectedType()
        {
            ElementType selType = null;
            // Returns null when nothing is selected, since a null SelectedItem fails the type
            // test.
            if (itemTypeComboBox.SelectedItem is ObjectComboItem)
                selType = (ElementType)((ObjectComboItem)itemTypeComboBox.SelectedItem).ObjectItem;
            return selType;
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer result = Localizer.Instance.GetControlLocalizer(this);
            result.AutoLocalizeControl(this);
            return result;
        }

        /// <summary>
        /// Fixed key under which the localizer looks up this control's texts.
        /// </summary>
        public string LocalizedFormName
        {
            get { return "StyleIdentifierControl"; }
        }
    }
}
