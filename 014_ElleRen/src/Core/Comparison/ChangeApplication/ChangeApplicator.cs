using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.Comparison.ChangeApplication
{
    /// <summary>
    /// Applies the changes found by a comparison to its target: each property's content is set by
    /// its key where the subclass knows it, else by the property's name.
    /// </summary>
    public abstract class ChangeApplicator
    {
        protected ChangeApplicator(object target)
        {
            Target = target;
        }

        public object? Target { get; }

        protected abstract bool SetContent(object target, PropertyKey propertyKey, string propertyName, object? newContent, object? oldContent);

        /// <summary>
        /// Sets the target's public writable property of that name; false when it has none.
        /// </summary>
        protected bool SetProperty(object target, string propertyName, object? newContent, object? oldContent)
        {
            var property = target.GetType().GetProperty(propertyName);
            if (property == null || !property.CanWrite)
                return false;
            property.SetValue(target, newContent);
            return true;
        }
    }
}
