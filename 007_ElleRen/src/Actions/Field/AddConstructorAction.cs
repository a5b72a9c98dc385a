/*
 * Builds an undoable command that adds a constructor, meaning an operation with the "create"
 * stereotype named after the context element, to the UML class behind that element. If the class
 * has no attributes, a parameterless constructor is added without showing any dialog. Otherwise a
 * dialog lets the user pick attributes, and each picked attribute becomes one parameter in the
 * order the form returns them. If the element isn't a UML class or the dialog is cancelled, the
 * method returns null and no command is built.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Properties;
using ElleRen.Core.Commands.ContextCommands;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Types;
using ElleRen.Core.Projecting.TaggedValues;
using GarreTix.Common.Commands;
using ElleRen.Core.Diagramming;
using System;

namespace ElleRen.Actions.Field
{
    public class AddConstructorAction : CommandBuilderAction
    {
        public AddConstructorAction(CommandContext context)
            : base(context)
        {
        }

        public override Command BuildCommand()
        {
            // Only a UML class can take a constructor; any other model element makes the cast
            // yield null and the method falls through to return null.
            IUmlClass c = this.Context.Element.ModelElement as IUmlClass;
            if (c != null)
            {
                using (ConstructorParametersForm form = new ConstructorParametersForm(c))
                {
                    form.Owner = this.Context.Processor.MainApplicationForm as System.Windows.Forms.Form;
                    // This is checked before ShowDialog, so a class without attributes never shows
                    // the picker.
                    if (form.HasNoAttributes)
                    {
                        form.Dispose();
                        return new AddOperationCommand(this.Context.Element, c, this.Context.Processor.Canvas, DefaultElementSettings.GlobalDefault.DefaultOperationVisibility, this.Context.Element.Name, (Stereotype)"create");
                    }
                    else
                    {
                        if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            List<OperationParameter> parameters = new List<OperationParameter>();
                            foreach (AttributeField attr in form.SelectedAttributes)
                            {
                                // Parameter names are the attribute names with the first letter
                                // lowercased, so an attribute "Count" gives a parameter "count"; a
                                // null attribute name is treated as empty.
                                OperationParameter p = new OperationParameter(RenamingUtils.AdjustName(attr.Name ?? string.Empty, NameAdjustmentType.LowercaseFirst))
                                {
                                    Type = attr.Type,
                                    Multiplicity = attr.Multiplicity
                                };
                                // Each parameter carries a tagged value named "set_" plus its own
                                // name, holding the attribute's property, so it stays linked to
                                // the attribute it fills.
                                p.AddTaggedValue(new TaggedValue("set_" + p.Name, attr.Property));
                                parameters.Add(p);
                            }
                            return new AddOperationCommand(this.Context.Element, c, this.Context.Processor.Canvas, DefaultElementSettings.GlobalDefault.DefaultOperationVisibility, this.Context.Element.Name, (Stereotype)"create", parameters);
                        }
                    }
                }
            }
            return null;
        }
    }
}
