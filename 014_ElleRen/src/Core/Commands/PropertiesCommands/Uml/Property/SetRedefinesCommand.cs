using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Property
{
    /// <summary>
    /// Sets the redefines of an uml property; undo puts back the value read when the command ran.
    /// </summary>
    public class SetRedefinesCommand : SetPropertyCommand<IUmlProperty, IUmlProperty>
    {
        public SetRedefinesCommand(IUmlProperty item, IUmlProperty redefines)
            : base(item, redefines)
        {
        }

        protected override IUmlProperty Value
        {
            get { return Item.Redefines; }
            set { Item.Redefines = value; }
        }
    }
}
