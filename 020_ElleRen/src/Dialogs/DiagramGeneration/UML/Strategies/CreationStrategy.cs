/*
 * Abstract factory turning parsed boxes and relationships into a diagram's model elements and
 * relations; reverse is an extra result set beside the relation.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.DiagramGeneration.UML.Parsing;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Strategies
{
    public abstract class CreationStrategy
    {
        public abstract ModelElement CreateModelElement(ParsedBox box, Diagram diagram);
        public abstract IAbstractRelation CreateRelation(ParsedRelationship relationship, Diagram diagram, out bool reverse);
    }
}
