/*
 * Opens the matching modal property dialog for a field of a diagram element and, when the user
 * confirms with OK, applies the edit by executing a command through the owning element's project.
 * Cancelling leaves the model untouched. The public entry point picks the editor from the field's
 * runtime type; each editor method creates its form inside a using block, sets the caller's form
 * as owner, shows it, and reads the edited result or save command before the form is disposed.
 */
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties;
using ElleRen.Dialogs.Properties.Fields;
using ElleRen.Dialogs.Properties.SysML2;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// Encapsulates the logic for opening field editor dialogs.
    /// </summary>
    public class FieldEditorDialogs
    {
        /// <summary>
        /// Shows a field editor dialog for the given field.
        /// </summary>
        public static void ShowEditorFor(object field, IConcreteDiagramElement parentElement, Form parentForm)
        {
            // Diagram elements are reduced to their model element, whose Project executes the
            // resulting command.
            ShowEditorFor(field, parentElement.ModelElement, parentForm);
        }

        /// <summary>
        /// Shows a field editor dialog for the given field.
        /// </summary>
        public static void ShowEditorFor(object field, IModelElement parentElement, Form parentForm)
        {
            // Type tests run in this order and the first match wins; a field of any other type
            // opens no dialog.
            if (field is AttributeField attributeField)
            {
                ShowEditorForAttribute(attributeField, parentElement, parentForm);
            }
            else if (field is OperationField operationField)
            {
                ShowEditorForOperation(operationField, parentElement, parentForm);
            }
            else if (field is ErdEntityAttribute erdAttributeField)
            {
                ShowEditorForErdAttribute(erdAttributeField, parentElement, parentForm);
            }
            else if (field is ErdEntityIndex erdIndexField)
            {
                ShowEditorForErdIndex(erdIndexField, parentElement, parentForm);
            }
            else if (field is EnumerationItemField enumItemField)
            {
                ShowEditorForEnumerationItem(enumItemField, parentElement, parentForm);
            }
            else if (field is ReceptionField receptionField)
            {
                ShowEditorForReceptionItem(receptionField, parentElement, parentForm);
            }
            else if (field is RuleField ruleField)
            {
                ShowEditorForRuleItem(ruleField, parentElement, parentForm);
            }
            else if (field is SysMLField sysmlField)
            {
                ShowEditorForSysMLField(sysmlField, parentElement, parentForm);
            }
        }

        private static void ShowEditorForRuleItem(RuleField ruleField, IModelElement parentElement, Form parentForm)
        {
            // The command needs a classifier parent; with any other parent the method returns
            // without showing a dialog.
            IUmlClassifier parentClassifier = parentElement as IUmlClassifier;
            if (parentClassifier == null)
            {
                return;
            }

            // The dialog edits a copy built from the rule, so cancelling leaves the original field
            // as it was; on OK the original and the edited copy both go to the command.
            using (RuleEditorForm form = new RuleEditorForm(parentElement.Project, new RuleField(ruleField)))
            {
                form.Owner = parentForm;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    parentElement.Project.Execute(new ChangeRuleItemCommand(parentClassifier, ruleField, form.Rule));
                }
            }
        }

        private static void ShowEditorForReceptionItem(ReceptionField field, IModelElement parentElement, Form parentForm)
        {
            // Unlike the copy-based editors, the original reception is passed in and the form
            // itself supplies the command that saves it.
            using (ReceptionEditorForm form = new ReceptionEditorForm(parentElement.Project, field))
            {
                form.Owner = parentForm;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Command command = form.GetSaveCommand();
                    parentElement.Project.Execute(command);
                }
            }
        }

        private static void ShowEditorForEnumerationItem(EnumerationItemField field, IModelElement parentElement, Form parentForm)
        {
            // Works on a copy like the rule editor; the original item and the edited copy both go
            // to the command.
            using (EnumerationItemEditorForm form = new EnumerationItemEditorForm(parentElement.Project, new EnumerationItemField(field)))
            {
                form.Owner = parentForm;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The parent must be a UmlEnumeration; the cast throws for any other model
                    // element.
                    parentElement.Project.Execute(new ChangeEnumerationItemCommand((UmlEnumeration)parentElement, field, form.EnumerationItem));
                }
            }
        }

        private static void ShowEditorForErdIndex(ErdEntityIndex erdEntityIndex, IModelElement parentElement, Form parentForm)
        {
            // The index's own Owner, not parentElement, feeds both the form and the command;
            // parentElement supplies only the project.
            using (ErdIndexForm form = new ErdIndexForm(erdEntityIndex.Owner, erdEntityIndex))
            {
                form.Owner = parentForm;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Owner is cast to IErdEntity here, so an index whose owner is not an entity
                    // throws.
                    parentElement.Project.Execute(new ChangeErdIndexCommand((IErdEntity)erdEntityIndex.Owner, erdEntityIndex, form.Index));
                }
            }
        }

        private static void ShowEditorForErdAttribute(ErdEntityAttribute erdEntityAttribute, IModelElement parentElement, Form parentForm)
        {
            using (ErdAttributeForm form = new ErdAttributeForm(parentElement.Project))
            {
                form.Owner = parentForm;
                // Result is preset to a copy before the dialog opens, so edits land on the copy;
                // on OK the form's Result goes to the command together with the original.
                form.Result = new ErdEntityAttribute(erdEntityAttribute);
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Unlike the index editor, the entity here is parentElement itself, cast to
                    // IErdEntity.
                    parentElement.Project.Execute(new ChangeErdAttributeCommand((IErdEntity)parentElement, erdEntityAttribute, form.Result));
                }
            }
        }

        private static void ShowEditorForOperation(OperationField operationField, IModelElement parentElement, Form parentForm)
        {
            using (OperationEditorForm form = new OperationEditorForm(parentElement.Project, new OperationField(operationField)))
            {
                form.Owner = parentForm;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The owner is looked up only after OK: the parent model element if it has
                    // operations, otherwise the field's owning compartment.
                    IElementWithOperations elementWithOperations = parentElement as IElementWithOperations ??
                                                                   operationField.OwningCompartment as IElementWithOperations;
                    parentElement.Project.Execute(new ChangeOperationCommand(elementWithOperations, operationField,
                                                                        form.Operation));
                }
            }
        }

        private static void ShowEditorForAttribute(AttributeField attributeField, IModelElement parentElement, Form parentForm)
        {
            // Like the reception and SysML editors, the form gets the original field and builds
            // its own save command.
            using (AttributeEditorForm form = new AttributeEditorForm(parentElement.Project, attributeField))
            {
                form.Owner = parentForm;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Command command = form.GetSaveCommand();
                    parentElement.Project.Execute(command);
                }
            }
        }

        private static void ShowEditorForSysMLField(SysMLField sysmlField, IModelElement parentElement, Form parentForm)
        {
            // SysML fields follow the same pattern, with FieldEditorForm producing the command
            // that Project executes.
            using (FieldEditorForm form = new FieldEditorForm(parentElement.Project, sysmlField))
            {
                form.Owner = parentForm;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Command command = form.GetSaveCommand();
                    parentElement.Project.Execute(command);
                }
            }
        }
    }
}
