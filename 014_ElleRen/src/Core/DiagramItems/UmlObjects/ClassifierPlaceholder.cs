/*
 * Stands in for a classifier known only by its uid and name, and always reports the fixed type
 * name "classifier-placeholder".
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public class ClassifierPlaceholder : IClassifier, ITypedElement
    {
        private ClassifierPlaceholder() {  }

        public ClassifierPlaceholder(string uid, string name) {
            this.uid = uid;
            this.name = name;
        }

        private string uid;
        public string Uid { get { return this.uid; } }

        private string name;
        public string Name {
            get { return this.name; }
            // Assignments are dropped, so Name keeps the value passed to the constructor.
            set { }
        }

        public string TypeName {
            get { return "classifier-placeholder"; }
        }
    }
}
