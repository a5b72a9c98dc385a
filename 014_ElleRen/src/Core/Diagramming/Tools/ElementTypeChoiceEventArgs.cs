/*
 * Request for choosing an ElementType for a list of model elements; it does not derive from
 * EventArgs, and the caller reads Result after a handler has set it.
 */
using System.Collections.Generic;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools
{
    public class ElementTypeChoiceEventArgs
    {
        public List<IModelElement> Targets { get; set; }
        public bool ImmediateExecution { get; set; }

        /// <summary>
        /// Holds the default value of ElementType until Result is assigned.
        /// </summary>
        ElementType result;
        public ElementType Result
        {
            get { return this.result; }
            set { this.result = value; }
        }

        public ElementTypeChoiceEventArgs(List<IModelElement> targets, bool immediateExecution)
            : base()
        {
            this.Targets = targets;
            this.ImmediateExecution = immediateExecution;
        }
    }
}
