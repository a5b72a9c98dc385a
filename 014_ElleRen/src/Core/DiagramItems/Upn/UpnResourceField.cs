using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Upn
{
    /// <summary>A line of a UPN process that shows one resource it uses, by the resource's name.</summary>
    public class UpnResourceField : ModelElementField
    {
        public UpnResourceField(IModelElement resource) : base("u", resource)
        {
        }

        public override string TypeName => "upn-resource-field";

        public IModelElement Resource => Element;

        public new IElementWithResources Owner
        {
            get { return base.Owner as IElementWithResources; }
            set { base.Owner = value; }
        }
    }
}
