/*
 * Lists the bullet shapes for lists, each tagged with the display name and icon path used to show
 * it.
 */
using ElleRen.Core.CommonInterfaces;

namespace ElleRen.Core.TextRendering
{
	/// <summary>
	/// The members take the implicit values 0 to 5 in order. None is 0, so a default BulletType
	/// means no bullet.
	/// </summary>
	public enum BulletType
	{
		[EnumEntryVisualInformation(DisplayName = "None", IconPath = "images/noBullet.png")]
		None,

		[EnumEntryVisualInformation(DisplayName = "Dot", IconPath = "images/dotBullet.png")]
		Dot,

		[EnumEntryVisualInformation(DisplayName = "Square", IconPath = "images/squareBullet.png")]
		Square,

		[EnumEntryVisualInformation(DisplayName = "Circle", IconPath = "images/circleBullet.png")]
		Circle,

		[EnumEntryVisualInformation(DisplayName = "Dash", IconPath = "images/dashBullet.png")]
		Dash,

		[EnumEntryVisualInformation(DisplayName = "Triangle", IconPath = "images/triangleBullet.png")]
		Triangle
	}
}
