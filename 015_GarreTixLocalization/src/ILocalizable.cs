/*
 * Two contracts: one for forms or controls that apply localization and supply the form prefix of
 * their keys, and one for controls carrying a key and a child collection.
 */
namespace GarreTix.Localization
{
    public interface ILocalizable
    {
        SpecializedLocalizer ApplyLocalization();
        string LocalizedFormName { get; }
    }

    public interface ILocalizableControl
    {
        string LocalizationKey { get; }
        string Text { get; set; }
        System.Windows.Forms.Control.ControlCollection Controls { get; }
    }
}
