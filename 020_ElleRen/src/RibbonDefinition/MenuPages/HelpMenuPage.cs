/*
 * Provides the help page of the ribbon's application menu. A left panel holds a menu of help,
 * license and update commands, and the rest of the page shows an about control. The menu is built
 * in the constructor and rebuilt during painting whenever ApplicationInfo.IsActivated differs from
 * the value recorded at the last build. This keeps the Activate entry's localization name and
 * color, and the SendRequest entry's enabled state, in step with activation. Captions are looked
 * up again after every build through each item's localization name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Native.Utils;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using GarreTix.Ribbon.RibbonControl;
using GarreTix.Ribbon.Utils;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs;
using Point = System.Drawing.Point;
using System.ComponentModel;

namespace ElleRen.RibbonDefinition.MenuPages
{
    public class HelpMenuPage : BaseMenuPageContent, ILocalizable
    {
        #region Variables

        /// <summary>
        /// The activation state recorded by the last InitializeMenu; OnPaint compares against it.
        /// </summary>
        private bool wasActivated;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Panel aboutPanel;
        private ElleRen.Dialogs.AboutControl aboutControl;
        private GarreTix.Ribbon.RibbonControl.RibbonPageMenu helpMenu;

        #endregion Variables

        #region Properties

        public string LocalizedFormName { get { return "HelpMenu"; } }

        #endregion Properties

        #region Constructors

        public HelpMenuPage(RibbonBar owner)
            : base(owner)
        {
            // Must run before InitializeMenu, because it creates helpMenu.
            InitializeComponent();
            InitializeMenu();
        }

        private void InitializeMenu()
        {
            // Clearing first keeps a rebuild triggered from OnPaint from appending a second copy
            // of every entry.
            helpMenu.MenuItems.Clear();
            helpMenu.Add("OnlineHelp", "OnlineHelp", null, null, DialogCommandCatalog.OnlineHelp);
            helpMenu.Add("Website", "Website", null, null, DialogCommandCatalog.Website);
            helpMenu.Add("OpenExample", "OpenExample", null, null, DialogCommandCatalog.OpenExampleProject);
            helpMenu.AddSeparator();
            // Recorded here so the OnPaint comparison and the Activate entry below use the same
            // value.
            wasActivated = ApplicationInfo.IsActivated;
            if (wasActivated)
            {
                // Both branches use the key "Activate" but differ in localization name and color,
                // so the entry's caption and color show the current activation state.
                helpMenu.Add("Activate", "ActivatedCommercialLicense", null, null, DialogCommandCatalog.ActivateCommercialLicense, Color.FromArgb(26, 207, 104));
            }
            else
            {
                helpMenu.Add("Activate", "ActivateCommercialLicense", null, null, DialogCommandCatalog.ActivateCommercialLicense, Color.FromArgb(255, 79, 30));
            }
            helpMenu.Add("LicenseInfo", "LicenseInfo", null, null, DialogCommandCatalog.LicenseInfo);
            helpMenu.Add("ChangeEdition", "ChangeEdition", null, null, DialogCommandCatalog.ChangeEdition);
            helpMenu.AddSeparator();

            helpMenu.Add("WhatsNew", "WhatsNew", null, null, DialogCommandCatalog.WhatsNew);
            helpMenu.Add("CheckForUpdates", "CheckForUpdates", null, null, DialogCommandCatalog.CheckForUpdates);
            helpMenu.Add("SendRequest", "SendRequest", null, null, DialogCommandCatalog.SendRequest).Enabled = ApplicationInfo.IsActivated;
            // Captions must be reapplied on every build, because the items were just recreated.
            ApplyLocalization();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Checked on every paint, so a change of activation is picked up the next time the
            // page repaints.
            if (wasActivated != ApplicationInfo.IsActivated)
                InitializeMenu();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Reassigns the menu's owner to the nearest RibbonPage ancestor each time the parent
            // changes. InitializeComponent leaves the owner null until then.
            helpMenu.Owner = ControlUtils.FindParent<RibbonPage>(this);
        }

        #endregion Constructors

        #region Methods

        #region Public Methods

        public SpecializedLocalizer ApplyLocalization()
        {
            // Each menu item's caption is fetched from this control's localizer by the item's
            // LocalizationName. The localizer is returned to the caller.
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            foreach (var item in helpMenu.MenuItems)
                item.Caption = localizer.Get(item.LocalizationName, true);
            return localizer;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Public Methods

        #region Private Methods

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.Panel();
            this.aboutPanel = new System.Windows.Forms.Panel();
            this.aboutControl = new ElleRen.Dialogs.AboutControl();
            this.helpMenu = new GarreTix.Ribbon.RibbonControl.RibbonPageMenu();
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
            // aboutPanel
            // 
            this.aboutPanel.BackColor = System.Drawing.Color.White;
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
            this.aboutControl.BackColor = System.Drawing.Color.White;
            this.aboutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aboutControl.Location = new System.Drawing.Point(10, 10);
            this.aboutControl.Name = "aboutControl";
            this.aboutControl.Size = new System.Drawing.Size(420, 497);
            this.aboutControl.TabIndex = 1;
            // 
            // helpMenu
            // 
            this.helpMenu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.helpMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpMenu.HoverItem = null;
            this.helpMenu.ItemOffset = 5;
            this.helpMenu.ItemPadding = 10;
            this.helpMenu.Location = new System.Drawing.Point(0, 0);
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Owner = null;
            this.helpMenu.SelectedItem = null;
            this.helpMenu.Size = new System.Drawing.Size(200, 517);
            this.helpMenu.TabIndex = 0;
            // 
            // HelpMenuPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.aboutPanel);
            this.Controls.Add(this.panel);
            this.Name = "HelpMenuPage";
            this.Size = new System.Drawing.Size(640, 517);
            this.panel.ResumeLayout(false);
            this.aboutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #endregion Private Methods

        #endregion Methods
    }
}
