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
  /// Defines application standard toolbars.
  /// </summary>
  public class ApplicationToolbars
  { 
    /// <summary>
    /// Resets toolbars to defaults.
    /// </summary>
    public static void ResetToDefaults()
    {
      // Deleting the user toolbars file resets them, since Load falls back to the built-in
      // toolbars when it is gone.
      string userClassicMenuFileName = ApplicationPaths.Instance.UserToolbarsFileName;
      if (File.Exists(userClassicMenuFileName))
      {
        File.Delete(userClassicMenuFileName);
      }
    }
    /// <summary>
    /// Loads toolbars definition (checks user toolbars first).
    /// </summary>
    /// <returns>Defines document's toolbars.</returns>
    public static ClassicMenuDefinition Load(IApplicationCommandProcessorProvider processorProvider)
    {
      ClassicMenuDefinition classicMenuDefinition = null;
      // User toolbars are read only with the CommandScripting feature; otherwise the defaults are
      // always used.
      if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.CommandScripting))
      {
        string userClassicMenuFileName = ApplicationPaths.Instance.UserToolbarsFileName;
        if (File.Exists(userClassicMenuFileName))
        {
          // Load toolbars from file
          using (FileStream fileStream = new FileStream(userClassicMenuFileName, FileMode.Open, FileAccess.Read))
          {
            ClassicMenuDefinitionLoader classicMenuDefinitionLoader = new ClassicMenuDefinitionLoader(fileStream);
            classicMenuDefinition = classicMenuDefinitionLoader.Load();
          }
        }
      }
      // A toolbars file that loads with no entries is treated like a missing one.
      if (classicMenuDefinition == null || classicMenuDefinition.Menus.Count == 0)
      { // If user menu cannot be loaded use default one
        classicMenuDefinition = ApplicationToolbars.LoadDefault();
      }
      return classicMenuDefinition;
    }

    /// <summary>
    /// Loads default toolbars definition (ignores any user toolbars defined).
    /// </summary>
    /// <returns>Defines document's toolbars.</returns>
    public static ClassicMenuDefinition LoadDefault()
    {
      // Toolbars use the same definition format and loader as the classic menu, read from their
      // own resource.
      using (Stream stream = IOUtils.GetStringStream(Properties.Resources.Toolbars))
      {
        ClassicMenuDefinitionLoader classicMenuDefinitionLoader = new ClassicMenuDefinitionLoader(stream);
        ClassicMenuDefinition classicMenuDefinition = classicMenuDefinitionLoader.Load();
        return classicMenuDefinition;
      }
    }
  }

}
