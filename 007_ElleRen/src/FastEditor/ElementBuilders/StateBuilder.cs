/*
 * Declares a class holding only an empty constructor, unrelated to ElementBuilder.
 */
namespace ElleRen.FastEditor.ElementBuilders;

class StateBuilder
{
    public StateBuilder()
    {
    }
}
