/*
 * Items built from text: a regex, optionally for one part, the subtext types, and a factory that
 * takes a project and a definition string.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems;

public interface ISyntacticItem
{
    Regex GetRegex(string part = null);

    Dictionary<string, FieldSubText> GetSubTextTypes();

    ISyntacticItem GetNewItem(Project project, string definition);
}
