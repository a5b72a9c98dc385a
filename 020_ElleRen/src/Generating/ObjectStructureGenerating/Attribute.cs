/*
 * Holds one field of a generated type: its name, access modifier, type name and default value, all
 * set by the constructor and changeable afterwards. The generator fills it from a UML attribute,
 * keeping the type only as a name string.
 */
using System;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Generating.ObjectStructureGenerating
{
    public class Attribute
    {
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private Modifiers modifier;
        public Modifiers Modifier
        {
            get { return modifier; }
            set { modifier = value; }
        }

       
        private string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

       
        private string value;
        public string Value
        {
            // The backing field is named value, like the setter's implicit parameter, so
            // this.value is needed to tell them apart.
            get { return this.value; }
            set { this.value = value; }
        }

        public Attribute(string name, Modifiers modifier, string type, string value)
        {
            this.name = name;
            this.modifier = modifier;
            this.type = type;
            this.value = value;
        }


    }
}
