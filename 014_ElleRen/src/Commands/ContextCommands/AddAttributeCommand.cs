/*
 * Adds a generated attribute to a UML class, and can later take out that same attribute and put it
 * back.
 */
using System.Collections.Generic;
using ElleRen.DiagramItems.Concrete;
using ElleRen.DiagramItems.UmlObjects;

namespace ElleRen.Commands.ContextCommands
{
    class AddAttributeCommand : Command
    {
        public UmlClass UmlClass
        {
            get { return (UmlClass)this.Parameter; }
        }

        private UmlAttribute createdAttribute;

        public UmlAttribute CreatedAttribute
        {
            get { return createdAttribute; }
            set { createdAttribute = value; }
        }

        public AddAttributeCommand( UmlClass item) : base( item ) { }

        public override Command Execute()
        {
            // The name uses the count before adding, plus one, so a class with two attributes gets
            // NewAttribute3.
            this.createdAttribute = new UmlAttribute( "NewAttribute" + ( this.UmlClass.Attributes.Count + 1 ).ToString() );
            this.UmlClass.Attributes.Add( this.createdAttribute );

            return this;
        }

        public override void Undo()
        {
            // Removes the exact instance that Execute created, so Redo can add that same object
            // again.
            this.UmlClass.Attributes.Remove( this.createdAttribute );
        }

        public override void Redo()
        {
            this.UmlClass.Attributes.Add( this.createdAttribute );
        }
    }
}
