using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Gives use cases distinct precise priorities 1, 2, 3 ... in the order of their present ones
    /// (use cases of equal priority keep their order in the list); undo puts back the former
    /// priorities.
    /// </summary>
    public class NormalizeUseCasePrioritiesCommand : Command
    {
        private readonly List<UmlUseCase> useCases;
        private readonly Dictionary<UmlUseCase, int> oldPriorities = new Dictionary<UmlUseCase, int>();
        private readonly Dictionary<UmlUseCase, int> newPriorities = new Dictionary<UmlUseCase, int>();

        public NormalizeUseCasePrioritiesCommand(List<UmlUseCase> useCases)
            : base(useCases)
        {
            this.useCases = new List<UmlUseCase>(useCases);
        }

        /// <summary>Whether no two of the use cases share a precise priority.</summary>
        public static bool CheckPriorities(IEnumerable<UmlUseCase> useCases)
        {
            List<int> priorities = useCases.Select(x => x.PrecisePriority).ToList();
            return priorities.Distinct().Count() == priorities.Count;
        }

        public override Command Execute()
        {
            oldPriorities.Clear();
            newPriorities.Clear();
            int priority = 1;
            foreach (UmlUseCase useCase in useCases.Distinct().OrderBy(x => x.PrecisePriority))
            {
                oldPriorities[useCase] = useCase.PrecisePriority;
                newPriorities[useCase] = priority++;
            }
            Redo();
            return this;
        }

        public override void Undo()
        {
            foreach (var (useCase, priority) in oldPriorities)
                useCase.PrecisePriority = priority;
        }

        public override void Redo()
        {
            foreach (var (useCase, priority) in newPriorities)
                useCase.PrecisePriority = priority;
        }
    }
}
