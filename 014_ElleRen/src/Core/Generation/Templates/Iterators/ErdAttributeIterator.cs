/*
 * Steps through the attributes of the ERD entity that the context holds as its active element,
 * storing each in ActiveItem as an ErdEntityAttribute. Initialize sets the first attribute while
 * Counter is still its default 0, so item and index agree; each later Next raises Counter and
 * loads the attribute at that position, and IsLast checks whether another one is left.
 */
using System.Linq;
using ElleRen.Core.DiagramItems.ErdItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.Templates.Iterators {

    /// <summary>
    /// Class iterator that iterates through an Erd entity's attributes collection.
    /// </summary>
    public class ErdAttributeIterator : Iterator {

        public ErdEntityAttribute ActiveAttribute {
            get { return (ErdEntityAttribute)ActiveItem; }
            set { ActiveItem = value; }
        }

        public ErdAttributeIterator(ProcessingContext context, int startIndex)
            : base(context, startIndex) {
        }

        public override bool Initialize() {
            if (Context.ActiveElement == null) {
                return false;
            }

            // Any other element type, or an entity with no attributes, makes Initialize report
            // false.
            ErdEntity entity = Context.ActiveElement as ErdEntity;
            if (entity != null) {
                if (entity.Attributes.Count == 0) {
                    return false;
                }

                // Make ActiveAttribute = first attribute
                ActiveAttribute = entity.Attributes.FirstOrDefault();
                return true;
            }

            return false;
        }

        public override bool Next() {
            if (IsLast()) {
                return false;
            }

            ErdEntity entity = Context.ActiveElement as ErdEntity;
            Counter++;
            ActiveAttribute = entity.Attributes[Counter];
            return true;
        }

        public override bool IsLast() {
            ErdEntity entity = Context.ActiveElement as ErdEntity;
            // A missing entity counts as the end, so Next returns false rather than indexing into
            // the collection.
            if (entity == null || Counter + 1 >= entity.Attributes.Count) {
                return true;
            }
            return false;
        }

        public override string IteratedItemName {
            get { return "Attribute"; }
        }
    }
}
