using System.Collections.Generic;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Clipboard;

namespace ElleRen.Core.Utils
{
    /// <summary>
    /// Puts copied (pasted or dropped) diagram elements on a diagram.
    /// </summary>
    public static class DiagramClipboardUtils
    {
        /// <summary>
        /// The command that adds the elements to the diagram as they stand: pasted as instances they
        /// share the model elements that the project holds; otherwise their model elements are new.
        /// </summary>
        public static Command GetInsertItemsCommand(Project project, Diagram targetDiagram, List<IConcreteDiagramElement> items, PasteType type)
        {
            return new AddDiagramElementsCommand(targetDiagram, items, type == PasteType.PasteInstance);
        }
    }
}
