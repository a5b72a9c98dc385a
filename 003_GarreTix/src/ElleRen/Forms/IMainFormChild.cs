/*
 * A child window of the main form: Form-like members, an owning tab panel, closing events, and
 * hooks to refresh colors, the title and type checks.
 */
using System;
using System.Windows.Forms;

namespace ElleRen.Forms
{
	public interface IMainFormChild : IWin32Window, GarreTix.Localization.IForm
	{
		bool IsDisposed { get; }
		Panel OwningTabContainer { get; set; }
		bool Visible { get; }
		Form MdiParent { get; }
		System.Drawing.Size ClientSize { get; }


		event FormClosedEventHandler FormClosed;
		event FormClosingEventHandler FormClosing;

		void NotifyApplicationColorsChanged();

		void Close();
		void UpdateFormTitle();
		void Activate();

		bool IsOfType(Type formType);
		IMainFormChild GetOrCreateForm();
	}
}
