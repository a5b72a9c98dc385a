using System.Xml.Serialization;
using GarreTix.Common.Cloning;
using GarreTix.Common.ObjectModel;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Exceptions;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Validation;
using ElleRen.Synchro.Synchronization;
using System.Drawing.Drawing2D;
using System.Linq;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces
{
   /// <summary>
   /// Defines the behaviors of a UML association between two classifiers. 
   /// </summary>
   public interface IUmlAssociation : IAbstractRelation
   {       
      /// <summary>
      /// Gets the role of the element at the start of the association.
      /// </summary>
      UmlAssociationRole StartRole { get; }

      /// <summary>
      /// Gets the role of the element at the end of the association.
      /// </summary>
      UmlAssociationRole EndRole { get; }

      /// <summary>
      /// Gets or sets whether this association is derived from
      /// two or more other relationships.
      /// </summary>
      bool IsDerived { get; set; }
   }
}
