using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Property
{
    /// <summary>
    /// Sets the subsets of an uml property; undo puts back the value read when the command ran.
    /// </summary>
    public class SetSubsetsCommand : SetPropertyCommand<IUmlProperty, IUmlProperty>
    {
        public SetSubsetsCommand(IUmlProperty item, IUmlProperty subsets)
            : base(item, subsets)
        {
        }

        protected override IUmlProperty Value
        {
            get { return Item.Subsets; }
            set { Item.Subsets = value; }
        }
    }
}
