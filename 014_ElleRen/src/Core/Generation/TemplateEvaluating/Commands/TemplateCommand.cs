/*
 * TemplateCommand describes one command that templates can use: its name, description, return
 * type, and whether that return type is an array. It also holds an optional default variable name
 * for iteration and an ordered list of parameters. Owner links the command to the
 * TemplateCommandGroup that contains it. The constructors fill every field except Description and
 * Owner, which callers set afterwards.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.Projecting.Stereotypes;
namespace ElleRen.Core.Generation.TemplateEvaluating.Commands
{
    public class TemplateCommand
    {
        private TemplateCommandGroup owner;

        public TemplateCommandGroup Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string returnType;
        public string ReturnType
        {
            get { return returnType; }
            set { returnType = value; }
        }

        private bool returnTypeIsArray;
        public bool ReturnTypeIsArray
        {
            get { return returnTypeIsArray; }
            set { returnTypeIsArray = value; }
        }

        private string iterationDefaultVariableName;
        public string IterationDefaultVariableName
        {
            get { return iterationDefaultVariableName; }
            set { iterationDefaultVariableName = value; }
        }

        /// <summary>
        /// The list is created at construction and has no setter, so callers change parameters by
        /// editing this same list.
        /// </summary>
        private List<TemplateCommandParameter> parameters = new List<TemplateCommandParameter>();
        public List<TemplateCommandParameter> Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// This shorter overload always sets returnTypeIsArray to false and leaves the iteration
        /// variable name null.
        /// </summary>
        public TemplateCommand(string name, string returnType = null, params TemplateCommandParameter[] parameters)
            : this(name, returnType, returnTypeIsArray: false, null, parameters)
        {
        }

        public TemplateCommand(string name, string returnType = null, bool returnTypeIsArray = false, string iterationDefaultVariableName = null, params TemplateCommandParameter[] parameters)
        {
            this.name = name;
            this.returnType = returnType;
            this.returnTypeIsArray = returnTypeIsArray;
            this.iterationDefaultVariableName = iterationDefaultVariableName;
            // Called with no trailing arguments, params supplies an empty array, so the list stays
            // empty; passing a null array explicitly would make AddRange throw
            // ArgumentNullException.
            this.parameters.AddRange(parameters);
        }
    }
}
