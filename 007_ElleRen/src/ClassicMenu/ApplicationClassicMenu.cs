#region Imports

using System.IO;

using GarreTix.Common.Utils;
using GarreTix.Ribbon.ClassicMenu;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;

#endregion // Imports

namespace ElleRen.ClassicMenu
{
  /// <summary>
  /// Defines application documents classic menu.
  /// </summary>
  public class ApplicationClassicMenu
  { 
    /// <summary>
    /// Resets classic menu to defaults.
    /// </summary>
    public static void ResetToDefaults()
    {
      // Deleting the user file is enough to reset, because Load falls back to the built-in menu
      // when the file is missing.
      string userClassicMenuFileName = ApplicationPaths.Instance.UserClassicMenuFileName;
      if (File.Exists(userClassicMenuFileName))
      {
        File.Delete(userClassicMenuFileName);
      }
    }
    /// <summary>
    /// Loads classic menu definition (checks user classic menu first).
    /// </summary>
    /// <returns>Defines document's classic menu.</returns>
    public static ClassicMenuDefinition Load(IApplicationCommandProcessorProvider processorProvider)
    {
      ClassicMenuDefinition classicMenuDefinition = null;
      // A user menu file is read only with the CommandScripting feature; without it the default
      // menu is always used, even if the file exists.
      if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.CommandScripting))
      {
        string userClassicMenuFileName = ApplicationPaths.Instance.UserClassicMenuFileName;
        if (File.Exists(userClassicMenuFileName))
        {
          // Load menu from file
          using (FileStream fileStream = new FileStream(userClassicMenuFileName, FileMode.Open, FileAccess.Read))
          {
            ClassicMenuDefinitionLoader classicMenuDefinitionLoader = new ClassicMenuDefinitionLoader(fileStream);
            classicMenuDefinition = classicMenuDefinitionLoader.Load();
          }
        }
      }
      // A file that loads with no menus is treated like a missing one.
      if (classicMenuDefinition == null || classicMenuDefinition.Menus.Count == 0)
      { // If user menu cannot be loaded use default one
        classicMenuDefinition = ApplicationClassicMenu.LoadDefault();
      }
      return classicMenuDefinition;
    }

    /// <summary>
    /// Loads default classic menu definition (ignores any user menu defined).
    /// </summary>
    /// <returns>Defines document's classic menu.</returns>
    public static ClassicMenuDefinition LoadDefault()
    {
      // The default menu is rebuilt from the embedded resource on every call, so callers may
      // change the result freely.
      using (Stream stream = IOUtils.GetStringStream(Properties.Resources.StandardMenu))
      {
        ClassicMenuDefinitionLoader classicMenuDefinitionLoader = new ClassicMenuDefinitionLoader(stream);
        ClassicMenuDefinition classicMenuDefinition = classicMenuDefinitionLoader.Load();
        return classicMenuDefinition;
      }
    }
  }

}
