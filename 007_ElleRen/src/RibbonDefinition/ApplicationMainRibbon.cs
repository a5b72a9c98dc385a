/*
 * Builds the ribbon layout by loading a built-in default definition, picked by application
 * edition, and a user's differential definition from a file, then merging the two through
 * RibbonDefinitionCompletizer. Both sources are parsed by RibbonDefinitionLoader against the same
 * command processor provider. ResetToDefaults deletes the user file, so later loads find no
 * differential definition.
 */
using System.IO;
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;

namespace ElleRen.RibbonDefinition;
using Resources = ElleRen.Properties.Resources;

public class ApplicationMainRibbon
{
    /// <summary>
    /// With the file gone, LoadDifferentialDefinition returns null unless its fallback flag is set.
    /// </summary>
    public static void ResetToDefaults()
    {
        var fileName = ApplicationPaths.Instance.UserRibbonFileName;
        if (File.Exists(fileName))
            File.Delete(fileName);
    }

    public static RibbonDefinition Load(IApplicationCommandProcessorProvider processorProvider)
    {
        RibbonDefinition result = null;
        var defaultRibbonDefinition = LoadDefault(processorProvider);
        // This can be null when the user-file feature is unavailable or no file exists; the
        // completizer still receives it.
        result = LoadDifferentialDefinition(processorProvider);
        var completizer = new RibbonDefinitionCompletizer(defaultRibbonDefinition, result);
        result = completizer.BuildCompleteDefinition();
        return result;
    }

    public static RibbonDefinition LoadDefault(IApplicationCommandProcessorProvider processorProvider)
    {
        // The stream wraps the resource text and is disposed after the loader has read it.
        using var istream = IOUtils.GetStringStream(GetDefaultRibbonDefinition());
        
        var loader = new RibbonDefinitionLoader(istream);
        var ribbonDefinition = loader.Load(processorProvider);
        return ribbonDefinition;
    }

    /// <summary>
    /// The Viewer edition has its own resource; every other edition uses Resources.Ribbon.
    /// </summary>
    private static string GetDefaultRibbonDefinition() 
    {
        if(ApplicationInfo.Edition == ApplicationEdition.Viewer)
        {
            return Resources.ViewerRibbon;
        }
        else
        {
            return Resources.Ribbon;
        }
    }

    public static RibbonDefinition LoadDifferentialDefinition(IApplicationCommandProcessorProvider processorProvider, bool returnDefaultIfNotExists = false)
    {
        if(ApplicationInfo.IsAvailableFeature(ApplicationFeature.RibbonUserxml) == true)
        {
            var fileName = ApplicationPaths.Instance.UserRibbonFileName;
            // The file is opened read-only and closed when this block ends, after the loader
            // finishes.
            if (File.Exists(fileName))
            {
                using var fstream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                var loader = new RibbonDefinitionLoader(fstream);
                var differentialRibbon = loader.Load(processorProvider);
                return differentialRibbon;
            }
        }

        // The fallback always reads Resources.Ribbon, even for the Viewer edition, and keeps only
        // the quick access part.
        if (returnDefaultIfNotExists == true)
        {
            using var istream = IOUtils.GetStringStream(Resources.Ribbon);

            var loader = new RibbonDefinitionLoader(istream);
            loader.LoadOnlyQuickAccess = true;
            var differentialRibbon = loader.Load(processorProvider);
            return differentialRibbon;
        }

        return null;
    }
}
