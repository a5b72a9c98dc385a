/*
 * Inserts one open issue into a use case; the overrides give the base command the current issues,
 * a way to add or remove one, and the edit to make on a list of them.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Inserts an open issue of a use case at the index; undo takes it out again.
    /// </summary>
    public class InsertUseCaseOpenIssueCommand : UseCaseListCommand<UmlUseCaseOpenIssue>
    {
        private readonly UmlUseCaseOpenIssue item;
        private readonly int index;

        public InsertUseCaseOpenIssueCommand(UmlUseCase useCase, UmlUseCaseOpenIssue item, int index)
            : base(useCase)
        {
            this.item = item;
            this.index = index;
        }

        protected override IEnumerable<UmlUseCaseOpenIssue> Items => UseCase.OpenIssues;

        protected override void Add(UmlUseCaseOpenIssue item) => UseCase.AddOpenIssue(item);

        protected override void Remove(UmlUseCaseOpenIssue item) => UseCase.RemoveOpenIssue(item);

        protected override void Change(List<UmlUseCaseOpenIssue> items)
        {
            // An index past the end is clamped to the count, so the issue is appended: with 3
            // issues and index 5 it goes in at position 3.
            items.Insert(System.Math.Min(index, items.Count), item);
        }
    }
}
