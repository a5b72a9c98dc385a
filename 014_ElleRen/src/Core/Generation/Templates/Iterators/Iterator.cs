using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using System.Windows.Forms;

namespace ElleRen.Core.Generation.Templates.Iterators {

    /// <summary>
    /// Base for template iterators. The protocol is: call Initialize once, and only if it returns
    /// true read the first item. Then call Next until it returns false. Counter is the zero-based
    /// index of the current item and starts at 0, so after Initialize it points at the first item.
    /// </summary>
    public abstract class Iterator {

        private int counter;
        /// <summary>
        /// Gets or sets the counter used for holding the items iteration index.
        /// </summary>
        /// <value>The counter.</value>
        public int Counter {
            // The item at position Counter is the current item. Subclasses increment it in Next
            // before reading the item, and IsLast compares Counter + 1 to the item count.
            get { return counter; }
            set { counter = value; }
        }
        private int startIndex;
        public int StartIndex {
            get { return startIndex; }
            set { startIndex = value; }
        }


        /// <summary>
        /// Some subclasses keep the current item here. Others (operations, parameters) write it
        /// straight into properties of Context instead, and then this stays null.
        /// </summary>
        private object activeItem;
        /// <summary>
        /// Gets or sets the item to be iterated.
        /// </summary>
        /// <value>The active item.</value>
        public object ActiveItem {
            get { return activeItem; }
            set { activeItem = value; }
        }

        /// <summary>
        /// Subclasses read the element being iterated (ActiveElement, ActiveOperation) from this
        /// context on every call, so changing that element mid-iteration changes what Next and
        /// IsLast see.
        /// </summary>
        private ProcessingContext context;
        /// <summary>
        /// Gets or sets the context in which the iterator is executing.
        /// </summary>
        /// <value>The context.</value>
        public ProcessingContext Context {
            get { return context; }
            set { context = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Iterator"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="startIndex">The start index.</param>
        public Iterator(ProcessingContext context, int startIndex) {
            this.context = context;
            this.startIndex = startIndex;
        }

        /// <summary>
        /// Initializes the iterator.
        /// </summary>
        /// <returns></returns>
        public abstract bool Initialize();
        /// <summary>
        /// Advances the iterator to next item.
        /// </summary>
        /// <returns></returns>
        public abstract bool Next();
        /// <summary>
        /// Returns boolean value indicating whether the iterator is at the last item or not.
        /// </summary>
        /// <returns></returns>
        public abstract bool IsLast();
        /// <summary>
        /// Gets the iterated item name. 
        /// This name can be referenced in the template and is equal to the context property where the iterated item will be stored.
        /// The iterator stores the iterated item in a context property that has the same name as the return value of this method.
        /// </summary>
        /// <value>The name of the iterated item.</value>
        public abstract string IteratedItemName { get; }

        /// <summary>
        /// Returns a value indicating the current value referenced by this iterator.
        /// </summary>
        /// <returns>A value indicating the current value referenced by this iterator.</returns>
        public virtual object GetCurrentValue() {
            // The base returns null. Subclasses shown here expose their item through ActiveItem or
            // through Context rather than overriding this.
            return null;
        }
    }
}
