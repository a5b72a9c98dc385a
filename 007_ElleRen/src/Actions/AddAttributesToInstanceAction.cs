/*
 * Lets the user pick attributes from an object's class in a dialog, and turns the choice into one
 * command that sets the object's whole attribute list. BuildCommand takes the selected diagram
 * element from the context, gets its model object and the object's class, and passes
 * ObjectAttributeForm the names the object already holds. When the user presses OK, it copies the
 * current attributes and appends the picks, so the command gets the old list plus the new entries.
 * Every other path returns null.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using System.Linq;
using ElleRen.Dialogs.Properties;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Actions
{
    /// <summary>
    /// Defines a <see cref="CommandBuilderAction"/> for adding attributes to instances.
    /// </summary>
    public class AddAttributesToInstanceAction : CommandBuilderAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddAttributesToInstanceAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public AddAttributesToInstanceAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Builds the command for this <see cref="CommandBuilderAction"/>.
        /// </summary>
        /// <returns>A new <see cref="Command"/> object.</returns>
        public override Command BuildCommand()
        {
            // If the selected element is not a ConcreteUmlObject, the method falls through to null
            // and shows no dialog.
            ConcreteUmlObject instanceSpec = Context.Element as ConcreteUmlObject;
            if (instanceSpec != null)
            {
                UmlObject modelInstanceSpec = instanceSpec.ModelElement;
                // The object's classifier must be a UmlClass; an object typed by another kind of
                // classifier, or by none, gets no dialog.
                UmlClass umlClass = modelInstanceSpec.ClassifierReference as UmlClass;

                if (umlClass != null)
                {
                    // Each existing entry gives the name of its linked class attribute, or its own
                    // Name when it has no link, so the form can tell which attributes are already
                    // there.
                    List<string> existingAttributeNames = modelInstanceSpec.Attributes.Select(x => x.Attribute == null ? x.Name : x.Attribute.Name).ToList();

                    using (ObjectAttributeForm form = new ObjectAttributeForm(umlClass, existingAttributeNames))
                    {
                        form.Owner = Context.Processor.MainApplicationForm as Form;
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            // Starting from a copy of the current list keeps the existing entries,
                            // because the command is handed the complete list and not only the
                            // additions.
                            List<UmlObjectAttribute> attributes = new List<UmlObjectAttribute>(modelInstanceSpec.Attributes);
                            foreach (var attr in form.SelectedAttributes)
                            {
                                // Each new entry takes the class attribute's name, an empty second
                                // argument and a link back to that attribute.
                                UmlObjectAttribute newAttr = new UmlObjectAttribute(attr.Name, "") { Attribute = attr };
                                attributes.Add(newAttr);
                            }

                            SetObjectAttributesCommand command = new SetObjectAttributesCommand(modelInstanceSpec, attributes);
                            return command;
                        }
                    }
                }
            }

            return null;
        }
    }
}
