/*
 * Two user settings whose types are enums of the project-file serializer; each property name
 * doubles as its store key, so renaming a property drops any stored value and falls back to its
 * default.
 */
using System.Configuration;

namespace ElleRen.Properties
{
	/// <summary>
	/// The settings whose types come from the project file serializer.
	/// </summary>
	public sealed partial class Settings
	{
		[UserScopedSetting]
		[DefaultSettingValue("EmbedImage")]
		public ElleRen.Core.ProjectXml.ImageSaveType ImageSaveType
		{
			get => (ElleRen.Core.ProjectXml.ImageSaveType)this[nameof(ImageSaveType)];
			set => this[nameof(ImageSaveType)] = value;
		}

		/// <summary>
		/// The default text must name a member of OpenWindowsSavingType, since the enum converter
		/// parses that name back when the store loads.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("SaveToSeparateUserFile")]
		public ElleRen.Core.ProjectXml.OpenWindowsSavingType SaveLastOpenWindows
		{
			get => (ElleRen.Core.ProjectXml.OpenWindowsSavingType)this[nameof(SaveLastOpenWindows)];
			set => this[nameof(SaveLastOpenWindows)] = value;
		}
	}
}
