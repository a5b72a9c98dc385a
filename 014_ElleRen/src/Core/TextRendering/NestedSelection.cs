/*
 * Stateless base selection whose virtual Clone returns a new instance.
 */
namespace ElleRen.Core.TextRendering
{
    public class NestedSelection
    {
        public virtual NestedSelection Clone()
        {
            return new NestedSelection();
        }
    }
}
