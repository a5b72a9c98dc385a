/*
 * Defines the "matrix" diagram type, which holds a Matrix model. On first initialization it adds a
 * single abstract matrix element at the origin, 800 by 600, named after the diagram. The matrix is
 * written with the diagram's extra data and read back from the "matrix" child element on load.
 * Setting Matrix through the property follows the same lock-and-notify rule as other project
 * objects.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Matrices;
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Diagrams.Matrices
{
    [Serializable]
    public class MatrixDiagram : Diagram
    {
        protected MatrixDiagram()
        {
        }
        private Matrix matrix;

        public override string TypeName
        {
            get { return "matrix"; }
        }

        [ElleRen.Core.Projecting.Comparison.Comparable]
        public Matrix Matrix
        {
            get
            {
                return matrix;
            }
            set
            {
                // Ignored when unchanged or when this diagram is locked; otherwise a change
                // notification is raised.
                if (matrix != value && !IsLocked())
                {
                    matrix = value;
                    OnPropertyChanged(value);
                }
            }
        }

        public MatrixDiagram(IDiagramOwner owner, Matrix matrix)
            : base(owner)
        {
            // Assigned to the field directly, so no lock check or notification occurs during
            // construction.
            this.matrix = matrix;
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        public MatrixDiagram(IDiagramOwner owner, Matrix matrix, string id)
            : base(owner, id)
        {
            this.matrix = matrix;
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        protected override void OnFirstInitialization()
        {
            // The matrix element takes the diagram's current Name and a reference back to this
            // diagram.
            AbstractMatrixElement am = new AbstractMatrixElement(Project, Name, this);
            RectangleF location = new RectangleF(0, 0, 800, 600);

            IConcreteDiagramElement abstractMatrix = am.CreateDiagramElement(location);

            AddElement(abstractMatrix);
        }

        protected override void SaveOtherData(XmlTextWriter xw)
        {
            // A diagram without a matrix writes no matrix data.
            if (matrix != null)
            {
                matrix.Save(xw);
            }
        }

        protected override void LoadOtherData(XElement elem)
        {
            // Reads from the child element named "matrix" and replaces the field directly,
            // bypassing the lock check.
            matrix = Matrix.FromXElement(Project, elem.Element("matrix"));
        }

        /// <summary>
        /// Returns null, so this diagram type names no default relationship type.
        /// </summary>
        protected override Type GetDefaultRelationshipSystemType()
        {
            return null;
        }
    }
}
