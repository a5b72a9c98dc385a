/*
 * Declares an empty internal class with only a parameterless constructor and no data.
 */
namespace ElleRen.Core.Xmi.Elements
{
    class UpperBound
    {
        public UpperBound()
        {
        }
    }
}
