/*
 * Turns parsed boxes and relationships into a diagram's model elements and relations, leaving the
 * creation rules to subclasses.
 */
using ElleRen.Core;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.DiagramItems;
using System.Windows.Forms;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Strategies
{
    public abstract class CreationStrategy
    {
        public abstract ModelElement CreateModelElement(Parsing.ParsedBox box, Diagram diagram);
        /// <summary>
        /// Implementations must assign reverse on every return path, as C# requires for out
        /// parameters.
        /// </summary>
        public abstract IAbstractRelation CreateRelation(Parsing.ParsedRelationship relationship, Diagram diagram, out bool reverse);
    }
}
