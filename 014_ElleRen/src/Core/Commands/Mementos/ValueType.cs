/*
 * Memento value kinds; Documentation is 1, so zero has no name.
 */
namespace ElleRen.Core.Commands.Mementos
{
    public enum ValueType
    {
        Documentation = 1
    }
}
