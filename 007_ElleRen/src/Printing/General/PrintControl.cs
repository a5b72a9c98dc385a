/*
 * Hosts a ribbon menu page that shows one of two child print controls, chosen by the active editor
 * of the owner's MainForm. Each time the page becomes visible, UpdateContent runs. A
 * formatted-text editor gets the document print control, and any other editor gets the general
 * print dialog control. A child of the right kind is refreshed in place; otherwise it is replaced
 * by a new one built from the owner and the form's project. Nothing changes when the parent form
 * is not a MainForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Printing.Tables;
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.Printing.General
{
	public partial class PrintControl : BaseMenuPageContent
	{
		/// <summary>
		/// The single child control on this page; null until the first UpdateContent that finds a
		/// MainForm.
		/// </summary>
		private BaseMenuPageContent printControl;

		public PrintControl(RibbonBar owner)
			: base(owner)
		{
			InitializeComponent();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Refreshing on every show keeps the child in step with whichever editor is active at
			// that moment.
			if (Visible)
				UpdateContent();
		}

		public override void UpdateContent()
		{
			base.UpdateContent();

			MainForm form = Owner.ParentForm as MainForm;
			if (form != null)
			{
				GarreTix.Controls.FormattedTextBox.IFormattedTextEditor formattedEditor = form.ApplicationProcessor.ActiveEditor as GarreTix.Controls.FormattedTextBox.IFormattedTextEditor;
				if (formattedEditor != null)
				{
					ElleRen.Printing.Documents.PrintControl documentPrintControl = printControl as ElleRen.Printing.Documents.PrintControl;
					if (documentPrintControl != null)
					{
						documentPrintControl.UpdateContent();
					}
					else
					{
						// A child of the other type is removed before the new one is added, so
						// only one docked child fills the page.
						if (printControl != null)
							this.Controls.Remove(printControl);

						printControl = new ElleRen.Printing.Documents.PrintControl(Owner, form.Project);
						this.Controls.Add(printControl);
						printControl.Dock = DockStyle.Fill;
					}
				}
				else
				{
					ElleRen.Dialogs.Print.PrintControl generalPrintControl = printControl as ElleRen.Dialogs.Print.PrintControl;
					if (generalPrintControl != null)
					{
						generalPrintControl.UpdateContent();
					}
					else
					{
						if (printControl != null)
							this.Controls.Remove(printControl);

						printControl = new ElleRen.Dialogs.Print.PrintControl(Owner, form.Project);
						this.Controls.Add(printControl);
						printControl.Dock = DockStyle.Fill;
					}
				}
			}
		}
	}
}
