namespace ElleRen.RibbonDefinition.MenuPages
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using GarreTix.Localization;
    using GarreTix.Ribbon.RibbonControl;
    using GarreTix.Common.Gui.Utils;
    using ElleRen.Core;
    using ElleRen.Actions;
    using ElleRen.Svg;
    using ElleRen.Forms;
    using ElleRen.Configuration;
    using GarreTix.Controls.EnhancedList;
    using ElleRen.Properties;
    using ElleRen.Core.CommandProcessing;
    

    /// <summary>
    /// Open page of the application menu: open commands on the left, recent projects and recent
    /// folders side by side on the right.
    /// </summary>
    public class OpenMenuPage : BaseMenuPageContent, ILocalizable
    {                
        private RecentProjectsControl recentProjectsControl;
        private RibbonPageMenu openMenu;
        private EnhancedListBox foldersEnhancedListBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel recentFolderPanel;
        private System.Windows.Forms.Label recentFoldersLabel;

        /// <summary>
        /// Loaded once per page and shared by every folder list item.
        /// </summary>
        AnyImage folderImage = SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Folder1);

        private System.ComponentModel.IContainer components = null;

        public OpenMenuPage(RibbonBar owner, MainForm mainForm) : base(owner)
        {
            InitializeComponent();
            recentProjectsControl.MainForm = mainForm;
            InitializeMenu();
            Initialized();
            
        }
        /// <summary>
        /// Async void because it is an event override; the recent-projects control is repainted
        /// only after the folder list has been rebuilt.
        /// </summary>
        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeMenu();
            recentProjectsControl.BindRecentProjects();
            await BindFolders();
            recentProjectsControl.Invalidate();
        }

        protected override async void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Refreshes on every show, so projects and folders changed since the last visit
            // appear.
            if (Visible)
            {                
                InitializeMenu();
                recentProjectsControl.BindRecentProjects();
                await BindFolders();
                recentProjectsControl.Invalidate();
            }
        }

        private void InitializeMenu()
        {
            // Cleared first because this runs on construction, on load and on every show.
            openMenu.MenuItems.Clear();
            
            openMenu.Add("OpenLocalProject", "OpenLocalProject", null, null, DialogCommandCatalog.Open);
            // The server project entry is hidden only when both the profile and the client
            // settings are in server mode.
            if (ApplicationProfile.Default.CommonDataMode != CommonDataMode.Server || Settings.Default.ClientMode != CommonDataMode.Server)
                openMenu.Add("OpenServerProject", "OpenServerProject", null, null, DialogCommandCatalog.OpenServerProject);
            openMenu.AddSeparator();
            openMenu.Add("RestoreProjectToOriginalState", "RestoreProjectToOriginalState", null, null, DialogCommandCatalog.RestoreProjectToOriginalState);
            openMenu.ApplyTheme();
            ApplyLocalization();
            // Matches the page background, which may change with the theme.
            this.foldersEnhancedListBox.BackColor = this.BackColor;
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

            localizer.AutoLocalizeControl(this);
            foreach (var item in openMenu.MenuItems)
            {
                item.Caption = localizer.Get(item.LocalizationName, true);
            }
            return localizer;
        }

        private async Task BindFolders()
        {
            // Awaited first so that the change dates read below are current.
            await RecentProjectManager.Default.OrderByChangeDates();

            // A copy of the items is ordered and reduced to distinct directories; at most 7 come
            // from recent projects, e.g. 10 projects in 4 folders give 4 entries.
            List<GarreTixPath> recentFolders = new List<ProjectFileItem>(RecentProjectManager.Default.Items)
                .OrderByDescending(x => x.LastChanged)
                .Select(x => GarreTixPath.GetDirectory(x.FileName))
                .Distinct()
                .Take(7)
                .ToList();

            // Managed folders and system folders are appended after the limit and without removing
            // duplicates, so the list can exceed 7 and repeat a folder.
            recentFolders.AddRange(FolderManager.Default.Folders.Select(x => x.Path));

            if (Settings.Default.IncludePopularSystemFoldersToRecentFolders)
            {
                recentFolders.Add(new GarreTixPath(PathKind.LocalComputer, 
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)));
                recentFolders.Add(new GarreTixPath(PathKind.LocalComputer,
                    Environment.GetFolderPath(Environment.SpecialFolder.Desktop)));
            }

            // Updates are batched so the list redraws once after all items are added.
            foldersEnhancedListBox.BeginUpdate();
            foldersEnhancedListBox.Clear();
            foreach(var folder in recentFolders)
            {
                foldersEnhancedListBox.AddItem(new ImageListItem(GarreTixPath.GetFileName(folder) + " (" + folder + ")") 
                            { Image = folderImage, Tag = folder }, false);
            }
            foldersEnhancedListBox.EndUpdate();
        }
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            openMenu.Owner = ControlUtils.FindParent<GarreTix.Ribbon.RibbonControl.RibbonPage>(this);
        }

        public string LocalizedFormName
        {
            get { return "OpenMenu"; }
        }

        private void RecentProjectsControl_ProjectOpen(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FoldersEnhancedListBox_ItemSelected(object sender, EventArgs e)
        {
            // The Tag holds the path; its kind picks between a local open and a server open, and
            // any other kind does nothing.
            if (foldersEnhancedListBox.SelectedListItem?.Tag is GarreTixPath folder)
            {
                var appProcessor = ((MainForm)this.ParentForm)?.ApplicationProcessor;
                if (appProcessor != null)
                {
                    if (folder.Kind == PathKind.LocalComputer)
                        appProcessor.Execute(DialogCommandCatalog.Open, new CommandArgument(folder.FullName));
                    else if (folder.Kind == PathKind.ServerRepository)
                        appProcessor.Execute(DialogCommandCatalog.OpenServerProject, new CommandArgument(folder.FullName));
                }
            }
            // Selection is cleared so the same folder can be chosen again.
            foldersEnhancedListBox.SelectedListItem = null;
        }

#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);            
        }
#endif

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.recentProjectsControl = new RecentProjectsControl();
            this.openMenu = new RibbonPageMenu();
            this.foldersEnhancedListBox = new EnhancedListBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.recentFolderPanel = new System.Windows.Forms.Panel();
            this.recentFoldersLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            this.recentFolderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // recentProjectsControl
            // 
            this.recentProjectsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recentProjectsControl.Location = new System.Drawing.Point(3, 3);
            this.recentProjectsControl.MainForm = null;
            this.recentProjectsControl.Name = "recentProjectsControl";
            this.recentProjectsControl.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.recentProjectsControl.Size = new System.Drawing.Size(265, 608);
            this.recentProjectsControl.TabIndex = 0;
            this.recentProjectsControl.ProjectOpen += new RecentProjectsControl.ProjectOpenEventHandler(this.RecentProjectsControl_ProjectOpen);
            // 
            // openMenu
            // 
            this.openMenu.BackColor = System.Drawing.Color.White;
            this.openMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.openMenu.ForeColor = System.Drawing.Color.Black;
            this.openMenu.HoverItem = null;
            this.openMenu.ItemOffset = 5;
            this.openMenu.ItemPadding = 10;
            this.openMenu.Location = new System.Drawing.Point(0, 0);
            this.openMenu.MenuLevel = 1;
            this.openMenu.Name = "openMenu";
            this.openMenu.Owner = null;
            this.openMenu.SelectedItem = null;
            this.openMenu.Size = new System.Drawing.Size(200, 614);
            this.openMenu.TabIndex = 2;
            // 
            // foldersEnhancedListBox
            // 
            this.foldersEnhancedListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.foldersEnhancedListBox.AllowDrop = true;
            this.foldersEnhancedListBox.AllowItemMoving = false;
            this.foldersEnhancedListBox.AutoHideScrollbar = false;
            this.foldersEnhancedListBox.BackColor = System.Drawing.SystemColors.Window;
            this.foldersEnhancedListBox.CheckOnClick = false;
            this.foldersEnhancedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.foldersEnhancedListBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.foldersEnhancedListBox.BasicGroupHeaderHeight = 18;
            this.foldersEnhancedListBox.BasicItemHeight = 40;
            this.foldersEnhancedListBox.ListBoxType = null;
            this.foldersEnhancedListBox.Location = new System.Drawing.Point(8, 38);
            this.foldersEnhancedListBox.Name = "foldersEnhancedListBox";
            this.foldersEnhancedListBox.ScrollY = 0;
            this.foldersEnhancedListBox.SelectedIndex = -1;
            this.foldersEnhancedListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
            this.foldersEnhancedListBox.ShowCheckBoxes = false;
            this.foldersEnhancedListBox.Size = new System.Drawing.Size(250, 562);
            this.foldersEnhancedListBox.TabIndex = 3;
            this.foldersEnhancedListBox.ItemSelected += new System.EventHandler(this.FoldersEnhancedListBox_ItemSelected);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.recentProjectsControl, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.recentFolderPanel, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(200, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(543, 614);
            this.tableLayoutPanel.TabIndex = 5;
            // 
            // recentFolderPanel
            // 
            this.recentFolderPanel.Controls.Add(this.foldersEnhancedListBox);
            this.recentFolderPanel.Controls.Add(this.recentFoldersLabel);
            this.recentFolderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recentFolderPanel.Location = new System.Drawing.Point(274, 3);
            this.recentFolderPanel.Name = "recentFolderPanel";
            this.recentFolderPanel.Padding = new System.Windows.Forms.Padding(8);
            this.recentFolderPanel.Size = new System.Drawing.Size(266, 608);
            this.recentFolderPanel.TabIndex = 6;
            // 
            // recentFoldersLabel
            // 
            this.recentFoldersLabel.AutoSize = true;
            this.recentFoldersLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.recentFoldersLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.recentFoldersLabel.Location = new System.Drawing.Point(8, 8);
            this.recentFoldersLabel.Margin = new System.Windows.Forms.Padding(10);
            this.recentFoldersLabel.Name = "recentFoldersLabel";
            this.recentFoldersLabel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 10);
            this.recentFoldersLabel.Size = new System.Drawing.Size(128, 30);
            this.recentFoldersLabel.TabIndex = 4;
            this.recentFoldersLabel.Text = "##RecentFolders";
            // 
            // OpenMenuPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.openMenu);
            this.Name = "OpenMenuPage";
            this.Size = new System.Drawing.Size(743, 614);
            this.tableLayoutPanel.ResumeLayout(false);
            this.recentFolderPanel.ResumeLayout(false);
            this.recentFolderPanel.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
