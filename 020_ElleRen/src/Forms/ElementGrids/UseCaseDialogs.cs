/*
 * Opens the editor for a use case and reuses an existing editor when one matches: first the main
 * form's MDI children, then all open forms, and otherwise a new MDI child.
 */
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Forms.UseCases;

namespace ElleRen.Forms.ElementGrids
{
	public static class UseCaseDialogs
	{
		public static void ShowUseCaseDefinition(MainForm mainForm, UmlUseCase useCase)
		{
			foreach (Form form in mainForm.MdiChildren)
			{
				if (form is UseCaseEditorForm)
				{
					var useCaseEditor = (UseCaseEditorForm)form;

					if (useCaseEditor.UseCase == useCase)
					{
						mainForm.ActivateMdiChildWithoutBlink(useCaseEditor);
						return;
					}
				}
			}

			// Finds matching editors that are open but not among the main form's MDI children;
			// these get a plain Activate.
			foreach (Form frm in Application.OpenForms)
			{
				if (frm is UseCaseEditorForm)
				{
					var useCaseEditor = (UseCaseEditorForm)frm;

					if (useCaseEditor.UseCase == useCase)
					{
						useCaseEditor.Activate();
						return;
					}
				}
			}

			var form1 = new UseCaseEditorForm(mainForm, useCase);
			form1.MdiParent = mainForm;
			form1.Show();
		}
	}
}
