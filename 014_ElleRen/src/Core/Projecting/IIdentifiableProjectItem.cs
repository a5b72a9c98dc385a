using System;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.Mementos;

namespace ElleRen.Core.Projecting
{
   /// <summary>
   /// Defines the interface for all <see cref="Project"/> item types having a unique identification.
   /// </summary>
   public interface IIdentifiableProjectItem: IProjectOwned, INamedItem, IIdentifiable
   {
      /// <summary>
      /// The creation date/time of this instance.
      /// </summary>
      DateTime CreationDate
      {
         // Read-only; set when the instance is created.
         get;
      }

      /// <summary>
      /// The type name of this project item.
      /// </summary>
      string TypeName
      {
         // Name of this item's type, readable and independent of Name.
         get;
      }

      /// <summary>
      /// Invalidates the layout of all instances of this project item in all diagrams of the project.
      /// </summary>
      void InvalidateLayoutOfAllInstances();

      /// <summary>
      /// Registers all references of this instance in the current project.
      /// </summary>
      void RegisterReferences();

      /// <summary>
      /// Unregisters all references of this instance in the current project.
      /// </summary>
      void UnregisterReferences();

      /// <summary>
      /// Determines whether the specified object is referenced within the unique identifier of this instance.
      /// </summary>
      /// <param name="item">The object to be checked for being referenced within the unique identifier of this instance.</param>
      bool IsIdentifyingReference(IIdentifiableProjectItem item);
   }
}
