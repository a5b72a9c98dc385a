/*
 * Edits a UML fragment's interaction operator and its list of interaction operands on one page of
 * a properties dialog. LoadElement fills the combo box and the list box from the model fragment,
 * and after that the list box items are the working copy. The Add, Edit and Remove buttons change
 * only that list and call FieldValueChanged. Both GetSaveCommand overloads read the list back and
 * turn it into commands, bundled in one CombinedCommand named SetFragmentProperties.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.Uml;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public class FragmentDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        #region Private Fields

        private List<UmlInteractionOperand> operands = null;
        private GroupBox operandsGroupBox;
        private Button removeButton;
        private Button addButton;
        private ListBox operandsListBox;
        private Button editButton;
        private GroupBox operatorGroupBox;
        private GarreTix.Controls.ThemedControls.ThemedComboBox operatorComboBox;
        private Label operatorLabel;

        #endregion

        #region Public Properties

        public string LocalizedFormName
        {
            get { return "FragmentDefinition"; }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public List<UmlInteractionOperand> Operands
        {
            get { return this.operands; }
            set { this.operands = value; }
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because ApplyLocalization and InitializeComboBox use
        /// control fields that it creates.
        /// </summary>
        public FragmentDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
            InitializeComboBox();
        }

        /// <summary>
        /// The save reads operatorComboBox.Text, not the selected item, so whatever text the combo
        /// box holds is what gets stored.
        /// </summary>
        private void InitializeComboBox()
        {
            //The order of operators in the dropdown should be alphabetical!

            operatorComboBox.AddItem("alt");
            operatorComboBox.AddItem("assert");
            operatorComboBox.AddItem("break");
            operatorComboBox.AddItem("consider");
            operatorComboBox.AddItem("critical");
            operatorComboBox.AddItem("ignore");
            operatorComboBox.AddItem("loop");
            operatorComboBox.AddItem("neg");
            operatorComboBox.AddItem("opt");
            operatorComboBox.AddItem("par");
            operatorComboBox.AddItem("seq");
            operatorComboBox.AddItem("strict");
        }

        #region Initialization

        /// <summary>
        /// Only the label and the three buttons get localized text here; the operands group box
        /// keeps its designer caption.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");

            localizer.Localize("InteractionOperator", operatorLabel);
            localizer.Localize("Add", addButton);
            localizer.Localize("Edit", editButton);
            localizer.Localize("Remove", removeButton);

            return localizer;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The dialog is modal. Only an OK result builds a new operand from the dialog's name and
        /// guard condition and appends it to the end of the list. Cancel leaves both the list and
        /// the change flag alone.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            using (InteractionOperandForm dialog = new InteractionOperandForm())
            {
                dialog.Owner = ParentForm;
                dialog.ShowDialog();

                if (dialog.DialogResult == DialogResult.OK)
                {
                    UmlInteractionOperand operand = new UmlInteractionOperand(Project, dialog.OperandName, dialog.GuardCondition);

                    operandsListBox.Items.Add(operand);
                    
                    FieldValueChanged();
                }
            }
        }

        /// <summary>
        /// With no selection nothing happens. On OK the selected item is replaced by a brand-new
        /// UmlInteractionOperand rather than changed in place. The concrete save therefore treats
        /// the old operand as removed and the new one as added.
        /// </summary>
        private void EditButton_Click(object sender, EventArgs e)
        {
            UmlInteractionOperand selectedOperand = operandsListBox.SelectedItem as UmlInteractionOperand;

            if (selectedOperand != null)
            {
                using (InteractionOperandForm dialog = new InteractionOperandForm(selectedOperand))
                {
                    dialog.Owner = ParentForm;
                    dialog.ShowDialog();

                    if (dialog.DialogResult == DialogResult.OK)
                    {
                       UmlInteractionOperand operand = new UmlInteractionOperand(Project, dialog.OperandName, dialog.GuardCondition);

                       operandsListBox.Items[operandsListBox.SelectedIndex] = operand;

                       FieldValueChanged();
                    }
                }
            }
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and RemoveAt(-1) would throw.
            if (operandsListBox.SelectedIndex >= 0)
            {
                operandsListBox.Items.RemoveAt(operandsListBox.SelectedIndex);

                FieldValueChanged();
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Concrete shapes are loaded through their model element, so both overloads fill the
        /// controls the same way.
        /// </summary>
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // This cast throws InvalidCastException for anything that is not a UmlFragment.
            UmlFragment element = (UmlFragment)item;

            operatorComboBox.Text = element.InteractionOperator;
            // AddRange appends without clearing, so the list matches the fragment only when it
            // starts empty. The method always reports success.
            this.operandsListBox.Items.AddRange(element.Operands.ToArray());

            return true;
        }

        /// <summary>
        /// Syncs the fragment's nested operand shapes with the list box, and touches neither the
        /// operator nor the model operand list. For example, with list {A, B} and shapes {A, C},
        /// C's shape is deleted and a shape is added for B. All deletes come before all adds.
        /// </summary>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            List<Command> commands = new List<Command>();
            ConcreteUmlFragment fragment = (ConcreteUmlFragment)item;
            UmlFragment definition = (UmlFragment)item.ModelElement;
            List<UmlInteractionOperand> definitionOperands = new List<UmlInteractionOperand>();

            foreach (UmlInteractionOperand operand in operandsListBox.Items)
            {
                definitionOperands.Add(operand);
            }

            // Nested elements can include things other than operand shapes, so only
            // ConcreteUmlInteractionOperand items take part in the comparison.
            var concreteOpList = fragment.NestedElements.Where(x => x is ConcreteUmlInteractionOperand).Select(x => (ConcreteUmlInteractionOperand)x).ToList();

            foreach (var op in concreteOpList)
            {
                var operand = op.ModelElement;

                // Contains matches by the operand type's equality, so an operand swapped in by
                // Edit does not match its old shape.
                if (definitionOperands.Contains(operand) == false)
                {
                    commands.Add(new DeleteCommand(new List<IConcreteDiagramElement>() { op }, item.ParentDiagram, false));
                }
            }

            foreach (UmlInteractionOperand operand in definitionOperands)
            {
                // Operands that have no shape yet get one, built from the model operand and placed
                // in the fragment on its parent diagram.
                if (concreteOpList.Select(x => x.ModelElement).Contains(operand) == false)
                {
                    commands.Add(new AddInteractionOperandByModelCommand(fragment, operand, item.ParentDiagram));
                }
            }

            Command command = new GarreTix.Common.Commands.CombinedCommand("SetFragmentProperties", commands);

            return command;
        }

        /// <summary>
        /// The operator is set first, then the whole operand list is replaced with a snapshot of
        /// the list box items in display order.
        /// </summary>
        public override Command GetSaveCommand(ref IModelElement item)
        {
            List<Command> commands = new List<Command>();
            UmlFragment fragment = (UmlFragment)item;

            commands.Add(new SetInteractionOperatorCommand(fragment, operatorComboBox.Text));

            List<UmlInteractionOperand> operands = new List<UmlInteractionOperand>();

            foreach (UmlInteractionOperand operand in operandsListBox.Items)
            {
                operands.Add(operand);
            }

            commands.Add(new SetInteractionOperandsCommand(fragment, operands));

            Command command = new GarreTix.Common.Commands.CombinedCommand("SetFragmentProperties", commands);
            
            return command;
        }

        #endregion

        /// <summary>
        /// Both selection and text changes mark the page dirty, so picking from the list and
        /// editing the text are both caught.
        /// </summary>
        private void OperatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void OperatorComboBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.operandsGroupBox = new System.Windows.Forms.GroupBox();
            this.editButton = new System.Windows.Forms.Button();
            this.operandsListBox = new System.Windows.Forms.ListBox();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.operatorGroupBox = new System.Windows.Forms.GroupBox();
            this.operatorComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.operatorLabel = new System.Windows.Forms.Label();
            this.operandsGroupBox.SuspendLayout();
            this.operatorGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // operandsGroupBox
            // 
            this.operandsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.operandsGroupBox.Controls.Add(this.editButton);
            this.operandsGroupBox.Controls.Add(this.operandsListBox);
            this.operandsGroupBox.Controls.Add(this.removeButton);
            this.operandsGroupBox.Controls.Add(this.addButton);
            this.operandsGroupBox.Location = new System.Drawing.Point(3, 64);
            this.operandsGroupBox.Name = "operandsGroupBox";
            this.operandsGroupBox.Size = new System.Drawing.Size(405, 210);
            this.operandsGroupBox.TabIndex = 2;
            this.operandsGroupBox.TabStop = false;
            this.operandsGroupBox.Text = "Interaction Operands";
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editButton.Location = new System.Drawing.Point(324, 48);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 3;
            this.editButton.Text = "&Edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // operandsListBox
            // 
            this.operandsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.operandsListBox.FormattingEnabled = true;
            this.operandsListBox.IntegralHeight = false;
            this.operandsListBox.Location = new System.Drawing.Point(6, 19);
            this.operandsListBox.Name = "operandsListBox";
            this.operandsListBox.Size = new System.Drawing.Size(312, 185);
            this.operandsListBox.TabIndex = 2;
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeButton.Location = new System.Drawing.Point(324, 77);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 1;
            this.removeButton.Text = "&Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(324, 19);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "&Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // operatorGroupBox
            // 
            this.operatorGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.operatorGroupBox.Controls.Add(this.operatorComboBox);
            this.operatorGroupBox.Controls.Add(this.operatorLabel);
            this.operatorGroupBox.Location = new System.Drawing.Point(3, 0);
            this.operatorGroupBox.Name = "operatorGroupBox";
            this.operatorGroupBox.Size = new System.Drawing.Size(405, 58);
            this.operatorGroupBox.TabIndex = 3;
            this.operatorGroupBox.TabStop = false;
            // 
            // operatorComboBox
            // 
            this.operatorComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.operatorComboBox.Location = new System.Drawing.Point(128, 19);
            this.operatorComboBox.Name = "operatorComboBox";
            this.operatorComboBox.Size = new System.Drawing.Size(271, 21);
            this.operatorComboBox.TabIndex = 18;
            this.operatorComboBox.SelectedIndexChanged += new System.EventHandler(this.OperatorComboBox_SelectedIndexChanged);
            this.operatorComboBox.TextChanged += new System.EventHandler(this.OperatorComboBox_TextChanged);
            // 
            // operatorLabel
            // 
            this.operatorLabel.AutoSize = true;
            this.operatorLabel.Location = new System.Drawing.Point(6, 22);
            this.operatorLabel.Name = "operatorLabel";
            this.operatorLabel.Size = new System.Drawing.Size(102, 13);
            this.operatorLabel.TabIndex = 16;
            this.operatorLabel.Text = "Interaction operator:";
            // 
            // FragmentDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.operatorGroupBox);
            this.Controls.Add(this.operandsGroupBox);
            this.Name = "FragmentDefinitionControl";
            this.Size = new System.Drawing.Size(411, 277);
            this.operandsGroupBox.ResumeLayout(false);
            this.operatorGroupBox.ResumeLayout(false);
            this.operatorGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
