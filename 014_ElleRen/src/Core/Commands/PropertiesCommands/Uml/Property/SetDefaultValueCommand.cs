using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Property
{
    /// <summary>
    /// Sets the default value of an uml property; undo puts back the value read when the command ran.
    /// </summary>
    public class SetDefaultValueCommand : SetPropertyCommand<IUmlProperty, string>
    {
        public SetDefaultValueCommand(IUmlProperty item, string defaultValue)
            : base(item, defaultValue)
        {
        }

        protected override string Value
        {
            get { return Item.DefaultValue; }
            set { Item.DefaultValue = value; }
        }
    }
}
