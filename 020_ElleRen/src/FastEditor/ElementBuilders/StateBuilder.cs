/*
 * Declares a StateBuilder class with no members and no base class.
 */
namespace ElleRen.FastEditor.ElementBuilders
{
    class StateBuilder
    {
    }
}
