using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Utils;
using GarreTix.Localization;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Actions;
using ElleRen.Core;
using System;
using System.Windows.Forms;

namespace ElleRen.RibbonDefinition.MenuPages
{
	/// <summary>
	/// Backstage page listing export commands, each enabled only when its feature is available.
	/// </summary>
	public class ExportMenuPage : BaseMenuPageContent, ILocalizable
	{
		#region ILocalizable Members

		public string LocalizedFormName
		{
			get { return "ExportMenu"; }
		}

		#endregion ILocalizable Members

		private System.ComponentModel.IContainer? components = null;
		private Panel panel = new Panel();
		private RibbonPageMenu exportMenu = new RibbonPageMenu();

		public ExportMenuPage(RibbonBar owner)
			: base(owner)
		{
			// Must run first: it replaces the field-initialised panel and menu, so items added
			// earlier would be lost.
			InitializeComponent();

			var toTaskJugglerPage = exportMenu.Add("ExportToImage", "ExportToImage", null, null, DialogCommandCatalog.ExportProjectToImage);
			// The image export entry is gated on the WPF feature, not a separate image feature.
			toTaskJugglerPage.Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.WPF);

			var toXmiPage = exportMenu.Add("ExportToXmi", "ExportToXmi", null, null, DialogCommandCatalog.ExportProjectToXmi);
			toXmiPage.Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.Enterprise);

			var currentDiagramToXmiMenuItem = exportMenu.Add("ExportCurrentDiagramToXmi", "ExportCurrentDiagramToXmi", null, null, DialogCommandCatalog.ExportCurrentDiagramToXmi);
			currentDiagramToXmiMenuItem.Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.Enterprise);


			var toBpmlMenuItem = exportMenu.Add("ExportToBpmnXml", "ExportToBpmnXml", null, null, DialogCommandCatalog.ExportProjectToBpmnXml);
			toBpmlMenuItem.Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.AWS);

			var toDrawioMenuItem = exportMenu.Add("ExportToDrawio", "ExportToDrawio", null, null, DialogCommandCatalog.ExportToDrawio);
			toDrawioMenuItem.Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.Drawio);

			// Theme is applied after all items exist so each added entry is styled.
			exportMenu.ApplyTheme();

			// Captions are set after items are added; items added later keep no localized caption
			// until this runs again.
			this.ApplyLocalization();
			// Signals the base class that construction is complete; keep it last.
			Initialized();
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// The menu's owner is taken from the enclosing RibbonPage, which exists only once the
			// page is parented; before that it stays null.
			exportMenu.Owner = this.FindParent<RibbonPage>();
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

			foreach (var item in exportMenu.MenuItems)
			{
				// The second argument asks the localizer for a result even when no translation
				// exists.
				item.Caption = localizer.Get(item.LocalizationName, true);
			}
			return localizer;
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

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (this.Visible)
			{
				UpdateLayout();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.panel = new System.Windows.Forms.Panel();
			this.exportMenu = new GarreTix.Ribbon.RibbonControl.RibbonPageMenu();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			this.panel.Controls.Add(this.exportMenu);
			this.panel.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(200, 517);
			this.panel.TabIndex = 1;
			this.exportMenu.BackColor = System.Drawing.Color.White;
			this.exportMenu.Dock = System.Windows.Forms.DockStyle.Top;
			this.exportMenu.ForeColor = System.Drawing.Color.Black;
			this.exportMenu.HoverItem = null;
			this.exportMenu.ItemOffset = 5;
			this.exportMenu.ItemPadding = 10;
			this.exportMenu.Location = new System.Drawing.Point(0, 0);
			this.exportMenu.MenuLevel = 1;
			this.exportMenu.Name = "exportMenu";
			this.exportMenu.Owner = null;
			this.exportMenu.SelectedItem = null;
			this.exportMenu.Size = new System.Drawing.Size(200, 517);
			this.exportMenu.TabIndex = 0;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.panel);
			this.Name = "ExportMenuPage";
			this.Size = new System.Drawing.Size(640, 517);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion Windows Form Designer generated code
	}
}
