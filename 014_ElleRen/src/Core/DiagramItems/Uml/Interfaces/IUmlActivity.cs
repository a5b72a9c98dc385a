using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Exceptions;
using ElleRen.Core.ElementBuilders;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces
{
   /// <summary>
   /// Defines the behaviors of a UML activity.
   /// </summary>
   public interface IUmlActivity : IUmlBehavior
   {
      /// <summary>
      /// Gets or sets whether the activity is read-only.
      /// </summary>
      bool IsReadOnly { get; set; }

      /// <summary>
      /// Gets or sets whether the activity has a single execution.
      /// </summary>
      bool IsSingleExecution { get; set; }
   }
}
