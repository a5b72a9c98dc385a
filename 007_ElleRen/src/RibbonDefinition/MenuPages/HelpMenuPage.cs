namespace ElleRen.RibbonDefinition.MenuPages
{
    using System;
    using GarreTix.Localization;
    using GarreTix.Ribbon.RibbonControl;
    using GarreTix.Common.Gui.Utils;
    using ElleRen.Core;

    /// <summary>
    /// Help page of the application menu: a command list docked left and an about panel filling the
    /// rest.
    /// </summary>
    public class HelpMenuPage : BaseMenuPageContent, ILocalizable
    {
        /// <summary>
        /// Activation state the menu was last built with; OnPaint compares it with the current
        /// state to know when to rebuild.
        /// </summary>
        private bool wasActivated = false;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Panel aboutPanel;
        private ElleRen.Dialogs.AboutControl aboutControl;
        private RibbonPageMenu helpMenu;
        private System.ComponentModel.IContainer components = null;

        public HelpMenuPage(RibbonBar owner): base(owner)
        {
            InitializeComponent();
            InitializeMenu();
            Initialized();
        }

        private void InitializeMenu()
        {   
            // Cleared first so that a rebuild after activation changes does not append a second
            // copy of every item.
            helpMenu.MenuItems.Clear();

            helpMenu.Add("OnlineHelp", "OnlineHelp", null, null, Actions.DialogCommandCatalog.OnlineHelp);
            helpMenu.Add("Website", "Website", null, null, Actions.DialogCommandCatalog.Website);
            helpMenu.Add("DemoVideo", "DemoVideo", null, null, Actions.DialogCommandCatalog.DemoVideo);
            helpMenu.Add("OpenExample", "OpenExample", null, null, Actions.DialogCommandCatalog.OpenExampleProject);
            helpMenu.AddSeparator();
            // Captured before the Activate item is chosen so the caption, colour and this snapshot
            // always agree.
            wasActivated = ApplicationInfo.IsActivated;
            if (wasActivated)
                helpMenu.Add("Activate", "ActivatedCommercialLicense", null, null, Actions.DialogCommandCatalog.ActivateCommercialLicense, System.Drawing.Color.FromArgb(26, 207, 104));
            else
                helpMenu.Add("Activate", "ActivateCommercialLicense", null, null, Actions.DialogCommandCatalog.ActivateCommercialLicense, System.Drawing.Color.FromArgb(255, 79, 30));
            helpMenu.Add("LicenseInfo", "LicenseInfo", null, null, Actions.DialogCommandCatalog.LicenseInfo);
            helpMenu.Add("ChangeEdition", "ChangeEdition", null, null, Actions.DialogCommandCatalog.ChangeEdition);
            helpMenu.AddSeparator();
            helpMenu.Add("WhatsNew", "WhatsNew", null, null, Actions.DialogCommandCatalog.WhatsNew);
            helpMenu.Add("CheckForUpdates", "CheckForUpdates", null, null, Actions.DialogCommandCatalog.CheckForUpdates);
            var item = helpMenu.Add("SendRequest", "SendRequest", null, null, Actions.DialogCommandCatalog.SendRequest);
            // Support requests stay disabled until the licence is activated; this reads the live
            // state, not the snapshot.
            item.Enabled = ApplicationInfo.IsActivated;

            helpMenu.ApplyTheme();
            // Captions are set after all items exist, because localization only walks items
            // already in the menu.
            ApplyLocalization();
        }
        
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            // Rebuilds the menu only when activation changed since the last build, so an
            // activation done elsewhere shows on the next repaint.
            if (wasActivated != ApplicationInfo.IsActivated)
            {            
                InitializeMenu();
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            
            // The menu needs the enclosing ribbon page as owner; this is null until the page is
            // placed inside one.
            helpMenu.Owner = ControlUtils.FindParent<GarreTix.Ribbon.RibbonControl.RibbonPage>(this);
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            foreach (var item in helpMenu.MenuItems)
            {
                // Each caption is looked up by the item's localization name, so names passed to
                // Add must match the localization keys.
                item.Caption = localizer.Get(item.LocalizationName, true);
            }
            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "HelpMenu";  }
        }
    
#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            UpdateLayout();
        }
#endif

        private void UpdateLayout()
        {         
        }
        
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                UpdateLayout();
            }
        }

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
            this.panel = new System.Windows.Forms.Panel();
            this.helpMenu = new RibbonPageMenu();
            this.aboutPanel = new System.Windows.Forms.Panel();
            this.aboutControl = new ElleRen.Dialogs.AboutControl();
            this.panel.SuspendLayout();
            this.aboutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.helpMenu);
            this.panel.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(200, 517);
            this.panel.TabIndex = 1;
            // 
            // helpMenu
            // 
            this.helpMenu.BackColor = System.Drawing.Color.White;
            this.helpMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpMenu.ForeColor = System.Drawing.Color.Black;
            this.helpMenu.HoverItem = null;
            this.helpMenu.ItemOffset = 5;
            this.helpMenu.ItemPadding = 10;
            this.helpMenu.Location = new System.Drawing.Point(0, 0);
            this.helpMenu.MenuLevel = 1;
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Owner = null;
            this.helpMenu.SelectedItem = null;
            this.helpMenu.Size = new System.Drawing.Size(200, 517);
            this.helpMenu.TabIndex = 0;
            // 
            // aboutPanel
            // 
            this.aboutPanel.Controls.Add(this.aboutControl);
            this.aboutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aboutPanel.Location = new System.Drawing.Point(200, 0);
            this.aboutPanel.Name = "aboutPanel";
            this.aboutPanel.Padding = new System.Windows.Forms.Padding(10);
            this.aboutPanel.Size = new System.Drawing.Size(440, 517);
            this.aboutPanel.TabIndex = 2;
            // 
            // aboutControl
            // 
            this.aboutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aboutControl.Location = new System.Drawing.Point(10, 10);
            this.aboutControl.Name = "aboutControl";
            this.aboutControl.Size = new System.Drawing.Size(420, 497);
            this.aboutControl.TabIndex = 1;
            // 
            // HelpMenuPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.aboutPanel);
            this.Controls.Add(this.panel);
            this.Name = "HelpMenuPage";
            this.Size = new System.Drawing.Size(640, 517);
            this.panel.ResumeLayout(false);
            this.aboutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
