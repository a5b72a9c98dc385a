using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using GarreTix;
using ElleRen.Controls.TabSwitch;
using ElleRen.Svg;
using GarreTix.Localization;
using GarreTix.Common.Gui;
using GarreTix.Controls;
using ElleRen.Resources;
using ElleRen.Core.Projecting;
using ElleRen.Core;

namespace ElleRen.Forms.Aliases
{
	/// <summary>
	/// Form showing the aliases of elements in a grid.
	/// </summary>
	public partial class ElementAliasesForm : MainFormChild, ILocalizable, IThumbnailForm
	{
		/// <summary>
		/// The fixed icon to use for the form.
		/// </summary>
		private static Image myIcon;
		private Project project;

		public ElementAliasesForm(MainForm mainForm, Project project)
			: base(mainForm)
		{
			InitializeComponent();

			this.project = project;
			elementAliasesGrid.Project = project;
		}

		public override string LocalizedFormName
		{
			get
			{
				return "ElementAliasesForm";
			}
		}

		/// <summary>
		/// Sets the icon of the form.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Set again at load time from the form's own resources, looked up by the runtime type.
			Icon = (Icon)(new System.ComponentModel.ComponentResourceManager(this.GetType())).GetObject("$this.Icon");
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// When the alias feature is unavailable the form is disabled at once and closed later
			// through BeginInvoke, so Close does not run inside the activation handler itself.
			if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.Alias))
			{
				Enabled = false;
				BeginInvoke(new MethodInvoker(CloseIt));
			}
			// This still runs even when a close has been queued, because the close happens only
			// after this handler returns.
			elementAliasesGrid.TryToUpdate();
		}

		private void CloseIt()
		{
			Close();
		}

		#region IThumbnailForm Members

		/// <summary>
		/// Gets the large icon of the form.
		/// </summary>
		/// <returns></returns>
		public Image GetThumbnail()
		{
			// Built once on first request and shared by every instance of the form.
			if (myIcon == null)
				myIcon = SvgIcon.FromBytes(Resources.Properties.Resources.GridEditor).
					GetLargeIcon(this);

			return myIcon;
		}

		/// <summary>
		/// Returns true so that icons keep their aspect ratio when scaled.
		/// </summary>
		/// <returns></returns>
		public bool MaintainAspectRatio()
		{
			return true;
		}

		#endregion
	}
}
