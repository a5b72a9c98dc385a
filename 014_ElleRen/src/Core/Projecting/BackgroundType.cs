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
        Texture,
        // The names the diagram control, its drawing utilities and the style editor give to the kinds above
        Gradient = VerticalLinearGradient,
        GradientVertical = VerticalLinearGradient,
        VerticalGradient = VerticalLinearGradient,
        GradientHorizontal = HorizontalLinearGradient,
        HorizontalGradient = HorizontalLinearGradient,
        GradientDiagonalDown = BackwardDiagonalGradient,
        BackDiagonalGradient = BackwardDiagonalGradient,
        GradientDiagonalUp = ForwardDiagonalGradient,
        GradientEllipticCenter = Radial,
        RadialGradient = Radial,
        // a gradient that falls off evenly in both directions from the centre
        Both = Radial,
        Symetric = Radial
    };
}
