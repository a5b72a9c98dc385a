/*
 * Compares project items by a chosen method, skipping the named properties, and can swap its two
 * sides.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Comparison
{
    public interface IProjectItemComparer
    {
        ComparisonMethod Method { get; set; }

        HashSet<string> IgnoredProperties { get; }

        ComparisonResult Compare();


        void SwitchSides();
    }
}
