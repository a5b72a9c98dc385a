/*
 * Walks the parameters of the context's active operation, writing each into
 * Context.ActiveOperationParameter. Initialize selects the first parameter, then Next advances
 * Counter and reads that index until IsLast holds.
 */
using ElleRen.Core.DiagramItems.UmlObjects;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.Templates.Iterators {

    /// <summary>
    /// Class iterator that iterates through an operation's parameter collection.
    /// </summary>
    public class ParameterIterator : Iterator {

        public ParameterIterator(ProcessingContext context, int startIndex) : base(context, startIndex) {

        }

        public override bool Initialize() {
            // With no active operation, or one with no parameters, iteration never starts and the
            // current parameter stays as it was.
            if (Context.ActiveOperation == null) {
                return false;
            }
            if (Context.ActiveOperation.Parameters.Count == 0) {
                return false;
            }

            // Make context.ActiveOperationParameter = first parameter
            Context.ActiveOperationParameter = Context.ActiveOperation.Parameters.FirstOrDefault();
            return true;
        }

        public override bool Next() {
            if (IsLast()) {
                return false;
            }

            Counter++;
            Context.ActiveOperationParameter = Context.ActiveOperation.Parameters[Counter];
            return true;
        }

        public override bool IsLast() {
            // There is no null test here, so an active operation must be set before IsLast or Next
            // is called.
            if (Counter + 1 >= Context.ActiveOperation.Parameters.Count) {
                return true;
            }
            return false;
        }

        public override string IteratedItemName {
            get { return "Parameter"; }
        }
    }
}
