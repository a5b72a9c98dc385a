/*
 * Contract for an element field whose text can be edited. It renders its text for an owning
 * diagram element, checks a new definition and parses it back in, and can be copied or detached
 * from its owner.
 */
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Synchro.Localization;

namespace ElleRen.Core.Projecting.Fields;

public interface IEditableField : IElementField
    {
        StructuredString GetFieldText(IConcreteDiagramElement owner);
        string GetMainText();
        int GetFieldIndex();

        /// <summary>
        /// Parsing returns, through the out parameter, a memento of changes made to dependent
        /// items. CheckParsing reports on a definition without applying it.
        /// </summary>
        void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento);
        FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition);

        IEditableField GetCopy();
        IEditableField GetCopy(bool deepCopy);
        void ClearOwner();
    }
