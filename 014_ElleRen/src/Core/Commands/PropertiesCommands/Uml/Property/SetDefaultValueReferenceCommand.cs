using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Property
{
    /// <summary>
    /// Sets the enumeration literal that is a property's default value; undo puts back the reference
    /// read when the command ran.
    /// </summary>
    public class SetDefaultValueReferenceCommand : SetPropertyCommand<IUmlProperty, EnumerationItemField>
    {
        public SetDefaultValueReferenceCommand(IUmlProperty item, EnumerationItemField defaultValueReference)
            : base(item, defaultValueReference)
        {
        }

        protected override EnumerationItemField Value
        {
            get { return Item.DefaultValueReference; }
            set { Item.DefaultValueReference = value; }
        }
    }
}
