/*
 * Lists the list numbering schemes, each tagged with a label that shows its first three markers
 * and an icon path.
 */
using ElleRen.Core.CommonInterfaces;

namespace ElleRen.Core.TextRendering
{
	public enum NumberingType
	{
		/// <summary>
		/// None uses the same icon as BulletType.None. As value 0, it is also what a default
		/// NumberingType holds.
		/// </summary>
		[EnumEntryVisualInformation(DisplayName = "None", IconPath = "images/noBullet.png")]
		None,

		[EnumEntryVisualInformation(DisplayName = "1. 2. 3.", IconPath = "images/numberBullet.png")]
		Numbers,

		[EnumEntryVisualInformation(DisplayName = "A. B. C.", IconPath = "images/CapitalLettersBullet.png")]
		CapitalLetters,

		[EnumEntryVisualInformation(DisplayName = "a. b. c.", IconPath = "images/smallNumbersBullet.png")]
		SmallLetters,

		[EnumEntryVisualInformation(DisplayName = "I. II. III.", IconPath = "images/CapitalRomanBullet.png")]
		CapitalRoman,

		[EnumEntryVisualInformation(DisplayName = "i. ii. iii.", IconPath = "images/smallRomanBullet.png")]
		SmallRoman
	}
}
