namespace ElleRen.ClassicMenu
{
	using System.IO;
	using Core;
	using Core.CommandProcessing;
	using GarreTix.Common.Utils;
	using Properties;

	public class ApplicationClassicMenu
	{
		/// <summary>
		/// Resets the classic menu to its default settings
		/// </summary>
		public static void ResetToDefaults()
		{
			var userMenuFile = ApplicationPaths.Instance.UserClassicMenuFileName;

			// Deleting the saved file is the whole reset, because Load falls back to the defaults
			// whenever no saved file exists.
			if (File.Exists(userMenuFile))
			{
				File.Delete(userMenuFile);
			}
		}

		/// <summary>
		/// Loads the application classic menu
		/// </summary>
		public static ClassicMenuDefinition Load(IApplicationCommandProcessorProvider processorProvider)
		{
			ClassicMenuDefinition menu = null;

			// When the feature is unavailable, any saved menu file is ignored.
			if (
				ApplicationInfo.IsAvailableFeature(
					ApplicationFeature.ClassicMenusAndToolbars))
			{
				var userMenuFile = ApplicationPaths.Instance.UserClassicMenuFileName;

				if (File.Exists(userMenuFile))
				{
					using (
						var stream = new FileStream(userMenuFile, FileMode.Open))
					{
						var loader = new ClassicMenuDefinitionLoader(stream);

						menu = loader.Load();
					}
				}
			}

			// A saved file that loads no menus is treated like a missing one, so an empty saved
			// layout never replaces the built-in menu.
			if (menu == null || menu.Menus.Count == 0)
			{
				menu = LoadDefault();
			}

			return menu;
		}

		/// <summary>
		/// Loads the default menu as defined by the resource file.
		/// </summary>
		public static ClassicMenuDefinition LoadDefault()
		{
			using (var stream = Resources.StandardMenu.GetStringStream())
			{
				var loader = new ClassicMenuDefinitionLoader(stream);

				return loader.Load();
			}
		}
	}
}
