using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Package
{
    /// <summary>
    /// Sets the uri of an uml package; undo puts back the value read when the command ran.
    /// </summary>
    public class SetPackageUriCommand : SetPropertyCommand<UmlPackage, string>
    {
        public SetPackageUriCommand(UmlPackage item, string uri)
            : base(item, uri)
        {
        }

        protected override string Value
        {
            get { return Item.Uri; }
            set { Item.Uri = value; }
        }
    }
}
