/*
 * Opens the editor for a use case, reusing any editor already showing it: first among the main
 * form's MDI children, then among editors hosted in container windows, and otherwise as a new MDI
 * child.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Forms.UseCases;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Forms.ElementGrids
{
	public static class UseCaseDialogs
	{
		public static void ShowUseCaseDefinition(MainForm mainForm, UmlUseCase useCase)
		{
			foreach (IMainFormChild child in mainForm.GetMdiChildren())
			{
				UseCaseEditorForm editorForm = child as UseCaseEditorForm;
				if (editorForm != null)
					if (editorForm.UseCase == useCase)
					{
						mainForm.ActivateMdiChildWithoutBlink(editorForm);
						return;
					}
			}

			foreach (System.Windows.Forms.Form openForm in System.Windows.Forms.Application.OpenForms)
			{
				// Editors moved out of the main form are found through the container's Content.
				UseCaseEditorForm editorForm = (openForm as MainFormChildContainer)?.Content as UseCaseEditorForm;
				if (editorForm != null)
					if (editorForm.UseCase == useCase)
					{
						editorForm.Activate();
						return;
					}
			}

			// Reached only when no open editor holds this same use case.
			UseCaseEditorForm docChildForm = new UseCaseEditorForm(mainForm, useCase);
			docChildForm.MdiParent = mainForm;
			docChildForm.Show();
		}
	}
}
