using System.Xml.Serialization;
using ElleRen.Projecting;
using ElleRen.ProjectBrowsing;
using ElleRen.DiagramItems.DataFlowObjects;

namespace ElleRen.Diagrams.Other
{
    /// <summary>
    /// A data-flow diagram is used to depict the flows of data in an information system. 
    /// </summary>
    public class DataFlowDiagram : Diagram
    {

        #region Properties

        /// <summary>
        /// Type key identifying data-flow diagrams.
        /// </summary>
        public override string TypeName
        {
            get { return "data-flow"; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor for data-flow diagrams.
        /// </summary>
        public DataFlowDiagram(Model model)
            : base(model)
        {
            // The default name is asked for after the base constructor has run, so the project
            // sees a fully constructed diagram.
            this.Name = model.Project.GetDefaultNameForDiagram(this);
        }

        /// <summary>
        /// Constructor, used internally for instantiation of packages by deserialization processes.
        /// </summary>
        public DataFlowDiagram(Model model, string id)
            : base(model, id)
        {
            // Loaded diagrams also receive a default name here; any stored name has to be assigned
            // after construction.
            this.Name = model.Project.GetDefaultNameForDiagram(this);
        }

        #endregion

    }

}
