/*
 * Collects the settings for generating a hierarchy diagram and builds that diagram when OK is
 * pressed. The constructor preselects diagram and element types from the context diagram, or falls
 * back to flowchart types. Changing the diagram type re-filters the four element combos to that
 * type. okButton_Click parses the definition and branch texts into a node tree and lays it out in
 * the checked direction, using the advanced-tab sizes and offsets. It then hands the tree and the
 * chosen types to a builder that fills DiagramResult.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ElleRen.Core.Projecting;
using ElleRen.Core;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Layouts.Hierarchy;
using ElleRen.Dialogs.Layouts;
using ElleRen.Core.CommandProcessing;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.Base;
using ElleRen.Svg;
using ElleRen.Resources;

namespace ElleRen.Dialogs.DiagramGeneration
{
    public class HierarchyGenerationForm : DialogForm
    {
        private Button okButton;
        private Button cancelButton;
        private Label boxLabel;
        private Label connectorLabel;
        private Label definitionLabel;
        private Label diagramLabel;
        /// <summary>
        /// The folder passed to the constructor; the generated diagram is created in it, with an id
        /// taken from its GenerateUniqueId.
        /// </summary>
        private Folder folder;
        private RadioButton fromParentToChildRadioButton;
        private RadioButton fromChildToParentRadioButton;
        private Label connectorDirectionLabel;
        private Label connectorTypeLabel;
        private ThemedComboBox connectorTypeComboBox;
        private Label hierarchyDirectionLabel;
        private RadioButton leftToRightRadioButton;
        private RadioButton rightToLeftRadioButton;
        private RadioButton bottomToTopRadioButton;
        private RadioButton topToBottomRadioButton;
        private TabControl tabControl;
        private TabPage generalTabPage;
        private TabPage advancedTabPage;
        private Panel panel;
        private ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox boxTypeComboBox;
        private ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox relationshipTypeComboBox;
        private ElleRen.Controls.SpecialComboBoxes.DiagramTypeComboBox diagramTypeComboBox;
        private ThemedNumericUpDown boxHeightNumericUpDown;
        private Label boxHeightLabel;
        private ThemedNumericUpDown boxWidthNumericUpDown;
        private Label boxWidthLabel;
        private ThemedNumericUpDown siblingOffsetNumericUpDown;
        private Label siblingOffsetLabel;
        private ThemedNumericUpDown levelOffsetNumericUpDown;
        private Label levelOffsetLabel;
        private ThemedNumericUpDown perpedicularBranchFromNumericUpDown;
        private CheckBox perpendicularBranchesCheckBox;
        private ThemedNumericUpDown branchOffsetNumericUpDown;
        private Label branchOffsetLabel;
        private Label startFromLevelLabel;
        private TabPage branchesTabPage;
        private GarreTix.Controls.CodeEditorControl.CodeEditor branchesDefinitionTextBox;
        private Label branchLabelsLabel;
        private GarreTix.Controls.CodeEditorControl.CodeEditor inputTextBox;
        private ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox rootComboBox;
        private Label leafLabel;
        private ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox leafComboBox;
        private Label rootLabel;
        private IContainer components = null;
        /// <summary>
        /// Last item chosen in boxTypeComboBox. The box handler compares the root and leaf
        /// selections against it to tell whether they still follow the box type.
        /// </summary>
        private object selectedBoxType = null;

        public override string LocalizedFormName
        {
            get
            {
                return "HierarchyGenerationForm";
            }
        }

        public HierarchyGenerationForm(ApplicationCommandProcessor processor, Folder folder)
        {
            InitializeComponent();

            InitializeScalingAndTheme();

            // SIZE
            SetMinimumSize(510, 400);

            this.folder = folder;

            diagramTypeComboBox.DefaultIcon = SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDiagram);
            relationshipTypeComboBox.DefaultIcon = SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericLine);
 
            // A flowchart context deliberately takes the else branch, so it reaches the fallback
            // below, which also preselects flowchart element types. Any other context type only
            // sets the diagram type and filters the element lists.
            if (processor.ContextDiagram != null && processor.ContextDiagram.TypeName != "flowchart")
            {
                diagramTypeComboBox.SelectDiagramType(processor.ContextDiagram.TypeName);
                // Restricts the element lists to the selected diagram type, so boxes and
                // connectors are picked from that type's elements.
                boxTypeComboBox.DiagramType = diagramTypeComboBox.SelectedDiagramType;
                leafComboBox.DiagramType = diagramTypeComboBox.SelectedDiagramType;
                rootComboBox.DiagramType = diagramTypeComboBox.SelectedDiagramType;
                relationshipTypeComboBox.DiagramType = diagramTypeComboBox.SelectedDiagramType;
            }
            else
                diagramTypeComboBox.SelectedIndex = -1;

            // Fallback is a flowchart with process shapes for ordinary, root and leaf boxes and
            // flow lines for connectors.
            if (diagramTypeComboBox.SelectedIndex == -1)
            {
                diagramTypeComboBox.SelectDiagramType("flowchart");
                boxTypeComboBox.SelectElementType("flowchart-process");
                leafComboBox.SelectElementType("flowchart-process");
                rootComboBox.SelectElementType("flowchart-process");
                relationshipTypeComboBox.SelectElementType("flowchart-flow");
            }

            // Fills the line-style list with LineStyle.Orthogonal given as the initial choice;
            // GetConnectorLineStyle reads the selection back.
            CommonUIPartsHelper.BindConnectorTypes(connectorTypeComboBox, LineStyle.Orthogonal);
        }

        protected override void OnActivated(System.EventArgs e)
        {
            base.OnActivated(e);

            // The feature check runs on every activation. The form is disabled at once, and Close
            // is queued with BeginInvoke so it runs after the activation handler returns rather
            // than inside it.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.DiagramGenerator))
            {
                this.Enabled = false;
                this.BeginInvoke(new MethodInvoker(CloseIt));
            }
        }

        private void CloseIt()
        {
            this.Close();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Diagram DiagramResult { get; set; }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult would close the dialog. Resetting it to None keeps the
            // dialog open while the box or connector type is unset.
            if (relationshipTypeComboBox.SelectedElementType == null ||
                boxTypeComboBox.SelectedElementType == null)
            {
                DialogResult = DialogResult.None;
                return;
            }

            // Creates the empty target diagram first, because the diagram builder below writes
            // into it.
            DiagramResult = Diagram.CreateDiagramByTypeName(diagramTypeComboBox.SelectedDiagramType.Id, folder, folder.GenerateUniqueId());

            directionFromParentToChild = fromParentToChildRadioButton.Checked;

            LineStyle connectorLineStyle = GetConnectorLineStyle();
            float boxWidth = (float) boxWidthNumericUpDown.Value;
            float boxHeight = (float) boxHeightNumericUpDown.Value;
            float levelOffset = (float) levelOffsetNumericUpDown.Value;
            float siblingOffset = (float) siblingOffsetNumericUpDown.Value;
            // Zero when the checkbox is off. Otherwise it is the up-down value, whose minimum is
            // 1: checked with 3 gives 3. DecimalPlaces is 0, so the casts drop nothing.
            int perpendicularFromBranchLevel = perpendicularBranchesCheckBox.Checked ? (int) (float) perpedicularBranchFromNumericUpDown.Value : 0;

            HierarchyParser parser = new HierarchyParser();

            // Combines the main definition text with the branch labels text from the Branches tab
            // into a single tree rooted at the returned node.
            HierarchyNode rootNode = parser.ParseHierarchy(inputTextBox.Text, branchesDefinitionTextBox.Text);

            HierarchyLayoutBuilder builder = new HierarchyLayoutBuilder();

            builder.DefaultWidth = boxWidth;
            builder.DefaultHeight = boxHeight;
            builder.LevelOffset = levelOffset;
            builder.SiblingOffset = siblingOffset;
            builder.PerpendicularBranchFromLevel = perpendicularFromBranchLevel;
            // Sent even when perpendicular branches are off; in that case
            // PerpendicularBranchFromLevel is 0.
            builder.PerpendicularBranchOffset = (float) branchOffsetNumericUpDown.Value;

            // Only the radio buttons inside the panel are tested here. topToBottom is checked by
            // default, and every layout starts at the origin (0, 0).
            if (topToBottomRadioButton.Checked)
                builder.LayoutHierarchyTopToBottom(rootNode, 0, 0);
            else if (bottomToTopRadioButton.Checked)
                builder.LayoutHierarchyBottomToTop(rootNode, 0, 0);
            else if (leftToRightRadioButton.Checked)
                builder.LayoutHierarchyLeftToRight(rootNode, 0, 0);
            else if (rightToLeftRadioButton.Checked)
                builder.LayoutHierarchyRightToLeft(rootNode, 0, 0);

            HierarchyDiagramBuilder diagramBuilder = new HierarchyDiagramBuilder();

            // The builder adds elements to DiagramResult itself, so the diagram is complete once
            // BuildDiagram returns.
            diagramBuilder.TargetDiagram = DiagramResult;
            diagramBuilder.Hierarchy = rootNode;
            diagramBuilder.BoxType = boxTypeComboBox.SelectedElementType.Type;
            diagramBuilder.RootBoxType = rootComboBox.SelectedElementType.Type;
            diagramBuilder.LeafBoxType = leafComboBox.SelectedElementType.Type;
            diagramBuilder.RelationshipType = relationshipTypeComboBox.SelectedElementType.Type;
            diagramBuilder.DirectionFromParentToChild = directionFromParentToChild;
            diagramBuilder.LineStyle = connectorLineStyle;

            diagramBuilder.BuildDiagram();
        }

        /// <summary>
        /// Copied from fromParentToChildRadioButton on OK. The designer checks fromChildToParent,
        /// so unless the user switches it this becomes false despite the true initializer.
        /// </summary>
        private bool directionFromParentToChild = true;

        /// <summary>
        /// Returns the LineStyle value behind the selected item bound by BindConnectorTypes.
        /// </summary>
        private LineStyle GetConnectorLineStyle()
        {
            return connectorTypeComboBox.GetSelectedObjectItemValue<LineStyle>();
        }

        private void HierarchyGenerationForm_Load(object sender, EventArgs e)
        {

        }

        private void fromChildToParentRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on every diagram type change, so the element lists never offer types from a
        /// different diagram type.
        /// </summary>
        private void diagramTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            boxTypeComboBox.DiagramType = diagramTypeComboBox.SelectedDiagramType;
            rootComboBox.DiagramType = diagramTypeComboBox.SelectedDiagramType;
            leafComboBox.DiagramType = diagramTypeComboBox.SelectedDiagramType;
            relationshipTypeComboBox.DiagramType = diagramTypeComboBox.SelectedDiagramType;
        }

        private void rightToLeftRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the checkbox in step with the level. Since Minimum is 1, any value change, say 1
        /// to 2, checks the box.
        /// </summary>
        private void perpedicularBranchFromNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.perpendicularBranchesCheckBox.Checked = this.perpedicularBranchFromNumericUpDown.Value >= 1;
        }

        /// <summary>
        /// Checking or unchecking the box lifts the level to 1 if it is below 1. That assignment
        /// can raise ValueChanged, which re-checks the box.
        /// </summary>
        private void perpendicularBranchFromCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.perpedicularBranchFromNumericUpDown.Value < 1)
                this.perpedicularBranchFromNumericUpDown.Value = 1;
        }

        /// <summary>
        /// Root and leaf follow the box type only while they still show the previous box type.
        /// Example: box A, root A, leaf B; choosing box C makes root C and leaves leaf B. With
        /// nothing chosen yet, selectedBoxType is null, so empty root and leaf combos take the
        /// first box choice.
        /// </summary>
        private void boxTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rootComboBox.SelectedItem == selectedBoxType)
                rootComboBox.SelectedItem = boxTypeComboBox.SelectedItem;
            if (leafComboBox.SelectedItem == selectedBoxType)
                leafComboBox.SelectedItem = boxTypeComboBox.SelectedItem;

            selectedBoxType = boxTypeComboBox.SelectedItem;
        }

        /// <summary>
        /// Disposes the designer components container only on an explicit dispose, then lets the
        /// base form release everything else.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            okButton = new Button();
            cancelButton = new Button();
            boxLabel = new Label();
            connectorLabel = new Label();
            definitionLabel = new Label();
            diagramLabel = new Label();
            fromParentToChildRadioButton = new RadioButton();
            fromChildToParentRadioButton = new RadioButton();
            connectorDirectionLabel = new Label();
            connectorTypeLabel = new Label();
            connectorTypeComboBox = new ThemedComboBox();
            hierarchyDirectionLabel = new Label();
            leftToRightRadioButton = new RadioButton();
            rightToLeftRadioButton = new RadioButton();
            bottomToTopRadioButton = new RadioButton();
            topToBottomRadioButton = new RadioButton();
            tabControl = new TabControl();
            generalTabPage = new TabPage();
            inputTextBox = new GarreTix.Controls.CodeEditorControl.CodeEditor();
            boxTypeComboBox = new ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox();
            relationshipTypeComboBox = new ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox();
            diagramTypeComboBox = new ElleRen.Controls.SpecialComboBoxes.DiagramTypeComboBox();
            branchesTabPage = new TabPage();
            branchesDefinitionTextBox = new GarreTix.Controls.CodeEditorControl.CodeEditor();
            branchLabelsLabel = new Label();
            advancedTabPage = new TabPage();
            branchOffsetNumericUpDown = new ThemedNumericUpDown();
            branchOffsetLabel = new Label();
            startFromLevelLabel = new Label();
            perpendicularBranchesCheckBox = new CheckBox();
            perpedicularBranchFromNumericUpDown = new ThemedNumericUpDown();
            boxHeightNumericUpDown = new ThemedNumericUpDown();
            boxHeightLabel = new Label();
            boxWidthNumericUpDown = new ThemedNumericUpDown();
            boxWidthLabel = new Label();
            siblingOffsetNumericUpDown = new ThemedNumericUpDown();
            siblingOffsetLabel = new Label();
            levelOffsetNumericUpDown = new ThemedNumericUpDown();
            levelOffsetLabel = new Label();
            panel = new Panel();
            rootComboBox = new ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox();
            rootLabel = new Label();
            leafLabel = new Label();
            leafComboBox = new ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox();
            tabControl.SuspendLayout();
            generalTabPage.SuspendLayout();
            branchesTabPage.SuspendLayout();
            advancedTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)branchOffsetNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)perpedicularBranchFromNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)boxHeightNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)boxWidthNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)siblingOffsetNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)levelOffsetNumericUpDown).BeginInit();
            panel.SuspendLayout();
            SuspendLayout();
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new System.Drawing.Point(411, 477);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 1;
            okButton.Text = "%%Buttons.OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new System.EventHandler(okButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(492, 477);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // boxLabel
            // 
            boxLabel.AutoSize = true;
            boxLabel.Location = new System.Drawing.Point(6, 45);
            boxLabel.Name = "boxLabel";
            boxLabel.Size = new System.Drawing.Size(39, 13);
            boxLabel.TabIndex = 2;
            boxLabel.Text = "##Box";
            // 
            // connectorLabel
            // 
            connectorLabel.AutoSize = true;
            connectorLabel.Location = new System.Drawing.Point(6, 138);
            connectorLabel.Name = "connectorLabel";
            connectorLabel.Size = new System.Drawing.Size(70, 13);
            connectorLabel.TabIndex = 8;
            connectorLabel.Text = "##Connector";
            // 
            // definitionLabel
            // 
            definitionLabel.AutoSize = true;
            definitionLabel.Location = new System.Drawing.Point(6, 179);
            definitionLabel.Name = "definitionLabel";
            definitionLabel.Size = new System.Drawing.Size(65, 13);
            definitionLabel.TabIndex = 10;
            definitionLabel.Text = "##Definition";
            // 
            // diagramLabel
            // 
            diagramLabel.AutoSize = true;
            diagramLabel.Location = new System.Drawing.Point(6, 14);
            diagramLabel.Name = "diagramLabel";
            diagramLabel.Size = new System.Drawing.Size(60, 13);
            diagramLabel.TabIndex = 0;
            diagramLabel.Text = "##Diagram";
            // 
            // fromParentToChildRadioButton
            // 
            fromParentToChildRadioButton.AutoSize = true;
            fromParentToChildRadioButton.Location = new System.Drawing.Point(319, 11);
            fromParentToChildRadioButton.Name = "fromParentToChildRadioButton";
            fromParentToChildRadioButton.Size = new System.Drawing.Size(129, 17);
            fromParentToChildRadioButton.TabIndex = 2;
            fromParentToChildRadioButton.Text = "##FromParentToChild";
            fromParentToChildRadioButton.UseVisualStyleBackColor = true;
            // 
            // fromChildToParentRadioButton
            // 
            fromChildToParentRadioButton.AutoSize = true;
            fromChildToParentRadioButton.Checked = true;
            fromChildToParentRadioButton.Location = new System.Drawing.Point(131, 11);
            fromChildToParentRadioButton.Name = "fromChildToParentRadioButton";
            fromChildToParentRadioButton.Size = new System.Drawing.Size(129, 17);
            fromChildToParentRadioButton.TabIndex = 1;
            fromChildToParentRadioButton.TabStop = true;
            fromChildToParentRadioButton.Text = "##FromChildToParent";
            fromChildToParentRadioButton.UseVisualStyleBackColor = true;
            fromChildToParentRadioButton.CheckedChanged += new System.EventHandler(fromChildToParentRadioButton_CheckedChanged);
            // 
            // connectorDirectionLabel
            // 
            connectorDirectionLabel.AutoSize = true;
            connectorDirectionLabel.Location = new System.Drawing.Point(6, 13);
            connectorDirectionLabel.Name = "connectorDirectionLabel";
            connectorDirectionLabel.Size = new System.Drawing.Size(112, 13);
            connectorDirectionLabel.TabIndex = 0;
            connectorDirectionLabel.Text = "##ConnectorDirection";
            // 
            // connectorTypeLabel
            // 
            connectorTypeLabel.AutoSize = true;
            connectorTypeLabel.Location = new System.Drawing.Point(6, 37);
            connectorTypeLabel.Name = "connectorTypeLabel";
            connectorTypeLabel.Size = new System.Drawing.Size(113, 13);
            connectorTypeLabel.TabIndex = 3;
            connectorTypeLabel.Text = "##ConnectorLineStyle";
            // 
            // connectorTypeComboBox
            // 
            connectorTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            connectorTypeComboBox.AutoCompleteMode = AutoCompleteMode.None;
            connectorTypeComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            connectorTypeComboBox.AutoHeight = false;
            connectorTypeComboBox.BackColor = System.Drawing.SystemColors.Window;
            connectorTypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            connectorTypeComboBox.ButtonSize = 20;
            connectorTypeComboBox.CustomItemDrawing = false;
            connectorTypeComboBox.DataSource = null;
            connectorTypeComboBox.DisplayMember = null;
            connectorTypeComboBox.DropDownHeight = 0;
            connectorTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            connectorTypeComboBox.DropDownWidth = 0;
            connectorTypeComboBox.ItemCreationFunc = null;
            connectorTypeComboBox.ItemHeight = null;
            connectorTypeComboBox.ItemOffset = 3;
            connectorTypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            connectorTypeComboBox.Location = new System.Drawing.Point(131, 34);
            connectorTypeComboBox.MaxDropDownItems = 10;
            connectorTypeComboBox.MaxLength = 32767;
            connectorTypeComboBox.Name = "connectorTypeComboBox";
            connectorTypeComboBox.SelectedIndex = -1;
            connectorTypeComboBox.SelectedItem = null;
            connectorTypeComboBox.SelectedListItem = null;
            connectorTypeComboBox.SelectedValue = null;
            connectorTypeComboBox.SelectionLength = 0;
            connectorTypeComboBox.SelectionStart = 0;
            connectorTypeComboBox.ShowBorder = true;
            connectorTypeComboBox.Size = new System.Drawing.Size(410, 21);
            connectorTypeComboBox.TabIndex = 4;
            connectorTypeComboBox.UseDefaultTheme = true;
            connectorTypeComboBox.UseSystemTheme = true;
            connectorTypeComboBox.ValueMember = null;
            // 
            // hierarchyDirectionLabel
            // 
            hierarchyDirectionLabel.AutoSize = true;
            hierarchyDirectionLabel.Location = new System.Drawing.Point(6, 70);
            hierarchyDirectionLabel.Name = "hierarchyDirectionLabel";
            hierarchyDirectionLabel.Size = new System.Drawing.Size(108, 13);
            hierarchyDirectionLabel.TabIndex = 5;
            hierarchyDirectionLabel.Text = "##HierarchyDirection";
            // 
            // leftToRightRadioButton
            // 
            leftToRightRadioButton.AutoSize = true;
            leftToRightRadioButton.Location = new System.Drawing.Point(3, 7);
            leftToRightRadioButton.Name = "leftToRightRadioButton";
            leftToRightRadioButton.Size = new System.Drawing.Size(95, 17);
            leftToRightRadioButton.TabIndex = 0;
            leftToRightRadioButton.Text = "##LeftToRight";
            leftToRightRadioButton.UseVisualStyleBackColor = true;
            // 
            // rightToLeftRadioButton
            // 
            rightToLeftRadioButton.AutoSize = true;
            rightToLeftRadioButton.Location = new System.Drawing.Point(3, 30);
            rightToLeftRadioButton.Name = "rightToLeftRadioButton";
            rightToLeftRadioButton.Size = new System.Drawing.Size(95, 17);
            rightToLeftRadioButton.TabIndex = 1;
            rightToLeftRadioButton.Text = "##RightToLeft";
            rightToLeftRadioButton.UseVisualStyleBackColor = true;
            rightToLeftRadioButton.CheckedChanged += new System.EventHandler(rightToLeftRadioButton_CheckedChanged);
            // 
            // bottomToTopRadioButton
            // 
            bottomToTopRadioButton.AutoSize = true;
            bottomToTopRadioButton.Location = new System.Drawing.Point(188, 32);
            bottomToTopRadioButton.Name = "bottomToTopRadioButton";
            bottomToTopRadioButton.Size = new System.Drawing.Size(104, 17);
            bottomToTopRadioButton.TabIndex = 3;
            bottomToTopRadioButton.Text = "##BottomToTop";
            bottomToTopRadioButton.UseVisualStyleBackColor = true;
            // 
            // topToBottomRadioButton
            // 
            topToBottomRadioButton.AutoSize = true;
            topToBottomRadioButton.Checked = true;
            topToBottomRadioButton.Location = new System.Drawing.Point(188, 9);
            topToBottomRadioButton.Name = "topToBottomRadioButton";
            topToBottomRadioButton.Size = new System.Drawing.Size(104, 17);
            topToBottomRadioButton.TabIndex = 2;
            topToBottomRadioButton.TabStop = true;
            topToBottomRadioButton.Text = "##TopToBottom";
            topToBottomRadioButton.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl.Controls.Add(generalTabPage);
            tabControl.Controls.Add(branchesTabPage);
            tabControl.Controls.Add(advancedTabPage);
            tabControl.Location = new System.Drawing.Point(12, 12);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(555, 459);
            tabControl.TabIndex = 0;
            // 
            // generalTabPage
            // 
            generalTabPage.Controls.Add(leafLabel);
            generalTabPage.Controls.Add(leafComboBox);
            generalTabPage.Controls.Add(rootLabel);
            generalTabPage.Controls.Add(rootComboBox);
            generalTabPage.Controls.Add(inputTextBox);
            generalTabPage.Controls.Add(boxTypeComboBox);
            generalTabPage.Controls.Add(relationshipTypeComboBox);
            generalTabPage.Controls.Add(diagramTypeComboBox);
            generalTabPage.Controls.Add(diagramLabel);
            generalTabPage.Controls.Add(connectorLabel);
            generalTabPage.Controls.Add(boxLabel);
            generalTabPage.Controls.Add(definitionLabel);
            generalTabPage.Location = new System.Drawing.Point(4, 22);
            generalTabPage.Name = "generalTabPage";
            generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            generalTabPage.Size = new System.Drawing.Size(547, 433);
            generalTabPage.TabIndex = 0;
            generalTabPage.Text = "##General";
            generalTabPage.UseVisualStyleBackColor = true;
            // 
            // inputTextBox
            // 
            inputTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            inputTextBox.BackColor = System.Drawing.SystemColors.Window;
            inputTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            inputTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            inputTextBox.DisplayLineNumbers = false;
            inputTextBox.DistinguishEvenLines = false;
            inputTextBox.EmptyContentPlaceholderText = null;
            inputTextBox.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte) (238)));
            inputTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            inputTextBox.IsReadOnly = false;
            inputTextBox.LineNumberColumnSize = 6;
            inputTextBox.Location = new System.Drawing.Point(4, 195);
            inputTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            inputTextBox.Name = "inputTextBox";
            inputTextBox.PreserveOffset = true;
            inputTextBox.Size = new System.Drawing.Size(536, 232);
            inputTextBox.SpacesPerTab = 4;
            inputTextBox.TabIndex = 11;
            inputTextBox.WasChanged = false;
            // 
            // boxTypeComboBox
            // 
            boxTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            boxTypeComboBox.AutoCompleteMode = AutoCompleteMode.None;
            boxTypeComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            boxTypeComboBox.AutoHeight = false;
            boxTypeComboBox.BackColor = System.Drawing.SystemColors.Window;
            boxTypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            boxTypeComboBox.ButtonSize = 20;
            boxTypeComboBox.CustomItemDrawing = false;
            boxTypeComboBox.DataSource = null;
            boxTypeComboBox.DefaultIcon = null;
            boxTypeComboBox.DisplayMember = null;
            boxTypeComboBox.DropDownHeight = 252;
            boxTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            boxTypeComboBox.DropDownWidth = 0;
            boxTypeComboBox.IncludeEntities = true;
            boxTypeComboBox.IncludeRelationships = false;
            boxTypeComboBox.ItemCreationFunc = null;
            boxTypeComboBox.ItemHeight = 25;
            boxTypeComboBox.ItemOffset = 3;
            boxTypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            boxTypeComboBox.Location = new System.Drawing.Point(133, 37);
            boxTypeComboBox.MaxDropDownItems = 10;
            boxTypeComboBox.MaxLength = 32767;
            boxTypeComboBox.Name = "boxTypeComboBox";
            boxTypeComboBox.SelectedIndex = -1;
            boxTypeComboBox.SelectedItem = null;
            boxTypeComboBox.SelectedListItem = null;
            boxTypeComboBox.SelectedValue = null;
            boxTypeComboBox.SelectionLength = 0;
            boxTypeComboBox.SelectionStart = 0;
            boxTypeComboBox.ShowBorder = true;
            boxTypeComboBox.Size = new System.Drawing.Size(407, 25);
            boxTypeComboBox.TabIndex = 3;
            boxTypeComboBox.UseDefaultTheme = true;
            boxTypeComboBox.UseSystemTheme = true;
            boxTypeComboBox.ValueMember = null;
            boxTypeComboBox.SelectedIndexChanged += new System.EventHandler(boxTypeComboBox_SelectedIndexChanged);
            // 
            // relationshipTypeComboBox
            // 
            relationshipTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            relationshipTypeComboBox.AutoCompleteMode = AutoCompleteMode.None;
            relationshipTypeComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            relationshipTypeComboBox.AutoHeight = false;
            relationshipTypeComboBox.BackColor = System.Drawing.SystemColors.Window;
            relationshipTypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            relationshipTypeComboBox.ButtonSize = 20;
            relationshipTypeComboBox.CustomItemDrawing = false;
            relationshipTypeComboBox.DataSource = null;
            relationshipTypeComboBox.DefaultIcon = null;
            relationshipTypeComboBox.DisplayMember = null;
            relationshipTypeComboBox.DropDownHeight = 252;
            relationshipTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            relationshipTypeComboBox.DropDownWidth = 0;
            relationshipTypeComboBox.IncludeEntities = false;
            relationshipTypeComboBox.IncludeRelationships = true;
            relationshipTypeComboBox.ItemCreationFunc = null;
            relationshipTypeComboBox.ItemHeight = 25;
            relationshipTypeComboBox.ItemOffset = 3;
            relationshipTypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            relationshipTypeComboBox.Location = new System.Drawing.Point(133, 130);
            relationshipTypeComboBox.MaxDropDownItems = 10;
            relationshipTypeComboBox.MaxLength = 32767;
            relationshipTypeComboBox.Name = "relationshipTypeComboBox";
            relationshipTypeComboBox.SelectedIndex = -1;
            relationshipTypeComboBox.SelectedItem = null;
            relationshipTypeComboBox.SelectedListItem = null;
            relationshipTypeComboBox.SelectedValue = null;
            relationshipTypeComboBox.SelectionLength = 0;
            relationshipTypeComboBox.SelectionStart = 0;
            relationshipTypeComboBox.ShowBorder = true;
            relationshipTypeComboBox.Size = new System.Drawing.Size(407, 25);
            relationshipTypeComboBox.TabIndex = 9;
            relationshipTypeComboBox.UseDefaultTheme = true;
            relationshipTypeComboBox.UseSystemTheme = true;
            relationshipTypeComboBox.ValueMember = null;
            // 
            // diagramTypeComboBox
            // 
            diagramTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            diagramTypeComboBox.AutoCompleteMode = AutoCompleteMode.None;
            diagramTypeComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            diagramTypeComboBox.AutoHeight = false;
            diagramTypeComboBox.BackColor = System.Drawing.SystemColors.Window;
            diagramTypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            diagramTypeComboBox.ButtonSize = 20;
            diagramTypeComboBox.CustomItemDrawing = false;
            diagramTypeComboBox.DataSource = null;
            diagramTypeComboBox.DefaultIcon = null;
            diagramTypeComboBox.DisplayMember = null;
            diagramTypeComboBox.DropDownHeight = 252;
            diagramTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            diagramTypeComboBox.DropDownWidth = 0;
            diagramTypeComboBox.ItemCreationFunc = null;
            diagramTypeComboBox.ItemHeight = 25;
            diagramTypeComboBox.ItemOffset = 3;
            diagramTypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            diagramTypeComboBox.Location = new System.Drawing.Point(133, 6);
            diagramTypeComboBox.MaxDropDownItems = 10;
            diagramTypeComboBox.MaxLength = 32767;
            diagramTypeComboBox.Name = "diagramTypeComboBox";
            diagramTypeComboBox.SelectedIndex = -1;
            diagramTypeComboBox.SelectedItem = null;
            diagramTypeComboBox.SelectedListItem = null;
            diagramTypeComboBox.SelectedValue = null;
            diagramTypeComboBox.SelectionLength = 0;
            diagramTypeComboBox.SelectionStart = 0;
            diagramTypeComboBox.ShowAllDiagramsItem = false;
            diagramTypeComboBox.ShowBorder = true;
            diagramTypeComboBox.Size = new System.Drawing.Size(407, 25);
            diagramTypeComboBox.TabIndex = 1;
            diagramTypeComboBox.UseDefaultTheme = true;
            diagramTypeComboBox.UseSystemTheme = true;
            diagramTypeComboBox.ValueMember = null;
            diagramTypeComboBox.SelectedIndexChanged += new System.EventHandler(diagramTypeComboBox_SelectedIndexChanged);
            // 
            // branchesTabPage
            // 
            branchesTabPage.Controls.Add(branchesDefinitionTextBox);
            branchesTabPage.Controls.Add(branchLabelsLabel);
            branchesTabPage.Location = new System.Drawing.Point(4, 22);
            branchesTabPage.Name = "branchesTabPage";
            branchesTabPage.Padding = new System.Windows.Forms.Padding(3);
            branchesTabPage.Size = new System.Drawing.Size(547, 392);
            branchesTabPage.TabIndex = 2;
            branchesTabPage.Text = "##Branches";
            branchesTabPage.UseVisualStyleBackColor = true;
            // 
            // branchesDefinitionTextBox
            // 
            branchesDefinitionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            branchesDefinitionTextBox.BackColor = System.Drawing.SystemColors.Window;
            branchesDefinitionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            branchesDefinitionTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            branchesDefinitionTextBox.DisplayLineNumbers = false;
            branchesDefinitionTextBox.DistinguishEvenLines = false;
            branchesDefinitionTextBox.EmptyContentPlaceholderText = null;
            branchesDefinitionTextBox.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            branchesDefinitionTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            branchesDefinitionTextBox.IsReadOnly = false;
            branchesDefinitionTextBox.LineNumberColumnSize = 6;
            branchesDefinitionTextBox.Location = new System.Drawing.Point(3, 19);
            branchesDefinitionTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            branchesDefinitionTextBox.Name = "branchesDefinitionTextBox";
            branchesDefinitionTextBox.PreserveOffset = false;
            branchesDefinitionTextBox.Size = new System.Drawing.Size(538, 367);
            branchesDefinitionTextBox.SpacesPerTab = 4;
            branchesDefinitionTextBox.TabIndex = 12;
            branchesDefinitionTextBox.WasChanged = false;
            // 
            // branchLabelsLabel
            // 
            branchLabelsLabel.AutoSize = true;
            branchLabelsLabel.Location = new System.Drawing.Point(6, 3);
            branchLabelsLabel.Name = "branchLabelsLabel";
            branchLabelsLabel.Size = new System.Drawing.Size(130, 13);
            branchLabelsLabel.TabIndex = 11;
            branchLabelsLabel.Text = "##BranchLabelsDefinition";
            // 
            // advancedTabPage
            // 
            advancedTabPage.Controls.Add(branchOffsetNumericUpDown);
            advancedTabPage.Controls.Add(branchOffsetLabel);
            advancedTabPage.Controls.Add(startFromLevelLabel);
            advancedTabPage.Controls.Add(perpendicularBranchesCheckBox);
            advancedTabPage.Controls.Add(perpedicularBranchFromNumericUpDown);
            advancedTabPage.Controls.Add(boxHeightNumericUpDown);
            advancedTabPage.Controls.Add(boxHeightLabel);
            advancedTabPage.Controls.Add(boxWidthNumericUpDown);
            advancedTabPage.Controls.Add(boxWidthLabel);
            advancedTabPage.Controls.Add(siblingOffsetNumericUpDown);
            advancedTabPage.Controls.Add(siblingOffsetLabel);
            advancedTabPage.Controls.Add(levelOffsetNumericUpDown);
            advancedTabPage.Controls.Add(levelOffsetLabel);
            advancedTabPage.Controls.Add(panel);
            advancedTabPage.Controls.Add(connectorDirectionLabel);
            advancedTabPage.Controls.Add(fromParentToChildRadioButton);
            advancedTabPage.Controls.Add(fromChildToParentRadioButton);
            advancedTabPage.Controls.Add(hierarchyDirectionLabel);
            advancedTabPage.Controls.Add(connectorTypeLabel);
            advancedTabPage.Controls.Add(connectorTypeComboBox);
            advancedTabPage.Location = new System.Drawing.Point(4, 22);
            advancedTabPage.Name = "advancedTabPage";
            advancedTabPage.Padding = new System.Windows.Forms.Padding(3);
            advancedTabPage.Size = new System.Drawing.Size(547, 392);
            advancedTabPage.TabIndex = 1;
            advancedTabPage.Text = "##Advanced";
            advancedTabPage.UseVisualStyleBackColor = true;
            // 
            // branchOffsetNumericUpDown
            // 
            branchOffsetNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            branchOffsetNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            branchOffsetNumericUpDown.ButtonSize = 20;
            branchOffsetNumericUpDown.DecimalPlaces = 0;
            branchOffsetNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0});
            branchOffsetNumericUpDown.Location = new System.Drawing.Point(131, 186);
            branchOffsetNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0});
            branchOffsetNumericUpDown.Minimum = new decimal(new int[] { 10, 0, 0, 0});
            branchOffsetNumericUpDown.Name = "branchOffsetNumericUpDown";
            branchOffsetNumericUpDown.ShowBorder = true;
            branchOffsetNumericUpDown.Size = new System.Drawing.Size(85, 20);
            branchOffsetNumericUpDown.TabIndex = 11;
            branchOffsetNumericUpDown.ThousandsSeparator = false;
            branchOffsetNumericUpDown.UseDefaultTheme = true;
            branchOffsetNumericUpDown.UseSystemTheme = true;
            branchOffsetNumericUpDown.Value = new decimal(new int[] { 50, 0, 0, 0});
            // 
            // branchOffsetLabel
            // 
            branchOffsetLabel.AutoSize = true;
            branchOffsetLabel.Location = new System.Drawing.Point(26, 188);
            branchOffsetLabel.Name = "branchOffsetLabel";
            branchOffsetLabel.Size = new System.Drawing.Size(83, 13);
            branchOffsetLabel.TabIndex = 10;
            branchOffsetLabel.Text = "##BranchOffset";
            // 
            // startFromLevelLabel
            // 
            startFromLevelLabel.AutoSize = true;
            startFromLevelLabel.Location = new System.Drawing.Point(26, 162);
            startFromLevelLabel.Name = "startFromLevelLabel";
            startFromLevelLabel.Size = new System.Drawing.Size(92, 13);
            startFromLevelLabel.TabIndex = 8;
            startFromLevelLabel.Text = "##StartFromLevel";
            // 
            // perpendicularBranchesCheckBox
            // 
            perpendicularBranchesCheckBox.AutoSize = true;
            perpendicularBranchesCheckBox.Location = new System.Drawing.Point(9, 140);
            perpendicularBranchesCheckBox.Name = "perpendicularBranchesCheckBox";
            perpendicularBranchesCheckBox.Size = new System.Drawing.Size(150, 17);
            perpendicularBranchesCheckBox.TabIndex = 7;
            perpendicularBranchesCheckBox.Text = "##PerpendicularBranches";
            perpendicularBranchesCheckBox.UseVisualStyleBackColor = true;
            perpendicularBranchesCheckBox.CheckedChanged += new System.EventHandler(perpendicularBranchFromCheckBox_CheckedChanged);
            // 
            // perpedicularBranchFromNumericUpDown
            // 
            perpedicularBranchFromNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            perpedicularBranchFromNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            perpedicularBranchFromNumericUpDown.ButtonSize = 20;
            perpedicularBranchFromNumericUpDown.DecimalPlaces = 0;
            perpedicularBranchFromNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0});
            perpedicularBranchFromNumericUpDown.Location = new System.Drawing.Point(131, 160);
            perpedicularBranchFromNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0});
            perpedicularBranchFromNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0});
            perpedicularBranchFromNumericUpDown.Name = "perpedicularBranchFromNumericUpDown";
            perpedicularBranchFromNumericUpDown.ShowBorder = true;
            perpedicularBranchFromNumericUpDown.Size = new System.Drawing.Size(85, 20);
            perpedicularBranchFromNumericUpDown.TabIndex = 9;
            perpedicularBranchFromNumericUpDown.ThousandsSeparator = false;
            perpedicularBranchFromNumericUpDown.UseDefaultTheme = true;
            perpedicularBranchFromNumericUpDown.UseSystemTheme = true;
            perpedicularBranchFromNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0});
            perpedicularBranchFromNumericUpDown.ValueChanged += new System.EventHandler(perpedicularBranchFromNumericUpDown_ValueChanged);
            // 
            // boxHeightNumericUpDown
            // 
            boxHeightNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            boxHeightNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            boxHeightNumericUpDown.ButtonSize = 20;
            boxHeightNumericUpDown.DecimalPlaces = 0;
            boxHeightNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0});
            boxHeightNumericUpDown.Location = new System.Drawing.Point(358, 225);
            boxHeightNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0});
            boxHeightNumericUpDown.Minimum = new decimal(new int[] { 10, 0, 0, 0});
            boxHeightNumericUpDown.Name = "boxHeightNumericUpDown";
            boxHeightNumericUpDown.ShowBorder = true;
            boxHeightNumericUpDown.Size = new System.Drawing.Size(85, 20);
            boxHeightNumericUpDown.TabIndex = 15;
            boxHeightNumericUpDown.ThousandsSeparator = false;
            boxHeightNumericUpDown.UseDefaultTheme = true;
            boxHeightNumericUpDown.UseSystemTheme = true;
            boxHeightNumericUpDown.Value = new decimal(new int[] { 50, 0, 0, 0});
            // 
            // boxHeightLabel
            // 
            boxHeightLabel.AutoSize = true;
            boxHeightLabel.Location = new System.Drawing.Point(233, 227);
            boxHeightLabel.Name = "boxHeightLabel";
            boxHeightLabel.Size = new System.Drawing.Size(70, 13);
            boxHeightLabel.TabIndex = 14;
            boxHeightLabel.Text = "##BoxHeight";
            // 
            // boxWidthNumericUpDown
            // 
            boxWidthNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            boxWidthNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            boxWidthNumericUpDown.ButtonSize = 20;
            boxWidthNumericUpDown.DecimalPlaces = 0;
            boxWidthNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0});
            boxWidthNumericUpDown.Location = new System.Drawing.Point(131, 225);
            boxWidthNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0});
            boxWidthNumericUpDown.Minimum = new decimal(new int[] { 10, 0, 0, 0});
            boxWidthNumericUpDown.Name = "boxWidthNumericUpDown";
            boxWidthNumericUpDown.ShowBorder = true;
            boxWidthNumericUpDown.Size = new System.Drawing.Size(85, 20);
            boxWidthNumericUpDown.TabIndex = 13;
            boxWidthNumericUpDown.ThousandsSeparator = false;
            boxWidthNumericUpDown.UseDefaultTheme = true;
            boxWidthNumericUpDown.UseSystemTheme = true;
            boxWidthNumericUpDown.Value = new decimal(new int[] { 150, 0, 0, 0});
            // 
            // boxWidthLabel
            // 
            boxWidthLabel.AutoSize = true;
            boxWidthLabel.Location = new System.Drawing.Point(6, 227);
            boxWidthLabel.Name = "boxWidthLabel";
            boxWidthLabel.Size = new System.Drawing.Size(67, 13);
            boxWidthLabel.TabIndex = 12;
            boxWidthLabel.Text = "##BoxWidth";
            // 
            // siblingOffsetNumericUpDown
            // 
            siblingOffsetNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            siblingOffsetNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            siblingOffsetNumericUpDown.ButtonSize = 20;
            siblingOffsetNumericUpDown.DecimalPlaces = 0;
            siblingOffsetNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0});
            siblingOffsetNumericUpDown.Location = new System.Drawing.Point(131, 277);
            siblingOffsetNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0});
            siblingOffsetNumericUpDown.Minimum = new decimal(new int[] { 10, 0, 0, 0});
            siblingOffsetNumericUpDown.Name = "siblingOffsetNumericUpDown";
            siblingOffsetNumericUpDown.ShowBorder = true;
            siblingOffsetNumericUpDown.Size = new System.Drawing.Size(85, 20);
            siblingOffsetNumericUpDown.TabIndex = 19;
            siblingOffsetNumericUpDown.ThousandsSeparator = false;
            siblingOffsetNumericUpDown.UseDefaultTheme = true;
            siblingOffsetNumericUpDown.UseSystemTheme = true;
            siblingOffsetNumericUpDown.Value = new decimal(new int[] { 20, 0, 0, 0});
            // 
            // siblingOffsetLabel
            // 
            siblingOffsetLabel.AutoSize = true;
            siblingOffsetLabel.Location = new System.Drawing.Point(6, 279);
            siblingOffsetLabel.Name = "siblingOffsetLabel";
            siblingOffsetLabel.Size = new System.Drawing.Size(80, 13);
            siblingOffsetLabel.TabIndex = 18;
            siblingOffsetLabel.Text = "##SiblingOffset";
            // 
            // levelOffsetNumericUpDown
            // 
            levelOffsetNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            levelOffsetNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            levelOffsetNumericUpDown.ButtonSize = 20;
            levelOffsetNumericUpDown.DecimalPlaces = 0;
            levelOffsetNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0});
            levelOffsetNumericUpDown.Location = new System.Drawing.Point(131, 251);
            levelOffsetNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0});
            levelOffsetNumericUpDown.Minimum = new decimal(new int[] { 10, 0, 0, 0});
            levelOffsetNumericUpDown.Name = "levelOffsetNumericUpDown";
            levelOffsetNumericUpDown.ShowBorder = true;
            levelOffsetNumericUpDown.Size = new System.Drawing.Size(85, 20);
            levelOffsetNumericUpDown.TabIndex = 17;
            levelOffsetNumericUpDown.ThousandsSeparator = false;
            levelOffsetNumericUpDown.UseDefaultTheme = true;
            levelOffsetNumericUpDown.UseSystemTheme = true;
            levelOffsetNumericUpDown.Value = new decimal(new int[] { 60, 0, 0, 0});
            // 
            // levelOffsetLabel
            // 
            levelOffsetLabel.AutoSize = true;
            levelOffsetLabel.Location = new System.Drawing.Point(6, 253);
            levelOffsetLabel.Name = "levelOffsetLabel";
            levelOffsetLabel.Size = new System.Drawing.Size(75, 13);
            levelOffsetLabel.TabIndex = 16;
            levelOffsetLabel.Text = "##LevelOffset";
            // 
            // panel
            // 
            panel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel.Controls.Add(topToBottomRadioButton);
            panel.Controls.Add(bottomToTopRadioButton);
            panel.Controls.Add(rightToLeftRadioButton);
            panel.Controls.Add(leftToRightRadioButton);
            panel.Location = new System.Drawing.Point(131, 61);
            panel.Name = "panel";
            panel.Size = new System.Drawing.Size(410, 61);
            panel.TabIndex = 6;
            // 
            // rootComboBox
            // 
            rootComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rootComboBox.AutoCompleteMode = AutoCompleteMode.None;
            rootComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            rootComboBox.AutoHeight = false;
            rootComboBox.BackColor = System.Drawing.SystemColors.Window;
            rootComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            rootComboBox.ButtonSize = 20;
            rootComboBox.CustomItemDrawing = false;
            rootComboBox.DataSource = null;
            rootComboBox.DefaultIcon = null;
            rootComboBox.DisplayMember = null;
            rootComboBox.DropDownHeight = 252;
            rootComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            rootComboBox.DropDownWidth = 0;
            rootComboBox.IncludeEntities = true;
            rootComboBox.IncludeRelationships = false;
            rootComboBox.ItemCreationFunc = null;
            rootComboBox.ItemHeight = 25;
            rootComboBox.ItemOffset = 3;
            rootComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            rootComboBox.Location = new System.Drawing.Point(133, 68);
            rootComboBox.MaxDropDownItems = 10;
            rootComboBox.MaxLength = 32767;
            rootComboBox.Name = "rootComboBox";
            rootComboBox.SelectedIndex = -1;
            rootComboBox.SelectedItem = null;
            rootComboBox.SelectedListItem = null;
            rootComboBox.SelectedValue = null;
            rootComboBox.SelectionLength = 0;
            rootComboBox.SelectionStart = 0;
            rootComboBox.ShowBorder = true;
            rootComboBox.Size = new System.Drawing.Size(407, 25);
            rootComboBox.TabIndex = 5;
            rootComboBox.UseDefaultTheme = true;
            rootComboBox.UseSystemTheme = true;
            rootComboBox.ValueMember = null;
            // 
            // rootLabel
            // 
            rootLabel.AutoSize = true;
            rootLabel.Location = new System.Drawing.Point(26, 76);
            rootLabel.Name = "rootLabel";
            rootLabel.Size = new System.Drawing.Size(44, 13);
            rootLabel.TabIndex = 4;
            rootLabel.Text = "##Root";
            // 
            // leafLabel
            // 
            leafLabel.AutoSize = true;
            leafLabel.Location = new System.Drawing.Point(26, 107);
            leafLabel.Name = "leafLabel";
            leafLabel.Size = new System.Drawing.Size(42, 13);
            leafLabel.TabIndex = 6;
            leafLabel.Text = "##Leaf";
            // 
            // leafComboBox
            // 
            leafComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            leafComboBox.AutoCompleteMode = AutoCompleteMode.None;
            leafComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            leafComboBox.AutoHeight = false;
            leafComboBox.BackColor = System.Drawing.SystemColors.Window;
            leafComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            leafComboBox.ButtonSize = 20;
            leafComboBox.CustomItemDrawing = false;
            leafComboBox.DataSource = null;
            leafComboBox.DefaultIcon = null;
            leafComboBox.DisplayMember = null;
            leafComboBox.DropDownHeight = 252;
            leafComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            leafComboBox.DropDownWidth = 0;
            leafComboBox.IncludeEntities = true;
            leafComboBox.IncludeRelationships = false;
            leafComboBox.ItemCreationFunc = null;
            leafComboBox.ItemHeight = 25;
            leafComboBox.ItemOffset = 3;
            leafComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            leafComboBox.Location = new System.Drawing.Point(133, 99);
            leafComboBox.MaxDropDownItems = 10;
            leafComboBox.MaxLength = 32767;
            leafComboBox.Name = "leafComboBox";
            leafComboBox.SelectedIndex = -1;
            leafComboBox.SelectedItem = null;
            leafComboBox.SelectedListItem = null;
            leafComboBox.SelectedValue = null;
            leafComboBox.SelectionLength = 0;
            leafComboBox.SelectionStart = 0;
            leafComboBox.ShowBorder = true;
            leafComboBox.Size = new System.Drawing.Size(407, 25);
            leafComboBox.TabIndex = 7;
            leafComboBox.UseDefaultTheme = true;
            leafComboBox.UseSystemTheme = true;
            leafComboBox.ValueMember = null;
            // 
            // HierarchyGenerationForm
            // 
            AcceptButton = okButton;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(579, 512);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            Controls.Add(tabControl);
            Location = new System.Drawing.Point( 0, 0 );
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "HierarchyGenerationForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "HierarchyGenerationForm";
            Load += new System.EventHandler(HierarchyGenerationForm_Load);
            tabControl.ResumeLayout(false);
            generalTabPage.ResumeLayout(false);
            generalTabPage.PerformLayout();
            branchesTabPage.ResumeLayout(false);
            branchesTabPage.PerformLayout();
            advancedTabPage.ResumeLayout(false);
            advancedTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)branchOffsetNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)perpedicularBranchFromNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)boxHeightNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)boxWidthNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)siblingOffsetNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)levelOffsetNumericUpDown).EndInit();
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

    }
}
