/*
 * Opens the model navigator, or redirects an open one, to a start element taken from the context.
 * Relations are never used as the start: a missing element or a relation is replaced by the first
 * non-relation in the current diagram, then in the whole project, and the action stops if there is
 * none.
 */
using System.Linq;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Forms;
using ElleRen.Forms.Navigator;

namespace ElleRen.Actions.Forms
{
    /// <summary>
    /// Open model navigator.
    /// </summary>
    public class ShowModelNavigatorAction : ApplicationAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ShowModelNavigatorAction(CommandContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            // activate if opened
            MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
            if (mainForm != null)
            {
                var startElement = Context.Element;

                // For example, with a relation selected on a diagram holding that relation and one
                // class, the class becomes the start element.
                if (startElement == null || startElement is ConcreteRelation)
                {
                    var diagram = Context.Diagram;

                    if (diagram != null)
                    {
                        startElement = diagram.AllElements.FirstOrDefault(x => !(x is ConcreteRelation));
                    }

                    // The diagram step yields null when there is no diagram or it holds only
                    // relations, so the project is searched next.
                    if (startElement == null || startElement is ConcreteRelation)
                    {
                        startElement = Context.Project.GetAllConcreteItems().FirstOrDefault(x => !(x is ConcreteRelation));
                    }

                    if (startElement == null)
                    {
                        return;
                    }
                }

                // An open navigator is brought forward and sent to the element instead of opening
                // a second one.
                if (mainForm.FindAndActivateMdiChild(typeof (ModelNavigatorForm)))
                {
                    var navigator = mainForm.FindMdiChild(typeof (ModelNavigatorForm)) as ModelNavigatorForm;

                    if (navigator != null)
                    {
                        navigator.NavigateToElement(startElement.ModelElement);
                    }
                }
                else
                {
                    // Open the element navigator form.
                    ModelNavigatorForm form = new ModelNavigatorForm(mainForm, Context.Project, startElement.ModelElement);
                    // MdiParent is set before Show so the form opens as a child of the main
                    // window.
                    form.MdiParent = mainForm;
                    form.Show();
                }
            }
        }
    }
}
