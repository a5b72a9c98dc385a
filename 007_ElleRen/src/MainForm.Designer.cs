namespace ElleRen;
    partial class MainForm {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.aToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pixelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.milimetersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centimetersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inchesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMessageTimer = new System.Windows.Forms.Timer(this.components);
            this.demoTimer = new System.Windows.Forms.Timer(this.components);
            this.modelHealthStatusRefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.leftSplitter = new GarreTix.Controls.ImmediateSplitterControl.ImmediateSplitter();
            this.rightSplitter = new GarreTix.Controls.ImmediateSplitterControl.ImmediateSplitter();
            this.topToolStripPanel = new GarreTix.Controls.BetterToolbars.Toolbar.ToolbarContainer();
            this.standardToolStrip = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            this.layoutToolStrip = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            this.bottomToolStripPanel = new GarreTix.Controls.BetterToolbars.Toolbar.ToolbarContainer();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.savingToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.macroRecordingToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.editorInfoToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.serverSyncToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supporterToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.placeholderToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.registerToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.actionToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.updateToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.modelHealthStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.diagramReadabilityStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.classicMenuStrip = new GarreTix.Controls.BetterToolbars.Menu.BetterMenuBar();
            this.focusHelperPanel = new System.Windows.Forms.Panel();
            this.ribbonBar = new GarreTix.Ribbon.RibbonControl.RibbonBar();
            this.mainToolbox = new GarreTix.Controls.ExpanderToolbar.ExpanderToolbar();
            this.synchronizationTimer = new System.Windows.Forms.Timer(this.components);
            this.windowsTabSwitch = new ElleRen.Controls.TabSwitch.TabSwitch();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.ribbonDelayedRefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.topToolStripPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aToolStripMenuItem
            // 
            this.aToolStripMenuItem.Name = "aToolStripMenuItem";
            this.aToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            // 
            // statusMessageTimer
            // 
            this.statusMessageTimer.Interval = 75;
            this.statusMessageTimer.Tick += new System.EventHandler(this.StatusMessageTimer_Tick);
            // 
            // demoTimer
            // 
            this.demoTimer.Interval = 180000;
            this.demoTimer.Tick += new System.EventHandler(this.DemoTimer_Tick);
            // 
            // leftSplitter
            // 
            this.leftSplitter.Location = new System.Drawing.Point(131, 176);
            this.leftSplitter.Margin = new System.Windows.Forms.Padding(4);
            this.leftSplitter.Name = "leftSplitter";
            this.leftSplitter.Size = new System.Drawing.Size(5, 0);
            this.leftSplitter.TabIndex = 10;
            this.leftSplitter.TabStop = false;
            // 
            // rightSplitter
            // 
            this.rightSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightSplitter.Location = new System.Drawing.Point(803, 176);
            this.rightSplitter.Margin = new System.Windows.Forms.Padding(4);
            this.rightSplitter.Name = "rightSplitter";
            this.rightSplitter.Size = new System.Drawing.Size(4, 0);
            this.rightSplitter.TabIndex = 23;
            this.rightSplitter.TabStop = false;
            // 
            // topToolStripPanel
            // 
            this.topToolStripPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.topToolStripPanel.Controls.Add(this.standardToolStrip);
            this.topToolStripPanel.Controls.Add(this.layoutToolStrip);
            this.topToolStripPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topToolStripPanel.Location = new System.Drawing.Point(1, 151);
            this.topToolStripPanel.Name = "topToolStripPanel";
            this.topToolStripPanel.Size = new System.Drawing.Size(806, 25);
            this.topToolStripPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TopToolStripPanel_MouseUp);
            // 
            // standardToolStrip
            // 
            this.standardToolStrip.ShowGrip = true;
            this.standardToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.standardToolStrip.Location = new System.Drawing.Point(4, 0);
            this.standardToolStrip.Name = "standardToolStrip";
            this.standardToolStrip.Size = new System.Drawing.Size(111, 25);
            this.standardToolStrip.TabIndex = 1;
            // 
            // layoutToolStrip
            // 
            this.layoutToolStrip.ShowGrip = true;
            this.layoutToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.layoutToolStrip.Location = new System.Drawing.Point(332, 0);
            this.layoutToolStrip.Name = "layoutToolStrip";
            this.layoutToolStrip.Size = new System.Drawing.Size(111, 25);
            this.layoutToolStrip.TabIndex = 17;
            // 
            // bottomToolStripPanel
            // 
            this.bottomToolStripPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomToolStripPanel.Location = new System.Drawing.Point(1, 71);
            this.bottomToolStripPanel.Name = "bottomToolStripPanel";
            this.bottomToolStripPanel.Size = new System.Drawing.Size(806, 0);
            this.bottomToolStripPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BottomToolStripPanel_MouseUp);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.savingToolStripStatusLabel,
            this.macroRecordingToolStripStatusLabel,
            this.editorInfoToolStripStatusLabel,
            this.serverSyncToolStripSplitButton,
            this.supporterToolStripStatusLabel,
            this.placeholderToolStripStatusLabel,
            this.actionToolStripStatusLabel,
            this.registerToolStripStatusLabel,
            this.updateToolStripProgressBar,
            this.toolStripStatusLabel,
            this.modelHealthStatusLabel,
            this.diagramReadabilityStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(1, 71);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip.Size = new System.Drawing.Size(806, 24);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 2;
            this.statusStrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.statusStrip_MouseMove);
            // 
            // savingToolStripStatusLabel
            // 
            this.savingToolStripStatusLabel.AutoSize = false;
            this.savingToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.savingToolStripStatusLabel.Image = ((System.Drawing.Image)(resources.GetObject("savingToolStripStatusLabel.Image")));
            this.savingToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 2);
            this.savingToolStripStatusLabel.Name = "savingToolStripStatusLabel";
            this.savingToolStripStatusLabel.Size = new System.Drawing.Size(19, 29);
            this.savingToolStripStatusLabel.Visible = false;
            // 
            // macroRecordingToolStripStatusLabel
            // 
            this.macroRecordingToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.macroRecordingToolStripStatusLabel.Image = ((System.Drawing.Image)(resources.GetObject("macroRecordingToolStripStatusLabel.Image")));
            this.macroRecordingToolStripStatusLabel.Name = "macroRecordingToolStripStatusLabel";
            this.macroRecordingToolStripStatusLabel.Size = new System.Drawing.Size(86, 29);
            this.macroRecordingToolStripStatusLabel.Text = "Recoding...";
            this.macroRecordingToolStripStatusLabel.Visible = false;
            this.macroRecordingToolStripStatusLabel.Click += new System.EventHandler(this.MacroRecordingToolStripStatusLabel_Click);
            // 
            // editorInfoToolStripStatusLabel
            // 
            this.editorInfoToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.editorInfoToolStripStatusLabel.Name = "editorInfoToolStripStatusLabel";
            this.editorInfoToolStripStatusLabel.Size = new System.Drawing.Size(16, 19);
            this.editorInfoToolStripStatusLabel.Text = "-";
            this.editorInfoToolStripStatusLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.editorInfoToolStripStatusLabel_MouseDown);
            // 
            // serverSyncToolStripSplitButton
            // 
            this.serverSyncToolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loginToolStripMenuItem,
            this.settingsToolStripMenuItem});
            this.serverSyncToolStripSplitButton.Image = ((System.Drawing.Image)(resources.GetObject("serverSyncToolStripSplitButton.Image")));
            this.serverSyncToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.serverSyncToolStripSplitButton.Name = "serverSyncToolStripSplitButton";
            this.serverSyncToolStripSplitButton.Size = new System.Drawing.Size(64, 22);
            this.serverSyncToolStripSplitButton.Text = "Sync";
            this.serverSyncToolStripSplitButton.ButtonClick += new System.EventHandler(this.ServerSyncToolStripSplitButton_ButtonClick);
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.loginToolStripMenuItem.Text = "##LoginToServer";
            this.loginToolStripMenuItem.Click += new System.EventHandler(this.LoginToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.settingsToolStripMenuItem.Text = "##ServerSettings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.SettingsToolStripMenuItem_Click);
            // 
            // supporterToolStripStatusLabel
            // 
            this.supporterToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.supporterToolStripStatusLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.supporterToolStripStatusLabel.Name = "supporterToolStripStatusLabel";
            this.supporterToolStripStatusLabel.Size = new System.Drawing.Size(111, 29);
            this.supporterToolStripStatusLabel.Text = "Official Supporter";
            this.supporterToolStripStatusLabel.Visible = false;
            // 
            // placeholderToolStripStatusLabel
            // 
            this.placeholderToolStripStatusLabel.Name = "placeholderToolStripStatusLabel";
            this.placeholderToolStripStatusLabel.Size = new System.Drawing.Size(491, 19);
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
            this.registerToolStripStatusLabel.Click += new System.EventHandler(this.RegisterToolStripStatusLabel_Click);
            // 
            // actionToolStripStatusLabel
            // 
            this.actionToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.actionToolStripStatusLabel.IsLink = true;
            this.actionToolStripStatusLabel.LinkColor = System.Drawing.Color.MidnightBlue;
            this.actionToolStripStatusLabel.Name = "actionToolStripStatusLabel";
            this.actionToolStripStatusLabel.Size = new System.Drawing.Size(167, 19);
            this.actionToolStripStatusLabel.Text = "Action";
            this.actionToolStripStatusLabel.VisitedLinkColor = System.Drawing.Color.SteelBlue;
            this.actionToolStripStatusLabel.Click += new System.EventHandler(this.ActionToolStripStatusLabel_Click);
            this.actionToolStripStatusLabel.MouseEnter += new System.EventHandler(this.ActionToolStripStatusLabel_MouseEnter);
            this.actionToolStripStatusLabel.MouseLeave += new System.EventHandler(this.ActionToolStripStatusLabel_MouseLeave);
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
            this.toolStripStatusLabel.Text = "";
            // 
            // modelHealthStatusLabel
            // 
            this.modelHealthStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.modelHealthStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.modelHealthStatusLabel.Name = "modelHealthStatusLabel";
            this.modelHealthStatusLabel.Size = new System.Drawing.Size(48, 19);
            this.modelHealthStatusLabel.Text = "";
            // 
            // diagramReadabilityStatusLabel
            // 
            this.diagramReadabilityStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.diagramReadabilityStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.diagramReadabilityStatusLabel.Name = "diagramReadabilityStatusLabel";
            this.diagramReadabilityStatusLabel.Size = new System.Drawing.Size(48, 19);
            this.diagramReadabilityStatusLabel.Text = "";
            // 
            // classicMenuStrip
            // 
            this.classicMenuStrip.Location = new System.Drawing.Point(0, 115);
            this.classicMenuStrip.Name = "classicMenuStrip";
            this.classicMenuStrip.Size = new System.Drawing.Size(904, 24);
            this.classicMenuStrip.TabIndex = 29;
            this.classicMenuStrip.Visible = false;
            this.classicMenuStrip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ClassicMenuStrip_MouseUp);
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
            this.ribbonBar.AllowTabMenus = true;
            this.ribbonBar.BackColor = System.Drawing.Color.Transparent;
            this.ribbonBar.BasicCompactedHeight = 60;
            this.ribbonBar.BasicFloatingGroupHeight = 85;
            this.ribbonBar.BasicFullHeight = 120;
            this.ribbonBar.BasicLargeHeight = 120;
            this.ribbonBar.ColorDropDown = null;
            this.ribbonBar.ContextItem = null;
            this.ribbonBar.DefaultContext = null;
            this.ribbonBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonBar.DrawContextGroupsInTitleBar = false;
            this.ribbonBar.DropDownButtonSize = 10;
            this.ribbonBar.FloatingGroupHeight = 85;
            this.ribbonBar.FullHeight = 120;
            this.ribbonBar.GroupHeaderHeight = 18;
            this.ribbonBar.GroupPadding = 2;
            this.ribbonBar.HorizontalItemOffset = 4;
            this.ribbonBar.IsCollapsed = false;
            this.ribbonBar.IsFloating = false;
            this.ribbonBar.IsTitleBarRibbon = false;
            this.ribbonBar.LargeIconSize = new System.Drawing.Size(32, 32);
            this.ribbonBar.Location = new System.Drawing.Point(1, 31);
            this.ribbonBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ribbonBar.MenuItemHeight = 20;
            this.ribbonBar.Name = "ribbonBar";
            this.ribbonBar.RibbonType = GarreTix.Ribbon.RibbonControl.RibbonType.Standard;
            this.ribbonBar.ShowCollapseButton = true;
            this.ribbonBar.ShowPermanentlyNotAvailableFeatures = false;
            this.ribbonBar.ShowSimpleIcons = false;
            this.ribbonBar.Size = new System.Drawing.Size(806, 120);
            this.ribbonBar.SmallIconSize = new System.Drawing.Size(16, 16);
            this.ribbonBar.TabHeaderBodyOffset = 2;
            this.ribbonBar.TabHeaderSize = 25;
            this.ribbonBar.TabIconSize = new System.Drawing.Size(16, 16);
            this.ribbonBar.TabIndex = 27;
            this.ribbonBar.TabPadding = new System.Windows.Forms.Padding(4);
            this.ribbonBar.TextBoxHeight = 20;
            this.ribbonBar.ThumbnailIconSize = new System.Drawing.Size(80, 80);
            this.ribbonBar.VerticalItemOffset = 1;
            this.ribbonBar.ScaleFactor = 1F;
            this.ribbonBar.RibbonMenuItemClick += new GarreTix.Ribbon.RibbonControl.RibbonBar.RibbonMenuItemClickEventHandler(this.ribbonBar_RibbonMenuItemClick);
            this.ribbonBar.RibbonButtonClicked += new GarreTix.Ribbon.RibbonControl.RibbonBar.RibbonButtonClickedEventHandler(this.RibbonBar_RibbonButtonClicked);
            this.ribbonBar.RibbonCheckBoxChecked += new GarreTix.Ribbon.RibbonControl.RibbonBar.RibbonCheckBoxCheckedEventHandler(this.ribbonBar_RibbonCheckBoxChecked);
            this.ribbonBar.RibbonGalleryItemSelected += new GarreTix.Ribbon.RibbonControl.RibbonBar.RibbonGalleryItemSelectedEventHandler(this.RibbonBar_RibbonGalleryItemSelected);
            this.ribbonBar.RibbonItemTextChanged += new GarreTix.Ribbon.RibbonControl.RibbonBar.OnRibbonItemTextChangedEventHandler(this.RibbonBar_RibbonItemTextChanged);
            this.ribbonBar.RibbonItemTextConfirmed += new GarreTix.Ribbon.RibbonControl.RibbonBar.OnRibbonItemTextConfirmedEventHandler(this.ribbonBar_RibbonItemTextConfirmed);
            this.ribbonBar.RibbonItemValueChanged += new GarreTix.Ribbon.RibbonControl.RibbonBar.OnOnRibbonItemValueChangedHander(this.ribbonBar_RibbonItemValueChanged);
            this.ribbonBar.RibbonItemChoiceChanged += new GarreTix.Ribbon.RibbonControl.RibbonBar.OnRibbonItemChoiceChangedEventHandler(this.RibbonBar_RibbonItemChoiceChanged);
            this.ribbonBar.DialogOpen += new GarreTix.Ribbon.RibbonControl.RibbonBar.DialogOpenEventHandler(this.RibbonBar_DialogOpen);
            this.ribbonBar.UserTabSwitched += new GarreTix.Ribbon.RibbonControl.RibbonBar.TabSwitchedEventHandler(this.RibbonBar_UserTabSwitched);
            this.ribbonBar.Resize += new System.EventHandler(this.RibbonBar_Resize);
            this.ribbonBar.ContextMenuRequested += new System.EventHandler(this.RibbonBar_ContextMenuRequested);
            // 
            // mainToolbox
            // 
            this.mainToolbox.ActiveGroupBorderColor = System.Drawing.Color.DodgerBlue;
            this.mainToolbox.Alignment = GarreTix.Controls.ExpanderToolbar.ToolbarAlignment.Stretch;
            this.mainToolbox.AllowButtonCombinations = true;
            this.mainToolbox.AllowCustomGroupEditing = false;
            this.mainToolbox.AllowDrop = true;
            this.mainToolbox.AllowedContextMenu = true;
            this.mainToolbox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mainToolbox.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.mainToolbox.ButtonOffset = 6;
            this.mainToolbox.ContextDiagramType = null;
            this.mainToolbox.ContextMenuEnabled = true;
            this.mainToolbox.CustomSelectionDraw = false;
            this.mainToolbox.DefaultButtonName = null;
            this.mainToolbox.Dock = System.Windows.Forms.DockStyle.Left;
            this.mainToolbox.GroupBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.mainToolbox.GroupBorderColor = System.Drawing.Color.Gray;
            this.mainToolbox.GroupOffset = 12;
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
            this.mainToolbox.Location = new System.Drawing.Point(1, 176);
            this.mainToolbox.LockImage = ((System.Drawing.Image)(resources.GetObject("mainToolbox.LockImage")));
            this.mainToolbox.Margin = new System.Windows.Forms.Padding(5);
            this.mainToolbox.MediumIconSize = 32;
            this.mainToolbox.Name = "mainToolbox";
            this.mainToolbox.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.mainToolbox.ScrollBarSuppressed = false;
            this.mainToolbox.SearchBoxVisible = true;
            this.mainToolbox.ShorcutKeysFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.mainToolbox.ShowName = true;
            this.mainToolbox.ShowShorcutKeys = true;
            this.mainToolbox.Size = new System.Drawing.Size(130, 0);
            this.mainToolbox.SmallIconSize = 20;
            this.mainToolbox.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.Full;
            this.mainToolbox.TabIndex = 8;
            this.mainToolbox.TextBoxBackgroundColor = null;
            this.mainToolbox.TextBoxForeColor = null;
            this.mainToolbox.TitleBarBorderColor = System.Drawing.Color.LightGray;
            this.mainToolbox.TitleBarColor1 = System.Drawing.Color.LightGray;
            this.mainToolbox.TitleBarColor2 = System.Drawing.Color.LightGray;
            this.mainToolbox.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.mainToolbox.ToolLockingEnabled = true;
            this.mainToolbox.ScaleFactor = 1F;
            this.mainToolbox.ButtonClick += new GarreTix.Controls.ExpanderToolbar.ButtonClickEventHandler(this.MainToolbox_ButtonClick);
            this.mainToolbox.ButtonDoubleClick += new GarreTix.Controls.ExpanderToolbar.ButtonClickEventHandler(this.MainToolbox_ButtonDoubleClick);
            this.mainToolbox.ContextMenuOpening += new GarreTix.Controls.ExpanderToolbar.ContextMenuEventHandler(this.MainToolbox_ContextMenuOpening);
            this.mainToolbox.GroupSettingsChanged += new GarreTix.Controls.ExpanderToolbar.GroupSettingsChangedEventHandler(this.MainToolbox_GroupSettingsChanged);
            this.mainToolbox.GroupAdded += new GarreTix.Controls.ExpanderToolbar.GroupSettingsChangedEventHandler(this.MainToolbox_GroupAdded);
            this.mainToolbox.ShowShortcutKeysChanged += new System.EventHandler(this.MainToolbox_ShowShortcutKeysChanged);
            this.mainToolbox.CustomToolGroupModificationRequested += new System.EventHandler(this.MainToolbox_CustomToolGroupModificationRequested);
            this.mainToolbox.DragButtonOverButton += new GarreTix.Controls.ExpanderToolbar.DragButtonOverButtonEventHandler(this.MainToolbox_DragButtonOverButton);
            this.mainToolbox.UseButtonCombination += new GarreTix.Controls.ExpanderToolbar.DragButtonOverButtonEventHandler(this.mainToolbox_UseButtonCombination);
            this.mainToolbox.DockChanged += new System.EventHandler(this.MainToolbox_DockChanged);
            // 
            // synchronizationTimer
            // 
            this.synchronizationTimer.Interval = 1000;
            this.synchronizationTimer.Tick += new System.EventHandler(this.SynchronizationTimer_Tick);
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
            this.windowsTabSwitch.Location = new System.Drawing.Point(0, 0);
            this.windowsTabSwitch.Margin = new System.Windows.Forms.Padding(5);
            this.windowsTabSwitch.Name = "windowsTabSwitch";
            this.windowsTabSwitch.Padding = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.windowsTabSwitch.ScrollPositionX = 0;
            this.windowsTabSwitch.ShowAddButton = true;
            this.windowsTabSwitch.ShowAllTabsMenu = true;
            this.windowsTabSwitch.ShowThumbnails = false;
            this.windowsTabSwitch.Size = new System.Drawing.Size(668, 26);
            this.windowsTabSwitch.TabIndex = 13;
            this.windowsTabSwitch.TabStyle = ElleRen.Controls.TabSwitch.TabStyle.Tabs;
            this.windowsTabSwitch.TitleHeight = 25;
            this.windowsTabSwitch.AddButtonClick += new ElleRen.Controls.TabSwitch.AddButtonClickEventHandler(this.WindowsTabSwitch_AddButtonClick);
            this.windowsTabSwitch.TabButtonClick += new ElleRen.Controls.TabSwitch.TabButtonClickEventHandler(this.WindowsTabSwitch_TabButtonClick);
            this.windowsTabSwitch.TabClosing += new ElleRen.Controls.TabSwitch.TabClosingEventHandler(this.WindowsTabSwitch_TabClosing);
            this.windowsTabSwitch.NewHorizontalTabGroup += new ElleRen.Controls.TabSwitch.TabButtonClickEventHandler(this.WindowsTabSwitch_NewHorizontalTabGroup);
            this.windowsTabSwitch.NewVerticalTabGroup += new ElleRen.Controls.TabSwitch.TabButtonClickEventHandler(this.WindowsTabSwitch_NewVerticalTabGroup);
            this.windowsTabSwitch.MoveToPreviousTabGroup += new ElleRen.Controls.TabSwitch.TabButtonClickEventHandler(this.WindowsTabSwitch_MoveToPreviousTabGroup);
            this.windowsTabSwitch.MoveToNextTabGroup += new ElleRen.Controls.TabSwitch.TabButtonClickEventHandler(this.WindowsTabSwitch_MoveToNextTabGroup);
            this.windowsTabSwitch.TabRenamed += new ElleRen.Controls.TabSwitch.TabSwitch.TabButtonEventHandler(this.WindowsTabSwitch_TabRenamed);
            this.windowsTabSwitch.TabDeleted += new ElleRen.Controls.TabSwitch.TabSwitch.TabButtonEventHandler(this.WindowsTabSwitch_TabDeleted);
            this.windowsTabSwitch.DragDrop += new System.Windows.Forms.DragEventHandler(this.WindowsTabSwitch_DragDrop);
            // 
            // contentPanel
            // 
            this.contentPanel.AllowDrop = true;
            this.contentPanel.Controls.Add(this.tabPanel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(135, 176);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(668, 0);
            this.contentPanel.TabIndex = 30;
            // 
            // tabPanel
            // 
            this.tabPanel.AllowDrop = true;
            this.tabPanel.Controls.Add(this.windowsTabSwitch);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.Location = new System.Drawing.Point(0, 0);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Size = new System.Drawing.Size(668, 0);
            this.tabPanel.TabIndex = 0;
            // 
            // ribbonDelayedRefreshTimer
            // 
            this.ribbonDelayedRefreshTimer.Interval = 350;
            this.ribbonDelayedRefreshTimer.Tick += new System.EventHandler(this.RibbonDelayedRefreshTimer_Tick);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(808, 96);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.rightSplitter);
            this.Controls.Add(this.leftSplitter);
            this.Controls.Add(this.mainToolbox);
            this.Controls.Add(this.topToolStripPanel);
            this.Controls.Add(this.bottomToolStripPanel);
            this.Controls.Add(this.classicMenuStrip);
            this.Controls.Add(this.focusHelperPanel);
            this.Controls.Add(this.ribbonBar);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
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
            this.topToolStripPanel.ResumeLayout(false);
            this.topToolStripPanel.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem aToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pixelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem milimetersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem centimetersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inchesToolStripMenuItem;
        private System.Windows.Forms.Timer statusMessageTimer;
        private System.Windows.Forms.Timer demoTimer;
        private System.Windows.Forms.Timer modelHealthStatusRefreshTimer;
        private GarreTix.Controls.ImmediateSplitterControl.ImmediateSplitter leftSplitter;
        private GarreTix.Controls.ImmediateSplitterControl.ImmediateSplitter rightSplitter;
        private GarreTix.Controls.BetterToolbars.Toolbar.ToolbarContainer topToolStripPanel;
        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar standardToolStrip;
        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar layoutToolStrip;
        private GarreTix.Controls.BetterToolbars.Toolbar.ToolbarContainer bottomToolStripPanel;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel savingToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel macroRecordingToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel editorInfoToolStripStatusLabel;
        private System.Windows.Forms.ToolStripSplitButton serverSyncToolStripSplitButton;
        private System.Windows.Forms.ToolStripMenuItem loginToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel supporterToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel placeholderToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel registerToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel actionToolStripStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar updateToolStripProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel modelHealthStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel diagramReadabilityStatusLabel;
        private GarreTix.Controls.BetterToolbars.Menu.BetterMenuBar classicMenuStrip;
        private System.Windows.Forms.Panel focusHelperPanel;
        private GarreTix.Ribbon.RibbonControl.RibbonBar ribbonBar;
        private GarreTix.Controls.ExpanderToolbar.ExpanderToolbar mainToolbox;
        private System.Windows.Forms.Timer synchronizationTimer;
        private ElleRen.Controls.TabSwitch.TabSwitch windowsTabSwitch;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.Panel tabPanel;
        private System.Windows.Forms.Timer ribbonDelayedRefreshTimer;
    }
