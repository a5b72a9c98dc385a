/*
 * Holds process-wide application state in static members (edition, custom feature set, license and
 * activation flags, user name, default element font) and decides which ApplicationFeature values
 * that state unlocks. Editions are cumulative: IsAvailableFeature tries the Standard list, then
 * Premium, Professional and Ultimate, up to the current edition. Viewer gets only Print, and
 * Custom gets the basic editor features plus the set stored by SetCustomFeatures.
 * ConvertLicenseTypeToEdition maps a LicenseType to a value for Edition, and GetMinimalEditionFor
 * climbs the same lists to find the lowest edition holding a feature. All state is static, so each
 * assignment is seen by every later check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using ElleRen.Core.Licensing;

namespace ElleRen.Core
{
    public static class ApplicationInfo
    {
        public readonly static string AppName = "ElleRen";
        /// <summary>
        /// Starts as Ultimate, so until Edition is assigned, IsAvailableFeature grants every
        /// feature found in any of the four tier lists.
        /// </summary>
        private static ApplicationEdition edition = ApplicationEdition.Ultimate;
        /// <summary>
        /// IsAvailableForCustom is the only availability check that reads this set, so its contents
        /// matter only while Edition is Custom. CustomFeatures exposes this same instance, so
        /// callers that add to it directly also change what Custom grants.
        /// </summary>
        private static HashSet<ApplicationFeature> customFeatures = new HashSet<ApplicationFeature>();
        private static bool isActivated = false;
        private static bool isAcademic = false;
        private static bool isOfficialSupporter = false;
        private static bool runAsPortable = false;
        private static bool runAsComponent = false;
        private static string defaultProjectStyleSet = null;

        public static DateTime ApplicationStartDateTime { get; set; }
        public static ApplicationEdition Edition
        {
            get { return ApplicationInfo.edition; }
            set { ApplicationInfo.edition = value; }
        }
        public static HashSet<ApplicationFeature> CustomFeatures
        {
            get { return customFeatures; }
        }
        /// <summary>
        /// Viewer, Custom and NotChosen add no edition suffix. The Portable suffix is added after
        /// the edition name, for example "ElleRen Premium Portable".
        /// </summary>
        public static string AppMainWindowTitle
        {
            get
            {
                // Edition and runAsPortable are read on each get, so the title follows later
                // changes to either; with the default Ultimate edition and no portable flag it is
                // "ElleRen Ultimate".
                string title = AppName;
                if (Edition == ApplicationEdition.Standard)
                {
                    title += " Standard";
                }
                else if (Edition == ApplicationEdition.Premium)
                {
                    title += " Premium";
                }
                else if (Edition == ApplicationEdition.Professional)
                {
                    title += " Professional";
                }
                else if (Edition == ApplicationEdition.Ultimate)
                {
                    title += " Ultimate";
                }
                if (runAsPortable)
                {
                    title += " Portable";
                }
                return title;
            }
        }
        public static bool IsActivated
        {
            get { return ApplicationInfo.isActivated; }
            set { ApplicationInfo.isActivated = value; }
        }
        public static bool TrialLicenseForMachine { get; set; }
        public static bool HasTrialLicense { get; set; }
        public static DateTime TrialLicenseToDate { get; set; }
        public static string LicenseIdHash { get; set; }
        public static string LicenseId { get; set; }
        public static string LicenseEmail { get; set; }
        public static LicenseFile License { get; set; }

        public static bool HasFloatingLicense { get; set; }

        public static bool IsAcademic
        {
            get { return ApplicationInfo.isAcademic; }
            set { ApplicationInfo.isAcademic = value; }
        }
        public static bool IsOfficialSupporter
        {
            get { return ApplicationInfo.isOfficialSupporter; }
            set { ApplicationInfo.isOfficialSupporter = value; }
        }
        public static bool RunAsPortable
        {
            get { return ApplicationInfo.runAsPortable; }
            set { ApplicationInfo.runAsPortable = value; }
        }
        public static bool RunAsComponent
        {
            get { return ApplicationInfo.runAsComponent; }
            set { ApplicationInfo.runAsComponent = value; }
        }

        public static string UserFirstName { get; set; }
        public static string UserLastName { get; set; }
        public static string UserFullName
        {
            // Plain concatenation with one space: null parts become empty, so with no names set
            // the result is a single space, and with only UserFirstName set to "A" it is "A ".
            get { return UserFirstName + " " + UserLastName; }
        }

        public static string DefaultProjectStyleSet 
        {
            get { return defaultProjectStyleSet; }
            set { defaultProjectStyleSet = value; }
        }

        //Default Element Style Settings

        public static string DefaultElementFontName = System.Drawing.SystemFonts.DefaultFont.Name;
        /// <summary>
        /// Kept separate from DefaultElementFont, which takes SystemFonts.DefaultFont with that
        /// font's own size, so changing this value does not resize DefaultElementFont; all three
        /// are public fields set at type initialization and writable afterwards.
        /// </summary>
        public static float DefaultElementFontSize = 12;
        public static Font DefaultElementFont = System.Drawing.SystemFonts.DefaultFont;                

        public static bool IsAvailableAtLeastOneFeature(IEnumerable<ApplicationFeature> features)
        {
            // An empty sequence counts as satisfied and returns true; a null sequence makes Any
            // throw ArgumentNullException.
            if (!features.Any())
            {
                return true;
            }
            else
            {
                // Stops at the first feature that passes IsAvailableFeature for the current
                // Edition, so one match is enough.
                foreach (var feature in features)
                {
                    if (IsAvailableFeature(feature))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public static bool IsAvailableFeature(ApplicationFeature feature)
        {
            // Each higher edition repeats the lower tiers' checks before its own list, which makes
            // the tiers cumulative. Example: with Edition Professional, Matrices passes
            // IsAvailableForPremium and is granted, while Git is in none of the Standard, Premium
            // or Professional lists and is refused.
            switch (ApplicationInfo.Edition)
            {
                // Viewer does not inherit Standard, so even Saving or GeneralEditing is refused;
                // only Print passes.
                case ApplicationEdition.Viewer:
                    return IsAvailableForViewer(feature);
                case ApplicationEdition.Standard:
                    return IsAvailableForStandard(feature);
                case ApplicationEdition.Premium:
                    if (IsAvailableForStandard(feature))
                    {
                        return true;
                    }
                    else
                    {
                        return IsAvailableForPremium(feature);
                    }
                case ApplicationEdition.Professional:
                    if (IsAvailableForStandard(feature) || IsAvailableForPremium(feature))
                    {
                        return true;
                    }
                    else
                    {
                        return IsAvailableForProfessional(feature);
                    }
                case ApplicationEdition.Ultimate:
                    if (IsAvailableForStandard(feature) || IsAvailableForPremium(feature) || IsAvailableForProfessional(feature))
                    {
                        return true;
                    }
                    else
                    {
                        return IsAvailableForUltimate(feature);
                    }
                // Custom does not inherit the Standard tier, so a feature such as UmlDiagrams is
                // granted only if it is in customFeatures.
                case ApplicationEdition.Custom:
                    return IsAvailableForCustom(feature);
                // NotChosen and any value not listed above grant nothing.
                default:
                    return false;
            }
        }

        private static bool IsAvailableForCustom(ApplicationFeature feature)
        {
            // The basic editor features come from the enum ranges in IsBasicEditorFeature;
            // anything else must have been passed to SetCustomFeatures or added through
            // CustomFeatures.
            if (IsBasicEditorFeature(feature) || (customFeatures.Contains(feature)))
            {
                return true;
            }
            return false;
        }

        public static bool IsAvailableForViewer(ApplicationFeature feature)
        {
            switch (feature)
            {
                case ApplicationFeature.Print:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsBasicEditorFeature(ApplicationFeature feature)
        {
            // Relies on the declaration order of ApplicationFeature. Every value declared between
            // Saving and ToDo, and between FastEditor and Options, is treated as basic.
            // Reordering or inserting enum members silently changes what Custom licenses get.
            if (feature >= ApplicationFeature.Saving && feature <= ApplicationFeature.ToDo)
            {
                return true;
            }
            if (feature >= ApplicationFeature.FastEditor && feature <= ApplicationFeature.Options)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This list is the base tier for Premium, Professional and Ultimate in IsAvailableFeature,
        /// and it is the first check in GetMinimalEditionFor. Moving a feature out of it therefore
        /// changes both what those editions get and the edition the feature is reported under.
        /// </summary>
        public static bool IsAvailableForStandard(ApplicationFeature feature)
	    {
		    switch (feature)
            {
                case ApplicationFeature.UmlDiagrams:
                case ApplicationFeature.OtherDiagrams:
			    case ApplicationFeature.SingleImageExport:
			    case ApplicationFeature.BatchExport:
			    case ApplicationFeature.Print:
                case ApplicationFeature.Saving:
                case ApplicationFeature.GeneralEditing:
                case ApplicationFeature.Formatting:
                case ApplicationFeature.Lists:
                case ApplicationFeature.Styling:
                case ApplicationFeature.ToDo:
                case ApplicationFeature.FastEditor:
                case ApplicationFeature.Options:
                case ApplicationFeature.Licensing:
                case ApplicationFeature.Filtering:
                case ApplicationFeature.CustomToolsGroup:
                    return true;
			    default:
                    return false;
		    }
	    }

        /// <summary>
        /// UseCustomDiagrams appears here and in the Ultimate list. Premium is checked first in
        /// both IsAvailableFeature and GetMinimalEditionFor, so it is granted from Premium upward
        /// and reported as Premium.
        /// </summary>
        public static bool IsAvailableForPremium(ApplicationFeature feature)
        {
            switch (feature)
            {
                case ApplicationFeature.SysMLDiagrams:
                case ApplicationFeature.BpmnDiagrams:
                case ApplicationFeature.Matrices:
			    case ApplicationFeature.SourceCodeGeneration:
                case ApplicationFeature.JsdDiagrams:
			    case ApplicationFeature.UseCustomDiagrams:
                case ApplicationFeature.Roadmaps:
                case ApplicationFeature.UserStories:
			    case ApplicationFeature.SourceCodeParsing:
			    case ApplicationFeature.Infographic:
			    case ApplicationFeature.Cmmn:
			    case ApplicationFeature.AdvancedWireframing:
			    case ApplicationFeature.OtherFormatsSupport:
			    case ApplicationFeature.AdvancedDiagrams:
			    case ApplicationFeature.AdvancedModeling:
			    case ApplicationFeature.SysMLDiagrams2:
			    case ApplicationFeature.IdefDiagrams:
				    return true;
			    default:
				    return false;
            }
        }

        /// <summary>
        /// Features here reach only the Professional and Ultimate editions, or a Custom edition
        /// that lists them.
        /// </summary>
        public static bool IsAvailableForProfessional(ApplicationFeature feature)
        {
            switch (feature)
            {
                case ApplicationFeature.Xmi:
                case ApplicationFeature.Documentation:
                case ApplicationFeature.Glossary:
                case ApplicationFeature.Aliases:
			    case ApplicationFeature.TaskManagement:
                case ApplicationFeature.ReverseEngineering:
                case ApplicationFeature.CustomFilters:
                case ApplicationFeature.AutoExport:
			    case ApplicationFeature.Archimate:
			    case ApplicationFeature.ElementGrids:
			    case ApplicationFeature.ElementLists:
			    case ApplicationFeature.AdvancedUseCases:
			    case ApplicationFeature.DiagramGeneration:
			    case ApplicationFeature.ModelNavigator:
			    case ApplicationFeature.MultipleElementsAndChainsAdding:
			    case ApplicationFeature.MenuRibbonCustomization:
			    case ApplicationFeature.DefaultTaggedValues:
			    case ApplicationFeature.SmartHelpers:
			    case ApplicationFeature.ModelVersioning:
			    case ApplicationFeature.DiagramTemplateUsage:
			    case ApplicationFeature.DecisionTable:
			    case ApplicationFeature.SharePoint:
			    case ApplicationFeature.AdvancedSystemAnalysis:
			    case ApplicationFeature.DiagramConversion:
			    case ApplicationFeature.Autosar:
				    return true;
			    default:
				    return false;
            }
        }

        /// <summary>
        /// This list is checked last, and only for the Ultimate edition, so it needs to hold only
        /// features not already in a lower tier.
        /// </summary>
        public static bool IsAvailableForUltimate(ApplicationFeature feature)
        {
            switch (feature)
            {
                case ApplicationFeature.DocumentationTemplates:
                case ApplicationFeature.InteractiveDocumentation:
			    case ApplicationFeature.SourceCodeTemplates:
			    case ApplicationFeature.Svn:
			    case ApplicationFeature.ProjectComparison:
                case ApplicationFeature.CooperationTools:
			    case ApplicationFeature.GraphicsSidebar:
			    case ApplicationFeature.GraphicsEditor:
			    case ApplicationFeature.DesignPatterns:
			    case ApplicationFeature.FieldPatterns:
			    case ApplicationFeature.CreateCustomDiagrams:
			    case ApplicationFeature.UseCustomDiagrams:
			    case ApplicationFeature.ChangeTracking:
			    case ApplicationFeature.Macro:
			    case ApplicationFeature.Reports:
			    case ApplicationFeature.ServerCooperation:
			    case ApplicationFeature.Presentation:
			    case ApplicationFeature.GlobalTaskManagement:
			    case ApplicationFeature.DiagramTemplates:
			    case ApplicationFeature.Brainstorming:
			    case ApplicationFeature.MappingDefinition:
			    case ApplicationFeature.Git:
			    case ApplicationFeature.DataSources:
			    case ApplicationFeature.OpenAISupport:
			    case ApplicationFeature.Simulation:
			    case ApplicationFeature.GuiSimulation:
			    case ApplicationFeature.Calculation:
			    case ApplicationFeature.ModelHealth:
				    return true;
			    default:
				    return false;
            }
        }

        /// <summary>
        /// Checks tiers from lowest to highest and returns the first match; for example, Xmi yields
        /// Professional and Print yields Standard. Viewer and Custom are never returned, and a
        /// feature in none of the four lists yields NotChosen.
        /// </summary>
        public static ApplicationEdition GetMinimalEditionFor(ApplicationFeature applicationFeature)
        {
            if (IsAvailableForStandard(applicationFeature))
            {
                return ApplicationEdition.Standard;
            }
            else if (IsAvailableForPremium(applicationFeature))
            {
                return ApplicationEdition.Premium;
            }
            else if (IsAvailableForProfessional(applicationFeature))
            {
                return ApplicationEdition.Professional;
            }
            else if (IsAvailableForUltimate(applicationFeature))
            {
                return ApplicationEdition.Ultimate;
            }
            else
            {
                return ApplicationEdition.NotChosen;
            }            
        }

        public static void SetCustomFeatures(IEnumerable<ApplicationFeature> features)
        {
            // Clearing first makes each call replace the previous set rather than extend it; if
            // features is null, the foreach throws after the set is already empty.
            customFeatures.Clear();
            foreach (var feature in features)
            {
                // Duplicates in the input collapse, so the set holds each feature at most once.
                if (!customFeatures.Contains(feature))
                {
                    customFeatures.Add(feature);
                }
            }
        }

        public static string GetCurrentVersion()
        {
            // Reads the version of the assembly that contains this class, not that of the entry
            // executable; build and revision numbers are dropped.
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            // Minor is padded to two digits: 15.3 gives "15.03" and 15.12 gives "15.12", while a
            // minor above 99 keeps all its digits.
            return ver.Major.ToString() + "." + ver.Minor.ToString("00");
        }

        public static ApplicationEdition ConvertLicenseTypeToEdition(LicenseType licenseType)
        {
            ApplicationEdition edition;
            // Commercial and NonCommercial variants map to the same edition, so the edition alone
            // cannot tell them apart; no LicenseType maps to Viewer.
            switch (licenseType)
            {
                case LicenseType.Standard:
                case LicenseType.StandardNonCommercial:
                    edition = ApplicationEdition.Standard;
                    break;
                case LicenseType.Premium:
                case LicenseType.PremiumNonCommercial:
                    edition = ApplicationEdition.Premium;
                    break;
                case LicenseType.Professional:
                case LicenseType.ProfessionalNonCommercial:
                    edition = ApplicationEdition.Professional;
                    break;
                case LicenseType.Ultimate:
                case LicenseType.UltimateNonCommercial:
                    edition = ApplicationEdition.Ultimate;
                    break;
                case LicenseType.Custom:
                    edition = ApplicationEdition.Custom;
                    break;
                default:
                    // Any other license type becomes NotChosen, for which IsAvailableFeature
                    // grants nothing.
                    edition = ApplicationEdition.NotChosen;
                    break;
            }
            return edition;
        }
    }
}
