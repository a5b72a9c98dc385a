using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>A line in a package that shows an element the package holds, by the element's name.</summary>
    public class PackagedElementField : ModelElementField
    {
        public PackagedElementField(IModelElement element) : base("p", element)
        {
        }

        public override string TypeName => "packaged-element-field";
    }
}
