using System.Collections.Generic;
using ElleRen.DiagramItems.UmlObjects;

namespace ElleRen.Commands.ContextCommands
{
    /// <summary>
    /// Represents a command that adds an attribute to class.
    /// </summary>
    class AddAttributeCommand:Command
    {
        private UmlAttribute createdAttribute;

        /// <summary>
        /// Gets a class to which an attribute is to be added.
        /// </summary>
        public UmlClass UmlClass
        {
            get { return (UmlClass)Parameter; }
        }

        /// <summary>
        /// Gets or sets an attribute to add.
        /// </summary>
        public UmlAttribute CreatedAttribute
        {
            get { return createdAttribute; }
            set { createdAttribute = value; }
        }

        /// <summary>
        /// Creates a new instance of the AddAttributeCommand class.
        /// </summary>
        /// <param name="item">A diagram item to which an attribute is to be added.</param>
        public AddAttributeCommand(UmlClass item):base(item)
        {
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        /// <returns>Itself.</returns>
        public override Command Execute()
        {
            // The name depends on the current count. With 2 attributes already, the new one is
            // named "NewAttribute3". The name can repeat an existing one if attributes were
            // renamed or removed.
            createdAttribute = new UmlAttribute("NewAttribute" + (UmlClass.Attributes.Count + 1));
            UmlClass.Attributes.Add(createdAttribute);
            return this;
        }

        /// <summary>
        /// Undoes a command.
        /// </summary>
        public override void Undo()
        {
            // Remove uses the reference created by Execute, so it matches this attribute only.
            UmlClass.Attributes.Remove(createdAttribute);
        }

        /// <summary>
        /// Redoes a command.
        /// </summary>
        public override void Redo()
        {
            // Redo adds the same object back rather than calling Execute, which would make a new
            // attribute with a new name.
            UmlClass.Attributes.Add(createdAttribute);
        }
    }
}
