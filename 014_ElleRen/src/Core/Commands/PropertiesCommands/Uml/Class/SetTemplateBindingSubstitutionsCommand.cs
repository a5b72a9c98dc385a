using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Class
{
    /// <summary>
    /// Replaces the parameter substitutions of a template binding; undo gives back those it had when
    /// the command ran.
    /// </summary>
    public class SetTemplateBindingSubstitutionsCommand : SetPropertyCommand<UmlTemplateBinding, List<UmlTemplateParameterSubstitution>>
    {
        public SetTemplateBindingSubstitutionsCommand(UmlTemplateBinding item, List<UmlTemplateParameterSubstitution> substitutions)
            : base(item, substitutions)
        {
        }

        protected override List<UmlTemplateParameterSubstitution> Value
        {
            get { return new List<UmlTemplateParameterSubstitution>(Item.Substitutions); }
            set { Item.SetSubstitutions(value); }
        }
    }
}
