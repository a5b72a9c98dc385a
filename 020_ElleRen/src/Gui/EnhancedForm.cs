/*
 * A form base that localizes itself and scales to the application zoom and screen DPI when it
 * loads. Localization runs first. Outside the designer, the Resizer applies FormZoom when either
 * the zoom is not 1 or the DPI is not 96, skipping a zoom of 0. Forms centred on their parent or
 * the screen are then recentred. Subclasses opt into localization by overriding LocalizedFormName.
 */
using System;
using System.Windows.Forms;
using ElleRen.Localization;

namespace ElleRen.Gui
{
	public class EnhancedForm : System.Windows.Forms.Form, ILocalizable
	{
		Resizer resizer;

		protected Resizer Resizer
		{
			get { return resizer; }
		}

		public virtual bool AllowTitleLocalization
		{
			get { return true; }
		}

		public EnhancedForm()
		{
			resizer = new Resizer(this);
		}

		protected override void OnLoad(EventArgs e)
		{
			ApplyLocalization();

			if (!DesignMode)
			{
				if (Core.ApplicationInfo.FormZoom != 1 || resizer.CurrentDpi != 96)
				{
					if (Core.ApplicationInfo.FormZoom != 0)
					{
						resizer.Zoom = Core.ApplicationInfo.FormZoom;
						resizer.Resize();

						if (this.StartPosition == FormStartPosition.CenterParent)	// must center it again after over the new bounds are set
							this.CenterToParent();
						else if (this.StartPosition == FormStartPosition.CenterScreen)	// must center it again after over the new bounds are set
							this.CenterToScreen();
					}
				}
			}
			
			// Called last, so Load handlers see the form already localized and resized.
			base.OnLoad(e);
		}

		#region ALocalizableForm Members

		public virtual SpecializedLocalizer ApplyLocalization()
		{
			// The default empty name means nothing is localized and null is returned, so callers
			// must allow for null.
			if (string.IsNullOrEmpty(LocalizedFormName))
				return null;

			SpecializedLocalizer formLocalizer = Localizer.Instance.GetFormLocalizer(this);
			// Copied before AutoLocalizeForm runs so an override that returns false keeps the
			// form's own title.
			formLocalizer.AllowTitleLocalization = AllowTitleLocalization;
			formLocalizer.AutoLocalizeForm(this);

			return formLocalizer;
		}

		public virtual string LocalizedFormName
		{
			get { return ""; }
		}

		#endregion
	}
}
