using System.Collections.Generic;
using System.Xml;
using ElleRen.Projecting;
using ElleRen.DiagramItems.Concrete;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents UML state item.
    /// </summary>
    [System.Serializable]
    public class UmlState : UmlEntity
    {
        /// <summary>
        /// Stored in memory only; SaveDetail writes nothing and SetDetailsFromXElement reads
        /// nothing, so it isn't saved with the project.
        /// </summary>
        string stateInvariant;

        #region Properties
        /// <summary>
        /// Gets the type of the UML state item.
        /// </summary>
        public override string TypeName
        {
            get { return "state"; }
        }
        /// <summary>
        /// Gets and sets the state invariant.
        /// </summary>
        public string StateInvariant
        {
            get { return stateInvariant; }
            set { stateInvariant = value; }
        }
        /// <summary>
        /// Gets and sets the actions.
        /// </summary>
        public List<KeyValuePair<string, string>> Actions
        {
            get { return this.actions; }
            set { this.actions = value; }
        }

        /// <summary>
        /// Each pair holds two strings; the list isn't written to XML by this class either.
        /// </summary>
        private List<KeyValuePair<string, string>> actions = new List<KeyValuePair<string, string>>();
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlState"/> class.
        /// </summary>
        protected UmlState()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="UmlState"/> class.
        /// </summary>
        /// <param name="project">Project that will contain <see cref="UmlState"/>.</param>
        /// <param name="name">Name of the state.</param>
        public UmlState(Project project, string name)
            : base(project, name)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="UmlState"/> class.
        /// </summary>
        /// <param name="project">Project that will contain <see cref="UmlState"/>.</param>
        /// <param name="name">Name of the state.</param>
        /// <param name="id">ID of the state.</param>
        public UmlState(Project project, string name, string id)
            : base(project, name, id)
        {
        }
        /// <summary>
        /// Gets the concrete state item.
        /// </summary>
        /// <param name="bounds">Bouds of the state.</param>
        /// <returns><see cref="ConcreteUmlState"/> object.</returns>
        public override ConcreteDiagramItem GetConcreteItem(System.Drawing.RectangleF bounds)
        {
            // Every call gives a new ConcreteUmlState for the same model state, each with its own
            // bounds.
            return new ConcreteUmlState(this, bounds);
        }
        /// <summary>
        /// Writes no details for the state item.
        /// </summary>
        /// <param name="xw"><see cref="XmlTextWriter"/> object as an argument.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Empty on purpose so this state reads no detail elements, matching SaveDetail.
        /// </summary>
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
    }
}
