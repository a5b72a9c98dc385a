/*
 * Holds one operation of a UML element: its name, visibility, return type, abstract and virtual
 * flags, stereotypes and ordered parameters. ToString renders all of these as a single signature
 * line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ElleRen.Projecting;
using ElleRen.Types;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlOperation : IStereotypable
	{
		/// <summary>
		/// List order is the order parameters appear in the signature; the internal setter stores
		/// the given list itself in place of the current one.
		/// </summary>
		private List<UmlOperationParameter> parameters = new List<UmlOperationParameter>();
        private List<string> stereotypes = new List<string>();
        private bool isAbstract;
        private bool isVirtual;
        /// <summary>
        /// Starts empty, so an operation built from a name alone shows no return type part.
        /// </summary>
        private string returnType = "";

        public string Id { get; set; }

        public string Name { get; set; }

        public VisibilityType Visibility { get; set; }

        internal List<UmlOperationParameter> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        /// <summary>
        /// There is no setter, so callers add or remove stereotypes on the returned list itself.
        /// </summary>
        public List<string> Stereotypes
        {
            get { return stereotypes; }
        }

        public bool IsAbstract
        {
            get { return isAbstract; }
            set { isAbstract = value; }
        }

        public bool IsVirtual
        {
            get { return isVirtual; }
            set { isVirtual = value; }
        }

        public string ReturnType
        {
            get { return returnType; }
            set { returnType = value; }
        }

        protected UmlOperation()
        {
        }

        public UmlOperation(string name)
		{
            Name = name;
            Visibility = VisibilityTypes.Public;
		}

		public UmlOperation(string name, string returnType, VisibilityType visibility)
		{
            Name = name;
            ReturnType = returnType;
			Visibility = visibility;
		}

        /// <summary>
        /// Builds the visibility symbol, optional stereotypes in guillemets, the name, a space, the
        /// parenthesised parameters and an optional return type; stereotypes query and static, name
        /// Get, parameters a of type int and b with no type, and return type string give the symbol
        /// followed by " «query,static» Get (a:int, b):string".
        /// </summary>
        public override string ToString()
        {
            StringBuilder txt = new StringBuilder();

            txt.Append(Visibility.Symbol);
            txt.Append(" ");

            if (stereotypes.Count > 0)
            {
                txt.Append("«");
                foreach (string stereotype in stereotypes)
                {
                    txt.Append(stereotype);
                    txt.Append(",");
                }
                // Drops the comma left after the last stereotype; the Count check guarantees at
                // least one was appended.
                txt.Remove(txt.Length - 1, 1);
                txt.Append("» ");
            }

            txt.Append(Name);
            txt.Append(" ");
            txt.Append("(");
            if (parameters.Count > 0)
            {
                foreach (UmlOperationParameter param in parameters)
                {
                    txt.Append(param.Name);
                    if (!string.IsNullOrEmpty(param.Type))
                    {
                        txt.Append(":");
                        txt.Append(param.Type);
                    }
                    txt.Append(", ");
                }
                // Removes the final ", " separator; with no parameters this step is skipped and
                // the output is "()".
                txt.Remove(txt.Length - 2, 2);
            }
            txt.Append(")");

            // A null return type and an empty one are both left out.
            if (!string.IsNullOrEmpty(returnType))
            {
                txt.Append(":");
                txt.Append(returnType);
            }

            return txt.ToString();
        }
    }
}
