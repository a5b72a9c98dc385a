using System;

using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetUseCasePostConditionCommand : Command
    {
        //Our old PostCondition
        private String oldPostCondition;

        //Our new PostCondition
        private String newPostCondition;

        //Our UseCase
        private UmlUseCase UseCase
        {
            get { return (UmlUseCase)Parameter; }
        }

        /// <summary>
        /// Creates a new instance of this command for
        /// the specified UseCase and parameter.
        /// </summary>
        /// <param name="useCase">the UseCase.</param>
        /// <param name="postCondition">The PostCondition.</param>
        public SetUseCasePostConditionCommand(UmlUseCase useCase, String postCondition)
            : base(useCase)
        {
            newPostCondition = postCondition;
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>the executed Command.</returns>
        public override Command Execute()
        {
            // The old value is captured at execution time, not construction, so Undo restores
            // whatever was current just before this command ran.
            oldPostCondition = UseCase.PostCondition;
            UseCase.PostCondition = newPostCondition;
            return this;
        }

        /// <summary>
        /// Undoes this command.
        /// </summary>
        public override void Undo()
        {
            // If Undo runs before Execute, oldPostCondition is still null and the post-condition
            // becomes null.
            UseCase.PostCondition = oldPostCondition;
        }

        /// <summary>
        /// Redos this command.
        /// </summary>
        public override void Redo()
        {
            // Redo skips recapturing the old value, keeping the one saved by the first Execute.
            UseCase.PostCondition = newPostCondition;
        }
    }
}
