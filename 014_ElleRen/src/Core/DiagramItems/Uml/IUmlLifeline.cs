using System.Xml.Serialization;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramItems.Uml
{
   /// <summary>
   /// Defines the behaviors of a model UML lifeline.
   /// </summary>
   public interface IUmlLifeline : IIdentifiable, INamedItem, IModelElement
   {
      /// <summary>
      /// Gets or sets the connectable element this lifeline represents.
      /// </summary>
      IUmlConnectableElement Represents { get; set; }

      /// <summary>
      /// Gets or sets the classifier the lifeline is an instance of.
      /// </summary>
      IClassifier ClassifierReference { get; set; }
   }
}
