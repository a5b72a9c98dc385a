/*
 * Auto-size modes: none, always, or only if bigger.
 */
namespace ElleRen.Dialogs.Settings
{
    public enum AutoSizeType { None, Always, OnlyIfBigger}

}
