/*
 * Walks the attributes of the UML class held in the context's active element, one per step,
 * exposing the current one through the base class's ActiveItem. Initialize picks the first
 * attribute and must come before Next, which raises Counter and reads the attribute at that index;
 * IsLast tells whether Counter already sits on the final one.
 */
using ElleRen.Core.DiagramItems.UmlObjects;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.Templates.Iterators {
    /// <summary>
    /// Class iterator that iterates through a class' attributes collection.
    /// </summary>
    public class AttributeIterator : Iterator {

        public UmlAttribute ActiveAttribute {
            get { return (UmlAttribute)ActiveItem; }
            set { ActiveItem = value; }
        }

        public AttributeIterator(ProcessingContext context, int startIndex) : base(context, startIndex) {
        }

        public override bool Initialize() {
            if (Context.ActiveElement == null) {
                return false;
            }

            // Any active element that is not a UmlClass, and a class with no attributes, both
            // leave the iterator unstarted.
            UmlClass cls = Context.ActiveElement as UmlClass;
            if (cls != null) {
                if (cls.Attributes.Count == 0) {
                    return false;
                }

                // Make ActiveAttribute = first attribute
                ActiveAttribute = cls.Attributes.FirstOrDefault();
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
            ActiveAttribute = cls.Attributes[Counter];

            return true;
        }

        public override bool IsLast() {
            UmlClass cls = Context.ActiveElement as UmlClass;
            // With three attributes, Counter moves 0, 1, 2; at 2 the check 3 >= 3 is true, so Next
            // returns false.
            if (cls == null || Counter + 1 >= cls.Attributes.Count) {
                return true;
            }
            return false;
        }

        public override string IteratedItemName {
            get { return "Attribute"; }
        }
    }
}
