/*
 * Use-case kind of UML diagram that adds nothing to UmlDiagram beyond a fixed type name and two
 * constructors passing the model, and optionally an id, to the base.
 */
using ElleRen.DiagramItems;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.GraphicObjects;
using ElleRen.GraphicObjects.ShapeObjects;
using ElleRen.Projecting;

namespace ElleRen.Diagrams.UmlDiagrams
{
    public class UmlUseCaseDiagram : UmlDiagram
    {
        #region Properties

        public override string TypeName
        {
            // Constant key, the same for every instance.
            get { return "uml-usecase"; }
        }

        #endregion

        #region Constructors

        public UmlUseCaseDiagram(Model model)
            : base(model)
        { }

        public UmlUseCaseDiagram(Model model, string id)
            : base(model, id)
        { }

        #endregion
    }
}
