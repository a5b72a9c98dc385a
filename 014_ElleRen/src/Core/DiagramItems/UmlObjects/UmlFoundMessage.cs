/*
 * Models a found message as a sequence action with the type name "found-message". The action type
 * passed to the constructors goes to UmlSequenceAction. CreateDiagramElement returns a
 * ConcreteUmlFoundMessage sized to the given bounds through the untyped interface.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UmlObjects
{

    [Serializable]
    public class UmlFoundMessage : UmlSequenceAction
    {
        #region Properties

        public override string TypeName
        {
            get { return "found-message"; }
        }
        #endregion


        #region Constructors

        protected UmlFoundMessage() { }

        public UmlFoundMessage(Project project, UmlSequenceActionType type, string name)
            : base(project, type, name) { }

        public UmlFoundMessage(Project project, UmlSequenceActionType type, string name, string id)
            : base(project, type, name, id) { }

        #endregion

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlFoundMessage(this, bounds);
        }
    }
}
