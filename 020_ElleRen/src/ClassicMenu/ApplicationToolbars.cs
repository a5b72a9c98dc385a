/*
 * Loads the toolbar definition from the user's saved toolbars file when the classic menus and
 * toolbars feature is available. Otherwise it falls back to the built-in toolbars resource, which
 * is also used when the saved file yields no menus. ResetToDefaults deletes the saved file, so the
 * next Load returns the resource definition.
 */
namespace ElleRen.ClassicMenu
{
	using System.IO;
	using Core;
	using Core.CommandProcessing;
	using GarreTix.Common.Utils;
	using Properties;

	public class ApplicationToolbars
	{
		/// <summary>
		/// Resets the toolbars to their default settings
		/// </summary>
		public static void ResetToDefaults()
		{
			var userToolbarsFile = ApplicationPaths.Instance.UserToolbarsFileName;

			if (File.Exists(userToolbarsFile))
			{
				File.Delete(userToolbarsFile);
			}
		}

		/// <summary>
		/// Loads the application toolbars
		/// </summary>
		public static ClassicMenuDefinition Load(IApplicationCommandProcessorProvider processorProvider)
		{
			ClassicMenuDefinition menu = null;

			if (
				ApplicationInfo.IsAvailableFeature(
					ApplicationFeature.ClassicMenusAndToolbars))
			{
				var userToolbarsFile =
					ApplicationPaths.Instance.UserToolbarsFileName;

				if (File.Exists(userToolbarsFile))
				{
					using (
						var stream = new FileStream(userToolbarsFile, FileMode.Open))
					{
						var loader = new ClassicMenuDefinitionLoader(stream);

						menu = loader.Load();
					}
				}
			}

			// A null result and a definition with zero menus are treated alike, so an empty saved
			// file cannot leave the application without toolbars.
			if (menu == null || menu.Menus.Count == 0)
			{
				menu = LoadDefault();
			}

			return menu;
		}

		/// <summary>
		/// Loads the default toolbars as defined by the resource file.
		/// </summary>
		public static ClassicMenuDefinition LoadDefault()
		{
			using (var stream = Resources.Toolbars.GetStringStream())
			{
				var loader = new ClassicMenuDefinitionLoader(stream);

				return loader.Load();
			}
		}
	}
}
