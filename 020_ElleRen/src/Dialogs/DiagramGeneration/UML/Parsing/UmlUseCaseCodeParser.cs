/*
 * Reads use-case diagram text one character at a time through a ProcessChar override on
 * UmlCodeParser: '[...]' and '(...)' delimit boxes, and the characters between two boxes form a
 * relationship. Completing a box opens a pending relationship from it, and the next box opened
 * while it is pending becomes its target. After parsing, every box and relationship gets its final
 * type.
 */
using System;
using System.Linq;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing {
	public class UmlUseCaseCodeParser : UmlCodeParser {

		public UmlUseCaseCodeParser(string text) {
			this.text = text;
		}

		#region Char processing

		/// <summary>
		/// '[' and '(' are literal text inside the other kind of box name. Inside a round box, text
		/// before ':' becomes the type string. In the relationship state ',' drops back to None, so
		/// the next box is not linked; '-', '^', '&gt;' or '&lt;' records itself as the type and
		/// the text so far as the start label.
		/// </summary>
		protected override void ProcessChar(char c) {
			if ((c == '[') && ((state != UmlCodeParserState.RoundBoxNameOrType) && (state != UmlCodeParserState.RoundBoxName)))
			{
				CreateBox(BoxType.Box); state = UmlCodeParserState.BoxName;
			} else if ((c == ']') && (state == UmlCodeParserState.BoxName)) {
				CompleteBox();
			} else if ((c == '(') && (state != UmlCodeParserState.BoxName)) {
				CreateBox(BoxType.RoundBox); state = UmlCodeParserState.RoundBoxNameOrType;
			} else if (c == ')' && (state == UmlCodeParserState.RoundBoxNameOrType || state == UmlCodeParserState.RoundBoxName)) {
				CompleteBox();
			} else if ((state == UmlCodeParserState.Relationship) && (c == ',')) {
				state = UmlCodeParserState.None;
			} else if ((state == UmlCodeParserState.RoundBoxNameOrType) && (c == ':')) {
				currentBox.TypeString = word.ToString(); word.Clear(); state = UmlCodeParserState.RoundBoxName;
			} else if ((state == UmlCodeParserState.Compartment) && (c == ';')) {
				currentBox.Compartments[currentBox.Compartments.Count - 1].Fields.Add(new ParsedField(word.ToString())); word.Clear();
			} else if (state == UmlCodeParserState.Relationship && (c == '-' || c == '^' ||
				c == '>' || c == '<')) {
				currentRelationship.TypeString = c.ToString();
				currentRelationship.StartText = word.ToString();
				word.Clear();
				word2.Clear();
				state = UmlCodeParserState.RelationshipLineStart;
				return;
			} else {
				word.Append(c);
			}
		}
		#endregion

		/// <summary>
		/// Stores the box and starts a relationship from it; the Relationship state makes the next
		/// opened box its target.
		/// </summary>
		private void CompleteBox() {
			currentBox.Name = word.ToString();
			word.Clear();
			parsedBoxes.Add(currentBox);
			currentRelationship = new ParsedRelationship();
			currentRelationship.From = currentBox;
			currentBox = null;
			state = UmlCodeParserState.Relationship;
		}

		/// <summary>
		/// Text collected in Relationship or RelationshipOtherSide state is saved as start or end
		/// label and cap before the buffers are cleared.
		/// </summary>
		private ParsedBox CreateBox(BoxType boxType) {
			if (state == UmlCodeParserState.Relationship) {
				currentRelationship.StartText = word.ToString();
				currentRelationship.StartCap = word2.ToString();
			} else if (state == UmlCodeParserState.RelationshipOtherSide) {
				currentRelationship.EndText = word.ToString();
				currentRelationship.EndCap = word2.ToString();
			}
			word.Clear();
			word2.Clear();
			currentBox = new ParsedBox();
			currentBox.BoxType = boxType;
			// In any relationship state the pending relationship ends at this new box and is
			// added.
			if (state == UmlCodeParserState.Relationship || state == UmlCodeParserState.RelationshipLineDot || state == UmlCodeParserState.RelationshipLineStart || state == UmlCodeParserState.RelationshipOtherSide) {
				currentRelationship.To = currentBox;
				this.parsedRelationships.Add(currentRelationship);
				currentRelationship = null;
			}
			return currentBox;
		}

		/// <summary>
		/// Boxes are typed first because the note check on relationships reads box types.
		/// </summary>
		public override void PostProcessElements() {
			foreach (var box in this.parsedBoxes) {
				PostProcessBox(box);
			}
			foreach (ParsedRelationship relationship in this.parsedRelationships) {
				PostProcessRelationship(relationship);
			}
		}

		/// <summary>
		/// Boxes are use cases unless their type string equals noteType.
		/// </summary>
		private void PostProcessBox(ParsedBox box) {
			if (box.TypeString == UmlCodeParser.noteType) {
				box.Type = ParsedType.Note;
			} else {
				box.Type = ParsedType.UseCase;
			}
		}

		/// <summary>
		/// The type character maps '^' to generalization, '&lt;' to include and '&gt;' to extend; a
		/// relationship touching a note becomes a note connector.
		/// </summary>
		private void PostProcessRelationship(ParsedRelationship relationship) {
			if (relationship.TypeString == "^") {
				relationship.StartKind = RelationshipKind.Generalization;
			} else if (relationship.TypeString == "<") {
				relationship.StartKind = RelationshipKind.Include;
			} else if (relationship.TypeString == ">") {
				relationship.StartKind = RelationshipKind.Extend;
			} else {
				relationship.StartKind = RelationshipKind.Default;
			}
			if (relationship.From.Type == ParsedType.Note || relationship.To.Type == ParsedType.Note) {
				relationship.Type = RelationshipType.NoteConnector;
			}
		}
	}
}
