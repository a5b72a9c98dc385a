namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// None is -1, so Solid is 0 and is the default value.
    /// </summary>
    public enum BackgroundType
    {
        None = -1,
        Solid,
        VerticalLinearGradient,
        HorizontalLinearGradient,
        BackwardDiagonalGradient,
        ForwardDiagonalGradient,
        Radial,
        Conical,
        Texture
    };
}
