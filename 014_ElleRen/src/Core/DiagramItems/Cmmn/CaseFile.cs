using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Cmmn
{
    /// <summary>
    /// Represents a CMMN case file model element.
    /// </summary>
    [System.Serializable]
    public class CaseFile : ModelElement
    {
        /// <inheritdoc />
        public override string TypeName => "cmmn-case-file";

        /// <summary>
        /// Gets the input.
        /// </summary>
        [Comparable]
        [ModelPart(IsReadOnly = true)]
        public IList<CaseFileItem> Input => OwnedItems.OfType<CaseFileItem>().ToList();

        /// <summary>
        /// Initializes a new instance of the <see cref="CaseFile"/> class.
        /// </summary>
        /// <param name="project">The project that this element is a part of.</param>
        /// <param name="name">The name of the element.</param>
        public CaseFile(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CaseFile"/> class.
        /// </summary>
        /// <param name="project">The project that this element is a part of.</param>
        /// <param name="name">The name of the element.</param>
        /// <param name="id">The unique id for this model element.</param>
        public CaseFile(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="CaseFile"/> class from being created.
        /// </summary>
        protected CaseFile()
        {
        }

        /// <inheritdoc />
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            // This element returns null here, so it gets no diagram shape of its own.
            return null;
        }

        /// <inheritdoc />
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <inheritdoc />
        public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, XElement elem)
        {
        }
    }
}
