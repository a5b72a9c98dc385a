/*
 * Moves model elements into a target repository with undo. Execute records each element's holding
 * repository (null for one at the project's top), takes the element out of there and adds it to
 * the target. Undo removes each element from the target and returns it to its recorded repository
 * or to the project. Redo reruns Execute.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ProjectTreeChanging
{
    /// <summary>
    /// Moves model elements into a repository (a folder, a diagram) from the repository that
    /// holds them, or from the project's top; undo puts each back where it stood.
    /// </summary>
    public class MoveElementsToRepositoryCommand : Command, IProjectTreeChangeCommand
    {
        private readonly IElementRepository targetRepository;
        private readonly Dictionary<IModelElement, IElementRepository> oldRepositories = new Dictionary<IModelElement, IElementRepository>();

        public IElementRepository TargetRepository
        {
            get { return targetRepository; }
        }

        public List<IModelElement> Elements
        {
            get { return (List<IModelElement>)Parameter; }
        }

        public MoveElementsToRepositoryCommand(IElementRepository targetRepository, IEnumerable<IModelElement> elements)
            : base(elements.ToList())
        {
            this.targetRepository = targetRepository;
        }

        public override Command Execute()
        {
            // Cleared so that Redo, which reruns Execute, records where each element stands after
            // Undo.
            oldRepositories.Clear();
            foreach (IModelElement element in Elements)
            {
                oldRepositories[element] = element.Repository;
                // With no repository the element sits at the project's top, so the project reached
                // through the target removes it; a target with no project skips that step.
                if (element.Repository != null)
                    element.Repository.RemoveElementFromRepository(element);
                else
                    targetRepository.Project?.RemoveElement(element);
                targetRepository.AddElementToRepository(element);
            }
            return this;
        }

        public override void Undo()
        {
            foreach (IModelElement element in Elements)
            {
                targetRepository.RemoveElementFromRepository(element);
                // A null entry means the element came from the project's top, so it goes back to
                // the project, as Execute took it from there.
                if (oldRepositories[element] != null)
                    oldRepositories[element].AddElementToRepository(element);
                else
                    targetRepository.Project?.AddElement(element);
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
