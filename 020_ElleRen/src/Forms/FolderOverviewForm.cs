/*
 * Shows one Folder in an MDI child window, in three views that the section bar switches between.
 * The views are a thumbnail panel of nested folders and diagrams, a grid of the folder's own
 * elements, and a grid of the distinct model elements used anywhere under it. Assigning Folder
 * subscribes to the folder's diagram-added, diagram-removed and rename events, so the thumbnails
 * and the title follow changes. Closing the form removes the two diagram handlers. Each activation
 * rebinds both grids and rebuilds the thumbnails, and Ctrl with the mouse wheel zooms the
 * thumbnails in steps of 0.1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.SectionBar;
using GarreTix.Localization;
using ElleRen.Controls.ModelPathBar;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using ElleRen.Controls.TabSwitch;
using ElleRen.Forms.ElementBrowser;
using ElleRen.Controls;
using ElleRen.Properties;
using ApplicationRenderer = ElleRen.Core.ApplicationRenderer;

namespace ElleRen.Forms {
	/// <summary>
	/// These values are used as the IDs of the section bar buttons, and
	/// sectionBar_SectionSelectedChanged reads them back from e.Button.ID.
	/// </summary>
	public enum FolderOverviewSection {
		Diagrams,
		RepositoryElements,
		AllUsedElements
	}

	public partial class FolderOverviewForm : MainFormChild, ILocalizable, IThumbnailForm {
		private string mainTitle;
		private Folder folder;
		private static Image myIcon;
		/// <summary>
		/// Scales the 200x150 base thumbnail size, and ApplyZoom keeps it between 0.2 and 4.
		/// </summary>
		private float zoom = 1.0f;

		public Folder Folder {
			get { return folder; }
			// The setter uses overviewThumbnailsPanel and modelPathBar, so it only works after
			// InitializeComponent has run; a null value is stored without subscribing to any
			// events.
			set {
				folder = value;
				if (folder != null) {
					folder.DiagramRemoved += folder_DiagramRemoved;
					folder.DiagramAdded += folder_DiagramAdded;

					folder.Renamed += model_Renamed;

					overviewThumbnailsPanel.Title = folder.Name;
					modelPathBar.NavigatedItem = folder;
				}
			}
		}
		public float Zoom {
			get => zoom;
		}

		public FolderOverviewForm(MainForm mainForm, Folder folder)
			: base(mainForm) {
			InitializeComponent();
			// Folder is assigned before the sections and thumbnails are set up because the panel
			// title and path bar depend on it.
			Folder = folder;

			this.allUsedElementsGrid.MainForm = mainForm;
			this.repositoryElementGrid.MainForm = mainForm;
			this.overviewThumbnailsPanel.MainForm = mainForm;

			InitializeSections();

			// The thumbnails are filled here so the count check below can pick the starting
			// section.
			this.overviewThumbnailsPanel.OverviewElements = GetOverviewElements(folder);
			this.modelPathBar.BackColor = ApplicationRenderer.NavigationBarBackgroundColor;
			this.modelPathBar.ForeColor = ApplicationRenderer.NavigationBarForeColor;
			this.modelPathBar.TextColor = ApplicationRenderer.NavigationBarForeColor;
			this.modelPathBar.ArrowColor = Color.FromArgb(128, ApplicationRenderer.NavigationBarForeColor);
			this.modelPathBar.Visible = ElleRen.Properties.Settings.Default.ShowNavigationBar;

			// A folder with no nested folders and no diagrams opens on the repository elements
			// section instead of an empty thumbnail view.
			if(overviewThumbnailsPanel.OverviewElements.Count == 0) {
				sectionBar.SetActiveSection(FolderOverviewSection.RepositoryElements);
			}

			// Without the EditModel feature, thumbnails can be neither reordered nor edited.
			if(!ApplicationInfo.IsAvailableFeature(ApplicationFeature.EditModel)) {
				overviewThumbnailsPanel.AllowedReorder = false;
				overviewThumbnailsPanel.AllowedEditing = false;
			}
		}

		private void InitializeSections() {
			this.sectionBar.Add("Diagrams", FolderOverviewSection.Diagrams);
			this.sectionBar.Add("RepositoryElements", FolderOverviewSection.RepositoryElements);
			this.sectionBar.Add("AllUsedElements", FolderOverviewSection.AllUsedElements);
		}

		private void FolderOverviewForm_Load(object sender, EventArgs e) {
		}

		private void FolderOverviewForm_FormClosed(object sender, FormClosedEventArgs e) {
			// The form is hidden before the tab switch is refreshed.
			Visible = false;
			MainForm.UpdateWindowsTabSwitch();

			folder.DiagramRemoved -= folder_DiagramRemoved;
			folder.DiagramAdded -= folder_DiagramAdded;
		}

		public override SpecializedLocalizer ApplyLocalization() {
			// The title and the section button labels both come from the "Form" group of this
			// form's localized strings.
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");
			mainTitle = localizer.Get("Title", true);
			SetTitle();

			this.sectionBar.Localize(localizer);

			return localizer;
		}

		private void SetTitle() {
			// For a folder named "Billing" and a localized title "Folder Overview", the form's
			// text becomes "Billing - Folder Overview".
			Text = folder.Name + " - " + mainTitle;
			MainForm.UpdateWindowsTabSwitch();
		}

		public override string LocalizedFormName => "FolderOverviewForm";

		private void FolderOverviewForm_Activated(object sender, EventArgs e) {
			this.Icon = (System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(typeof(FolderOverviewForm))).GetObject("$this.Icon");

			// Data is rebound on every activation, so the grids show changes made in other windows
			// since this form was last active.
			RefreshData();

			// On Mono, the main form's MDI activation handler is called directly.
			if(Framework.IsRunningOnMono() && MdiParent is MainForm) {
				((MainForm)MdiParent).MainForm_MdiChildActivate(this, new EventArgs());
			}

			MainForm.NotifyFormActivation(this);
		}

		private void RefreshData() {
			// Distinct means an element referenced several times under the folder shows up as a
			// single row in the grid.
			List<IModelElement> allElements = folder.GetAllElements().Select(x => x.ModelElement).Distinct().ToList();
			this.allUsedElementsGrid.BindData(allElements);

			this.repositoryElementGrid.BindData(folder.Elements);

			RefreshThumbnails();
		}

		public void RefreshThumbnails() {
			this.overviewThumbnailsPanel.MainForm = MainForm;
			this.overviewThumbnailsPanel.OverviewElements = GetOverviewElements(folder);
			this.overviewThumbnailsPanel.UpdateFieldHighlight();
			this.overviewThumbnailsPanel.Title = folder.Name;
		}

		/// <summary>
		/// Nested folders come first and diagrams after them, which sets the thumbnail order.
		/// </summary>
		private List<IOverviewElement> GetOverviewElements(Folder folder) {
			List<IOverviewElement> overviewElements = new List<IOverviewElement>();
			overviewElements.AddRange(folder.NestedFolders);
			overviewElements.AddRange(folder.Diagrams);
			return overviewElements;
		}

		public Image GetThumbnail() {
			// The icon is loaded once and shared by every instance, because the field is static.
			if(myIcon == null) {
				myIcon = Properties.Resources.Model;
			}
			return myIcon;
		}

		public bool MaintainAspectRatio() {
			return true;
		}

		internal void UpdateContent() {
			overviewThumbnailsPanel.UpdateContent();
		}

		/// <summary>
		/// The value is clamped to the range 0.2 to 4. For example, 1.5 gives 300x225 thumbnails
		/// and 0.2 gives 40x30, while above 3.2 the width caps at 640 and the height at 480.
		/// </summary>
		internal void ApplyZoom(float value) {
			if(value > 4) {
				value = 4;
			}
			if(value < 0.2f) {
				value = 0.2f;
			}
			zoom = value;

			overviewThumbnailsPanel.ThumbSize = new Size((int)Math.Min(Math.Max(200 * value, 40), 640), (int)Math.Min(Math.Max(150 * value, 30), 480));
			overviewThumbnailsPanel.UpdateContent();
		}

		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);

			// The equality test means only Ctrl on its own zooms, not Ctrl combined with other
			// modifier keys. Scrolling down zooms out and scrolling up zooms in.
			if(ModifierKeys == Keys.Control) {
				if(e.Delta < 0) {
					// ApplyZoom writes the clamped value back into zoom, so scrolling further at a
					// limit does not push zoom beyond the range.
					zoom -= 0.1f;
					ApplyZoom(zoom);
				} else {
					zoom += 0.1f;
					ApplyZoom(zoom);
				}
			}
		}

		void folder_DiagramRemoved(object sender, EventArgs e) {
			UpdateOverviewElements();
		}

		/// <summary>
		/// Rebuilds the list, lays out the thumbnails again and repaints the panel. It runs after a
		/// diagram is added or removed.
		/// </summary>
		private void UpdateOverviewElements() {
			overviewThumbnailsPanel.OverviewElements = GetOverviewElements(folder);
			overviewThumbnailsPanel.UpdateContent();
			overviewThumbnailsPanel.Invalidate();
		}

		void folder_DiagramAdded(object sender, EventArgs e) {
			UpdateOverviewElements();
		}

		void model_Renamed(object sender, EventArgs e) {
			SetTitle();
		}

		private void modelPathBar_Navigate(object sender, NavigationEventArgs e) {
			// The navigated item is assumed to implement IIdentifiable, and its Uid selects the
			// folder or diagram to open.
			MainForm.NavigateToFolderOrDiagram(((IIdentifiable)e.NavigatedItem).Uid);
		}

		private void sectionBar_SectionSelectedChanged(object sender, SectionEventArgs e) {
			// Buttons whose ID is not a FolderOverviewSection are ignored; otherwise exactly one
			// of the three views is left visible.
			if(e.Button.ID is FolderOverviewSection) {
				FolderOverviewSection section = (FolderOverviewSection)e.Button.ID;
				overviewThumbnailsPanel.Visible = section == FolderOverviewSection.Diagrams;
				repositoryElementGrid.Visible = section == FolderOverviewSection.RepositoryElements;
				allUsedElementsGrid.Visible = section == FolderOverviewSection.AllUsedElements;
			}
		}
	}
}
