namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// Reaches the model element that a ModelElementBase stands for, as ConcreteDiagramElementBaseExtensions
    /// does for diagram elements: elements that keep another element by its base read it and register
    /// with it through these.
    /// </summary>
    public static class ModelElementBaseExtensions
    {
        public static void AddReferenceOwner(this ModelElementBase baseElement, IIdentifiableProjectItem referenceOwner)
        {
            baseElement?.Model?.AddReferenceOwner(referenceOwner);
        }

        public static void RemoveReferenceOwner(this ModelElementBase baseElement, IIdentifiableProjectItem referenceOwner)
        {
            baseElement?.Model?.RemoveReferenceOwner(referenceOwner);
        }
    }
}
