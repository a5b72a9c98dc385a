/*
 * Builds an element template command string and inserts it through the base dynamic-text action.
 * In template edit mode the text carries no ids; otherwise it names an element and, when known,
 * its parent diagram, both given to the constructor or picked together in a dialog. Nothing is
 * inserted when no element id is available.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Actions.Format;
using ElleRen.Core.DocumentGeneration.ElementTemplates;
using ElleRen.Dialogs.Pickers;
using ElleRen.Utils;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Action to insert an element item with meta data.
    /// </summary>
    public class InsertElementTemplateCommandAction : InsertDynamicTextAction
    {
        private readonly string elementCommand;
        private string elementId;
        /// <summary>
        /// May stay empty even when an element id is known, which selects the shorter command form
        /// below.
        /// </summary>
        private string parentDiagramId;

        /// <summary>
        /// Constructor.
        /// </summary>
        public InsertElementTemplateCommandAction(CommandContext context, string command, string elementId = null,
            string parentDiagramId = null) : base(context, "", false)
        {
            elementCommand = command;
            this.elementId = elementId;
            this.parentDiagramId = parentDiagramId;
        }

        /// <summary>
        /// Called when an action is performed.
        /// </summary>
        protected override void PerformAction()
        {
            if (Context.TextEditor.IsTemplateEditMode)
            {
                Command = "Element." + elementCommand;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(elementId))
                {
                    // Select an element
                    ElementPickerForm form = new ElementPickerForm(Context.Project, true);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        elementId = form.SelectedDiagramElement.Uid;
                        // The pick overwrites any parent diagram id given to the constructor, so
                        // the pair always belongs to the same picked element.
                        parentDiagramId = form.SelectedDiagramElement.ParentDiagram.Uid;
                    }
                }

                if (!string.IsNullOrWhiteSpace(elementId))
                {
                    if (string.IsNullOrWhiteSpace(parentDiagramId))
                    {
                        // An empty parent ID means use the default or previously selected diagram
                        Command = "Element(" + elementId + ")." + elementCommand;
                    }
                    else
                    {
                        // For example, element "e1" in diagram "d1" with command "Name" gives
                        // "Element(e1,d1).Name"; without a diagram id it would be
                        // "Element(e1).Name".
                        Command = "Element(" + elementId + ","+parentDiagramId+")." + elementCommand;
                    }
                }
                else
                {
                    // Without an element id after the optional dialog, nothing is inserted.
                    return;
                }
            }

            InsertCommand();
        }
    }
}
