/*
 * Shows and edits the properties of a behavior-tree node: label, component, behavior, tag,
 * traceability link, traceability status and operator. LoadElement copies a node's values into the
 * controls, and GetSaveCommand turns the controls back into setter commands grouped in one
 * CombinedCommand. The component and traceability-link text boxes keep a picked model element in
 * their Tag. The browse buttons set that Tag, and typing into a focused box clears it, so free
 * text is saved without a reference. The combo boxes are filled in the constructor, before any
 * load selects a value in them.
 */
using ElleRen.Core.Commands.BehaviorTrees;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.Core.DiagramItems.Requirements;
using GarreTix.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using ElleRen.ProjectTreeCreation;

namespace ElleRen.Dialogs.Properties.BehaviorTrees
{
	public class NodeDefinitionControl : PropertiesEditorPage, ILocalizable
	{
        private System.ComponentModel.IContainer components;
        private TextBox componentTextBox;
        private Label componentLabel;
        private Button browseComponentButton;
        private TextBox behaviorTextBox;
        private Label behaviorLabel;
        private TextBox labelTextBox;
        private Label labelLabel;
        private TextBox tagTextBox;
        private Label tagLabel;
        private ComboBox operatorComboBox;
        private Label operatorLabel;
        private Label traceabilityStatusLabel;
        private ComboBox traceabilityStatusComboBox;
        private Button browseTraceabilityLinkButton;
        private TextBox traceabilityLinkTextBox;
        private Label traceabilityLinkLabel;

        public NodeDefinitionControl(ItemPropertiesForm form, Project project)
			: base(form, project)
		{
			InitializeComponent();
			ApplyLocalization();

            // Runs after InitializeComponent, because the combo boxes must exist first, and before
            // any LoadElement call, because setting SelectedItem on a drop-down list only selects
            // an item that is already in Items.
            this.BindComboBoxes();
		}

        private void BindComboBoxes()
        {
            this.operatorComboBox.Items.AddRange(NodeOperator.Operators.ToArray());
            this.traceabilityStatusComboBox.Items.AddRange(TraceabilityStatus.Statuses.ToArray());
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // A diagram element is loaded through its model element, so both overloads fill the
            // same controls.
            return this.LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The direct cast throws InvalidCastException if the element is not an INode.
            var node = (INode)item;

            this.labelTextBox.Text = node.Label;

            // A linked component wins over the plain text. Its element goes into Tag so that
            // saving keeps the reference. Setting Text fires componentTextBox_TextChanged, but the
            // box is not focused then, so the Tag survives.
            if(node.ComponentReference != null)
            {
                this.componentTextBox.Tag = node.ComponentReference;
                this.componentTextBox.Text = node.ComponentReference.Name;
            }
            else
            {
                this.componentTextBox.Text = node.Component;
            }

            this.behaviorTextBox.Text = node.Behavior;
            this.tagTextBox.Text = node.Tag;
            
            if(node.TraceabilityLinkReference != null)
            {
                this.traceabilityLinkTextBox.Tag = node.TraceabilityLinkReference;
                this.traceabilityLinkTextBox.Text = node.TraceabilityLinkReference.Name;
            }
            else
            {
                this.traceabilityLinkTextBox.Text = node.TraceabilityLink;
            }

            this.traceabilityStatusComboBox.SelectedItem = node.TraceabilityStatus;

            this.operatorComboBox.SelectedItem = node.NodeOperator;

            return true;
        }

		public override Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
            // No command is built for the diagram element itself; node edits are saved only
            // through the model-element overload below.
            return null;
		}

        public override Command GetSaveCommand(ref IModelElement item)
        {
            var commands = new List<Command>();

            var node = (INode)item;

            commands.Add(new SetLabelCommand(node, this.labelTextBox.Text));
            commands.Add(new SetBehaviorCommand(node, this.behaviorTextBox.Text));
            commands.Add(new SetTagCommand(node, this.tagTextBox.Text));
            // The Tag is cast with "as", so a null Tag, or one that is not a ModelElement, passes
            // null and the command receives only the text.
            commands.Add(new SetComponentCommand(node, this.componentTextBox.Text, this.componentTextBox.Tag as ModelElement));
            commands.Add(new SetTraceabilityLinkCommand(node, this.traceabilityLinkTextBox.Text, this.traceabilityLinkTextBox.Tag as ModelElement));
            // SelectedItem is null when nothing is selected, and "as" also gives null for any
            // other type, so the command can receive null.
            commands.Add(new SetTraceabilityStatusCommand(node, this.traceabilityStatusComboBox.SelectedItem as TraceabilityStatus));
            commands.Add(new SetOperatorCommand(node, this.operatorComboBox.SelectedItem as NodeOperator));

            // Groups all seven setters under the one name "SetNodeProperties".
            return new CombinedCommand("SetNodeProperties", commands);
        }

        #region Implementation of ILocalizable

        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "BehaviorTreeNodeDefinition"; }
        }

        #endregion




        private void labelTextBox_TextChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void componentTextBox_TextChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();

            // Focus tells user typing apart from text set in code by LoadElement or the browse
            // handler. Only typing drops the linked element.
            if (this.componentTextBox.Focused)
            {
                this.componentTextBox.Tag = null;
            }
        }

        private void behaviorTextBox_TextChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void operatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void traceabilityStatusComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void traceabilityLinkTextBox_TextChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();

            if (this.traceabilityLinkTextBox.Focused)
            {
                this.traceabilityLinkTextBox.Tag = null;
            }
        }

        private void tagTextBox_TextChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void browseComponentButton_Click(object sender, EventArgs e)
        {
            var elementSelector = new ElementPickerForm(this.Project, false);

            if (elementSelector.ShowDialog() == DialogResult.OK)
            {
                // Tag is set before Text. The TextChanged handler clears Tag only while the text
                // box is focused.
                this.componentTextBox.Tag = elementSelector.SelectedModelElement;
                this.componentTextBox.Text = elementSelector.SelectedModelElement.Name;
            }
        }

        private void browseTraceabilityLinkButton_Click(object sender, EventArgs e)
        {
            var elementSelector = new ElementPickerForm(this.Project, false);

            // Limits the picker to requirement elements, either RequirementElement or
            // SysMLRequirement.
            elementSelector.Filter = new ProjectItemFilter(
                x => x is RequirementElement || x is SysMLRequirement);

            if(elementSelector.ShowDialog() == DialogResult.OK)
            {
                this.traceabilityLinkTextBox.Tag = elementSelector.SelectedModelElement;
                this.traceabilityLinkTextBox.Text = elementSelector.SelectedModelElement.Name;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when one was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the controls and wires the TextChanged, SelectedIndexChanged and
        /// Click handlers. The constructor calls it before ApplyLocalization and BindComboBoxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.componentTextBox = new System.Windows.Forms.TextBox();
            this.componentLabel = new System.Windows.Forms.Label();
            this.browseComponentButton = new System.Windows.Forms.Button();
            this.behaviorTextBox = new System.Windows.Forms.TextBox();
            this.behaviorLabel = new System.Windows.Forms.Label();
            this.labelTextBox = new System.Windows.Forms.TextBox();
            this.labelLabel = new System.Windows.Forms.Label();
            this.tagTextBox = new System.Windows.Forms.TextBox();
            this.tagLabel = new System.Windows.Forms.Label();
            this.operatorComboBox = new System.Windows.Forms.ComboBox();
            this.operatorLabel = new System.Windows.Forms.Label();
            this.traceabilityStatusLabel = new System.Windows.Forms.Label();
            this.traceabilityStatusComboBox = new System.Windows.Forms.ComboBox();
            this.browseTraceabilityLinkButton = new System.Windows.Forms.Button();
            this.traceabilityLinkTextBox = new System.Windows.Forms.TextBox();
            this.traceabilityLinkLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // componentTextBox
            // 
            this.componentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.componentTextBox.Location = new System.Drawing.Point(134, 29);
            this.componentTextBox.Name = "componentTextBox";
            this.componentTextBox.Size = new System.Drawing.Size(246, 20);
            this.componentTextBox.TabIndex = 3;
            this.componentTextBox.TextChanged += new System.EventHandler(this.componentTextBox_TextChanged);
            // 
            // componentLabel
            // 
            this.componentLabel.AutoSize = true;
            this.componentLabel.Location = new System.Drawing.Point(3, 32);
            this.componentLabel.Name = "componentLabel";
            this.componentLabel.Size = new System.Drawing.Size(75, 13);
            this.componentLabel.TabIndex = 2;
            this.componentLabel.Text = "##Component";
            // 
            // browseComponentButton
            // 
            this.browseComponentButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseComponentButton.Location = new System.Drawing.Point(386, 27);
            this.browseComponentButton.Name = "browseComponentButton";
            this.browseComponentButton.Size = new System.Drawing.Size(33, 23);
            this.browseComponentButton.TabIndex = 4;
            this.browseComponentButton.Text = "...";
            this.browseComponentButton.UseVisualStyleBackColor = true;
            this.browseComponentButton.Click += new System.EventHandler(this.browseComponentButton_Click);
            // 
            // behaviorTextBox
            // 
            this.behaviorTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.behaviorTextBox.Location = new System.Drawing.Point(134, 55);
            this.behaviorTextBox.Name = "behaviorTextBox";
            this.behaviorTextBox.Size = new System.Drawing.Size(285, 20);
            this.behaviorTextBox.TabIndex = 6;
            this.behaviorTextBox.TextChanged += new System.EventHandler(this.behaviorTextBox_TextChanged);
            // 
            // behaviorLabel
            // 
            this.behaviorLabel.AutoSize = true;
            this.behaviorLabel.Location = new System.Drawing.Point(3, 58);
            this.behaviorLabel.Name = "behaviorLabel";
            this.behaviorLabel.Size = new System.Drawing.Size(63, 13);
            this.behaviorLabel.TabIndex = 5;
            this.behaviorLabel.Text = "##Behavior";
            // 
            // labelTextBox
            // 
            this.labelTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTextBox.Location = new System.Drawing.Point(134, 3);
            this.labelTextBox.Name = "labelTextBox";
            this.labelTextBox.Size = new System.Drawing.Size(285, 20);
            this.labelTextBox.TabIndex = 1;
            this.labelTextBox.TextChanged += new System.EventHandler(this.labelTextBox_TextChanged);
            // 
            // labelLabel
            // 
            this.labelLabel.AutoSize = true;
            this.labelLabel.Location = new System.Drawing.Point(3, 6);
            this.labelLabel.Name = "labelLabel";
            this.labelLabel.Size = new System.Drawing.Size(47, 13);
            this.labelLabel.TabIndex = 0;
            this.labelLabel.Text = "##Label";
            // 
            // tagTextBox
            // 
            this.tagTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagTextBox.Location = new System.Drawing.Point(134, 161);
            this.tagTextBox.Name = "tagTextBox";
            this.tagTextBox.Size = new System.Drawing.Size(285, 20);
            this.tagTextBox.TabIndex = 15;
            this.tagTextBox.TextChanged += new System.EventHandler(this.tagTextBox_TextChanged);
            // 
            // tagLabel
            // 
            this.tagLabel.AutoSize = true;
            this.tagLabel.Location = new System.Drawing.Point(3, 164);
            this.tagLabel.Name = "tagLabel";
            this.tagLabel.Size = new System.Drawing.Size(40, 13);
            this.tagLabel.TabIndex = 14;
            this.tagLabel.Text = "##Tag";
            // 
            // operatorComboBox
            // 
            this.operatorComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.operatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.operatorComboBox.FormattingEnabled = true;
            this.operatorComboBox.Location = new System.Drawing.Point(134, 81);
            this.operatorComboBox.Name = "operatorComboBox";
            this.operatorComboBox.Size = new System.Drawing.Size(285, 21);
            this.operatorComboBox.TabIndex = 8;
            this.operatorComboBox.SelectedIndexChanged += new System.EventHandler(this.operatorComboBox_SelectedIndexChanged);
            // 
            // operatorLabel
            // 
            this.operatorLabel.AutoSize = true;
            this.operatorLabel.Location = new System.Drawing.Point(3, 84);
            this.operatorLabel.Name = "operatorLabel";
            this.operatorLabel.Size = new System.Drawing.Size(62, 13);
            this.operatorLabel.TabIndex = 7;
            this.operatorLabel.Text = "##Operator";
            // 
            // traceabilityStatusLabel
            // 
            this.traceabilityStatusLabel.AutoSize = true;
            this.traceabilityStatusLabel.Location = new System.Drawing.Point(3, 111);
            this.traceabilityStatusLabel.Name = "traceabilityStatusLabel";
            this.traceabilityStatusLabel.Size = new System.Drawing.Size(105, 13);
            this.traceabilityStatusLabel.TabIndex = 9;
            this.traceabilityStatusLabel.Text = "##TraceabilityStatus";
            // 
            // traceabilityStatusComboBox
            // 
            this.traceabilityStatusComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.traceabilityStatusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.traceabilityStatusComboBox.FormattingEnabled = true;
            this.traceabilityStatusComboBox.Location = new System.Drawing.Point(134, 108);
            this.traceabilityStatusComboBox.Name = "traceabilityStatusComboBox";
            this.traceabilityStatusComboBox.Size = new System.Drawing.Size(285, 21);
            this.traceabilityStatusComboBox.TabIndex = 10;
            this.traceabilityStatusComboBox.SelectedIndexChanged += new System.EventHandler(this.traceabilityStatusComboBox_SelectedIndexChanged);
            // 
            // browseTraceabilityLinkButton
            // 
            this.browseTraceabilityLinkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseTraceabilityLinkButton.Location = new System.Drawing.Point(386, 133);
            this.browseTraceabilityLinkButton.Name = "browseTraceabilityLinkButton";
            this.browseTraceabilityLinkButton.Size = new System.Drawing.Size(33, 23);
            this.browseTraceabilityLinkButton.TabIndex = 13;
            this.browseTraceabilityLinkButton.Text = "...";
            this.browseTraceabilityLinkButton.UseVisualStyleBackColor = true;
            this.browseTraceabilityLinkButton.Click += new System.EventHandler(this.browseTraceabilityLinkButton_Click);
            // 
            // traceabilityLinkTextBox
            // 
            this.traceabilityLinkTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.traceabilityLinkTextBox.Location = new System.Drawing.Point(134, 135);
            this.traceabilityLinkTextBox.Name = "traceabilityLinkTextBox";
            this.traceabilityLinkTextBox.Size = new System.Drawing.Size(246, 20);
            this.traceabilityLinkTextBox.TabIndex = 12;
            this.traceabilityLinkTextBox.TextChanged += new System.EventHandler(this.traceabilityLinkTextBox_TextChanged);
            // 
            // traceabilityLinkLabel
            // 
            this.traceabilityLinkLabel.AutoSize = true;
            this.traceabilityLinkLabel.Location = new System.Drawing.Point(3, 138);
            this.traceabilityLinkLabel.Name = "traceabilityLinkLabel";
            this.traceabilityLinkLabel.Size = new System.Drawing.Size(95, 13);
            this.traceabilityLinkLabel.TabIndex = 11;
            this.traceabilityLinkLabel.Text = "##TraceabilityLink";
            // 
            // NodeDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.browseTraceabilityLinkButton);
            this.Controls.Add(this.traceabilityLinkTextBox);
            this.Controls.Add(this.traceabilityLinkLabel);
            this.Controls.Add(this.traceabilityStatusLabel);
            this.Controls.Add(this.traceabilityStatusComboBox);
            this.Controls.Add(this.operatorLabel);
            this.Controls.Add(this.operatorComboBox);
            this.Controls.Add(this.tagTextBox);
            this.Controls.Add(this.tagLabel);
            this.Controls.Add(this.labelTextBox);
            this.Controls.Add(this.labelLabel);
            this.Controls.Add(this.behaviorTextBox);
            this.Controls.Add(this.behaviorLabel);
            this.Controls.Add(this.browseComponentButton);
            this.Controls.Add(this.componentTextBox);
            this.Controls.Add(this.componentLabel);
            this.Name = "NodeDefinitionControl";
            this.Size = new System.Drawing.Size(422, 218);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
