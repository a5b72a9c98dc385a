using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;
using System;
using System.Linq.Expressions;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Commands.BaseCommands
{
    /// <summary>
    /// A generic command for any tracked object, which uses the standard bool-switching functionality.
    /// </summary>
    /// <typeparam name="C">The type of the change-tracked object.</typeparam>
    /// <typeparam name="T">The type of the actual object that the command works on.  May be the same as C, or may be different </typeparam>
    public abstract class ChangeTrackedSwitchCommand<C, T> : ChangeTrackedCommand
        where C : IChangeTrackable
    {
        private Expression<Func<T, bool>> switchProperty;
        private T target;

        public bool originalValue { get; set; }

        public T Target
        {
            get { return target; }
        }

        public ChangeTrackedSwitchCommand(C trackedElement, T target, Expression<Func<T, bool>> switchProperty)
            : base(trackedElement)
        {
            this.target = target;
            this.switchProperty = switchProperty;
        }

        protected override void SpecificExecute()
        {
            // Execute records the value it found and stores its negation, so a second Execute
            // would re-read the already flipped value and record that instead.
            originalValue = Target.GetBoolProperty(switchProperty);
            Target.SetBoolProperty(switchProperty, !originalValue);
            DoActionAfterExecute();
        }

        protected virtual void DoActionAfterExecute()
        {
            DoCommonActionAfterAnyUse();
        }

        /// <summary>
        /// Hook shared by all three follow-up hooks; it does nothing unless a subclass overrides
        /// it, so overriding a single hook skips this shared step for that path.
        /// </summary>
        protected virtual void DoCommonActionAfterAnyUse()
        {
        }

        protected override void SpecificUndo()
        {
            // Undo restores the recorded value rather than negating the current one, so it returns
            // to the state before Execute even if the value was changed in between.
            Target.SetBoolProperty(switchProperty, originalValue);
            DoActionAfterUndo();
        }

        protected virtual void DoActionAfterUndo()
        {
            DoCommonActionAfterAnyUse();
        }

        protected override void SpecificRedo()
        {
            // Redo writes the negation of the recorded value instead of re-reading, so it
            // reapplies exactly what Execute set.
            Target.SetBoolProperty(switchProperty, !originalValue);
            DoActionAfterRedo();
        }

        protected virtual void DoActionAfterRedo()
        {
            DoCommonActionAfterAnyUse();
        }
    }

    /// <summary>
    /// A command for IModelElement derivatives that uses the standard bool-switching functionality, but also invalidates
    /// the layout of element instances, and may do other things.
    /// </summary>
      public abstract class ModelElementChangeTrackedSwitchCommand : SimpleChangeTrackedSwitchCommand<IModelElement>
    {
        public ModelElementChangeTrackedSwitchCommand(IModelElement trackedElement, Expression<Func<IModelElement, bool>> switchProperty)
            : base(trackedElement, switchProperty)
        {
        }

        /// <summary>
        /// Sealed so every path always refreshes the layout of every drawn copy after the flag
        /// changes; the refresh comes after base so the copies see the new value.
        /// </summary>
        protected sealed override void SpecificExecute()
        {
            base.SpecificExecute();

            ((IModelElement)TrackedElement).InvalidateLayoutOfAllInstances();
        }

        protected sealed override void SpecificUndo()
        {
            base.SpecificUndo();

            ((IModelElement)TrackedElement).InvalidateLayoutOfAllInstances();
        }

        protected sealed override void SpecificRedo()
        {
            base.SpecificRedo();

            ((IModelElement)TrackedElement).InvalidateLayoutOfAllInstances();
        }
    }

    /// <summary>
    /// A simple command for ChangeTracked objects on which the tracked item is also the "target" to be manipulated.
    /// </summary>
       public abstract class SimpleChangeTrackedSwitchCommand<T> : ChangeTrackedSwitchCommand<T, T>
        where T : IChangeTrackable
    {
        /// <summary>
        /// The one element is passed as both the tracked object and the target whose flag is
        /// flipped.
        /// </summary>
        public SimpleChangeTrackedSwitchCommand(T trackedElementTarget, Expression<Func<T, bool>> switchProperty)
            : base(trackedElementTarget, trackedElementTarget, switchProperty)
        {

        }
    }
}
