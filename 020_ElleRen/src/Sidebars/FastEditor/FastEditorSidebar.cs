/*
 * Shows one diagram element's model element as generated definition text in a text box and writes
 * edits back through FastPropertiesParser. A dirty flag is set only by text changes while the box
 * has focus, and it decides whether ConfirmChanges parses the text. That check runs before
 * switching to another element, before clearing, on the Apply button and on validation, so pending
 * edits reach the element they were typed for. Parsing and repainting happen only while an
 * EditorForm is the active MDI child.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarreTix.Localization;

using ElleRen.Core.Projecting;

using System;
using System.Collections.Generic;
using ElleRen.FastEditor;
using ElleRen.Sidebars.Base;
using ElleRen.Forms;

namespace ElleRen.Sidebars.FastEditor
{
    /// <summary>
    /// Sidebar for editing the definition of a diagram element as text.
    /// </summary>
    public class FastEditorSidebar : BaseSidebar, ILocalizable
    {
        #region Public constructors
        /// <summary>
        /// Constructor of this class.
        /// </summary>
        public FastEditorSidebar()
        {
            InitializeComponent();
            ApplyLocalization();
        }
        #endregion

        #region Attributes
        /// <summary>
        /// The edited element.
        /// </summary>
        IConcreteDiagramElement editedElement;

        private IContainer components;
        private TextBox itemDefinitionText;
        private Label itemDefinitionLabel;
        private Button applyButton;
        private Panel bottomPanel;
        #endregion

        #region Private event handlers
        /// <summary>
        /// Text assigned in code while the box lacks focus does not mark the panel dirty, so
        /// loading a definition is not taken for an edit.
        /// </summary>
        private void itemDefinitionText_TextChanged(object sender, System.EventArgs e)
        {
            if(this.itemDefinitionText.Focused)
                this.somethingChanged = true;
        }

        /// <summary>
        /// Parsing is skipped when there is no edited element or model element, but the active
        /// editor's selection is repainted either way.
        /// </summary>
        void ApplyQuickProperties(string propertiesText)
        {
            if (this.ActiveMdiChild is EditorForm)
            {
                if (editedElement != null && editedElement.ModelElement != null)
                {
                    FastPropertiesParser parser = new FastPropertiesParser(this.Project);
                    parser.ParseToElement(editedElement.ModelElement, propertiesText);
                }
               ((EditorForm)this.ActiveMdiChild).DiagramControl.InvalidateSelected();
            }
        }

        #endregion
        #region ILocalizable Members

        /// <summary>
        /// The local dictionary hides the components field, which is left untouched. The label and
        /// button are localized under the keys ItemDefinition and Apply, and the method always
        /// returns null.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            Dictionary<string, Component> components = new Dictionary<string, Component>();
            components.Add("ItemDefinition", itemDefinitionLabel);
            components.Add("Apply", applyButton);
            Localizer.Instance.LocalizeComponents(LocalizedFormName, "ItemEditorTabPanel", components);
            return null;
        }

        public string LocalizedFormName
        {
            get
            {
                return "MainForm";
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Activates editing of a concrete diagram item.
        /// </summary>
        /// <param name="diagramItem">Concrete item to edit.</param>
        internal void EditDefinition(IConcreteDiagramElement diagramItem)
        {
            // Pending edits are applied first, while editedElement still refers to the element
            // they were typed for.
            ConfirmChanges();
            this.editedElement = diagramItem;
            this.applyButton.Enabled = true;
            FastPropertiesBuilder builder = new FastPropertiesBuilder();
            // Assigning Text raises TextChanged, which marks the panel dirty only if the box has
            // focus at that moment.
            this.itemDefinitionText.Text = builder.GetItemDefinition(diagramItem.ModelElement);
        }

        /// <summary>
        /// True from a focused text change until the next ConfirmChanges.
        /// </summary>
        bool somethingChanged;

        void ConfirmChanges()
        {
            if (!this.somethingChanged)
                return;
            // The flag is reset before parsing, so each edit is applied once.
            this.somethingChanged = false;
            ApplyQuickProperties(itemDefinitionText.Text);
        }

        /// <summary>
        /// Clears this tab.
        /// </summary>
        internal void Clear()
        {
            // Pending edits are applied to the current element before it is dropped.
            ConfirmChanges();
            this.editedElement = null;
            this.applyButton.Enabled = false;
            itemDefinitionText.Text = "";
        }

        #endregion

        private void itemDefinitionText_Validated(object sender, EventArgs e)
        {
            // Validation applies pending edits only if the box still reports focus at that point.
            if(this.itemDefinitionText.Focused)
                this.ConfirmChanges();
        }

        private void applyButton_Click(object sender, System.EventArgs e)
        {
            ConfirmChanges();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A MaxLength of 0 lifts the text box's default length limit. The Fill text box is added
        /// first, so the label and bottom panel dock to their edges before the text box fills the
        /// space between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemDefinitionText = new TextBox();
            this.itemDefinitionLabel = new Label();
            this.applyButton = new Button();
            this.bottomPanel = new Panel();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // itemDefinitionText
            // 
            this.itemDefinitionText.Dock = DockStyle.Fill;
            this.itemDefinitionText.Location = new Point(0, 21);
            this.itemDefinitionText.Margin = new Padding(4);
            this.itemDefinitionText.MaxLength = 0;
            this.itemDefinitionText.Multiline = true;
            this.itemDefinitionText.Name = "itemDefinitionText";
            this.itemDefinitionText.ScrollBars = ScrollBars.Both;
            this.itemDefinitionText.Size = new Size(192, 32);
            this.itemDefinitionText.TabIndex = 2;
            this.itemDefinitionText.TextChanged += new EventHandler(this.itemDefinitionText_TextChanged);
            this.itemDefinitionText.Validated += new EventHandler(this.itemDefinitionText_Validated);
            // 
            // itemDefinitionLabel
            // 
            this.itemDefinitionLabel.AutoSize = true;
            this.itemDefinitionLabel.Dock = DockStyle.Top;
            this.itemDefinitionLabel.Location = new Point(0, 0);
            this.itemDefinitionLabel.Margin = new Padding(4);
            this.itemDefinitionLabel.Name = "itemDefinitionLabel";
            this.itemDefinitionLabel.Padding = new Padding(4);
            this.itemDefinitionLabel.Size = new Size(85, 21);
            this.itemDefinitionLabel.TabIndex = 3;
            this.itemDefinitionLabel.Text = "Item Definition:";
            // 
            // applyButton
            // 
            this.applyButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.applyButton.Enabled = false;
            this.applyButton.Location = new Point(114, 3);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new Size(75, 23);
            this.applyButton.TabIndex = 4;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new EventHandler(this.applyButton_Click);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.applyButton);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Location = new Point(0, 53);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new Size(192, 28);
            this.bottomPanel.TabIndex = 5;
            // 
            // FastEditorSidebar
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.itemDefinitionText);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.itemDefinitionLabel);
            this.Name = "FastEditorSidebar";
            this.Size = new Size(192, 81);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
