using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the stakeholders of an uml use case; undo puts back the value read when the command ran.
    /// </summary>
    public class SetUseCaseStakeholdersCommand : SetPropertyCommand<UmlUseCase, List<UmlActor>>
    {
        public SetUseCaseStakeholdersCommand(UmlUseCase item, List<UmlActor> stakeholders)
            : base(item, stakeholders)
        {
        }

        protected override List<UmlActor> Value
        {
            get { return Item.Stakeholders; }
            set { Item.Stakeholders = value; }
        }
    }
}
