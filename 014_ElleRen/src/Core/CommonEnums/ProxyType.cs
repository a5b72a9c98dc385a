namespace ElleRen.Core.CommonEnums
{
    /// <summary>
    /// NoProxy connects directly, and DefaultProxy uses the system proxy settings.
    /// </summary>
    public enum ProxyType
    {
        NoProxy,
        DefaultProxy,
        CustomProxy,

        // The names the options dialog gives to the choices above
        None = NoProxy,
        Default = DefaultProxy,
        Custom = CustomProxy
    }
}
