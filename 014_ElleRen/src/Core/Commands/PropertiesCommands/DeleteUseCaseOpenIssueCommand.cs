/*
 * Deletes one open issue of a use case as a UseCaseListCommand, giving the base the use case's
 * open issues and its own add and remove methods.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Deletes an open issue of a use case; undo puts it back in its place.
    /// </summary>
    public class DeleteUseCaseOpenIssueCommand : UseCaseListCommand<UmlUseCaseOpenIssue>
    {
        private readonly UmlUseCaseOpenIssue item;

        public DeleteUseCaseOpenIssueCommand(UmlUseCase useCase, UmlUseCaseOpenIssue item)
            : base(useCase)
        {
            this.item = item;
        }

        protected override IEnumerable<UmlUseCaseOpenIssue> Items => UseCase.OpenIssues;

        protected override void Add(UmlUseCaseOpenIssue item) => UseCase.AddOpenIssue(item);

        protected override void Remove(UmlUseCaseOpenIssue item) => UseCase.RemoveOpenIssue(item);

        protected override void Change(List<UmlUseCaseOpenIssue> items)
        {
            // An item not found leaves the list unchanged, as List.Remove then just returns false.
            items.Remove(item);
        }
    }
}
