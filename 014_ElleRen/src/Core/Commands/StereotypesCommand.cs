using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Stereotyping;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// A change of the stereotypes of an element or a field: its stereotype instances are read
    /// before and after the change, so undo and redo put back the same instances in the same order.
    /// </summary>
    public abstract class StereotypesCommand : Command
    {
        private readonly IStereotypable stereotypable;
        private List<StereotypeInstance> before;
        private List<StereotypeInstance> after;

        public IStereotypable Stereotypable
        {
            get { return stereotypable; }
        }

        protected StereotypesCommand(IStereotypable stereotypable)
            : base(stereotypable)
        {
            this.stereotypable = stereotypable;
        }

        /// <summary>Makes the change on the stereotypes.</summary>
        protected abstract void Change();

        public override Command Execute()
        {
            before = stereotypable.StereotypeInstances.ToList();
            Change();
            after = stereotypable.StereotypeInstances.ToList();
            (stereotypable as IChangeTrackable)?.MarkAsChanged();
            return this;
        }

        public override void Undo()
        {
            SetInstances(before);
        }

        public override void Redo()
        {
            SetInstances(after);
        }

        private void SetInstances(List<StereotypeInstance> instances)
        {
            stereotypable.SetStereotypeInstances(instances);
            (stereotypable as IChangeTrackable)?.MarkAsChanged();
        }
    }
}
