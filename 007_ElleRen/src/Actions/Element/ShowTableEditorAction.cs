/*
 * Brings up the table editor for the context element's table and reuses an open editor where one
 * exists. The static ShowTableEditor first searches the main window's MDI children. It then
 * searches every open top-level form that wraps a TableEditorForm in a MainFormChildContainer. It
 * creates a new MDI child only when neither search finds a match.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Forms;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Actions.Element
{
    public class ShowTableEditorAction : ApplicationAction
    {
        public ShowTableEditorAction(CommandContext context)
            : base(context)
        {
        }
        protected override void PerformAction()
        {
            MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
            // The context element's model element must be a CdTable, because the direct cast
            // throws otherwise.
            CdTable table = (CdTable)Context.Element.ModelElement;
            ShowTableEditor(mainForm, table);
        }
        public static void ShowTableEditor(MainForm mainForm, CdTable table)
        {
            foreach (IMainFormChild i in mainForm.GetMdiChildren())
            {
                TableEditorForm child = i as TableEditorForm;
                if (child != null)
                {
                    // Editors match by reference to the same CdTable instance, not by name or
                    // content.
                    if (child.Table == table)
                    {
                        mainForm.ActivateMdiChildWithoutBlink(child);
                        return;
                    }
                }
            }
            foreach (Form f in Application.OpenForms)
            {
                TableEditorForm child = (f as MainFormChildContainer)?.Content as TableEditorForm;
                if (child != null)
                {
                    // A match found here is activated as its own window instead of through the
                    // main window's MDI handling.
                    if (child.Table == table)
                    {
                        child.Activate();
                        return;
                    }
                }
            }
            TableEditorForm tableEditor = new TableEditorForm(mainForm, table);
            tableEditor.MdiParent = mainForm;
            tableEditor.Show();
        }
    }
}
