/*
 * Steps a template loop through the stereotypes of the active element, setting the context's
 * ActiveStereotype on each step.
 */
using System;
using System.Linq;

namespace ElleRen.Core.Generation.Templates.Iterators
{
    public class StereotypeIterator : Iterator
    {
        public override String IteratedItemName
        {
            get { return "Stereotype"; }
        }

        public StereotypeIterator(ProcessingContext context, Int32 startIndex)
            : base(context, startIndex)
        {
        }

        public override Boolean Initialize()
        {
            // Returns false when there is no active element or it has no stereotypes, so the loop
            // body never runs.
            if (Context.ActiveElement == null) return false;
            if (Context.ActiveElement.Stereotypes.Count == 0) return false;

            Context.ActiveStereotype = Context.ActiveElement.Stereotypes.FirstOrDefault();
            return true;
        }

        public override Boolean Next()
        {
            if (IsLast()) return false;

            Counter++;
            Context.ActiveStereotype = Context.ActiveConcreteElement.DiagramItem.Stereotypes[Counter];
            return true;
        }

        /// <summary>
        /// With 3 stereotypes, Counter 1 gives 2 &gt;= 3, which is false, so Next moves to index 2.
        /// There, 3 &gt;= 3 is true, which ends the loop.
        /// </summary>
        public override Boolean IsLast()
        {
            return Counter + 1 >= Context.ActiveConcreteElement.DiagramItem.Stereotypes.Count;
        }
    }
}
