using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets the template parameters of a class to those of the edited fields, in their order (each
    /// edited field mapped to the field it replaces, null for a new one); parameters that are not
    /// among them are taken out. Undo gives back the parameters read when the command ran.
    /// </summary>
    public class ChangeTemplateParametersCommand : SetPropertyCommand<UmlClass, List<UmlTemplateParameter>>
    {
        public ChangeTemplateParametersCommand(UmlClass umlClass, Dictionary<UmlTemplateParameterField, UmlTemplateParameterField> newToOldMapping)
            : base(umlClass, newToOldMapping.Keys.Select(x => x.TemplateParameter).ToList())
        {
        }

        protected override List<UmlTemplateParameter> Value
        {
            get { return Item.TemplateParameters.ToList(); }
            set { Item.SetTemplateParameters(value); }
        }
    }
}
