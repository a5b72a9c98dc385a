/*
 * Builds the ribbon the application shows. It loads a built-in default definition from resources
 * and, when the user may edit ribbons and has saved a file, a differential user definition. It
 * then merges the two with RibbonDefinitionCompletizer. Deleting the user file resets the ribbon,
 * because the next Load finds no file and the merge returns the default unchanged.
 */
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;
using System.IO;
using ElleRen.Core.ApplicationCommands;
using ElleRen.Localization;
using GarreTix.Common.Utils;
using GarreTix.Ribbon.RibbonControl;
using GarreTix.Common.Drawing;


namespace ElleRen.RibbonDefinition
{
	public class ApplicationMainRibbon
	{
		/// <summary>
		/// Deleting the file is the whole reset, since later loads read only the file that exists
		/// at that moment.
		/// </summary>
		public static void ResetToDefaults()
		{
			string path = ApplicationPaths.Instance.UserRibbonFileName;
			if (File.Exists(path))
			{
				File.Delete(path);
			}
		}

		/// <summary>
		/// lädt die vollständige Ribbon-Definition
		/// </summary>
		public static RibbonDefinition Load(IApplicationCommandProcessorProvider processorProvider)
		{
			RibbonDefinition definition = null;

			RibbonDefinition defaultDefinition = LoadDefault(processorProvider);

			// Called without returnDefaultIfNotExists, so this is null when the feature is off or
			// no user file exists, and the completizer then returns defaultDefinition as is.
			definition = LoadDifferentialDefinition(processorProvider);

			// die vollständigen definition erstellen
			RibbonDefinitionCompletizer completizer = new RibbonDefinitionCompletizer(defaultDefinition, definition);
			definition = completizer.BuildCompleteDefinition();

			return definition;
		}

		public static RibbonDefinition LoadDefault(IApplicationCommandProcessorProvider processorProvider)
		{
			using (Stream defaultRibbonDefinition = IOUtils.GetStringStream(GetDefaultRibbonDefinition()))
			{
				RibbonDefinitionLoader loader = new RibbonDefinitionLoader(defaultRibbonDefinition);
				return loader.Load(processorProvider);
			}
		}

		private static string GetDefaultRibbonDefinition()
		{
			// The Viewer edition gets its own default layout; every other edition uses
			// Resources.Ribbon.
			if (ApplicationInfo.Edition == ApplicationEdition.Viewer)
			{
				return Resources.ViewerRibbon;
			}

			return Resources.Ribbon;
		}

		/// <summary>
		/// lädt das differenzielle Ribbon
		/// </summary>
		public static RibbonDefinition LoadDifferentialDefinition(IApplicationCommandProcessorProvider processorProvider, bool returnDefaultIfNotExists = false)
		{
			RibbonDefinition definition;

			// Laden der benutzerdefinierten Ribbon-Datei, sofern die Berechtigung vorliegt
			if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.UserCanEditRibbons))
			{
				string fileName = ApplicationPaths.Instance.UserRibbonFileName;
				if (File.Exists(fileName))
				{
					// FileMode.Open needs an existing file, which the check above ensures; the
					// using block closes the file before the method returns.
					using (Stream stream = new FileStream(fileName, FileMode.Open))
					{
						RibbonDefinitionLoader definitionLoader = new RibbonDefinitionLoader(stream);
						definition = definitionLoader.Load(processorProvider);
					}

					return definition;
				}
			}

			// Reads Resources.Ribbon with the loader's LoadOnlyQuickAccess flag set; when the flag
			// is false and no user file is used, the caller gets null.
			if (returnDefaultIfNotExists)
			{
				using (Stream defaultRibbonDefinition = IOUtils.GetStringStream(Resources.Ribbon))
				{
					RibbonDefinitionLoader definitionLoader = new RibbonDefinitionLoader(defaultRibbonDefinition) { LoadOnlyQuickAccess = true };
					definition = definitionLoader.Load(processorProvider);
				}

			}
			else
			{
				return null;
			}

			return definition;
		}
	}
}
