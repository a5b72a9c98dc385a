/*
 * Abstract base for fault-tree events that hold a decimal probability. The probability is edited
 * through a property that respects the element's lock and change tracking, read through the
 * virtual CalculateProbability, and stored in an fta-event child element.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.FaultTreeAnalysis
{
    /// <summary>
    /// Base of the fault-tree events: an event with the probability it occurs, which is what the
    /// gates above it calculate with.
    /// </summary>
    [Serializable]
    public abstract class FtaEvent<T> : ModelElement<T>, IFtaElement where T : class, IConcreteDiagramElement
    {
        private decimal probability;

        protected FtaEvent()
        {
        }

        protected FtaEvent(Project project, string name) : base(project, name)
        {
        }

        protected FtaEvent(Project project, string name, string id) : base(project, name, id)
        {
        }

        public decimal Probability
        {
            get { return probability; }
            set
            {
                // Equal values and locked elements are ignored. Otherwise the element is marked
                // changed before the field is set, and listeners are told afterwards.
                if (probability != value && !IsLocked())
                {
                    MarkAsChanged();
                    probability = value;
                    OnPropertyChanged(value, nameof(Probability));
                }
            }
        }

        /// <summary>
        /// Returns the stored value; derived classes may override this to compute one.
        /// </summary>
        public virtual decimal CalculateProbability()
        {
            return probability;
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("fta-event");
            // The invariant culture always writes "." as the decimal point, for example 0.25,
            // whatever the user's locale.
            xw.WriteAttributeString("probability", probability.ToString(CultureInfo.InvariantCulture));
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement eventElem = elem.Element("fta-event");
            // A missing element or a value that does not parse leaves the probability as it is.
            // Loading sets the field directly, so no change is marked and no event is raised.
            if (eventElem != null && decimal.TryParse(SimXmlReader.GetValue(eventElem.Attribute("probability")), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value))
                probability = value;
        }
    }
}
