/*
 * Describes an object that applies localization, returns a SpecializedLocalizer, and exposes a
 * localized form name.
 */
using ElleRen.Core.Configuration;

namespace ElleRen.Localization
{
    public interface ILocalizable
    {
        SpecializedLocalizer ApplyLocalization();

        string LocalizedFormName { get; }
    }
}
