using System.Reflection;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Base of the commands that drop an element onto a field or another element. The target
    /// makes the change itself and reports it: either as a command it has run, or as a property
    /// of an owner set to a new value, with the value it had before.
    /// </summary>
    public abstract class DropElementCommand : Command
    {
        private DropElementResult result;
        private object newValue;

        protected DropElementCommand(object target) : base(target)
        {
        }

        protected abstract DropElementResult Drop();

        public override Command Execute()
        {
            result = Drop();
            if (result?.Command == null && result?.Owner != null)
                newValue = GetProperty().GetValue(result.Owner);
            return this;
        }

        public override void Undo()
        {
            if (result?.Command != null)
                result.Command.Undo();
            else if (result?.Owner != null)
                GetProperty().SetValue(result.Owner, result.OldValue);
        }

        public override void Redo()
        {
            if (result?.Command != null)
                result.Command.Redo();
            else if (result?.Owner != null)
                GetProperty().SetValue(result.Owner, newValue);
        }

        private PropertyInfo GetProperty()
        {
            return result.Owner.GetType().GetProperty(result.PropertyName);
        }
    }
}
