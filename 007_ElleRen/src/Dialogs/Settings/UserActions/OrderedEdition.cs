/*
 * Product edition levels, from None up to Ultimate, in declared order.
 */
namespace ElleRen.Dialogs.Settings.UserActions;

public enum OrderedEdition
{
    None,
    Standard,
    Premium,
    Professional,
    Ultimate
}
