using System.Xml.Serialization;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.ElementBuilders;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces
{
   /// <summary>
   /// Defines the behaviors of a UML artifact.
   /// </summary>
   public interface IUmlArtifact : IUmlClassifier, IUmlDeployedArtifact, IElementWithOperations
   {
      /// <summary>
      /// Gets or sets the file or directory name which the artifact represents.
      /// </summary>
      string Filename { get; set; }      
   }
}
