using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Gui.Utils;
using GarreTix.Localization;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Properties;

namespace ElleRen.RibbonDefinition.MenuPages
{
	public class SaveMenuPage : BaseMenuPageContent, ILocalizable
	{
		private GarreTix.Ribbon.RibbonControl.RibbonPageMenu saveMenu;
		private System.Windows.Forms.Panel panel;
		private SaveFilePane saveFilePane;

		public string LocalizedFormName => "SaveMenu";

		private System.ComponentModel.IContainer components = null;

		public SaveMenuPage(RibbonBar owner) : base(owner)
		{
			InitializeComponent();
			InitializeMenu();
		    Initialized();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			UpdateLayout();
		}

		private void InitializeMenu()
		{
			// The menu is rebuilt on every show, so its items follow the current mode settings.
			saveMenu.MenuItems.Clear();
			saveMenu.Add("SaveToLocalFolder", "SaveToLocalFolder", null, null, DialogCommandCatalog.SaveAs);

			// SimpServer
			if (ApplicationProfile.Default.CommonDataMode != CommonDataMode.Server || Settings.Default.ClientMode != CommonDataMode.Server)
			{
				saveMenu.Add("SaveToServerRepository", "SaveToServerRepository", null, null,	DialogCommandCatalog.SaveToServerRepository);
			}

			saveMenu.ApplyTheme();
			ApplyLocalization();
		}

		public SpecializedLocalizer ApplyLocalization()
		{
		    SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            foreach (RibbonPageMenuItem item in saveMenu.MenuItems)
			{
			    item.Caption = localizer.Get(item.LocalizationName, true);
			}
            return localizer;
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			// The menu closes through the ribbon page that hosts it, so its owner is reset
			// whenever the parent changes.
			saveMenu.Owner = this.FindParent<RibbonPage>();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			if (Visible)
			{
				InitializeMenu();
				UpdateLayout();
			}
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

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.saveMenu = new GarreTix.Ribbon.RibbonControl.RibbonPageMenu();
			this.panel = new System.Windows.Forms.Panel();
			this.saveFilePane = new SaveFilePane();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// saveMenu
			// 
			this.saveMenu.BackColor = System.Drawing.Color.White;
			this.saveMenu.Dock = System.Windows.Forms.DockStyle.Left;
			this.saveMenu.ForeColor = System.Drawing.Color.Black;
			this.saveMenu.HoverItem = null;
			this.saveMenu.ItemOffset = 5;
			this.saveMenu.ItemPadding = 10;
			this.saveMenu.Location = new System.Drawing.Point(0, 0);
			this.saveMenu.MenuLevel = 1;
			this.saveMenu.Name = "saveMenu";
			this.saveMenu.Owner = null;
			this.saveMenu.SelectedItem = null;
			this.saveMenu.Size = new System.Drawing.Size(200, 413);
			this.saveMenu.TabIndex = 1;
			// 
			// panel
			// 
			this.panel.Controls.Add(this.saveFilePane);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(200, 0);
			this.panel.Name = "panel";
			this.panel.Padding = new System.Windows.Forms.Padding(16);
			this.panel.Size = new System.Drawing.Size(285, 413);
			this.panel.TabIndex = 3;
			// 
			// saveFilePane
			// 
			this.saveFilePane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.saveFilePane.Location = new System.Drawing.Point(16, 16);
			this.saveFilePane.Name = "saveFilePane";
			this.saveFilePane.Size = new System.Drawing.Size(253, 200);
			this.saveFilePane.TabIndex = 0;
			// 
			// SaveMenuPage
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.panel);
			this.Controls.Add(this.saveMenu);
			this.Name = "SaveMenuPage";
			this.Size = new System.Drawing.Size(485, 413);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
