using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>
    /// A field that shows a model element of its own (a packaged element, a port, a reception, a
    /// resource) by that element's name; renaming the field renames the element.
    /// </summary>
    public abstract class ModelElementField : BaseField, IFieldWithAssociatedModelElement
    {
        protected ModelElementField(string uidPrefix, IModelElement element)
        {
            Uid = NewUid(uidPrefix);
            Element = element;
        }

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
