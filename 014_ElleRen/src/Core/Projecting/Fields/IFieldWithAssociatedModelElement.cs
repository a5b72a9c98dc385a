/*
 * Exposes, read-only, the model element a field is associated with.
 */
namespace ElleRen.Core.Projecting.Fields;

    public interface IFieldWithAssociatedModelElement
    {
        IModelElement AssociatedElement { get; }
    }
