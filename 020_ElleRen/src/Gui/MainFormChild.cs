/*
 * A child window of the main form that docks back into it as an MDI child. This happens when the
 * user drags the window and releases the mouse over the main form's bounds. wasMove records
 * whether a move happened within the current size/move loop. On activation the icon is reloaded
 * from the concrete form type's resources. Entering or clicking the window activates it.
 * Subclasses override the two empty hooks.
 */
using System;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Gui;
using ElleRen;
using ElleRen.Gui.DocumentBrowser;
using ElleRen.Gui.Properties;
using System.Drawing;
using ElleRen.Gui.IDE.ErrorList;
using ElleRen.Properties;
using ElleRen.Gui.Dialogs;
using ElleRen.Localization;
using ElleRen.Export.Graphic;
using ElleRen.Helpers;
using ElleRen.Versioning;

namespace ElleRen.Gui
{
	public class MainFormChild : EnhancedForm
	{
		private MainForm mainForm;
		private bool wasMove = false;

		public MainForm MainForm
		{
			get { return mainForm; }
			private set { mainForm = value; }
		}

		/// <summary>
		/// Leaves mainForm null, so OnResizeEnd never re-docks such a form.
		/// </summary>
		protected MainFormChild()
		{
		}

		public MainFormChild(MainForm mainForm)
		{
			this.mainForm = mainForm;
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			this.Icon = ((System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(this.GetType()).GetObject("$this.Icon")));
		}

		protected override void OnResizeBegin(EventArgs e)
		{
			base.OnResizeBegin(e);
			// Reset at the start of each size/move loop, so a pure resize is not mistaken for a
			// move.
			wasMove = false;
		}

		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
			wasMove = true;
		}

		protected override void OnResizeEnd(EventArgs e)
		{
			base.OnResizeEnd(e);
			if (wasMove && mainForm != null)
			{
				// Both the cursor position and the main form's bounds are in screen coordinates.
				if (mainForm.Bounds.Contains(System.Windows.Forms.Cursor.Position))
				{
					this.MdiParent = mainForm;
					// Called after MdiParent changes, so the main form's window switching reflects
					// the newly docked child.
					mainForm.UpdateWindowsTabSwitch();
				}
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			this.Activate();
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			this.Activate();
		}

		public virtual void CommitUnsavedWork()
		{
		}

		public virtual void ActivateDefaultControl()
		{
		}		
	}
}
