namespace ElleRen.Core.Layouts.Sizing
{
    /// <summary>
    /// OnlyIfBigger is 2; None is 0 and leaves sizing off.
    /// </summary>
    public enum AutoSizeType
    {
        None,
        Always,
        OnlyIfBigger,

        // The names the options dialogs give to the choices above
        Disabled = None,
        Never = None,
        IfBigger = OnlyIfBigger
    }
}
