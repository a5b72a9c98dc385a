/*
 * A model element that refers to a matrix diagram and exposes that diagram's matrix. Saving writes
 * the diagram's Uid as the "ref" attribute of a "matrix" child element. Loading only stores that
 * reference text. BindToEntities later resolves the text against the project, so it must run after
 * the project's diagrams are available.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Diagrams.Matrices;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Matrices
{
	[Serializable]
	public class AbstractMatrixElement : ModelElement, IBindableFromProject
	{
		#region Fields

		/// <summary>
		/// Holds the reference read from XML until BindToEntities resolves it. It is cleared once a
		/// matching diagram is found.
		/// </summary>
		private string matrixDiagramRef;
		private MatrixDiagram matrixDiagram;

		#endregion Fields

		#region Public Properties

		public MatrixDiagram MatrixDiagram
		{
			get { return matrixDiagram; }
			set
			{
				if (matrixDiagram != value)
				{
					// While the element is locked, the new value is silently dropped and no change
					// notification fires.
					if (!IsLocked())
					{
						matrixDiagram = value;
						OnPropertyChanged(value, "MatrixDiagram");
					}
				}
			}
		}

		[Comparable]
		public Matrix Matrix
		{
			get
			{
				if (matrixDiagram == null)
					return null;
				
				return matrixDiagram.Matrix;
			}
		}

		public override string TypeName
		{
			get { return "matrix"; }
		}

		#endregion Public Properties

		#region Constructors

		protected AbstractMatrixElement()
			: base() { }

		public AbstractMatrixElement(Project project, string name, MatrixDiagram matrixDiagram)
			: base(project, name)
		{
			this.matrixDiagram = matrixDiagram;
		}

		public AbstractMatrixElement(Project project, string name, string id, MatrixDiagram matrixDiagram)
			: base(project, name, id)
		{
			this.matrixDiagram = matrixDiagram;
		}

		#endregion Constructors

		#region Concrete Diagram Element Creation
		
		public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
		{
			return new ConcreteMatrixElement(this, bounds);
		}
		#endregion
		
		#region Save, Restore, and Bind

		public override void SaveDetail(XmlTextWriter xw)
		{
			xw.WriteStartElement("matrix");
			if (matrixDiagram != null)
				xw.WriteAttributeString("ref", matrixDiagram.Uid);
			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
			XElement subElem = elem.Element("matrix");
			if (subElem != null)
				matrixDiagramRef = GarreTix.Common.Utils.XmlUtils.GetValue(subElem.Attribute("ref"));
		}

		public bool BindToEntities(ElleRen.Core.Projecting.Project project)
		{
			if (!string.IsNullOrWhiteSpace(matrixDiagramRef))
			{
				// If the id matches a diagram that is not a MatrixDiagram, the `as` cast gives
				// null and binding fails. The reference text is kept in that case.
				matrixDiagram = project.GetDiagramById(matrixDiagramRef) as MatrixDiagram;
				if (matrixDiagram == null)
					return false;

				// Clearing the reference makes later calls return true without repeating the
				// lookup.
				matrixDiagramRef = null;
			}

			return true;
		}

		#endregion
	}
}
