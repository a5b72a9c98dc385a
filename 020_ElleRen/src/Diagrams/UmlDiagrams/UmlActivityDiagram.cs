/*
 * Defines the UML activity diagram type, keyed by "uml-activity". Both constructors pass the
 * model, and an optional existing id, to UmlDiagram.
 */
using ElleRen.Language.Asserter;
using ElleRen.Logging;
using ElleRen.Projecting;
using ElleRen.XmlIO;

namespace ElleRen.Diagrams.UmlDiagrams {
    public class UmlActivityDiagram : UmlDiagram {
        
        public override string TypeName {
            get {
                return "uml-activity";
            }
        }

        public UmlActivityDiagram(Model model) : base(model) {}
        
        public UmlActivityDiagram(Model model, string id) : base(model, id) {}
    }
}
