/*
 * Opens the editor for a use case inside the main MDI window. An editor already open for that use
 * case is activated; otherwise a new editor is created as an MDI child.
 */
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Forms.UseCases;
using ElleRen.MdiChildrenForms.UseCases;

namespace ElleRen.MdiChildrenForms.ElementGrids
{
    public static class UseCaseDialogs
    {
        public static void ShowUseCaseDefinition(Form mdiForm, UmlUseCase useCase)
        {
            // Any other parent is ignored, because activation needs MainForm's
            // ActivateMdiChildWithoutBlink.
            if (! (mdiForm is MainForm))
                return;

            foreach (Form form in mdiForm.MdiChildren)
            {
                if (form is UseCaseEditorForm)
                {
                    UseCaseEditorForm ucf = (UseCaseEditorForm)form;
                    if (ucf.UseCase == useCase)
                    {
                        ((MainForm)mdiForm).ActivateMdiChildWithoutBlink(ucf);
                        return;
                    }
                }
            }
            UseCaseEditorForm form1 = new UseCaseEditorForm(useCase);
            form1.MdiParent = mdiForm;
            form1.Show();
        }
    }
}
