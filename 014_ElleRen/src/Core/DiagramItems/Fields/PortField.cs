using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>A line in a class's ports compartment that shows one of its ports, by the port's name.</summary>
    public class PortField : ModelElementField
    {
        public PortField(IModelElement port) : base("p", port)
        {
        }

        public override string TypeName => "port-field";

        public IModelElement Port => Element;

        public new IElementWithPorts Owner
        {
            get { return base.Owner as IElementWithPorts; }
            set { base.Owner = value; }
        }
    }
}
