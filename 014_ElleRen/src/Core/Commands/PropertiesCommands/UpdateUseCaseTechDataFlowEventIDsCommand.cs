using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Numbers the steps of the technology and data variations of a use case: each step takes the ID
    /// that its place gives it under the use case's numbering; undo puts back the former IDs.
    /// </summary>
    public class UpdateUseCaseTechDataFlowEventIDsCommand : UseCaseFlowCommand
    {
        public UpdateUseCaseTechDataFlowEventIDsCommand(UmlUseCase useCase)
            : base(useCase, UseCaseFlow.TechAndDataVariations)
        {
        }

        protected override void Change()
        {
            Renumber(null, Events);
        }
    }
}
