/*
 * Iterates over the interfaces a UML class returns from GetInterfaces, keeping the list it got at
 * start and putting the current interface in ActiveItem. Initialize fetches that list and selects
 * its first entry; Next and IsLast read only this stored list, so Initialize has to run first.
 */
using ElleRen.Core.DiagramItems.UmlObjects;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.Templates.Iterators {

    /// <summary>
    /// Class iterator that iterates through a class' interfaces collection.
    /// </summary>
    public class InterfacesIterator : Iterator {

        /// <summary>
        /// List taken from the class in Initialize and indexed by Counter in Next.
        /// </summary>
        private List<UmlEntity> interfaces;

        public InterfacesIterator(ProcessingContext context, int startIndex) : base(context, startIndex) {
        }

        public override bool Initialize() {
            if (Context.ActiveElement == null) {
                return false;
            }

            UmlClass cls = Context.ActiveElement as UmlClass;
            if (cls != null) {
                interfaces = cls.GetInterfaces();
                if (interfaces.Count == 0) {
                    return false;
                }

                // Make ActiveItem = first interface
                ActiveItem = interfaces.FirstOrDefault();
                return true;
            }

            return false;
        }

        public override bool Next() {
            if (IsLast()) {
                return false;
            }

            Counter++;
            ActiveItem = interfaces[Counter];

            return true;
        }

        public override bool IsLast() {
            UmlClass cls = Context.ActiveElement as UmlClass;
            // The class test comes first, so a non-class element ends iteration before the stored
            // list is read.
            if (cls == null || Counter + 1 >= interfaces.Count) {
                return true;
            }
            return false;
        }

        public override string IteratedItemName {
            get { return "Interface"; }
        }
    }
}
