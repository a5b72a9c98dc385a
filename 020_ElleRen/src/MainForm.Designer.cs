namespace ElleRen
{
    public partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.aToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unitContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pixelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.milimetersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centimetersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inchesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMessageTimer = new System.Windows.Forms.Timer(this.components);
            this.demoTimer = new System.Windows.Forms.Timer(this.components);
            this.toolboxContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.defaultSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.predefinedSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sizeByLastElementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem60 = new System.Windows.Forms.ToolStripSeparator();
            this.setSizeBySelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customDefaultSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultDirectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.direction1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.direction2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectionSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.partialContainmentSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullContainmentSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem80 = new System.Windows.Forms.ToolStripSeparator();
            this.ignoreLabelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectFieldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem72 = new System.Windows.Forms.ToolStripSeparator();
            this.addMultipleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.guiStyleContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToQuickAccessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.afterItemContextPartSearator = new System.Windows.Forms.ToolStripSeparator();
            this.ribbonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.classicMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leftSplitter = new System.Windows.Forms.Splitter();
            this.rightSplitter = new System.Windows.Forms.Splitter();
            this.topToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.standardToolStrip = new System.Windows.Forms.ToolStrip();
            this.layoutToolStrip = new System.Windows.Forms.ToolStrip();
            this.bottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.savingToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.macroRecordingToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.editorInfoToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.supporterToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.placeholderToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.registerToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.updateToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.classicMenuStrip = new System.Windows.Forms.MenuStrip();
            this.focusHelperPanel = new System.Windows.Forms.Panel();
            this.ribbonBar = new GarreTix.Ribbon.RibbonControl.RibbonBar();
            this.windowsTabSwitch = new ElleRen.Controls.TabSwitch.TabSwitch();
            this.mainToolbox = new GarreTix.Controls.ExpanderToolbar.ExpanderToolbar();
            this.macroContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editMacroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.stopRecordingMacroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickAccessBarContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeFromQuickAccessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unitContextMenuStrip.SuspendLayout();
            this.toolboxContextMenuStrip.SuspendLayout();
            this.guiStyleContextMenuStrip.SuspendLayout();
            this.topToolStripPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.macroContextMenuStrip.SuspendLayout();
            this.quickAccessBarContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // aToolStripMenuItem
            // 
            this.aToolStripMenuItem.Name = "aToolStripMenuItem";
            this.aToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            // 
            // unitContextMenuStrip
            // 
            this.unitContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pixelsToolStripMenuItem,
            this.milimetersToolStripMenuItem,
            this.centimetersToolStripMenuItem,
            this.inchesToolStripMenuItem});
            this.unitContextMenuStrip.Name = "unitContextMenuStrip";
            this.unitContextMenuStrip.Size = new System.Drawing.Size(139, 92);
            // 
            // pixelsToolStripMenuItem
            // 
            this.pixelsToolStripMenuItem.Name = "pixelsToolStripMenuItem";
            this.pixelsToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.pixelsToolStripMenuItem.Text = "Pixels";
            this.pixelsToolStripMenuItem.Click += new System.EventHandler(this.pixelsToolStripMenuItem_Click);
            // 
            // milimetersToolStripMenuItem
            // 
            this.milimetersToolStripMenuItem.Name = "milimetersToolStripMenuItem";
            this.milimetersToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.milimetersToolStripMenuItem.Text = "Milimeters";
            this.milimetersToolStripMenuItem.Click += new System.EventHandler(this.milimetersToolStripMenuItem_Click);
            // 
            // centimetersToolStripMenuItem
            // 
            this.centimetersToolStripMenuItem.Name = "centimetersToolStripMenuItem";
            this.centimetersToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.centimetersToolStripMenuItem.Text = "Centimeters";
            this.centimetersToolStripMenuItem.Click += new System.EventHandler(this.centimetersToolStripMenuItem_Click);
            // 
            // inchesToolStripMenuItem
            // 
            this.inchesToolStripMenuItem.Name = "inchesToolStripMenuItem";
            this.inchesToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.inchesToolStripMenuItem.Text = "Inches";
            this.inchesToolStripMenuItem.Click += new System.EventHandler(this.inchesToolStripMenuItem_Click);
            // 
            // statusMessageTimer
            // 
            this.statusMessageTimer.Interval = 75;
            this.statusMessageTimer.Tick += new System.EventHandler(this.statusMessageTimer_Tick);
            // 
            // demoTimer
            // 
            this.demoTimer.Interval = 180000;
            this.demoTimer.Tick += new System.EventHandler(this.demoTimer_Tick);
            // 
            // toolboxContextMenuStrip
            // 
            this.toolboxContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defaultSizeToolStripMenuItem,
            this.defaultDirectionToolStripMenuItem,
            this.selectionSettingToolStripMenuItem,
            this.toolStripMenuItem72,
            this.addMultipleToolStripMenuItem});
            this.toolboxContextMenuStrip.Name = "toolboxContextMenuStrip";
            this.toolboxContextMenuStrip.Size = new System.Drawing.Size(179, 98);
            // 
            // defaultSizeToolStripMenuItem
            // 
            this.defaultSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.predefinedSizeToolStripMenuItem,
            this.sizeByLastElementToolStripMenuItem,
            this.toolStripMenuItem60,
            this.setSizeBySelectedToolStripMenuItem,
            this.customDefaultSizeToolStripMenuItem});
            this.defaultSizeToolStripMenuItem.Name = "defaultSizeToolStripMenuItem";
            this.defaultSizeToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.defaultSizeToolStripMenuItem.Text = "##DefaultSize";
            // 
            // predefinedSizeToolStripMenuItem
            // 
            this.predefinedSizeToolStripMenuItem.Name = "predefinedSizeToolStripMenuItem";
            this.predefinedSizeToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.predefinedSizeToolStripMenuItem.Text = "##PredefinedSize";
            this.predefinedSizeToolStripMenuItem.Click += new System.EventHandler(this.predefinedSizeToolStripMenuItem_Click);
            // 
            // sizeByLastElementToolStripMenuItem
            // 
            this.sizeByLastElementToolStripMenuItem.Name = "sizeByLastElementToolStripMenuItem";
            this.sizeByLastElementToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.sizeByLastElementToolStripMenuItem.Text = "##SizeByLastElement";
            this.sizeByLastElementToolStripMenuItem.Click += new System.EventHandler(this.sizeByLastElementToolStripMenuItem_Click);
            // 
            // toolStripMenuItem60
            // 
            this.toolStripMenuItem60.Name = "toolStripMenuItem60";
            this.toolStripMenuItem60.Size = new System.Drawing.Size(182, 6);
            // 
            // setSizeBySelectedToolStripMenuItem
            // 
            this.setSizeBySelectedToolStripMenuItem.Name = "setSizeBySelectedToolStripMenuItem";
            this.setSizeBySelectedToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.setSizeBySelectedToolStripMenuItem.Text = "##SetBySelected";
            this.setSizeBySelectedToolStripMenuItem.Click += new System.EventHandler(this.setSizeBySelectedToolStripMenuItem_Click);
            // 
            // customDefaultSizeToolStripMenuItem
            // 
            this.customDefaultSizeToolStripMenuItem.Name = "customDefaultSizeToolStripMenuItem";
            this.customDefaultSizeToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.customDefaultSizeToolStripMenuItem.Text = "##CustomSize";
            this.customDefaultSizeToolStripMenuItem.Click += new System.EventHandler(this.customDefaultSizeToolStripMenuItem_Click);
            // 
            // defaultDirectionToolStripMenuItem
            // 
            this.defaultDirectionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.direction1ToolStripMenuItem,
            this.direction2ToolStripMenuItem});
            this.defaultDirectionToolStripMenuItem.Name = "defaultDirectionToolStripMenuItem";
            this.defaultDirectionToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.defaultDirectionToolStripMenuItem.Text = "##DefaultDirection";
            // 
            // direction1ToolStripMenuItem
            // 
            this.direction1ToolStripMenuItem.Name = "direction1ToolStripMenuItem";
            this.direction1ToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.direction1ToolStripMenuItem.Text = "##NormalDirection";
            this.direction1ToolStripMenuItem.Click += new System.EventHandler(this.direction1ToolStripMenuItem_Click);
            // 
            // direction2ToolStripMenuItem
            // 
            this.direction2ToolStripMenuItem.Name = "direction2ToolStripMenuItem";
            this.direction2ToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.direction2ToolStripMenuItem.Text = "##ReversedDirection";
            this.direction2ToolStripMenuItem.Click += new System.EventHandler(this.direction2ToolStripMenuItem_Click);
            // 
            // selectionSettingToolStripMenuItem
            // 
            this.selectionSettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.partialContainmentSelectionToolStripMenuItem,
            this.fullContainmentSelectionToolStripMenuItem,
            this.toolStripMenuItem80,
            this.ignoreLabelsToolStripMenuItem,
            this.selectFieldsToolStripMenuItem});
            this.selectionSettingToolStripMenuItem.Name = "selectionSettingToolStripMenuItem";
            this.selectionSettingToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.selectionSettingToolStripMenuItem.Text = "##SelectionSettings";
            // 
            // partialContainmentSelectionToolStripMenuItem
            // 
            this.partialContainmentSelectionToolStripMenuItem.Name = "partialContainmentSelectionToolStripMenuItem";
            this.partialContainmentSelectionToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.partialContainmentSelectionToolStripMenuItem.Text = "##PartialContainmentSelection";
            this.partialContainmentSelectionToolStripMenuItem.Click += new System.EventHandler(this.partialContainmentSelectionToolStripMenuItem_Click);
            // 
            // fullContainmentSelectionToolStripMenuItem
            // 
            this.fullContainmentSelectionToolStripMenuItem.Name = "fullContainmentSelectionToolStripMenuItem";
            this.fullContainmentSelectionToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.fullContainmentSelectionToolStripMenuItem.Text = "##FullContainmentSelection";
            this.fullContainmentSelectionToolStripMenuItem.Click += new System.EventHandler(this.fullContainmentSelectionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem80
            // 
            this.toolStripMenuItem80.Name = "toolStripMenuItem80";
            this.toolStripMenuItem80.Size = new System.Drawing.Size(236, 6);
            // 
            // ignoreLabelsToolStripMenuItem
            // 
            this.ignoreLabelsToolStripMenuItem.Name = "ignoreLabelsToolStripMenuItem";
            this.ignoreLabelsToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.ignoreLabelsToolStripMenuItem.Text = "##IgnoreLabels";
            this.ignoreLabelsToolStripMenuItem.Click += new System.EventHandler(this.ignoreLabelsToolStripMenuItem_Click);
            // 
            // selectFieldsToolStripMenuItem
            // 
            this.selectFieldsToolStripMenuItem.Name = "selectFieldsToolStripMenuItem";
            this.selectFieldsToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.selectFieldsToolStripMenuItem.Text = "##SelectFields";
            this.selectFieldsToolStripMenuItem.Click += new System.EventHandler(this.selectFieldsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem72
            // 
            this.toolStripMenuItem72.Name = "toolStripMenuItem72";
            this.toolStripMenuItem72.Size = new System.Drawing.Size(175, 6);
            // 
            // addMultipleToolStripMenuItem
            // 
            this.addMultipleToolStripMenuItem.Name = "addMultipleToolStripMenuItem";
            this.addMultipleToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.addMultipleToolStripMenuItem.Text = "##AddMultiple";
            this.addMultipleToolStripMenuItem.Click += new System.EventHandler(this.addMultipleToolStripMenuItem_Click);
            // 
            // guiStyleContextMenuStrip
            // 
            this.guiStyleContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToQuickAccessToolStripMenuItem,
            this.afterItemContextPartSearator,
            this.ribbonToolStripMenuItem,
            this.classicMenuToolStripMenuItem,
            this.toolStripMenuItem1,
            this.optionsToolStripMenuItem});
            this.guiStyleContextMenuStrip.Name = "guiStyleContextMenuStrip";
            this.guiStyleContextMenuStrip.Size = new System.Drawing.Size(208, 104);
            this.guiStyleContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.guiStyleContextMenuStrip_Opening);
            // 
            // addToQuickAccessToolStripMenuItem
            // 
            this.addToQuickAccessToolStripMenuItem.Name = "addToQuickAccessToolStripMenuItem";
            this.addToQuickAccessToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addToQuickAccessToolStripMenuItem.Text = "##AddToQuickAccessBar";
            this.addToQuickAccessToolStripMenuItem.Click += new System.EventHandler(this.addToQuickAccessToolStripMenuItem_Click);
            // 
            // afterItemContextPartSearator
            // 
            this.afterItemContextPartSearator.Name = "afterItemContextPartSearator";
            this.afterItemContextPartSearator.Size = new System.Drawing.Size(204, 6);
            // 
            // ribbonToolStripMenuItem
            // 
            this.ribbonToolStripMenuItem.Name = "ribbonToolStripMenuItem";
            this.ribbonToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.ribbonToolStripMenuItem.Text = "##Ribbon";
            this.ribbonToolStripMenuItem.Click += new System.EventHandler(this.ribbonToolStripMenuItem_Click);
            // 
            // classicMenuToolStripMenuItem
            // 
            this.classicMenuToolStripMenuItem.Name = "classicMenuToolStripMenuItem";
            this.classicMenuToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.classicMenuToolStripMenuItem.Text = "##ClassicMenu";
            this.classicMenuToolStripMenuItem.Click += new System.EventHandler(this.classicMenuToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(204, 6);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.optionsToolStripMenuItem.Text = "##Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // leftSplitter
            // 
            this.leftSplitter.Location = new System.Drawing.Point(130, 140);
            this.leftSplitter.Margin = new System.Windows.Forms.Padding(4);
            this.leftSplitter.Name = "leftSplitter";
            this.leftSplitter.Size = new System.Drawing.Size(4, 226);
            this.leftSplitter.TabIndex = 10;
            this.leftSplitter.TabStop = false;
            // 
            // rightSplitter
            // 
            this.rightSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightSplitter.Location = new System.Drawing.Point(1148, 140);
            this.rightSplitter.Margin = new System.Windows.Forms.Padding(4);
            this.rightSplitter.Name = "rightSplitter";
            this.rightSplitter.Size = new System.Drawing.Size(4, 226);
            this.rightSplitter.TabIndex = 23;
            this.rightSplitter.TabStop = false;
            // 
            // topToolStripPanel
            // 
            this.topToolStripPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.topToolStripPanel.ContextMenuStrip = this.guiStyleContextMenuStrip;
            this.topToolStripPanel.Controls.Add(this.standardToolStrip);
            this.topToolStripPanel.Controls.Add(this.layoutToolStrip);
            this.topToolStripPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topToolStripPanel.Location = new System.Drawing.Point(0, 115);
            this.topToolStripPanel.Name = "topToolStripPanel";
            this.topToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.topToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.topToolStripPanel.Size = new System.Drawing.Size(1152, 25);
            // 
            // standardToolStrip
            // 
            this.standardToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.standardToolStrip.Location = new System.Drawing.Point(4, 0);
            this.standardToolStrip.Name = "standardToolStrip";
            this.standardToolStrip.Size = new System.Drawing.Size(111, 25);
            this.standardToolStrip.TabIndex = 1;
            this.standardToolStrip.BeginDrag += new System.EventHandler(this.standardToolStrip_BeginDrag);
            this.standardToolStrip.EndDrag += new System.EventHandler(this.standardToolStrip_EndDrag);
            // 
            // layoutToolStrip
            // 
            this.layoutToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.layoutToolStrip.Location = new System.Drawing.Point(332, 0);
            this.layoutToolStrip.Name = "layoutToolStrip";
            this.layoutToolStrip.Size = new System.Drawing.Size(111, 25);
            this.layoutToolStrip.TabIndex = 17;
            this.layoutToolStrip.BeginDrag += new System.EventHandler(this.layoutToolStrip_BeginDrag);
            this.layoutToolStrip.EndDrag += new System.EventHandler(this.layoutToolStrip_EndDrag);
            // 
            // bottomToolStripPanel
            // 
            this.bottomToolStripPanel.ContextMenuStrip = this.guiStyleContextMenuStrip;
            this.bottomToolStripPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomToolStripPanel.Location = new System.Drawing.Point(0, 366);
            this.bottomToolStripPanel.Name = "bottomToolStripPanel";
            this.bottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.bottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.bottomToolStripPanel.Size = new System.Drawing.Size(1152, 0);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.savingToolStripStatusLabel,
            this.macroRecordingToolStripStatusLabel,
            this.editorInfoToolStripStatusLabel,
            this.supporterToolStripStatusLabel,
            this.placeholderToolStripStatusLabel,
            this.registerToolStripStatusLabel,
            this.updateToolStripProgressBar,
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 366);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip.Size = new System.Drawing.Size(1152, 24);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.statusStrip_MouseMove);
            // 
            // savingToolStripStatusLabel
            // 
            this.savingToolStripStatusLabel.AutoSize = false;
            this.savingToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.savingToolStripStatusLabel.Image = global::ElleRen.Properties.Resources.Save;
            this.savingToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 2);
            this.savingToolStripStatusLabel.Name = "savingToolStripStatusLabel";
            this.savingToolStripStatusLabel.Size = new System.Drawing.Size(19, 29);
            this.savingToolStripStatusLabel.Visible = false;
            // 
            // macroRecordingToolStripStatusLabel
            // 
            this.macroRecordingToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.macroRecordingToolStripStatusLabel.Image = global::ElleRen.Properties.Resources.MacroStartRecording;
            this.macroRecordingToolStripStatusLabel.Name = "macroRecordingToolStripStatusLabel";
            this.macroRecordingToolStripStatusLabel.Size = new System.Drawing.Size(86, 29);
            this.macroRecordingToolStripStatusLabel.Text = "Recoding...";
            this.macroRecordingToolStripStatusLabel.Visible = false;
            this.macroRecordingToolStripStatusLabel.Click += new System.EventHandler(this.macroRecordingToolStripStatusLabel_Click);
            // 
            // editorInfoToolStripStatusLabel
            // 
            this.editorInfoToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.editorInfoToolStripStatusLabel.Name = "editorInfoToolStripStatusLabel";
            this.editorInfoToolStripStatusLabel.Size = new System.Drawing.Size(16, 19);
            this.editorInfoToolStripStatusLabel.Text = "-";
            this.editorInfoToolStripStatusLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.editorInfoToolStripStatusLabel_MouseDown);
            // 
            // supporterToolStripStatusLabel
            // 
            this.supporterToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.supporterToolStripStatusLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.supporterToolStripStatusLabel.Name = "supporterToolStripStatusLabel";
            this.supporterToolStripStatusLabel.Size = new System.Drawing.Size(111, 29);
            this.supporterToolStripStatusLabel.Text = "Official Supporter";
            this.supporterToolStripStatusLabel.Visible = false;
            // 
            // placeholderToolStripStatusLabel
            // 
            this.placeholderToolStripStatusLabel.Name = "placeholderToolStripStatusLabel";
            this.placeholderToolStripStatusLabel.Size = new System.Drawing.Size(901, 19);
            this.placeholderToolStripStatusLabel.Spring = true;
            // 
            // registerToolStripStatusLabel
            // 
            this.registerToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.registerToolStripStatusLabel.IsLink = true;
            this.registerToolStripStatusLabel.LinkColor = System.Drawing.Color.MidnightBlue;
            this.registerToolStripStatusLabel.Name = "registerToolStripStatusLabel";
            this.registerToolStripStatusLabel.Size = new System.Drawing.Size(167, 19);
            this.registerToolStripStatusLabel.Text = "Only for non-commercial use";
            this.registerToolStripStatusLabel.VisitedLinkColor = System.Drawing.Color.SteelBlue;
            this.registerToolStripStatusLabel.Click += new System.EventHandler(this.registerToolStripStatusLabel_Click);
            // 
            // updateToolStripProgressBar
            // 
            this.updateToolStripProgressBar.Name = "updateToolStripProgressBar";
            this.updateToolStripProgressBar.Size = new System.Drawing.Size(100, 28);
            this.updateToolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.updateToolStripProgressBar.Visible = false;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(48, 19);
            this.toolStripStatusLabel.Text = "Credits";
            // 
            // classicMenuStrip
            // 
            this.classicMenuStrip.ContextMenuStrip = this.guiStyleContextMenuStrip;
            this.classicMenuStrip.Location = new System.Drawing.Point(0, 115);
            this.classicMenuStrip.Name = "classicMenuStrip";
            this.classicMenuStrip.Size = new System.Drawing.Size(1312, 24);
            this.classicMenuStrip.TabIndex = 29;
            this.classicMenuStrip.Visible = false;
            // 
            // focusHelperPanel
            // 
            this.focusHelperPanel.Location = new System.Drawing.Point(0, 0);
            this.focusHelperPanel.Name = "focusHelperPanel";
            this.focusHelperPanel.Size = new System.Drawing.Size(1, 1);
            this.focusHelperPanel.TabIndex = 21;
            // 
            // ribbonBar
            // 
            this.ribbonBar.BackColor = System.Drawing.Color.Transparent;
            this.ribbonBar.ColorDropDown = null;
            this.ribbonBar.ContextItem = null;
            this.ribbonBar.ContextMenuStrip = this.guiStyleContextMenuStrip;
            this.ribbonBar.DefaultContext = null;
            this.ribbonBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonBar.DropDownButtonSize = 10;
            this.ribbonBar.FullHeight = 115;
            this.ribbonBar.GroupHeaderHeight = 18;
            this.ribbonBar.GroupPadding = 2;
            this.ribbonBar.HorizontalItemOffset = 4;
            this.ribbonBar.IsCollapsed = false;
            this.ribbonBar.IsFloating = false;
            this.ribbonBar.LargeIconSize = new System.Drawing.Size(32, 32);
            this.ribbonBar.Location = new System.Drawing.Point(0, 0);
            this.ribbonBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ribbonBar.MenuItemHeight = 20;
            this.ribbonBar.Name = "ribbonBar";
            this.ribbonBar.ShowCollapseButton = true;
            this.ribbonBar.Size = new System.Drawing.Size(1152, 115);
            this.ribbonBar.SmallIconSize = new System.Drawing.Size(16, 16);
            this.ribbonBar.TabHeaderSize = 23;
            this.ribbonBar.TabIconSize = new System.Drawing.Size(16, 16);
            this.ribbonBar.TabIndex = 27;
            this.ribbonBar.TextBoxHeight = 20;
            this.ribbonBar.ThumbnailIconSize = new System.Drawing.Size(80, 80);
            this.ribbonBar.VerticalItemOffset = 1;
            this.ribbonBar.Zoom = 1F;
            this.ribbonBar.RibbonMenuItemClick += new GarreTix.Ribbon.RibbonControl.RibbonBar.RibbonMenuItemClickEventHandler(this.ribbonBar_RibbonMenuItemClick);
            this.ribbonBar.RibbonButtonClicked += new GarreTix.Ribbon.RibbonControl.RibbonBar.RibbonButtonClickedEventHandler(this.ribbonBar_RibbonButtonClicked);
            this.ribbonBar.RibbonCheckBoxChecked += new GarreTix.Ribbon.RibbonControl.RibbonBar.RibbonCheckBoxCheckedEventHandler(this.ribbonBar_RibbonCheckBoxChecked);
            this.ribbonBar.RibbonGalleryItemSelected += new GarreTix.Ribbon.RibbonControl.RibbonBar.RibbonGalleryItemSelectedEventHandler(this.ribbonBar_RibbonGalleryItemSelected);
            this.ribbonBar.RibbonItemTextChanged += new GarreTix.Ribbon.RibbonControl.RibbonBar.OnRibbonItemTextChangedEventHandler(this.ribbonBar_RibbonItemTextChanged);
            this.ribbonBar.RibbonItemTextConfirmed += new GarreTix.Ribbon.RibbonControl.RibbonBar.OnRibbonItemTextConfirmedEventHandler(this.ribbonBar_RibbonItemTextConfirmed);
            this.ribbonBar.RibbonItemValueChanged += new GarreTix.Ribbon.RibbonControl.RibbonBar.OnOnRibbonItemValueChangedHander(this.ribbonBar_RibbonItemValueChanged);
            this.ribbonBar.RibbonItemChoiceChanged += new GarreTix.Ribbon.RibbonControl.RibbonBar.OnRibbonItemChoiceChangedEventHandler(this.ribbonBar_RibbonItemChoiceChanged);
            this.ribbonBar.DialogOpen += new GarreTix.Ribbon.RibbonControl.RibbonBar.DialogOpenEventHandler(this.ribbonBar_DialogOpen);
            // 
            // windowsTabSwitch
            // 
            this.windowsTabSwitch.ActiveTabIndex = 0;
            this.windowsTabSwitch.AddButtonSize = 30;
            this.windowsTabSwitch.AddText = null;
            this.windowsTabSwitch.AllowCloseTabs = true;
            this.windowsTabSwitch.AllowDrop = true;
            this.windowsTabSwitch.AllowRenaming = true;
            this.windowsTabSwitch.AllowResizing = true;
            this.windowsTabSwitch.AllowTabReorder = true;
            this.windowsTabSwitch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.windowsTabSwitch.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowsTabSwitch.Location = new System.Drawing.Point(134, 140);
            this.windowsTabSwitch.Margin = new System.Windows.Forms.Padding(5);
            this.windowsTabSwitch.Name = "windowsTabSwitch";
            this.windowsTabSwitch.ScrollPositionX = 0;
            this.windowsTabSwitch.ShowAddButton = true;
            this.windowsTabSwitch.ShowAllTabsMenu = true;
            this.windowsTabSwitch.ShowThumbnails = false;
            this.windowsTabSwitch.Size = new System.Drawing.Size(1014, 26);
            this.windowsTabSwitch.TabIndex = 13;
            this.windowsTabSwitch.TabStyle = ElleRen.Controls.TabSwitch.TabStyle.Tabs;
            this.windowsTabSwitch.TitleHeight = 25;
            this.windowsTabSwitch.AddButtonClick += new ElleRen.Controls.TabSwitch.AddButtonClickEventHandler(this.windowsTabSwitch_AddButtonClick);
            this.windowsTabSwitch.TabButtonClick += new ElleRen.Controls.TabSwitch.TabButtonClickEventHandler(this.windowsTabSwitch_TabButtonClick);
            this.windowsTabSwitch.TabClosing += new ElleRen.Controls.TabSwitch.TabClosingEventHandler(this.windowsTabSwitch_TabClosing);
            this.windowsTabSwitch.TabMinimized += new ElleRen.Controls.TabSwitch.TabButtonClickEventHandler(this.windowsTabSwitch_TabMinimized);
            this.windowsTabSwitch.TabMaximized += new ElleRen.Controls.TabSwitch.TabButtonClickEventHandler(this.windowsTabSwitch_TabMaximized);
            this.windowsTabSwitch.TabRestored += new ElleRen.Controls.TabSwitch.TabButtonClickEventHandler(this.windowsTabSwitch_TabRestored);
            this.windowsTabSwitch.TabRenamed += new ElleRen.Controls.TabSwitch.TabSwitch.TabButtonEventHandler(this.windowsTabSwitch_TabRenamed);
            this.windowsTabSwitch.TabDeleted += new ElleRen.Controls.TabSwitch.TabSwitch.TabButtonEventHandler(this.windowsTabSwitch_TabDeleted);
            // 
            // mainToolbox
            // 
            this.mainToolbox.AllowButtonCombinations = true;
            this.mainToolbox.AllowDrop = true;
            this.mainToolbox.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mainToolbox.DefaultButtonName = null;
            this.mainToolbox.Dock = System.Windows.Forms.DockStyle.Left;
            this.mainToolbox.HeaderHeight = 20;
            this.mainToolbox.HoverTitleBarBorderColor = System.Drawing.Color.DodgerBlue;
            this.mainToolbox.HoverTitleBarColor1 = System.Drawing.Color.DodgerBlue;
            this.mainToolbox.HoverTitleBarColor2 = System.Drawing.Color.DodgerBlue;
            this.mainToolbox.IconPixelSize = 1F;
            this.mainToolbox.IconSize = 20;
            this.mainToolbox.LargeIconSize = 48;
            this.mainToolbox.Location = new System.Drawing.Point(0, 140);
            this.mainToolbox.Margin = new System.Windows.Forms.Padding(5);
            this.mainToolbox.MediumIconSize = 32;
            this.mainToolbox.Name = "mainToolbox";
            this.mainToolbox.ShowName = true;
            this.mainToolbox.ShowShorcutKeys = true;
            this.mainToolbox.Size = new System.Drawing.Size(130, 226);
            this.mainToolbox.SmallIconSize = 20;
            this.mainToolbox.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.LargeIconsSmallIcons;
            this.mainToolbox.TabIndex = 8;
            this.mainToolbox.TitleBarBorderColor = System.Drawing.Color.LightGray;
            this.mainToolbox.TitleBarColor1 = System.Drawing.Color.LightGray;
            this.mainToolbox.TitleBarColor2 = System.Drawing.Color.LightGray;
            this.mainToolbox.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.mainToolbox.ButtonClick += new GarreTix.Controls.ExpanderToolbar.ButtonClickEventHandler(this.mainToolbox_ButtonClick);
            this.mainToolbox.ContextMenuOpening += new GarreTix.Controls.ExpanderToolbar.ContextMenuEventHandler(this.mainToolbox_ContextMenuOpening);
            this.mainToolbox.GroupSettingsChanged += new GarreTix.Controls.ExpanderToolbar.GroupSettingsChangedEventHandler(this.mainToolbox_GroupSettingsChanged);
            this.mainToolbox.GroupAdded += new GarreTix.Controls.ExpanderToolbar.GroupSettingsChangedEventHandler(this.mainToolbox_GroupAdded);
            this.mainToolbox.ShowShortcutKeysChanged += new System.EventHandler(this.mainToolbox_ShowShortcutKeysChanged);
            this.mainToolbox.DragButtonOverButton += new GarreTix.Controls.ExpanderToolbar.DragButtonOverButtonEventHandler(this.mainToolbox_DragButtonOverButton);
            this.mainToolbox.UseButtonCombination += new GarreTix.Controls.ExpanderToolbar.DragButtonOverButtonEventHandler(this.mainToolbox_UseButtonCombination);
            this.mainToolbox.DockChanged += new System.EventHandler(this.mainToolbox_DockChanged);
            // 
            // macroContextMenuStrip
            // 
            this.macroContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editMacroToolStripMenuItem,
            this.toolStripMenuItem2,
            this.stopRecordingMacroToolStripMenuItem});
            this.macroContextMenuStrip.Name = "macroContextMenuStrip";
            this.macroContextMenuStrip.Size = new System.Drawing.Size(201, 54);
            // 
            // editMacroToolStripMenuItem
            // 
            this.editMacroToolStripMenuItem.Name = "editMacroToolStripMenuItem";
            this.editMacroToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.editMacroToolStripMenuItem.Text = "##EditMacro";
            this.editMacroToolStripMenuItem.Click += new System.EventHandler(this.editMacroToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(197, 6);
            // 
            // stopRecordingMacroToolStripMenuItem
            // 
            this.stopRecordingMacroToolStripMenuItem.Name = "stopRecordingMacroToolStripMenuItem";
            this.stopRecordingMacroToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.stopRecordingMacroToolStripMenuItem.Text = "##StopRecordingMacro";
            this.stopRecordingMacroToolStripMenuItem.Click += new System.EventHandler(this.stopRecordingMacroToolStripMenuItem_Click);
            // 
            // quickAccessBarContextMenuStrip
            // 
            this.quickAccessBarContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeFromQuickAccessToolStripMenuItem});
            this.quickAccessBarContextMenuStrip.Name = "quickAccessBarContextMenuStrip";
            this.quickAccessBarContextMenuStrip.Size = new System.Drawing.Size(244, 26);
            // 
            // removeFromQuickAccessToolStripMenuItem
            // 
            this.removeFromQuickAccessToolStripMenuItem.Name = "removeFromQuickAccessToolStripMenuItem";
            this.removeFromQuickAccessToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.removeFromQuickAccessToolStripMenuItem.Text = "##RemoveFromQuickAccessBar";
            this.removeFromQuickAccessToolStripMenuItem.Click += new System.EventHandler(this.removeFromQuickAccessToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1152, 390);
            this.Controls.Add(this.windowsTabSwitch);
            this.Controls.Add(this.leftSplitter);
            this.Controls.Add(this.rightSplitter);
            this.Controls.Add(this.mainToolbox);
            this.Controls.Add(this.topToolStripPanel);
            this.Controls.Add(this.bottomToolStripPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.classicMenuStrip);
            this.Controls.Add(this.focusHelperPanel);
            this.Controls.Add(this.ribbonBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ElleRen";
            this.TitleBarColor = System.Drawing.Color.DodgerBlue;
            this.TitleBarForeColor = System.Drawing.Color.Black;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MdiChildActivate += new System.EventHandler(this.MainForm_MdiChildActivate);
            this.unitContextMenuStrip.ResumeLayout(false);
            this.toolboxContextMenuStrip.ResumeLayout(false);
            this.guiStyleContextMenuStrip.ResumeLayout(false);
            this.topToolStripPanel.ResumeLayout(false);
            this.topToolStripPanel.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.macroContextMenuStrip.ResumeLayout(false);
            this.quickAccessBarContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
