namespace ElleRen.Dialogs.GraphicsEditor
{
    partial class GraphicsEditorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.ComponentModel.IContainer components = null;
        private GarreTix.Controls.ExpanderToolbar.ExpanderToolbar mainToolbox;
        private GraphicsEditor graphicEditor;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private System.Windows.Forms.GroupBox propertiesGroupBox;
        private System.Windows.Forms.CheckBox autoHeightCheckBox;
        private System.Windows.Forms.CheckBox autoWidthCheckBox;
        private System.Windows.Forms.Label heightLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox heightTextBox;
        private System.Windows.Forms.Label widthLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox widthTextBox;
        private System.Windows.Forms.Label yLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox yTextBox;
        private System.Windows.Forms.Label xLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox xTextBox;
        private System.Windows.Forms.CheckBox useSystemStyleCheckBox;
        private System.Windows.Forms.Label borderWidthLabel;
        private GarreTix.Controls.ColorCombo.ColorComboBox borderColorComboBox;
        private System.Windows.Forms.Label borderColorLabel;
        private GarreTix.Controls.ColorCombo.ColorComboBox backgroundColorComboBox;
        private System.Windows.Forms.TrackBar transparencyTrackBar;
        private System.Windows.Forms.Label transparencyLabel;
        private System.Windows.Forms.Label backgroundColorLabel;
        private System.Windows.Forms.Panel customStylePanel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox borderWidthComboBox;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel placeholderToolStripStatusLabel;
        private System.Windows.Forms.CheckBox overrideBackgroundStyleCheckBox;
        private System.Windows.Forms.CheckBox overrideBorderStyleCheckBox;
        private System.Windows.Forms.Label selectorLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox selectorComboBox;
        private System.Windows.Forms.Label fieldNameLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox fieldNameTextBox;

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
            this.propertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.selectorComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.selectorLabel = new System.Windows.Forms.Label();
            this.overrideBackgroundStyleCheckBox = new System.Windows.Forms.CheckBox();
            this.overrideBorderStyleCheckBox = new System.Windows.Forms.CheckBox();
            this.useSystemStyleCheckBox = new System.Windows.Forms.CheckBox();
            this.heightLabel = new System.Windows.Forms.Label();
            this.heightTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.widthLabel = new System.Windows.Forms.Label();
            this.widthTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.yLabel = new System.Windows.Forms.Label();
            this.yTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.xLabel = new System.Windows.Forms.Label();
            this.xTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.autoHeightCheckBox = new System.Windows.Forms.CheckBox();
            this.autoWidthCheckBox = new System.Windows.Forms.CheckBox();
            this.customStylePanel = new System.Windows.Forms.Panel();
            this.borderWidthComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.backgroundColorLabel = new System.Windows.Forms.Label();
            this.borderWidthLabel = new System.Windows.Forms.Label();
            this.transparencyLabel = new System.Windows.Forms.Label();
            this.borderColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            this.transparencyTrackBar = new System.Windows.Forms.TrackBar();
            this.borderColorLabel = new System.Windows.Forms.Label();
            this.backgroundColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mainToolbox = new GarreTix.Controls.ExpanderToolbar.ExpanderToolbar();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.placeholderToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.fieldNameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.fieldNameLabel = new System.Windows.Forms.Label();
            this.graphicEditor = new ElleRen.Dialogs.GraphicsEditor.GraphicsEditor();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.propertiesGroupBox.SuspendLayout();
            this.customStylePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transparencyTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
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
            this.splitContainer1.SplitterDistance = 392;
            this.splitContainer1.TabIndex = 2;
            // 
            // propertiesGroupBox
            // 
            this.propertiesGroupBox.Controls.Add(this.fieldNameLabel);
            this.propertiesGroupBox.Controls.Add(this.fieldNameTextBox);
            this.propertiesGroupBox.Controls.Add(this.selectorComboBox);
            this.propertiesGroupBox.Controls.Add(this.selectorLabel);
            this.propertiesGroupBox.Controls.Add(this.overrideBackgroundStyleCheckBox);
            this.propertiesGroupBox.Controls.Add(this.overrideBorderStyleCheckBox);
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
            this.propertiesGroupBox.Size = new System.Drawing.Size(230, 512);
            this.propertiesGroupBox.TabIndex = 0;
            this.propertiesGroupBox.TabStop = false;
            this.propertiesGroupBox.Text = "##Properties";
            // 
            // selectorComboBox
            // 
            this.selectorComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectorComboBox.Location = new System.Drawing.Point(82, 219);
            this.selectorComboBox.Name = "selectorComboBox";
            this.selectorComboBox.Size = new System.Drawing.Size(142, 21);
            this.selectorComboBox.TabIndex = 14;
            this.selectorComboBox.SelectedIndexChanged += new System.EventHandler(this.selectorComboBox_SelectedIndexChanged);
            this.selectorComboBox.Leave += new System.EventHandler(this.selectorComboBox_Leave);
            // 
            // selectorLabel
            // 
            this.selectorLabel.AutoSize = true;
            this.selectorLabel.Location = new System.Drawing.Point(16, 222);
            this.selectorLabel.Name = "selectorLabel";
            this.selectorLabel.Size = new System.Drawing.Size(60, 13);
            this.selectorLabel.TabIndex = 13;
            this.selectorLabel.Text = "##Selector";
            // 
            // overrideBackgroundStyleCheckBox
            // 
            this.overrideBackgroundStyleCheckBox.AutoSize = true;
            this.overrideBackgroundStyleCheckBox.Location = new System.Drawing.Point(19, 266);
            this.overrideBackgroundStyleCheckBox.Name = "overrideBackgroundStyleCheckBox";
            this.overrideBackgroundStyleCheckBox.Size = new System.Drawing.Size(161, 17);
            this.overrideBackgroundStyleCheckBox.TabIndex = 16;
            this.overrideBackgroundStyleCheckBox.Text = "##OverrideBackgroundStyle";
            this.overrideBackgroundStyleCheckBox.UseVisualStyleBackColor = true;
            this.overrideBackgroundStyleCheckBox.CheckedChanged += new System.EventHandler(this.overrideBackgroundStyleCheckBox_CheckedChanged);
            // 
            // overrideBorderStyleCheckBox
            // 
            this.overrideBorderStyleCheckBox.AutoSize = true;
            this.overrideBorderStyleCheckBox.Location = new System.Drawing.Point(19, 243);
            this.overrideBorderStyleCheckBox.Name = "overrideBorderStyleCheckBox";
            this.overrideBorderStyleCheckBox.Size = new System.Drawing.Size(134, 17);
            this.overrideBorderStyleCheckBox.TabIndex = 15;
            this.overrideBorderStyleCheckBox.Text = "##OverrideBorderStyle";
            this.overrideBorderStyleCheckBox.UseVisualStyleBackColor = true;
            this.overrideBorderStyleCheckBox.CheckedChanged += new System.EventHandler(this.overrideBorderStyleCheckBox_CheckedChanged);
            // 
            // useSystemStyleCheckBox
            // 
            this.useSystemStyleCheckBox.AutoSize = true;
            this.useSystemStyleCheckBox.Location = new System.Drawing.Point(6, 198);
            this.useSystemStyleCheckBox.Name = "useSystemStyleCheckBox";
            this.useSystemStyleCheckBox.Size = new System.Drawing.Size(97, 17);
            this.useSystemStyleCheckBox.TabIndex = 12;
            this.useSystemStyleCheckBox.Text = "##SystemStyle";
            this.useSystemStyleCheckBox.UseVisualStyleBackColor = true;
            this.useSystemStyleCheckBox.CheckedChanged += new System.EventHandler(this.useSystemStyleCheckBox_CheckedChanged);
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(6, 86);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(52, 13);
            this.heightLabel.TabIndex = 6;
            this.heightLabel.Text = "##Height";
            // 
            // heightTextBox
            // 
            this.heightTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.heightTextBox.Location = new System.Drawing.Point(82, 83);
            this.heightTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.heightTextBox.Name = "heightTextBox";
            this.heightTextBox.Size = new System.Drawing.Size(142, 20);
            this.heightTextBox.TabIndex = 7;
            this.heightTextBox.TextChanged += new System.EventHandler(this.heightTextBox_TextChanged);
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(6, 64);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(49, 13);
            this.widthLabel.TabIndex = 4;
            this.widthLabel.Text = "##Width";
            // 
            // widthTextBox
            // 
            this.widthTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.widthTextBox.Location = new System.Drawing.Point(82, 61);
            this.widthTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.widthTextBox.Name = "widthTextBox";
            this.widthTextBox.Size = new System.Drawing.Size(142, 20);
            this.widthTextBox.TabIndex = 5;
            this.widthTextBox.TextChanged += new System.EventHandler(this.widthTextBox_TextChanged);
            // 
            // yLabel
            // 
            this.yLabel.AutoSize = true;
            this.yLabel.Location = new System.Drawing.Point(6, 42);
            this.yLabel.Name = "yLabel";
            this.yLabel.Size = new System.Drawing.Size(28, 13);
            this.yLabel.TabIndex = 2;
            this.yLabel.Text = "##Y";
            // 
            // yTextBox
            // 
            this.yTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.yTextBox.Location = new System.Drawing.Point(82, 39);
            this.yTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.yTextBox.Name = "yTextBox";
            this.yTextBox.Size = new System.Drawing.Size(142, 20);
            this.yTextBox.TabIndex = 3;
            this.yTextBox.TextChanged += new System.EventHandler(this.yTextBox_TextChanged);
            // 
            // xLabel
            // 
            this.xLabel.AutoSize = true;
            this.xLabel.Location = new System.Drawing.Point(6, 20);
            this.xLabel.Name = "xLabel";
            this.xLabel.Size = new System.Drawing.Size(28, 13);
            this.xLabel.TabIndex = 0;
            this.xLabel.Text = "##X";
            // 
            // xTextBox
            // 
            this.xTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xTextBox.Location = new System.Drawing.Point(82, 17);
            this.xTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.xTextBox.Name = "xTextBox";
            this.xTextBox.Size = new System.Drawing.Size(142, 20);
            this.xTextBox.TabIndex = 1;
            this.xTextBox.TextChanged += new System.EventHandler(this.xTextBox_TextChanged);
            // 
            // autoHeightCheckBox
            // 
            this.autoHeightCheckBox.AutoSize = true;
            this.autoHeightCheckBox.Location = new System.Drawing.Point(6, 175);
            this.autoHeightCheckBox.Name = "autoHeightCheckBox";
            this.autoHeightCheckBox.Size = new System.Drawing.Size(93, 17);
            this.autoHeightCheckBox.TabIndex = 11;
            this.autoHeightCheckBox.Text = "##AutoHeight";
            this.autoHeightCheckBox.UseVisualStyleBackColor = true;
            this.autoHeightCheckBox.CheckedChanged += new System.EventHandler(this.autoHeightCheckBox_CheckedChanged);
            // 
            // autoWidthCheckBox
            // 
            this.autoWidthCheckBox.AutoSize = true;
            this.autoWidthCheckBox.Location = new System.Drawing.Point(6, 152);
            this.autoWidthCheckBox.Name = "autoWidthCheckBox";
            this.autoWidthCheckBox.Size = new System.Drawing.Size(90, 17);
            this.autoWidthCheckBox.TabIndex = 10;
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
            this.customStylePanel.Location = new System.Drawing.Point(6, 289);
            this.customStylePanel.Name = "customStylePanel";
            this.customStylePanel.Size = new System.Drawing.Size(218, 207);
            this.customStylePanel.TabIndex = 17;
            // 
            // borderWidthComboBox
            // 
            this.borderWidthComboBox.Location = new System.Drawing.Point(61, 107);
            this.borderWidthComboBox.Name = "borderWidthComboBox";
            this.borderWidthComboBox.Size = new System.Drawing.Size(100, 21);
            this.borderWidthComboBox.TabIndex = 5;
            this.borderWidthComboBox.SelectedIndexChanged += new System.EventHandler(this.borderWidthComboBox_SelectedIndexChanged);
            this.borderWidthComboBox.Leave += new System.EventHandler(this.borderWidthComboBox_Leave);
            // 
            // backgroundColorLabel
            // 
            this.backgroundColorLabel.AutoSize = true;
            this.backgroundColorLabel.Location = new System.Drawing.Point(-3, 0);
            this.backgroundColorLabel.Name = "backgroundColorLabel";
            this.backgroundColorLabel.Size = new System.Drawing.Size(103, 13);
            this.backgroundColorLabel.TabIndex = 0;
            this.backgroundColorLabel.Text = "##BackgroundColor";
            // 
            // borderWidthLabel
            // 
            this.borderWidthLabel.AutoSize = true;
            this.borderWidthLabel.Location = new System.Drawing.Point(-3, 91);
            this.borderWidthLabel.Name = "borderWidthLabel";
            this.borderWidthLabel.Size = new System.Drawing.Size(80, 13);
            this.borderWidthLabel.TabIndex = 4;
            this.borderWidthLabel.Text = "##BorderWidth";
            // 
            // transparencyLabel
            // 
            this.transparencyLabel.AutoSize = true;
            this.transparencyLabel.Location = new System.Drawing.Point(-3, 134);
            this.transparencyLabel.Name = "transparencyLabel";
            this.transparencyLabel.Size = new System.Drawing.Size(86, 13);
            this.transparencyLabel.TabIndex = 6;
            this.transparencyLabel.Text = "##Transparency";
            // 
            // borderColorComboBox
            // 
            this.borderColorComboBox.Location = new System.Drawing.Point(61, 65);
            this.borderColorComboBox.Name = "borderColorComboBox";
            this.borderColorComboBox.SelectedColor = System.Drawing.Color.Black;
            this.borderColorComboBox.Size = new System.Drawing.Size(100, 23);
            this.borderColorComboBox.TabIndex = 3;
            this.borderColorComboBox.ColorChanged += new GarreTix.Controls.ColorCombo.ColorChangedHandler(this.borderColorComboBox_ColorChanged);
            // 
            // transparencyTrackBar
            // 
            this.transparencyTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.transparencyTrackBar.Location = new System.Drawing.Point(0, 150);
            this.transparencyTrackBar.Maximum = 255;
            this.transparencyTrackBar.Name = "transparencyTrackBar";
            this.transparencyTrackBar.Size = new System.Drawing.Size(211, 45);
            this.transparencyTrackBar.TabIndex = 7;
            this.transparencyTrackBar.TickFrequency = 15;
            this.transparencyTrackBar.Scroll += new System.EventHandler(this.transparencyTrackBar_Scroll);
            // 
            // borderColorLabel
            // 
            this.borderColorLabel.AutoSize = true;
            this.borderColorLabel.Location = new System.Drawing.Point(-3, 49);
            this.borderColorLabel.Name = "borderColorLabel";
            this.borderColorLabel.Size = new System.Drawing.Size(76, 13);
            this.borderColorLabel.TabIndex = 2;
            this.borderColorLabel.Text = "##BorderColor";
            // 
            // backgroundColorComboBox
            // 
            this.backgroundColorComboBox.Location = new System.Drawing.Point(61, 16);
            this.backgroundColorComboBox.Name = "backgroundColorComboBox";
            this.backgroundColorComboBox.SelectedColor = System.Drawing.Color.Black;
            this.backgroundColorComboBox.Size = new System.Drawing.Size(100, 23);
            this.backgroundColorComboBox.TabIndex = 1;
            this.backgroundColorComboBox.ColorChanged += new GarreTix.Controls.ColorCombo.ColorChangedHandler(this.backgroundColorComboBox_ColorChanged);
            this.backgroundColorComboBox.Load += new System.EventHandler(this.backgroundColorComboBox_Load);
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
            this.mainToolbox.ActiveGroupBorderColor = System.Drawing.Color.DodgerBlue;
            this.mainToolbox.Alignment = GarreTix.Controls.ExpanderToolbar.ToolbarAlignment.Left;
            this.mainToolbox.AllowButtonCombinations = true;
            this.mainToolbox.AllowDrop = true;
            this.mainToolbox.AllowedContextMenu = true;
            this.mainToolbox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mainToolbox.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mainToolbox.ButtonOffset = 4;
            this.mainToolbox.ContextMenuEnabled = true;
            this.mainToolbox.CustomSelectionDraw = false;
            this.mainToolbox.DefaultButtonName = null;
            this.mainToolbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainToolbox.GroupBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.mainToolbox.GroupBorderColor = System.Drawing.Color.Gray;
            this.mainToolbox.GroupOffset = 4;
            this.mainToolbox.GroupPadding = new System.Windows.Forms.Padding(2);
            this.mainToolbox.HeaderOffset = 4;
            this.mainToolbox.HeaderSize = 20;
            this.mainToolbox.HideShorcutKeysForIconView = true;
            this.mainToolbox.HoverGroupBackgroundColor = System.Drawing.Color.White;
            this.mainToolbox.HoverGroupBorderColor = System.Drawing.Color.LightGray;
            this.mainToolbox.HoverItemForeColor = System.Drawing.Color.Black;
            this.mainToolbox.HoverTitleBarBorderColor = System.Drawing.Color.DodgerBlue;
            this.mainToolbox.HoverTitleBarColor1 = System.Drawing.Color.DodgerBlue;
            this.mainToolbox.HoverTitleBarColor2 = System.Drawing.Color.DodgerBlue;
            this.mainToolbox.IconBorderColor = null;
            this.mainToolbox.IconFillColor = null;
            this.mainToolbox.IconPixelSize = 1F;
            this.mainToolbox.IconSize = 20;
            this.mainToolbox.InactiveGroupOverlayColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.mainToolbox.ItemForeColor = System.Drawing.Color.Black;
            this.mainToolbox.LargeIconSize = 48;
            this.mainToolbox.Location = new System.Drawing.Point(0, 0);
            this.mainToolbox.LockImage = ((System.Drawing.Image)(resources.GetObject("mainToolbox.LockImage")));
            this.mainToolbox.Margin = new System.Windows.Forms.Padding(4);
            this.mainToolbox.MediumIconSize = 32;
            this.mainToolbox.Name = "mainToolbox";
            this.mainToolbox.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.mainToolbox.ScrollBarSuppressed = false;
            this.mainToolbox.SearchBoxVisible = true;
            this.mainToolbox.ShorcutKeysFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.mainToolbox.ShowName = true;
            this.mainToolbox.ShowShorcutKeys = true;
            this.mainToolbox.Size = new System.Drawing.Size(111, 512);
            this.mainToolbox.SmallIconSize = 20;
            this.mainToolbox.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.IconOnly;
            this.mainToolbox.TabIndex = 1;
            this.mainToolbox.TitleBarBorderColor = System.Drawing.Color.LightGray;
            this.mainToolbox.TitleBarColor1 = System.Drawing.Color.LightGray;
            this.mainToolbox.TitleBarColor2 = System.Drawing.Color.LightGray;
            this.mainToolbox.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.mainToolbox.ToolLockingEnabled = true;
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
            // fieldNameTextBox
            // 
            this.fieldNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldNameTextBox.Location = new System.Drawing.Point(82, 111);
            this.fieldNameTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.fieldNameTextBox.Name = "fieldNameTextBox";
            this.fieldNameTextBox.Size = new System.Drawing.Size(142, 20);
            this.fieldNameTextBox.TabIndex = 9;
            this.fieldNameTextBox.TextChanged += new System.EventHandler(this.fieldNameTextBox_TextChanged);
            // 
            // fieldNameLabel
            // 
            this.fieldNameLabel.AutoSize = true;
            this.fieldNameLabel.Location = new System.Drawing.Point(6, 114);
            this.fieldNameLabel.Name = "fieldNameLabel";
            this.fieldNameLabel.Size = new System.Drawing.Size(71, 13);
            this.fieldNameLabel.TabIndex = 8;
            this.fieldNameLabel.Text = "##FieldName";
            // 
            // graphicEditor
            // 
            this.graphicEditor.BackColor = System.Drawing.Color.White;
            this.graphicEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphicEditor.Location = new System.Drawing.Point(0, 0);
            this.graphicEditor.Name = "graphicEditor";
            this.graphicEditor.Size = new System.Drawing.Size(392, 512);
            this.graphicEditor.TabIndex = 2;
            this.graphicEditor.ZoomChanged += new ElleRen.Dialogs.GraphicsEditor.GraphicsEditor.EventHandler(this.graphicEditor_ZoomChanged);
            this.graphicEditor.SelectionChanged += new ElleRen.Dialogs.GraphicsEditor.GraphicsEditor.EventHandler(this.shapeEditor_SelectionChanged);
            // 
            // GraphicsEditorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(741, 559);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "GraphicsEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GraphicsEditorForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphicsEditorForm_FormClosing);
            this.Load += new System.EventHandler(this.ShapeEditorForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.propertiesGroupBox.ResumeLayout(false);
            this.propertiesGroupBox.PerformLayout();
            this.customStylePanel.ResumeLayout(false);
            this.customStylePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transparencyTrackBar)).EndInit();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
