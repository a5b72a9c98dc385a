/*
 * Lists the paragraph kinds, each with a display name only: plain text, seven heading levels, list
 * variants, title and subtitle.
 */
using System.Collections.Generic;

using ElleRen.Core.CommonInterfaces;

namespace ElleRen.Core.TextRendering
{
	public enum ParagraphType
	{
        [EnumEntryVisualInformation(DisplayName = "Text")]
		Text,

        /// <summary>
        /// Because the values follow declaration order, Heading1 through Heading7 equal 1 through 7
        /// and match their level numbers.
        /// </summary>
        [EnumEntryVisualInformation(DisplayName = "Heading 1")]
		Heading1,

		[EnumEntryVisualInformation(DisplayName = "Heading 2")]
		Heading2,

		[EnumEntryVisualInformation(DisplayName = "Heading 3")]
		Heading3,

		[EnumEntryVisualInformation(DisplayName = "Heading 4")]
		Heading4,

		[EnumEntryVisualInformation(DisplayName = "Heading 5")]
		Heading5,

		[EnumEntryVisualInformation(DisplayName = "Heading 6")]
		Heading6,

		[EnumEntryVisualInformation(DisplayName = "Heading 7")]
		Heading7,

		[EnumEntryVisualInformation(DisplayName = "Bulleted List")]
		BulletedList,

		[EnumEntryVisualInformation(DisplayName = "Numbered List")]
		NumberedList,

		[EnumEntryVisualInformation(DisplayName = "New Numbered List")]
		NewNumberedList,

		[EnumEntryVisualInformation(DisplayName = "Title")]
		Title,

		[EnumEntryVisualInformation(DisplayName = "Subtitle")]
		Subtitle
	}
}
