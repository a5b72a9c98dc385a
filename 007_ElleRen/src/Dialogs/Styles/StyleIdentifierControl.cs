/*
 * Lets the user build a StyleIdentifier in one of three modes chosen by radio button: a class name
 * alone, an element category, or an element type with a stereotype, where a diagram filter can
 * narrow the type list. User edits reach SetResult, which reads the controls, builds a new
 * identifier and assigns it through Identifier. That setter writes the identifier back into the
 * controls with BindIdentifier and raises StyleIdentifierChanged. The updating flag stops the
 * control events fired during that write-back from running SetResult again.
 * doNotChangeClassNameTextBox and suppressDiagramFilterChange keep the write-back from overwriting
 * the class name being typed or the diagram filter the user just picked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Styles;
using DiagramType = ElleRen.Core.MetaModel.DiagramType;

namespace ElleRen.Dialogs.Styles
{
    /// <summary>
    /// Used to define a style identifier.
    /// </summary>
    public class StyleIdentifierControl : UserControl, ILocalizable
    {
        #region Private Fields

        /// <summary>
        /// Caption of the first diagram filter entry, whose object is null and means no filter; set
        /// by ApplyLocalization and read by BindData.
        /// </summary>
        private string allElementsText;
        /// <summary>
        /// True only while classNameTextBox_TextChanged runs, so the rebind in BindIdentifier
        /// leaves the text box alone.
        /// </summary>
        private bool doNotChangeClassNameTextBox = false;
        /// <summary>
        /// Alias flag taken from the last bound identifier and copied onto each identifier that
        /// SetResult builds.
        /// </summary>
        private bool isAlias = false;
        /// <summary>
        /// Current result; null when the chosen mode lacks the input that HasResult requires.
        /// </summary>
        private StyleIdentifier identifier = null;
        private Panel forElementCategoryPanel;
        private ThemedComboBox elementCategoryComboBox;
        private Label elementCategoryLabel;
        private RadioButton forElementCategoryRadioButton;
        private Panel forSpecialElementOptionsPanel;
        private ThemedComboBox stereotypeComboBox;
        private ThemedComboBox diagramFilterComboBox;
        private ThemedComboBox itemTypeComboBox;
        private Label stereotypeLabel;
        private Label itemTypeLabel;
        private Panel generalOptionsPanel;
        private ThemedTextBox classNameTextBox;
        private Label classLabel;
        private RadioButton generalRadioButton;
        private RadioButton forSpecialElementRadioButton;
        private TableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Re-entrancy guard held by BindIdentifier while it sets controls, so their change events
        /// neither rebuild the result nor toggle panels.
        /// </summary>
        private bool updating = false;
        /// <summary>
        /// Set while the diagram filter handler rebuilds the result, so BindIdentifier does not
        /// reset the filter the user just chose.
        /// </summary>
        private bool suppressDiagramFilterChange = false;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="StyleIdentifierControl"/>.
        /// </summary>
        public StyleIdentifierControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when style identifier has changed.
        /// </summary>
        public event EventHandler StyleIdentifierChanged;

        #endregion

        #region Protected Methods

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Localization must come first: BindData uses allElementsText, and without it the
            // first filter entry would get a null caption.
            ApplyLocalization();
            BindData();

            new ThemeApplicator(this).Apply();
        }

        private void OnStyleIdentifierChanged(EventArgs e)
        {
            StyleIdentifierChanged?.Invoke(this, e);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets <see cref="Identifier"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StyleIdentifier Identifier
        {
            get
            {
                return this.identifier;
            }
            // Each assignment, including null or the same value, rebinds the controls and raises
            // StyleIdentifierChanged.
            set
            {
                this.identifier = value;
                BindIdentifier(identifier);
                OnStyleIdentifierChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region Private Methods

        private void BindData()
        {
            try
            {
                // The filter's selection is saved before the entries are added and restored after
                // them.
                object selectedDiagramType = this.diagramFilterComboBox.SelectedValue;

                this.diagramFilterComboBox.BeginUpdate();
                // The all-elements entry carries a null object, which BindElementTypes treats as
                // no diagram filter.
                this.diagramFilterComboBox.AddItem(new ObjectComboItem(this.allElementsText, null));
                foreach (var d in MetaModel.Instance.DiagramTypes.OrderBy(x => x.Value.Name))
                {
                    this.diagramFilterComboBox.AddItem(new ObjectComboItem(d.Value.Name, d.Value));
                }
                this.diagramFilterComboBox.EndUpdate();
                this.diagramFilterComboBox.SelectedValue = selectedDiagramType;

                // Element types are bound after the filter because BindElementTypes reads the
                // filter's current selection.
                BindElementTypes();
                BindElementCategories();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lists every stereotype when no element type is selected, otherwise only those that
        /// StereotypeManager returns for the selected type.
        /// </summary>
        private void BindStereotypes()
        {
            ElementType selectedType = GetSelectedType();

            stereotypeComboBox.BeginUpdate();

            stereotypeComboBox.Clear();
            if (selectedType == null) stereotypeComboBox.AddItems(StereotypeManager.Instance.AllStereotypes);
            else stereotypeComboBox.AddItems(StereotypeManager.Instance.GetStereotypesFor(selectedType as ElementType));

            stereotypeComboBox.EndUpdate();
        }

        /// <summary>
        /// Adds one entry per category with its localized caption; the list is not cleared first.
        /// </summary>
        private void BindElementCategories()
        {
            SpecializedLocalizer localizer =
                Localizer.Instance.GetControlLocalizer(this);

            elementCategoryComboBox.AddItem(new ObjectComboItem(localizer.Get("Entity", true), ElementCategory.Entity));
            elementCategoryComboBox.AddItem(new ObjectComboItem(localizer.Get("Relationship", true), ElementCategory.Relationship));
            elementCategoryComboBox.AddItem(new ObjectComboItem(localizer.Get("Drawing", true), ElementCategory.Drawing));
            elementCategoryComboBox.AddItem(new ObjectComboItem(localizer.Get("Container", true), ElementCategory.Container));
            elementCategoryComboBox.AddItem(new ObjectComboItem(localizer.Get("LabeledEntity", true), ElementCategory.LabeledEntity));
        }

        /// <summary>
        /// Fills the type list from the selected diagram type's allowed elements, or from all
        /// element types of the meta model when the filter is empty or on the all-elements entry.
        /// Entries are sorted by name and the earlier selection is restored after the refill.
        /// </summary>
        private void BindElementTypes()
        {
            object value = itemTypeComboBox.SelectedValue;

            List<ElementType> items = [];
            if (diagramFilterComboBox.SelectedValue is ObjectComboItem diagramItem &&
                (diagramItem.ObjectItem as DiagramType) is DiagramType d)
            {
                items = [.. d.AllowedElements];
            }
            else
            {
                items = [.. MetaModel.Instance.ElementTypes];
            }

            items = [.. items.OrderBy(x => x.Name)];

            this.itemTypeComboBox.BeginUpdate();

            this.itemTypeComboBox.Clear();
            foreach (ElementType t in items)
            {
                this.itemTypeComboBox.AddItem(new ObjectComboItem(t.ToString(), t));
            }

            this.itemTypeComboBox.EndUpdate();

            this.itemTypeComboBox.SelectedValue = value;
        }

        /// <summary>
        /// Without the flag, typing "Note " would build an identifier named "Note", and the rebind
        /// would write the trimmed text back, dropping the space under the cursor.
        /// </summary>
        private void classNameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.doNotChangeClassNameTextBox = true;
            SetResult();
            this.doNotChangeClassNameTextBox = false;
        }

        /// <summary>
        /// Builds a new identifier from the checked mode and assigns it through Identifier, which
        /// rebinds the controls and raises the change event. When HasResult is false only the field
        /// is cleared, so no event is raised.
        /// </summary>
        private void SetResult()
        {
            if (this.updating) return;

            bool hasResult = HasResult();
            if (hasResult)
            {
                string className = classNameTextBox.Text.Trim();

                if (generalRadioButton.Checked)
                {
                    // HasResult has already ensured the trimmed class name is not empty here.
                    Identifier = new StyleIdentifier(className, false);
                }
                else if (forElementCategoryRadioButton.Checked)
                {
                    // An empty class name gives a category-only identifier; otherwise name and
                    // category are combined.
                    if (className != "") Identifier = new StyleIdentifier(className, GetSelectedCategory());
                    else Identifier = new StyleIdentifier(GetSelectedCategory());
                }
                else if (forSpecialElementRadioButton.Checked)
                {
                    ElementType elementType = GetSelectedType();
                    StereotypedType type = null;

                    // With no element type selected, the stereotype text serves as both stereotype
                    // and name; with a type, the type's name is used.
                    if (elementType == null) type = new StereotypedType(null, stereotypeComboBox.Text.Trim(), stereotypeComboBox.Text.Trim());
                    else type = new StereotypedType(elementType, stereotypeComboBox.Text.Trim(), elementType.Name);

                    if (!string.IsNullOrEmpty(className)) Identifier = new StyleIdentifier(className, type);
                    else Identifier = new StyleIdentifier(type);
                }

                // Runs after the setter, so StyleIdentifierChanged has already fired before the
                // alias flag is applied.
                if (this.identifier != null) this.identifier.IsAlias = this.isAlias;
            }
            else
            {
                this.identifier = null;
            }
        }

        /// <summary>
        /// General mode needs a non-blank class name, specific-element mode needs a selected type
        /// or non-blank stereotype text, and category mode needs a selected category. With no radio
        /// button checked, the result is false.
        /// </summary>
        private bool HasResult()
        {
            if (generalRadioButton.Checked)
            {
                return classNameTextBox.Text.Trim() != "";
            }
            else if (forSpecialElementRadioButton.Checked)
            {
                if (itemTypeComboBox.SelectedListItem != null ||
                    !string.IsNullOrWhiteSpace(stereotypeComboBox.Text)) return true;
                else return false;
            }
            else if (forElementCategoryRadioButton.Checked)
            {
                if (elementCategoryComboBox.SelectedListItem != null) return true;
                else return false;
            }

            return false;
        }

        /// <summary>
        /// Acts only when the box has focus, so programmatic selection changes, such as those from
        /// BindIdentifier or the other handlers, are ignored.
        /// </summary>
        private void diagramFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (diagramFilterComboBox.Focused)
            {
                // Check if previously set type exist with new diagram filter
                if (!itemTypeComboBox.Items.Any(x => x is ObjectComboItem item && (object)item.ObjectItem == (object)this.identifier?.Type))
                {
                    itemTypeComboBox.SelectedValue = null;
                }

                // Keeps the rebind triggered by SetResult from clearing or resetting the filter
                // while the type list is refilled for it.
                suppressDiagramFilterChange = true;

                BindElementTypes();

                SetResult();

                suppressDiagramFilterChange = false;
            }
        }

        private void itemTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (itemTypeComboBox.Focused)
            {
                // SetResult may rebind the controls and move the diagram filter to its first entry
                // or to none, so the filter's value is saved and put back afterwards.
                object b = diagramFilterComboBox.SelectedValue;

                SetResult();
                // Stereotypes are rebound after the result is built, so the stereotype list
                // follows the newly chosen type.
                BindStereotypes();

                diagramFilterComboBox.SelectedValue = b;
            }
        }

        private void stereotypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stereotypeComboBox.Focused)
            {
                // Same save-and-restore of the diagram filter as in the item type handler, since
                // SetResult may reset it.
                object b = diagramFilterComboBox.SelectedValue;

                SetResult();
                BindElementTypes();

                diagramFilterComboBox.SelectedValue = b;
            }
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
        /// Enables only the option panel that belongs to the checked mode, then rebuilds the result
        /// for that mode. It is skipped while binding because BindIdentifier sets the panels
        /// itself.
        /// </summary>
        private void SetPanels()
        {
            if (updating) return;

            forSpecialElementOptionsPanel.Enabled = forSpecialElementRadioButton.Checked;
            forElementCategoryPanel.Enabled = forElementCategoryRadioButton.Checked;

            SetResult();
        }

        /// <summary>
        /// Rebuilds on every keystroke, so a typed stereotype that is not in the list still counts
        /// toward HasResult.
        /// </summary>
        private void stereotypeComboBox_TextChanged(object sender, EventArgs e)
        {
            SetResult();
        }

        /// <summary>
        /// Pushes an identifier into the controls under the updating guard; a nested call while
        /// binding returns at once.
        /// </summary>
        private void BindIdentifier(StyleIdentifier identifier)
        {
            if (updating) return;
            updating = true;

            if (identifier == null)
            {
                // With all three radio buttons cleared no mode is active, so HasResult returns
                // false until the user picks one.
                forElementCategoryRadioButton.Checked = false;
                forSpecialElementRadioButton.Checked = false;
                generalRadioButton.Checked = false;

                stereotypeComboBox.Text = "";
                elementCategoryComboBox.SelectedIndex = -1;
                if (!suppressDiagramFilterChange) diagramFilterComboBox.SelectedIndex = -1;
                itemTypeComboBox.SelectedIndex = -1;

                if (!doNotChangeClassNameTextBox) classNameTextBox.Text = "";

                this.isAlias = false;
            }
            else
            {
                this.isAlias = identifier.IsAlias;
                // Checking a radio button unchecks its siblings, so the last true assignment wins.
                // For example, an identifier with class name "Note" and category Entity ends with
                // the category button checked.
                generalRadioButton.Checked = !string.IsNullOrWhiteSpace(identifier.ClassName);
                forElementCategoryRadioButton.Checked = identifier.Category != ElementCategory.None;
                forSpecialElementRadioButton.Checked = identifier.Type != null;

                forSpecialElementOptionsPanel.Enabled = forSpecialElementRadioButton.Checked;
                forElementCategoryPanel.Enabled = forElementCategoryRadioButton.Checked;

                elementCategoryComboBox.SetSelectedObjectItemValue(identifier.Category);

                if (identifier.Type != null)
                {
                    if (!suppressDiagramFilterChange)
                    {
                        // If the identifier's type is not in the current, possibly filtered, list,
                        // the filter is moved to its first entry, which BindData fills with the
                        // all-elements entry.
                        if (!itemTypeComboBox.Items.Any(x =>
                                x is ObjectComboItem objectComboItem &&
                                identifier?.Type?.Type?.Equals(objectComboItem.ObjectItem) == true))
                        {
                            if (diagramFilterComboBox.ItemsCount > 0) diagramFilterComboBox.SelectedIndex = 0;
                        }
                    }

                    itemTypeComboBox.SetSelectedObjectItemValue(identifier.Type);

                    if (identifier.Type.Stereotype != null)
                    {
                        stereotypeComboBox.Text = identifier.Type.Stereotype;
                    }
                    else
                    {
                        stereotypeComboBox.Text = "";
                    }
                }
                else
                {
                    stereotypeComboBox.Text = "";
                    if (!suppressDiagramFilterChange) diagramFilterComboBox.SelectedIndex = -1;
                    itemTypeComboBox.SelectedIndex = -1;
                }

                // A null class name sets the text box to empty.
                if (!doNotChangeClassNameTextBox) classNameTextBox.Text = identifier.ClassName;
            }

            this.updating = false;
        }

        private ElementCategory GetSelectedCategory()
        {
            // Reads the category from the ObjectComboItem held as the selected value; callers
            // check HasResult first.
            return (ElementCategory)(elementCategoryComboBox.SelectedValue as ObjectComboItem).ObjectItem;
        }

        /// <summary>
        /// Returns null when nothing is selected, which BindStereotypes and SetResult treat as no
        /// element type.
        /// </summary>
        private ElementType GetSelectedType()
        {
            ElementType selectedType = null;
            if (itemTypeComboBox.SelectedValue as ObjectComboItem is ObjectComboItem o)
            {
                selectedType = (ElementType)o.ObjectItem;
            }
            return selectedType;
        }

        #endregion

        #region ILocalizable Members

        /// <inheritdoc />
        public SpecializedLocalizer ApplyLocalization()
        {
            // Localizes this control's child controls and stores the all-elements caption for
            // BindData.
            SpecializedLocalizer localizer =
                Localizer.Instance.GetControlLocalizer(this);

            localizer.AutoLocalizeControl(this);

            allElementsText = localizer.Get("AllElements", true);

            return localizer;
        }

        /// <inheritdoc />
        public string LocalizedFormName
        {
            // Fixed key for this control's localization entries.
            get { return "StyleIdentifierControl"; }
        }

        #endregion

        #region Control Members

        private void classNameTextBox_Validating(object sender, CancelEventArgs e)
        {

        }

        #endregion

        #region Dispose

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container before the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.forElementCategoryPanel = new System.Windows.Forms.Panel();
            this.elementCategoryComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.elementCategoryLabel = new System.Windows.Forms.Label();
            this.forElementCategoryRadioButton = new System.Windows.Forms.RadioButton();
            this.forSpecialElementOptionsPanel = new System.Windows.Forms.Panel();
            this.stereotypeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.stereotypeLabel = new System.Windows.Forms.Label();
            this.itemTypeLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.diagramFilterComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.itemTypeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.generalOptionsPanel = new System.Windows.Forms.Panel();
            this.classNameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.classLabel = new System.Windows.Forms.Label();
            this.generalRadioButton = new System.Windows.Forms.RadioButton();
            this.forSpecialElementRadioButton = new System.Windows.Forms.RadioButton();
            this.forElementCategoryPanel.SuspendLayout();
            this.forSpecialElementOptionsPanel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.generalOptionsPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // forElementCategoryPanel
            //
            this.forElementCategoryPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.forElementCategoryPanel.Controls.Add(this.elementCategoryComboBox);
            this.forElementCategoryPanel.Controls.Add(this.elementCategoryLabel);
            this.forElementCategoryPanel.Enabled = false;
            this.forElementCategoryPanel.Location = new System.Drawing.Point(34, 187);
            this.forElementCategoryPanel.Name = "forElementCategoryPanel";
            this.forElementCategoryPanel.Size = new System.Drawing.Size(499, 38);
            this.forElementCategoryPanel.TabIndex = 5;
            //
            // elementCategoryComboBox
            //
            this.elementCategoryComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.elementCategoryComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.elementCategoryComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.elementCategoryComboBox.AutoHeight = true;
            this.elementCategoryComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.elementCategoryComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.elementCategoryComboBox.ButtonSize = 20;
            this.elementCategoryComboBox.DataSource = null;
            this.elementCategoryComboBox.DropDownHeight = 0;
            this.elementCategoryComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Tree;
            this.elementCategoryComboBox.ItemOffset = 3;
            this.elementCategoryComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.elementCategoryComboBox.Location = new System.Drawing.Point(131, 3);
            this.elementCategoryComboBox.MaxDropDownItems = 10;
            this.elementCategoryComboBox.MaxLength = 32767;
            this.elementCategoryComboBox.Name = "elementCategoryComboBox";
            this.elementCategoryComboBox.SelectedIndex = -1;
            this.elementCategoryComboBox.SelectedListItem = null;
            this.elementCategoryComboBox.SelectedValue = null;
            this.elementCategoryComboBox.ShowBorder = true;
            this.elementCategoryComboBox.Size = new System.Drawing.Size(365, 21);
            this.elementCategoryComboBox.TabIndex = 1;
            this.elementCategoryComboBox.UseDefaultTheme = true;
            this.elementCategoryComboBox.UseSystemTheme = true;
            this.elementCategoryComboBox.SelectedIndexChanged += new System.EventHandler(this.elementCategoryComboBox_SelectedIndexChanged);
            //
            // elementCategoryLabel
            //
            this.elementCategoryLabel.AutoSize = true;
            this.elementCategoryLabel.Location = new System.Drawing.Point(3, 6);
            this.elementCategoryLabel.Name = "elementCategoryLabel";
            this.elementCategoryLabel.Size = new System.Drawing.Size(101, 13);
            this.elementCategoryLabel.TabIndex = 0;
            this.elementCategoryLabel.Text = "##ElementCategory";
            //
            // forElementCategoryRadioButton
            //
            this.forElementCategoryRadioButton.AutoSize = true;
            this.forElementCategoryRadioButton.Location = new System.Drawing.Point(3, 164);
            this.forElementCategoryRadioButton.Name = "forElementCategoryRadioButton";
            this.forElementCategoryRadioButton.Size = new System.Drawing.Size(134, 17);
            this.forElementCategoryRadioButton.TabIndex = 4;
            this.forElementCategoryRadioButton.Text = "##ForElementCategory";
            this.forElementCategoryRadioButton.UseVisualStyleBackColor = true;
            this.forElementCategoryRadioButton.CheckedChanged += new System.EventHandler(this.forElementCategoryRadioButton_CheckedChanged);
            //
            // forSpecialElementOptionsPanel
            //
            this.forSpecialElementOptionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.forSpecialElementOptionsPanel.Controls.Add(this.stereotypeComboBox);
            this.forSpecialElementOptionsPanel.Controls.Add(this.stereotypeLabel);
            this.forSpecialElementOptionsPanel.Controls.Add(this.itemTypeLabel);
            this.forSpecialElementOptionsPanel.Controls.Add(this.tableLayoutPanel);
            this.forSpecialElementOptionsPanel.Enabled = false;
            this.forSpecialElementOptionsPanel.Location = new System.Drawing.Point(34, 92);
            this.forSpecialElementOptionsPanel.Name = "forSpecialElementOptionsPanel";
            this.forSpecialElementOptionsPanel.Size = new System.Drawing.Size(499, 66);
            this.forSpecialElementOptionsPanel.TabIndex = 3;
            //
            // stereotypeComboBox
            //
            this.stereotypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stereotypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.stereotypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.stereotypeComboBox.AutoHeight = true;
            this.stereotypeComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.stereotypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.stereotypeComboBox.ButtonSize = 20;
            this.stereotypeComboBox.DataSource = null;
            this.stereotypeComboBox.DropDownHeight = 0;
            this.stereotypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Standard;
            this.stereotypeComboBox.ItemOffset = 3;
            this.stereotypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.stereotypeComboBox.Location = new System.Drawing.Point(131, 37);
            this.stereotypeComboBox.MaxDropDownItems = 10;
            this.stereotypeComboBox.MaxLength = 32767;
            this.stereotypeComboBox.Name = "stereotypeComboBox";
            this.stereotypeComboBox.SelectedIndex = -1;
            this.stereotypeComboBox.SelectedListItem = null;
            this.stereotypeComboBox.SelectedValue = null;
            this.stereotypeComboBox.ShowBorder = true;
            this.stereotypeComboBox.Size = new System.Drawing.Size(365, 21);
            this.stereotypeComboBox.TabIndex = 3;
            this.stereotypeComboBox.UseDefaultTheme = true;
            this.stereotypeComboBox.UseSystemTheme = true;
            this.stereotypeComboBox.SelectedIndexChanged += new System.EventHandler(this.stereotypeComboBox_SelectedIndexChanged);
            this.stereotypeComboBox.TextChanged += new System.EventHandler(this.stereotypeComboBox_TextChanged);
            //
            // stereotypeLabel
            //
            this.stereotypeLabel.AutoSize = true;
            this.stereotypeLabel.Location = new System.Drawing.Point(3, 40);
            this.stereotypeLabel.Name = "stereotypeLabel";
            this.stereotypeLabel.Size = new System.Drawing.Size(72, 13);
            this.stereotypeLabel.TabIndex = 2;
            this.stereotypeLabel.Text = "##Stereotype";
            //
            // itemTypeLabel
            //
            this.itemTypeLabel.AutoSize = true;
            this.itemTypeLabel.Location = new System.Drawing.Point(3, 9);
            this.itemTypeLabel.Name = "itemTypeLabel";
            this.itemTypeLabel.Size = new System.Drawing.Size(83, 13);
            this.itemTypeLabel.TabIndex = 0;
            this.itemTypeLabel.Text = "##ElementType";
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.diagramFilterComboBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.itemTypeComboBox, 1, 0);
            this.tableLayoutPanel.Location = new System.Drawing.Point(131, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(368, 28);
            this.tableLayoutPanel.TabIndex = 1;
            //
            // diagramFilterComboBox
            //
            this.diagramFilterComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.diagramFilterComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.diagramFilterComboBox.AutoHeight = true;
            this.diagramFilterComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.diagramFilterComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.diagramFilterComboBox.ButtonSize = 20;
            this.diagramFilterComboBox.DataSource = null;
            this.diagramFilterComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramFilterComboBox.DropDownHeight = 0;
            this.diagramFilterComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Tree;
            this.diagramFilterComboBox.ItemOffset = 3;
            this.diagramFilterComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.diagramFilterComboBox.Location = new System.Drawing.Point(3, 3);
            this.diagramFilterComboBox.MaxDropDownItems = 10;
            this.diagramFilterComboBox.MaxLength = 32767;
            this.diagramFilterComboBox.Name = "diagramFilterComboBox";
            this.diagramFilterComboBox.SelectedIndex = -1;
            this.diagramFilterComboBox.SelectedListItem = null;
            this.diagramFilterComboBox.SelectedValue = null;
            this.diagramFilterComboBox.ShowBorder = true;
            this.diagramFilterComboBox.Size = new System.Drawing.Size(178, 22);
            this.diagramFilterComboBox.TabIndex = 0;
            this.diagramFilterComboBox.UseDefaultTheme = true;
            this.diagramFilterComboBox.UseSystemTheme = true;
            this.diagramFilterComboBox.SelectedIndexChanged += new System.EventHandler(this.diagramFilterComboBox_SelectedIndexChanged);
            //
            // itemTypeComboBox
            //
            this.itemTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.itemTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.itemTypeComboBox.AutoHeight = true;
            this.itemTypeComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.itemTypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.itemTypeComboBox.ButtonSize = 20;
            this.itemTypeComboBox.DataSource = null;
            this.itemTypeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemTypeComboBox.DropDownHeight = 0;
            this.itemTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Tree;
            this.itemTypeComboBox.ItemOffset = 3;
            this.itemTypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.itemTypeComboBox.Location = new System.Drawing.Point(187, 3);
            this.itemTypeComboBox.MaxDropDownItems = 10;
            this.itemTypeComboBox.MaxLength = 32767;
            this.itemTypeComboBox.Name = "itemTypeComboBox";
            this.itemTypeComboBox.SelectedIndex = -1;
            this.itemTypeComboBox.SelectedListItem = null;
            this.itemTypeComboBox.SelectedValue = null;
            this.itemTypeComboBox.ShowBorder = true;
            this.itemTypeComboBox.Size = new System.Drawing.Size(178, 22);
            this.itemTypeComboBox.TabIndex = 1;
            this.itemTypeComboBox.UseDefaultTheme = true;
            this.itemTypeComboBox.UseSystemTheme = true;
            this.itemTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.itemTypeComboBox_SelectedIndexChanged);
            //
            // generalOptionsPanel
            //
            this.generalOptionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.generalOptionsPanel.Controls.Add(this.classNameTextBox);
            this.generalOptionsPanel.Controls.Add(this.classLabel);
            this.generalOptionsPanel.Location = new System.Drawing.Point(0, 3);
            this.generalOptionsPanel.Name = "generalOptionsPanel";
            this.generalOptionsPanel.Size = new System.Drawing.Size(530, 28);
            this.generalOptionsPanel.TabIndex = 0;
            //
            // classNameTextBox
            //
            this.classNameTextBox.AcceptsReturn = false;
            this.classNameTextBox.AcceptsTab = false;
            this.classNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.classNameTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.classNameTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.classNameTextBox.AutoHeight = true;
            this.classNameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.classNameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.classNameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.classNameTextBox.Lines = new string[0];
            this.classNameTextBox.Location = new System.Drawing.Point(131, 3);
            this.classNameTextBox.MaxLength = 32767;
            this.classNameTextBox.Modified = false;
            this.classNameTextBox.Multiline = false;
            this.classNameTextBox.Name = "classNameTextBox";
            this.classNameTextBox.PasswordChar = '\0';
            this.classNameTextBox.ReadOnly = false;
            this.classNameTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.classNameTextBox.SelectedText = "";
            this.classNameTextBox.SelectionLength = 0;
            this.classNameTextBox.SelectionStart = 0;
            this.classNameTextBox.ShowBorder = true;
            this.classNameTextBox.Size = new System.Drawing.Size(396, 21);
            this.classNameTextBox.TabIndex = 1;
            this.classNameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.classNameTextBox.UseDefaultTheme = true;
            this.classNameTextBox.UseSystemPasswordChar = false;
            this.classNameTextBox.UseSystemTheme = true;
            this.classNameTextBox.WordWrap = true;
            this.classNameTextBox.TextChanged += new System.EventHandler(this.classNameTextBox_TextChanged);
            this.classNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.classNameTextBox_Validating);
            //
            // classLabel
            //
            this.classLabel.AutoSize = true;
            this.classLabel.Location = new System.Drawing.Point(0, 6);
            this.classLabel.Name = "classLabel";
            this.classLabel.Size = new System.Drawing.Size(97, 13);
            this.classLabel.TabIndex = 0;
            this.classLabel.Text = "##StyleClassName";
            //
            // generalRadioButton
            //
            this.generalRadioButton.AutoSize = true;
            this.generalRadioButton.Checked = true;
            this.generalRadioButton.Location = new System.Drawing.Point(3, 43);
            this.generalRadioButton.Name = "generalRadioButton";
            this.generalRadioButton.Size = new System.Drawing.Size(76, 17);
            this.generalRadioButton.TabIndex = 1;
            this.generalRadioButton.TabStop = true;
            this.generalRadioButton.Text = "##General";
            this.generalRadioButton.UseVisualStyleBackColor = true;
            this.generalRadioButton.CheckedChanged += new System.EventHandler(this.generalRadioButton_CheckedChanged);
            //
            // forSpecialElementRadioButton
            //
            this.forSpecialElementRadioButton.AutoSize = true;
            this.forSpecialElementRadioButton.Location = new System.Drawing.Point(3, 69);
            this.forSpecialElementRadioButton.Name = "forSpecialElementRadioButton";
            this.forSpecialElementRadioButton.Size = new System.Drawing.Size(130, 17);
            this.forSpecialElementRadioButton.TabIndex = 2;
            this.forSpecialElementRadioButton.Text = "##ForSpecificElement";
            this.forSpecialElementRadioButton.UseVisualStyleBackColor = true;
            this.forSpecialElementRadioButton.CheckedChanged += new System.EventHandler(this.forSpecialElementRadioButton_CheckedChanged);
            //
            // StyleIdentifierControl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.forElementCategoryPanel);
            this.Controls.Add(this.forElementCategoryRadioButton);
            this.Controls.Add(this.generalRadioButton);
            this.Controls.Add(this.forSpecialElementOptionsPanel);
            this.Controls.Add(this.generalOptionsPanel);
            this.Controls.Add(this.forSpecialElementRadioButton);
            this.Name = "StyleIdentifierControl";
            this.Size = new System.Drawing.Size(533, 235);
            this.forElementCategoryPanel.ResumeLayout(false);
            this.forElementCategoryPanel.PerformLayout();
            this.forSpecialElementOptionsPanel.ResumeLayout(false);
            this.forSpecialElementOptionsPanel.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.generalOptionsPanel.ResumeLayout(false);
            this.generalOptionsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
