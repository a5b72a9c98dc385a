/*
 * Lets an element with a key and text offer its children as a plain object list, which
 * SpecializedLocalizer walks recursively.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarreTix.Localization
{
    public interface ICustomLocalizableControl
    {
        string LocalizationKey { get; }
        string Text { get; set; }
        List<object> Controls { get; }
    }
}
