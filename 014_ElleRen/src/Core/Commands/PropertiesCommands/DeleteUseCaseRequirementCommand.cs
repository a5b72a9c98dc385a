/*
 * Deletes one special requirement of a use case as a UseCaseListCommand, giving the base the use
 * case's special requirements and its own add and remove methods for them.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Requirements;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Deletes a special requirement of a use case; undo puts it back in its place.
    /// </summary>
    public class DeleteUseCaseRequirementCommand : UseCaseListCommand<RequirementElement>
    {
        private readonly RequirementElement item;

        public DeleteUseCaseRequirementCommand(UmlUseCase useCase, RequirementElement item)
            : base(useCase)
        {
            this.item = item;
        }

        protected override IEnumerable<RequirementElement> Items => UseCase.SpecialRequirements;

        protected override void Add(RequirementElement item) => UseCase.AddSpecialRequirement(item);

        protected override void Remove(RequirementElement item) => UseCase.RemoveSpecialRequirement(item);

        protected override void Change(List<RequirementElement> items)
        {
            // List.Remove takes out only the first occurrence of the item, and an item not in the
            // list leaves it unchanged.
            items.Remove(item);
        }
    }
}
