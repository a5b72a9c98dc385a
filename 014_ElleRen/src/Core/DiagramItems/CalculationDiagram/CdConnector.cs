using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Algorithms.Model;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    /// <summary>
    /// Represents a connector in the calculation diagram.
    /// </summary>
    [Serializable()]
    public class CdConnector : AbstractRelation<ConcreteCdConnector>
    {
        #region Public static fields
        /// <summary>
        /// Contains name of this model element type.
        /// </summary>
        public const string ElementTypeName = "cd-connector";
        #endregion

        #region Declaration section

        /// <summary>
        /// Holds the value of the Filter property.
        /// </summary>
        private string filter;

        #endregion

        #region Public properties
        /// <summary>
        /// Gets element type name.
        /// </summary>
        public override string TypeName
        {
            get { return ElementTypeName; }
        }

        /// <summary>
        /// Gets or sets the filter applied to the connected input.
        /// </summary>
        [Comparable]
        [ModelPart]
        public string Filter
        {
            get { return filter; }
            set
            {
                // The setter marks the element changed only when the value differs and the element
                // is not locked.
                if (filter != value && !IsLocked())
                {
                    MarkAsChanged();
                    filter = value;
                    OnPropertyChanged(value, nameof(Filter));
                }
            }
        }
        #endregion

        #region Constructors and destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CdConnector"/> class.
        /// </summary>
        protected CdConnector()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CdConnector"/> class.
        /// </summary>
        /// <param name="project">The project where this model element belongs.</param>
        /// <param name="name">The name of this model element.</param>
        public CdConnector(Project project, String name)
            : base(project, name)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CdConnector"/> class.
        /// </summary>
        /// <param name="project">The project where this model element belongs.</param>
        /// <param name="name">The name of this model element.</param>
        /// <param name="id">The unique identificator of this model element.</param>
        public CdConnector(Project project, String name, String id)
            : base(project, name, id)
        {

        }
        #endregion

        #region Public methods

        /// <inheritdoc/>
        public override ConcreteCdConnector CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds are ignored, because a connector is drawn between the elements it joins
            // and not inside a rectangle.
            return new ConcreteCdConnector(this);
        }

        /// <inheritdoc/>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("connector");

            // An empty filter is not written, so after loading it comes back as whatever the
            // reader returns for a missing attribute.
            if (!string.IsNullOrEmpty(filter))
                xw.WriteAttributeString("filter", this.filter);

            xw.WriteEndElement();
        }

        /// <inheritdoc/>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The base details are loaded first because connector details are stored next to the
            // relation data handled by the base class.
            base.SetDetailsFromXElement(reader, elem);
            var data = elem.Element("connector");
            if (data != null)
            {
                // Assigns the field directly, unlike the Filter setter, so loading does not mark
                // the element changed or raise change events.
                this.filter = XmlUtils.GetValue(data.Attribute("filter"));
            }
        }
        #endregion
    }
}
