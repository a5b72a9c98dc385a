/*
 * UML code parser states covering boxes and round boxes and their names, relationship lines,
 * element parameters, compartments, decision and fork names, and guard text.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public enum UmlCodeParserState
    {
        None,
        Box,
        BoxNameOrType,
        BoxName,
        Relationship,
        RelationshipLineStart,
        RelationshipLineDot,
        RelationshipOtherSide,
        ElementParameters,
        Compartment,
        DecisionName,
        ForkName,
        GuardText,
        RoundBoxNameOrType,
        RoundBoxName
    }
}
