/*
 * Steps through the operations of the UML class that is the context's active element, but
 * publishes each one as Context.ActiveOperation rather than ActiveItem. Because ParameterIterator
 * reads that same property, the operation chosen here decides whose parameters a nested parameter
 * loop walks.
 */
using ElleRen.Core.DiagramItems.UmlObjects;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.Templates.Iterators {

    /// <summary>
    /// Class iterator that iterates through a class' operation collection.
    /// </summary>
    public class OperationIterator : Iterator {

        public OperationIterator(ProcessingContext context, int startIndex) : base(context, startIndex) {
        }

        public override bool Initialize() {
            if (Context.ActiveElement == null) {
                return false;
            }

            // When the element is not a class or has no operations, Initialize returns false and
            // leaves the previous ActiveOperation in place.
            UmlClass cls = Context.ActiveElement as UmlClass;
            if (cls != null) {
                if (cls.Operations.Count == 0) {
                    return false;
                }

                // Make context.ActiveOperation = first operation
                Context.ActiveOperation = cls.Operations.FirstOrDefault();
                return true;
            }

            return false;
        }

        public override bool Next() {
            if (IsLast()) {
                return false;
            }

            UmlClass cls = Context.ActiveElement as UmlClass;
            Counter++;
            Context.ActiveOperation = cls.Operations[Counter];

            return true;
        }

        public override bool IsLast() {
            UmlClass cls = Context.ActiveElement as UmlClass;
            // Counter + 1 is compared with Count so Next never indexes past the last operation.
            if (cls == null || Counter + 1 >= cls.Operations.Count) {
                return true;
            }
            return false;
        }

        public override string IteratedItemName {
            get { return "Operation"; }
        }
    }
}
