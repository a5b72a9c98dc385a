using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the extension point of an uml extend; undo puts back the value read when the command ran.
    /// </summary>
    public class SetExtensionPointCommand : SetPropertyCommand<UmlExtend, string>
    {
        public SetExtensionPointCommand(UmlExtend item, string extensionPoint)
            : base(item, extensionPoint)
        {
        }

        protected override string Value
        {
            get { return Item.ExtensionPoint; }
            set { Item.ExtensionPoint = value; }
        }
    }
}
