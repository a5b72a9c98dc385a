/*
 * Shows the element-stereotype grid for one project in a main-form child window, and provides a
 * shared thumbnail image. The constructor passes the project to the grid, and each activation
 * refreshes the grid. The form shuts itself when the advanced analysis feature is unavailable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms.ElementGrids {
	public partial class ElementStereotypeGridForm : MainFormChild, ILocalizable, IThumbnailForm {
		#region Fields
			private Project project;
			/// <summary>
			/// Shared by all instances and loaded only on the first GetThumbnail call.
			/// </summary>
			private static Image myIcon;
		#endregion

		#region Constructors
			public ElementStereotypeGridForm(MainForm mainForm, Project project) : base(mainForm) {
				InitializeComponent();
				this.project = project;
				// The grid is created in InitializeComponent, so it can only receive the project
				// after that call.
				elementStereotypeGrid.Project = project;
			}
		#endregion

		#region Other Events
			protected override void OnLoad(EventArgs e) {
				base.OnLoad(e);
				Icon = (Icon)new ComponentResourceManager(GetType()).GetObject("$this.Icon");
			}

			protected override void OnActivated(EventArgs e) {
				base.OnActivated(e);

				if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.AdvancedAnalysisAndChange)) {
					Enabled = false;
					// Close runs later through BeginInvoke, after activation finishes; until then
					// the form stays disabled.
					BeginInvoke(new MethodInvoker(CloseIt));
				}

				// Runs on every activation, even when a close is pending.
				elementStereotypeGrid.TryToUpdate();
			}

			private void CloseIt() {
				Close();
			}
		#endregion

		#region Properties
			#region Implements Can Be Localized
				#region Implements Localized Form Name
					public override string LocalizedFormName {
						get { return "ElementStereotypeGridForm"; }
					}
				#endregion
			#endregion
		#endregion

		#region Methods
			#region Implements Can Provide Thumbnail
				#region Implements GetThumbnail
					public Image GetThumbnail() {
						if (myIcon == null) {
							myIcon = global::ElleRen.Properties.Resources.ElementGrid;
						}

						return myIcon;
					}
				#endregion
				#region Implements MaintainAspectRatio
					public bool MaintainAspectRatio() {
						return true;
					}
				#endregion
			#endregion
		#endregion
	}
}
