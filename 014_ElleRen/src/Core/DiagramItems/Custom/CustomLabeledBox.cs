/*
 * A custom entity whose diagram form is a ConcreteCustomLabeledBox. It supplies the type name used
 * for it and creates its concrete element, and leaves the definition, properties and persistence
 * to CustomEntity.
 */
using System;
using System.Linq;
using System.Resources;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Custom
{
    [Serializable]
    public class CustomLabeledBox : CustomEntity<ConcreteCustomLabeledBox>, ICustomElement, ILabeledElement
    {
        public override string TypeName
        {
            get { return "custom-labeled-box"; }
        }


        #region Constructors

        protected CustomLabeledBox() { }

        public CustomLabeledBox(Project project, string name)
            : base(project, name)
        {
        }

        public CustomLabeledBox(Project project, string name, string id) : base(project, name, id) { }

        #endregion

        #region Overrides from ModelElement

        /// <summary>
        /// Each call returns a new concrete element linked to this model element at the given
        /// bounds.
        /// </summary>
        public override ConcreteCustomLabeledBox CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteCustomLabeledBox(this, bounds);
        }

        

        #endregion

    }
}
