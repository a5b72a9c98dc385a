using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.DiagramItems.Uml
{
   /// <summary>
   /// Defines a <see cref="ChangeTracking.IChangeTrackable"/> element that links to a UML interface.
   /// </summary>
   public interface IInterfaceable : Core.ChangeTracking.IChangeTrackable
   {
      /// <summary>
      /// Gets or sets the interface with which this element is associated.
      /// </summary>
      IUmlClassifier Interface { get; set; }
   }
}
