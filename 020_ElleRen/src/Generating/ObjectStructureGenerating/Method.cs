/*
 * Describes one method of a generated type: its name, modifier, return type name and ordered
 * parameter list. The constructor leaves the list empty, and callers append a MethodParameter for
 * each parameter afterwards, as the generator does for each operation parameter.
 */
using System.Collections.Generic;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Generating.ObjectStructureGenerating
{
    public class Method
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

        /// <summary>
        /// Created with the object so Parameters can be appended to right after construction.
        /// </summary>
        private List<MethodParameter> parameters = new List<MethodParameter>();
        public List<MethodParameter> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        private string returnType;
        public string ReturnType
        {
            get { return returnType;}
            set { returnType = value; }
        }

        public Method(string name, Modifiers modifier, string returnType)
        {
            this.name = name;
            this.modifier = modifier;
            this.returnType = returnType;
            
        }
    }
}
