using System.Xml.Serialization;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Validation;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces
{
   /// <summary>
   /// Defines the behaviors of an edge that connects different actions within an activity diagram.
   /// </summary>
   public interface IUmlActivityEdge : IUmlRedefinableElement, IChangeTrackable
   { 
      /// <summary>
      /// Gets or sets the identifier of the tail element for this edge.
      /// </summary>
      string FromItemId { get; set; }

      /// <summary>
      /// Gets or sets the identifier of the head element for this edge.
      /// </summary>
      string ToItemId { get; set; }

      /// <summary>
      /// Gets or sets the boolean expression that must be satisfied in order for token to traverse this edge.
      /// </summary>
      string Guard { get; set; }
   }
}
