using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Gives an element exactly the given stereotypes, in the list's order. Undo puts back the
    /// stereotype instances (with their values) it had; redo the instances that the first run made.
    /// </summary>
    public class ChangeStereotypesCommand : ChangeTrackedCommand
    {
        private readonly IStereotypableElement element;
        private readonly List<Stereotype> stereotypes;
        private List<StereotypeInstance> oldInstances;
        private List<StereotypeInstance> newInstances;

        public IStereotypableElement Element
        {
            get { return element; }
        }

        public ChangeStereotypesCommand(IStereotypableElement element, IEnumerable<Stereotype> stereotypes)
            : base(element)
        {
            this.element = element;
            this.stereotypes = stereotypes.ToList();
        }

        protected override void SpecificExecute()
        {
            oldInstances = element.StereotypeInstances.ToList();
            element.SetStereotypes(stereotypes);
            newInstances = element.StereotypeInstances.ToList();
        }

        protected override void SpecificUndo()
        {
            element.SetStereotypeInstances(oldInstances);
        }

        protected override void SpecificRedo()
        {
            element.SetStereotypeInstances(newInstances);
        }
    }
}
