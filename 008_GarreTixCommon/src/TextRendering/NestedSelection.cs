namespace GarreTix.Common.TextRendering
{
    /// <summary>
    /// Recursive class - object that provides resursive access into the nested text structure (to inline 
    /// objects possibly nested in inline objects etc...)
    /// </summary>
    public class NestedSelection
    {
        /// <summary>
        /// The base type carries no state, so the clone is just a new empty instance.
        /// </summary>
        public virtual NestedSelection Clone()
        {
            return new NestedSelection();
        }
    }
}
