/*
 * Background fill styles: a solid colour or one of four gradient directions.
 */
namespace ElleRen.Projecting
{
	public enum BackgroundType
	{
		Solid = 0,
		VerticalLinearGradient = 1,
		HorizontalLinearGradient = 2,
		BackwardDiagonalGradient = 3,
		ForwardDiagonalGradient = 4
	}
}
