/*
 * Access rights with consecutive values; Write | Read gives 3, which is Edit.
 */
namespace ElleRen.Core.Client.Enums
{
    public enum Right
    {
        None = 0,
        Write = 1,
        Read = 2,
        Edit = 3,
        List = 4
    }
}
