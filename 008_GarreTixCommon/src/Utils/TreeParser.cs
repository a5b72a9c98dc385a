/*
 * Builds a Tree<string> from indented text, one node per non-blank line. Each line's indent offset
 * decides its depth: an unnamed root (null value) holds the top-level lines, and deeper lines
 * become children of the line above them. A stack remembers the parents of enclosing levels so
 * that the parser can climb back out when the indent decreases.
 */
namespace GarreTix.Common.Utils;

public static class TreeParser
{
    public static Tree<string> Parse(string text)
    {
        var lines = text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

        // The indent character is detected once from all lines, and every line is measured against
        // it.
        char indentSymbol = StringUtils.IdentifyIndentSymbol(lines);
        var oldLevels = new Stack<Tree<string>>();

        var result = new Tree<string>(null);
        var currentParent = result;
        Tree<string> newNode = null;
        int lastOffset = 0;
        foreach (string line in lines)
        {
            // Blank or whitespace-only lines are skipped and do not change the current depth.
            string lineValue = StringUtils.RemoveIndentSymbols(line, indentSymbol).Trim();
            if (lineValue.Length > 0)
            {
                int offset = StringUtils.GetIndentOffset(line, indentSymbol, 1);
                // A deeper line makes the previous node its parent. Only one level is pushed,
                // however large the jump. For offsets 0, 1, 0 on lines a, b, c: a goes under the
                // root, b goes under a, then c pops back to the root.
                if (lastOffset < offset)
                {
                    oldLevels.Push(currentParent);
                    currentParent = newNode;
                    lastOffset = offset;
                }
                else if (lastOffset > offset && oldLevels.Count > 0)
                {
                    // Pops one saved parent per level of decrease, so a drop from offset 3 to 1
                    // climbs two levels. The pops stop once the stack is empty.
                    for (int i = 0; i < (lastOffset - offset); i++)
                    {
                        if (oldLevels.Count != 0)
                        {
                            currentParent = oldLevels.Pop();
                        }
                    }
                    lastOffset = offset;
                }

                newNode = new Tree<string>(lineValue);
                // The parent is null when the very first content line is already indented, because
                // no previous node exists yet. Such a line is not added to the tree.
                if (currentParent != null)
                {
                    currentParent.Nodes.Add(newNode);
                }
            }
        }

        return result;
    }
}
