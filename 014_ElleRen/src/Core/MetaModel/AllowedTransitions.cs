/*
 * Keeps one lazily built, shared set of allowed transitions, looked up by element type or by
 * string key, plus a localizer for transition names.
 */
using System.Collections.Generic;
using GarreTix.Localization;

namespace ElleRen.Core.MetaModel;

public partial class AllowedTransitions
{
    private static AllowedTransitions instance;

    public static AllowedTransitions Instance
    {
        get
        {
            // The first read builds the set, and later reads return that same object.
            if (instance == null)
            {
                instance = GetDetaultTransitions();
            }
            return instance;
        }
    }

    private Dictionary<ElementType, List<AllowedTransition>> transitions = new Dictionary<ElementType, List<AllowedTransition>>();
    private Dictionary<string, AllowedTransition> indexedTransitions = new Dictionary<string, AllowedTransition>();
    private SpecializedLocalizer localizer;

    private AllowedTransitions()
    {
        // The constructor is private, so only code inside this class can create instances.
        localizer = Localizer.Instance.GetSpecializedLocalizer("Transitions", "Names");
    }
}
