using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>A line in a class's ports compartment that shows one of its ports, by the port's name.</summary>
    public class PortField : BaseField, IFieldWithAssociatedModelElement
    {
        public PortField(IModelElement port)
        {
            Uid = NewUid("p");
            Port = port;
        }

        public override string TypeName => "port-field";

        public IModelElement Port { get; }

        public IModelElement AssociatedElement => Port;

        public new IElementWithPorts Owner
        {
            get { return base.Owner as IElementWithPorts; }
            set { base.Owner = value; }
        }

        public override string Name
        {
            get { return Port?.Name; }
            set { if (Port != null) Port.Name = value; }
        }

        public override List<IModelElement> GetAllReferencedElements()
        {
            return Port == null ? new List<IModelElement>() : new List<IModelElement> { Port };
        }
    }
}
