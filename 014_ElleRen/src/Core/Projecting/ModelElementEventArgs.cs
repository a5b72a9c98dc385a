namespace ElleRen.Core.Projecting
{
    /// <summary>The model element that an event of the project (added, deleted ...) is about.</summary>
    public class ModelElementEventArgs : EventArgs
    {
        public ModelElementEventArgs(IModelElement modelElement)
        {
            this.ModelElement = modelElement;
        }

        public IModelElement ModelElement { get; }
    }
}
