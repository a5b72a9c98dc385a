/*
 * Turns activity-diagram text into boxes and the relationships between them, one character at a
 * time, as fed by the base class's Parse loop. The characters '(', '<' and '|' open an action box,
 * a decision or a fork, and the matching closing character hands the collected text to CompleteBox
 * as the name. CompleteBox then starts a relationship from that box. The text up to the next
 * opening character fills that relationship's start text, guard and end text, and CreateBox ends
 * it at the new box.
 */
using System.Linq;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class UmlActivityCodeParser : UmlCodeParser
    {
        public UmlActivityCodeParser(string text)
        {
            this.text = text;
        }
        /// <summary>
        /// Branch order matters here. The two '|' branches are told apart only by the ForkName
        /// state, and '[' switches to guard text from any state. Any character that no branch
        /// claims goes into word, including '-' or '&gt;' outside a relationship.
        /// </summary>
        protected override void ProcessChar(char c)
        {
            if (c == '(')
            {
                // CreateBox must run before the state changes, because it reads the old state to
                // decide whether to link the new box to a pending relationship.
                ParsedBox box = this.CreateBox(BoxType.Box);
                // This counts only completed boxes, so a box opened after two finished ones is
                // named Element3. CompleteBox later overwrites this name with the collected text.
                box.Name = "Element" + (parsedBoxes.Count + 1).ToString();
                state = UmlCodeParserState.BoxNameOrType;
            }
            else if (c == '<')
            {
                ParsedBox box = this.CreateBox(BoxType.Decision);
                state = UmlCodeParserState.DecisionName;
            }
            else if (c == '|' && state != UmlCodeParserState.ForkName)
            {
                ParsedBox box = this.CreateBox(BoxType.Fork);
                state = UmlCodeParserState.ForkName;
            }
            else if (c == ')' && state == UmlCodeParserState.BoxNameOrType)
            {
                this.CompleteBox();
            }
            else if (c == '>' && state == UmlCodeParserState.DecisionName)
            {
                this.CompleteBox();
            }
            else if (c == '[')
            {
                state = UmlCodeParserState.GuardText;
            }
            else if (c == ']')
            {
                currentRelationship.Guard = word.ToString();
                state = UmlCodeParserState.Relationship;
                word.Clear();
            }
            else if (c == '|' && state == UmlCodeParserState.ForkName)
            {
                this.CompleteBox();
            }
            else if (state == UmlCodeParserState.Relationship && c == ',')
            {
                // A comma leaves the pending relationship unlinked: the next box sees state None,
                // so the relationship is never added.
                state = UmlCodeParserState.None;
            }
            else if (state == UmlCodeParserState.Relationship && c == '-')
            {
                currentRelationship.TypeString = "-";
                currentRelationship.StartText = word.ToString();
                currentRelationship.StartCap = word2.ToString();
                word.Clear();
                word2.Clear();
                state = UmlCodeParserState.RelationshipLineStart;
            }
            else if (state == UmlCodeParserState.RelationshipLineStart && c == '>')
            {
                currentRelationship.TypeString = "-";
                state = UmlCodeParserState.RelationshipOtherSide;
            }
            else
                word.Append(c);
        }
        /// <summary>
        /// Trace for "(A)-&gt;(B)": ')' stores A and starts a relationship from it. Then '-' and
        /// '&gt;' move through the line states, and '(' lets CreateBox set B as the target and add
        /// the relationship.
        /// </summary>
        private void CompleteBox()
        {
            currentBox.Name = word.ToString();
            word.Clear();
            parsedBoxes.Add(currentBox);
            currentRelationship = new ParsedRelationship();
            currentRelationship.From = currentBox;
            currentBox = null;
            state = UmlCodeParserState.Relationship;
        }
        private ParsedBox CreateBox(BoxType boxType)
        {
            // With no arrow yet, the collected text is the start label; after '>', it is the end
            // label.
            if (state == UmlCodeParserState.Relationship)
            {
                currentRelationship.StartText = word.ToString();
                currentRelationship.StartCap = word2.ToString();
            }
            else if (state == UmlCodeParserState.RelationshipOtherSide)
            {
                currentRelationship.EndText = word.ToString();
                currentRelationship.EndCap = word2.ToString();
            }
            word.Clear();
            word2.Clear();
            currentBox = new ParsedBox();
            currentBox.BoxType = boxType;
            if (state == UmlCodeParserState.Relationship
                || state == UmlCodeParserState.RelationshipLineDot
                || state == UmlCodeParserState.RelationshipLineStart
                || state == UmlCodeParserState.RelationshipOtherSide)
            {
                currentRelationship.To = currentBox;
                parsedRelationships.Add(currentRelationship);
                currentRelationship = null;
            }
            return currentBox;
        }
    }
}
