/*
 * Declares an identifiable project item that can hand back its enumerated values as a list of
 * strings.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields {
    public interface IElementWithEnumeratedData : IIdentifiableProjectItem {
        List<string> GetEnumeratedTexts();
    }
}
