using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Numbers the steps of the main flow of a use case: each step takes the ID that its place gives it
    /// under the use case's numbering; undo puts back the former IDs.
    /// </summary>
    public class UpdateUseCaseMainFlowEventIDsCommand : UseCaseFlowCommand
    {
        public UpdateUseCaseMainFlowEventIDsCommand(UmlUseCase useCase)
            : base(useCase, UseCaseFlow.Main)
        {
        }

        protected override void Change()
        {
            Renumber(null, Events);
        }
    }
}
