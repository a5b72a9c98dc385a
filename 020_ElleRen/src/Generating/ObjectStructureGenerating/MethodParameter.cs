/*
 * Holds a parameter's name and type name as plain strings. The generator fills Type from the UML
 * parameter's type name, so no type is resolved here.
 */
using System;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Generating.ObjectStructureGenerating
{
    public class MethodParameter
    {
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string type;
        public string Type
        {
            get { return type; }
            set {type = value;}
        }

        public MethodParameter(string name, string type)
        {
            this.name = name;
            this.type = type;
        }
    }
}
