using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>A line in a package that shows an element the package holds, by the element's name.</summary>
    public class PackagedElementField : BaseField, IFieldWithAssociatedModelElement
    {
        public PackagedElementField(IModelElement element)
        {
            Uid = NewUid("p");
            Element = element;
        }

        public override string TypeName => "packaged-element-field";

        public IModelElement Element { get; }

        public IModelElement AssociatedElement => Element;

        public override string Name
        {
            get { return Element?.Name; }
            set { if (Element != null) Element.Name = value; }
        }

        public override List<IModelElement> GetAllReferencedElements()
        {
            return Element == null ? new List<IModelElement>() : new List<IModelElement> { Element };
        }
    }
}
