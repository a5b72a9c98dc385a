using System.ComponentModel;
using System.Windows.Forms;

namespace ElleRen.Dialogs.GraphicsEditor
{
    partial class GraphicsEditorForm
    {
        private GarreTix.Controls.ZoomControl.ZoomControl zoomControl;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private SplitContainer splitContainer1;
        private GarreTix.Controls.ExpanderToolbar.ExpanderToolbar mainToolbox;
        private GraphicsEditor graphicEditor;
        private ToolStrip toolStrip;
        private ToolStripButton undoToolStripButton;
        private ToolStripButton redoToolStripButton;
        private ToolStripButton saveAndCloseToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton convertToPathToolStripButton;
        private ToolStripButton groupToolStripButton;
        private ToolStripButton combineToolStripButton;
        private SplitContainer mainSplitContainer;
        private GroupBox propertiesGroupBox;
        private CheckBox autoHeightCheckBox;
        private CheckBox autoWidthCheckBox;
        private Label heightLabel;
        private TextBox heightTextBox;
        private Label widthLabel;
        private TextBox widthTextBox;
        private Label yLabel;
        private TextBox yTextBox;
        private Label xLabel;
        private TextBox xTextBox;
        private CheckBox useSystemStyleCheckBox;
        private Label borderWidthLabel;
        private GarreTix.Controls.ColorCombo.ColorComboBox borderColorComboBox;
        private Label borderColorLabel;
        private GarreTix.Controls.ColorCombo.ColorComboBox backgroundColorComboBox;
        private TrackBar transparencyTrackBar;
        private Label transparencyLabel;
        private Label backgroundColorLabel;
        private Panel customStylePanel;
        private ToolStripButton ungroupToolStripButton;
        private ComboBox borderWidthComboBox;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton forwardOneToolStripButton;
        private ToolStripButton backOneToolStripButton;
        private ToolStripButton sendToBackToolStripButton;
        private ToolStripButton bringToFrontToolStripButton;
        private ToolStripSeparator toolStripSeparator4;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel placeholderToolStripStatusLabel;
        private ToolStripButton importToolStripButton;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicsEditorForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.graphicEditor = new ElleRen.Dialogs.GraphicsEditor.GraphicsEditor();
            this.propertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.useSystemStyleCheckBox = new System.Windows.Forms.CheckBox();
            this.heightLabel = new System.Windows.Forms.Label();
            this.heightTextBox = new System.Windows.Forms.TextBox();
            this.widthLabel = new System.Windows.Forms.Label();
            this.widthTextBox = new System.Windows.Forms.TextBox();
            this.yLabel = new System.Windows.Forms.Label();
            this.yTextBox = new System.Windows.Forms.TextBox();
            this.xLabel = new System.Windows.Forms.Label();
            this.xTextBox = new System.Windows.Forms.TextBox();
            this.autoHeightCheckBox = new System.Windows.Forms.CheckBox();
            this.autoWidthCheckBox = new System.Windows.Forms.CheckBox();
            this.customStylePanel = new System.Windows.Forms.Panel();
            this.borderWidthComboBox = new System.Windows.Forms.ComboBox();
            this.backgroundColorLabel = new System.Windows.Forms.Label();
            this.borderWidthLabel = new System.Windows.Forms.Label();
            this.transparencyLabel = new System.Windows.Forms.Label();
            this.borderColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            this.transparencyTrackBar = new System.Windows.Forms.TrackBar();
            this.borderColorLabel = new System.Windows.Forms.Label();
            this.backgroundColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.saveAndCloseToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.importToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.redoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.convertToPathToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.groupToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ungroupToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.combineToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.forwardOneToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.backOneToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.bringToFrontToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sendToBackToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mainToolbox = new GarreTix.Controls.ExpanderToolbar.ExpanderToolbar();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.placeholderToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.propertiesGroupBox.SuspendLayout();
            this.customStylePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transparencyTrackBar)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.graphicEditor);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.propertiesGroupBox);
            this.splitContainer1.Size = new System.Drawing.Size(626, 512);
            this.splitContainer1.SplitterDistance = 439;
            this.splitContainer1.TabIndex = 2;
            // 
            // graphicEditor
            // 
            this.graphicEditor.BackColor = System.Drawing.Color.White;
            this.graphicEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphicEditor.Location = new System.Drawing.Point(0, 0);
            this.graphicEditor.Name = "graphicEditor";
            this.graphicEditor.Size = new System.Drawing.Size(439, 512);
            this.graphicEditor.TabIndex = 2;
            this.graphicEditor.ZoomChanged += new ElleRen.Dialogs.GraphicsEditor.GraphicsEditor.EventHandler(this.graphicEditor_ZoomChanged);
            this.graphicEditor.SelectionChanged += new ElleRen.Dialogs.GraphicsEditor.GraphicsEditor.EventHandler(this.shapeEditor_SelectionChanged);
            // 
            // propertiesGroupBox
            // 
            this.propertiesGroupBox.Controls.Add(this.useSystemStyleCheckBox);
            this.propertiesGroupBox.Controls.Add(this.heightLabel);
            this.propertiesGroupBox.Controls.Add(this.heightTextBox);
            this.propertiesGroupBox.Controls.Add(this.widthLabel);
            this.propertiesGroupBox.Controls.Add(this.widthTextBox);
            this.propertiesGroupBox.Controls.Add(this.yLabel);
            this.propertiesGroupBox.Controls.Add(this.yTextBox);
            this.propertiesGroupBox.Controls.Add(this.xLabel);
            this.propertiesGroupBox.Controls.Add(this.xTextBox);
            this.propertiesGroupBox.Controls.Add(this.autoHeightCheckBox);
            this.propertiesGroupBox.Controls.Add(this.autoWidthCheckBox);
            this.propertiesGroupBox.Controls.Add(this.customStylePanel);
            this.propertiesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.propertiesGroupBox.Name = "propertiesGroupBox";
            this.propertiesGroupBox.Size = new System.Drawing.Size(183, 512);
            this.propertiesGroupBox.TabIndex = 0;
            this.propertiesGroupBox.TabStop = false;
            this.propertiesGroupBox.Text = "##Properties";
            // 
            // useSystemStyleCheckBox
            // 
            this.useSystemStyleCheckBox.AutoSize = true;
            this.useSystemStyleCheckBox.Location = new System.Drawing.Point(6, 169);
            this.useSystemStyleCheckBox.Name = "useSystemStyleCheckBox";
            this.useSystemStyleCheckBox.Size = new System.Drawing.Size(97, 17);
            this.useSystemStyleCheckBox.TabIndex = 32;
            this.useSystemStyleCheckBox.Text = "##SystemStyle";
            this.useSystemStyleCheckBox.UseVisualStyleBackColor = true;
            this.useSystemStyleCheckBox.CheckedChanged += new System.EventHandler(this.useSystemStyleCheckBox_CheckedChanged);
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(6, 83);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(52, 13);
            this.heightLabel.TabIndex = 24;
            this.heightLabel.Text = "##Height";
            // 
            // heightTextBox
            // 
            this.heightTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.heightTextBox.Location = new System.Drawing.Point(71, 83);
            this.heightTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.heightTextBox.Name = "heightTextBox";
            this.heightTextBox.Size = new System.Drawing.Size(100, 20);
            this.heightTextBox.TabIndex = 20;
            this.heightTextBox.TextChanged += new System.EventHandler(this.heightTextBox_TextChanged);
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(6, 61);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(49, 13);
            this.widthLabel.TabIndex = 23;
            this.widthLabel.Text = "##Width";
            // 
            // widthTextBox
            // 
            this.widthTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.widthTextBox.Location = new System.Drawing.Point(70, 61);
            this.widthTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.widthTextBox.Name = "widthTextBox";
            this.widthTextBox.Size = new System.Drawing.Size(100, 20);
            this.widthTextBox.TabIndex = 19;
            this.widthTextBox.TextChanged += new System.EventHandler(this.widthTextBox_TextChanged);
            // 
            // yLabel
            // 
            this.yLabel.AutoSize = true;
            this.yLabel.Location = new System.Drawing.Point(6, 39);
            this.yLabel.Name = "yLabel";
            this.yLabel.Size = new System.Drawing.Size(28, 13);
            this.yLabel.TabIndex = 22;
            this.yLabel.Text = "##Y";
            // 
            // yTextBox
            // 
            this.yTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.yTextBox.Location = new System.Drawing.Point(71, 39);
            this.yTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.yTextBox.Name = "yTextBox";
            this.yTextBox.Size = new System.Drawing.Size(100, 20);
            this.yTextBox.TabIndex = 18;
            this.yTextBox.TextChanged += new System.EventHandler(this.yTextBox_TextChanged);
            // 
            // xLabel
            // 
            this.xLabel.AutoSize = true;
            this.xLabel.Location = new System.Drawing.Point(6, 17);
            this.xLabel.Name = "xLabel";
            this.xLabel.Size = new System.Drawing.Size(28, 13);
            this.xLabel.TabIndex = 21;
            this.xLabel.Text = "##X";
            // 
            // xTextBox
            // 
            this.xTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xTextBox.Location = new System.Drawing.Point(70, 17);
            this.xTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.xTextBox.Name = "xTextBox";
            this.xTextBox.Size = new System.Drawing.Size(100, 20);
            this.xTextBox.TabIndex = 17;
            this.xTextBox.TextChanged += new System.EventHandler(this.xTextBox_TextChanged);
            // 
            // autoHeightCheckBox
            // 
            this.autoHeightCheckBox.AutoSize = true;
            this.autoHeightCheckBox.Location = new System.Drawing.Point(6, 146);
            this.autoHeightCheckBox.Name = "autoHeightCheckBox";
            this.autoHeightCheckBox.Size = new System.Drawing.Size(93, 17);
            this.autoHeightCheckBox.TabIndex = 1;
            this.autoHeightCheckBox.Text = "##AutoHeight";
            this.autoHeightCheckBox.UseVisualStyleBackColor = true;
            this.autoHeightCheckBox.CheckedChanged += new System.EventHandler(this.autoHeightCheckBox_CheckedChanged);
            // 
            // autoWidthCheckBox
            // 
            this.autoWidthCheckBox.AutoSize = true;
            this.autoWidthCheckBox.Location = new System.Drawing.Point(6, 122);
            this.autoWidthCheckBox.Name = "autoWidthCheckBox";
            this.autoWidthCheckBox.Size = new System.Drawing.Size(90, 17);
            this.autoWidthCheckBox.TabIndex = 0;
            this.autoWidthCheckBox.Text = "##AutoWidth";
            this.autoWidthCheckBox.UseVisualStyleBackColor = true;
            this.autoWidthCheckBox.CheckedChanged += new System.EventHandler(this.autoWidthCheckBox_CheckedChanged);
            // 
            // customStylePanel
            // 
            this.customStylePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customStylePanel.Controls.Add(this.borderWidthComboBox);
            this.customStylePanel.Controls.Add(this.backgroundColorLabel);
            this.customStylePanel.Controls.Add(this.borderWidthLabel);
            this.customStylePanel.Controls.Add(this.transparencyLabel);
            this.customStylePanel.Controls.Add(this.borderColorComboBox);
            this.customStylePanel.Controls.Add(this.transparencyTrackBar);
            this.customStylePanel.Controls.Add(this.borderColorLabel);
            this.customStylePanel.Controls.Add(this.backgroundColorComboBox);
            this.customStylePanel.Location = new System.Drawing.Point(6, 192);
            this.customStylePanel.Name = "customStylePanel";
            this.customStylePanel.Size = new System.Drawing.Size(171, 233);
            this.customStylePanel.TabIndex = 33;
            // 
            // borderWidthComboBox
            // 
            this.borderWidthComboBox.FormattingEnabled = true;
            this.borderWidthComboBox.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.borderWidthComboBox.Location = new System.Drawing.Point(61, 107);
            this.borderWidthComboBox.Name = "borderWidthComboBox";
            this.borderWidthComboBox.Size = new System.Drawing.Size(100, 21);
            this.borderWidthComboBox.TabIndex = 32;
            this.borderWidthComboBox.SelectedIndexChanged += new System.EventHandler(this.borderWidthComboBox_SelectedIndexChanged);
            // 
            // backgroundColorLabel
            // 
            this.backgroundColorLabel.AutoSize = true;
            this.backgroundColorLabel.Location = new System.Drawing.Point(-3, 0);
            this.backgroundColorLabel.Name = "backgroundColorLabel";
            this.backgroundColorLabel.Size = new System.Drawing.Size(103, 13);
            this.backgroundColorLabel.TabIndex = 25;
            this.backgroundColorLabel.Text = "##BackgroundColor";
            // 
            // borderWidthLabel
            // 
            this.borderWidthLabel.AutoSize = true;
            this.borderWidthLabel.Location = new System.Drawing.Point(-3, 91);
            this.borderWidthLabel.Name = "borderWidthLabel";
            this.borderWidthLabel.Size = new System.Drawing.Size(80, 13);
            this.borderWidthLabel.TabIndex = 31;
            this.borderWidthLabel.Text = "##BorderWidth";
            // 
            // transparencyLabel
            // 
            this.transparencyLabel.AutoSize = true;
            this.transparencyLabel.Location = new System.Drawing.Point(-3, 134);
            this.transparencyLabel.Name = "transparencyLabel";
            this.transparencyLabel.Size = new System.Drawing.Size(86, 13);
            this.transparencyLabel.TabIndex = 26;
            this.transparencyLabel.Text = "##Transparency";
            // 
            // borderColorComboBox
            // 
            this.borderColorComboBox.Location = new System.Drawing.Point(61, 65);
            this.borderColorComboBox.Name = "borderColorComboBox";
            this.borderColorComboBox.SelectedColor = System.Drawing.Color.Black;
            this.borderColorComboBox.Size = new System.Drawing.Size(100, 23);
            this.borderColorComboBox.TabIndex = 30;
            this.borderColorComboBox.ColorChanged += new GarreTix.Controls.ColorCombo.ColorChangedHandler(this.borderColorComboBox_ColorChanged);
            // 
            // transparencyTrackBar
            // 
            this.transparencyTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.transparencyTrackBar.Location = new System.Drawing.Point(0, 150);
            this.transparencyTrackBar.Maximum = 255;
            this.transparencyTrackBar.Name = "transparencyTrackBar";
            this.transparencyTrackBar.Size = new System.Drawing.Size(164, 45);
            this.transparencyTrackBar.TabIndex = 27;
            this.transparencyTrackBar.TickFrequency = 15;
            this.transparencyTrackBar.Scroll += new System.EventHandler(this.transparencyTrackBar_Scroll);
            // 
            // borderColorLabel
            // 
            this.borderColorLabel.AutoSize = true;
            this.borderColorLabel.Location = new System.Drawing.Point(-3, 49);
            this.borderColorLabel.Name = "borderColorLabel";
            this.borderColorLabel.Size = new System.Drawing.Size(76, 13);
            this.borderColorLabel.TabIndex = 29;
            this.borderColorLabel.Text = "##BorderColor";
            // 
            // backgroundColorComboBox
            // 
            this.backgroundColorComboBox.Location = new System.Drawing.Point(61, 16);
            this.backgroundColorComboBox.Name = "backgroundColorComboBox";
            this.backgroundColorComboBox.SelectedColor = System.Drawing.Color.Black;
            this.backgroundColorComboBox.Size = new System.Drawing.Size(100, 23);
            this.backgroundColorComboBox.TabIndex = 28;
            this.backgroundColorComboBox.ColorChanged += new GarreTix.Controls.ColorCombo.ColorChangedHandler(this.backgroundColorComboBox_ColorChanged);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAndCloseToolStripButton,
            this.importToolStripButton,
            this.toolStripSeparator1,
            this.undoToolStripButton,
            this.redoToolStripButton,
            this.toolStripSeparator2,
            this.convertToPathToolStripButton,
            this.groupToolStripButton,
            this.ungroupToolStripButton,
            this.combineToolStripButton,
            this.toolStripSeparator3,
            this.forwardOneToolStripButton,
            this.backOneToolStripButton,
            this.toolStripSeparator4,
            this.bringToFrontToolStripButton,
            this.sendToBackToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(741, 25);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "toolStrip1";
            // 
            // saveAndCloseToolStripButton
            // 
            this.saveAndCloseToolStripButton.Image = ElleRen.Properties.Resources.Save;
            this.saveAndCloseToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveAndCloseToolStripButton.Name = "saveAndCloseToolStripButton";
            this.saveAndCloseToolStripButton.Size = new System.Drawing.Size(116, 22);
            this.saveAndCloseToolStripButton.Text = "##SaveAndClose";
            this.saveAndCloseToolStripButton.Click += new System.EventHandler(this.saveAndCloseToolStripButton_Click);
            // 
            // importToolStripButton
            // 
            this.importToolStripButton.Image = ElleRen.Properties.Resources.Right;
            this.importToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importToolStripButton.Name = "importToolStripButton";
            this.importToolStripButton.Size = new System.Drawing.Size(77, 22);
            this.importToolStripButton.Text = "##Import";
            this.importToolStripButton.Click += new System.EventHandler(this.importToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // undoToolStripButton
            // 
            this.undoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoToolStripButton.Image = ElleRen.Properties.Resources.Undo;
            this.undoToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.undoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.undoToolStripButton.Name = "undoToolStripButton";
            this.undoToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.undoToolStripButton.Text = "##Undo";
            this.undoToolStripButton.Click += new System.EventHandler(this.undoToolStripButton_Click);
            // 
            // redoToolStripButton
            // 
            this.redoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoToolStripButton.Image = ElleRen.Properties.Resources.Redo;
            this.redoToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.redoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.redoToolStripButton.Name = "redoToolStripButton";
            this.redoToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.redoToolStripButton.Text = "##Redo";
            this.redoToolStripButton.Click += new System.EventHandler(this.redoToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // convertToPathToolStripButton
            // 
            this.convertToPathToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.convertToPathToolStripButton.Image = ElleRen.Properties.Resources.ConvertToPath16;
            this.convertToPathToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.convertToPathToolStripButton.Name = "convertToPathToolStripButton";
            this.convertToPathToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.convertToPathToolStripButton.Text = "##ConvertToPath";
            this.convertToPathToolStripButton.Click += new System.EventHandler(this.convertToPathToolStripButton_Click);
            // 
            // groupToolStripButton
            // 
            this.groupToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.groupToolStripButton.Image = ElleRen.Properties.Resources.Group;
            this.groupToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.groupToolStripButton.Name = "groupToolStripButton";
            this.groupToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.groupToolStripButton.Text = "##Group";
            this.groupToolStripButton.Click += new System.EventHandler(this.groupToolStripButton_Click);
            // 
            // ungroupToolStripButton
            // 
            this.ungroupToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ungroupToolStripButton.Image = ElleRen.Properties.Resources.Ungroup;
            this.ungroupToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ungroupToolStripButton.Name = "ungroupToolStripButton";
            this.ungroupToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.ungroupToolStripButton.Text = "##Ungroup";
            this.ungroupToolStripButton.Click += new System.EventHandler(this.ungroupToolStripButton_Click);
            // 
            // combineToolStripButton
            // 
            this.combineToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.combineToolStripButton.Image = ElleRen.Properties.Resources.Combine16;
            this.combineToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.combineToolStripButton.Name = "combineToolStripButton";
            this.combineToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.combineToolStripButton.Text = "##Combine";
            this.combineToolStripButton.Click += new System.EventHandler(this.combineToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // forwardOneToolStripButton
            // 
            this.forwardOneToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.forwardOneToolStripButton.Image = ElleRen.Properties.Resources.ForwardOne;
            this.forwardOneToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.forwardOneToolStripButton.Name = "forwardOneToolStripButton";
            this.forwardOneToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.forwardOneToolStripButton.Text = "##ForwardOne";
            this.forwardOneToolStripButton.Click += new System.EventHandler(this.forwardOneToolStripButton_Click);
            // 
            // backOneToolStripButton
            // 
            this.backOneToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.backOneToolStripButton.Image = ElleRen.Properties.Resources.BackOne;
            this.backOneToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.backOneToolStripButton.Name = "backOneToolStripButton";
            this.backOneToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.backOneToolStripButton.Text = "##BackOne";
            this.backOneToolStripButton.Click += new System.EventHandler(this.backOneToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // bringToFrontToolStripButton
            // 
            this.bringToFrontToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bringToFrontToolStripButton.Image = ElleRen.Properties.Resources.BringToFront;
            this.bringToFrontToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bringToFrontToolStripButton.Name = "bringToFrontToolStripButton";
            this.bringToFrontToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.bringToFrontToolStripButton.Text = "##BringToFront";
            this.bringToFrontToolStripButton.Click += new System.EventHandler(this.bringToFrontToolStripButton_Click);
            // 
            // sendToBackToolStripButton
            // 
            this.sendToBackToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sendToBackToolStripButton.Image = ElleRen.Properties.Resources.SendToBack;
            this.sendToBackToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sendToBackToolStripButton.Name = "sendToBackToolStripButton";
            this.sendToBackToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.sendToBackToolStripButton.Text = "##SendToBack";
            this.sendToBackToolStripButton.Click += new System.EventHandler(this.sendToBackToolStripButton_Click);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 25);
            this.mainSplitContainer.Name = "mainSplitContainer";
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.Controls.Add(this.mainToolbox);
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.splitContainer1);
            this.mainSplitContainer.Size = new System.Drawing.Size(741, 512);
            this.mainSplitContainer.SplitterDistance = 111;
            this.mainSplitContainer.TabIndex = 5;
            // 
            // mainToolbox
            // 
            this.mainToolbox.DefaultButtonName = null;
            this.mainToolbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainToolbox.Location = new System.Drawing.Point(0, 0);
            this.mainToolbox.Margin = new System.Windows.Forms.Padding(4);
            this.mainToolbox.Name = "mainToolbox";
            this.mainToolbox.ShowShorcutKeys = true;
            this.mainToolbox.Size = new System.Drawing.Size(111, 512);
            this.mainToolbox.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.List;
            this.mainToolbox.TabIndex = 1;
            this.mainToolbox.ButtonClick += new GarreTix.Controls.ExpanderToolbar.ButtonClickEventHandler(this.mainToolbox_ButtonClick);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.placeholderToolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 537);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(741, 22);
            this.statusStrip.TabIndex = 6;
            this.statusStrip.Text = "statusStrip1";
            // 
            // placeholderToolStripStatusLabel
            // 
            this.placeholderToolStripStatusLabel.Name = "placeholderToolStripStatusLabel";
            this.placeholderToolStripStatusLabel.Size = new System.Drawing.Size(726, 17);
            this.placeholderToolStripStatusLabel.Spring = true;
            // 
            // GraphicsEditorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(741, 559);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GraphicsEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GraphicsEditorForm";
            this.Load += new System.EventHandler(this.ShapeEditorForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.propertiesGroupBox.ResumeLayout(false);
            this.propertiesGroupBox.PerformLayout();
            this.customStylePanel.ResumeLayout(false);
            this.customStylePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transparencyTrackBar)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
