using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Property
{
    /// <summary>
    /// Sets the enumeration literal that is a property's default value (null for none); undo puts
    /// back the reference read when the command ran.
    /// </summary>
    public class SetDefaultValueReferenceCommand : SetPropertyCommand<IUmlProperty, IIdentifiableProjectItem>
    {
        public SetDefaultValueReferenceCommand(IUmlProperty item, EnumerationItemField defaultValueReference)
            : base(item, defaultValueReference)
        {
        }

        protected override IIdentifiableProjectItem Value
        {
            get { return Item.DefaultValueReference; }
            set { Item.DefaultValueReference = value; }
        }
    }
}
