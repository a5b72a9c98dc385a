using System.Drawing;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.Stereotyping;

namespace ElleRen.Core.DiagramItems.Uml
{
    //************************************************
    /// <summary>
    /// This class provides functionality for the data type model item.
    /// </summary>
    [System.Serializable()]
    public class UmlDataType : UmlDataType<ConcreteUmlDataType>, IUmlDataType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UmlDataType"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="name">The name.</param>
        public UmlDataType(Project project, string name) : base(project, name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlDataType"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="name">The name.</param>
        /// <param name="id">The id.</param>
        public UmlDataType(Project project, string name, string id) : base(project, name, id)
        {
        }

        /// <summary>
        /// Gets the type name.
        /// </summary>
        /// <value>The name of the type.</value>
        public override string TypeName
        {
            get
            {
                // The literal is the only type name this class reports. A rename changes what
                // every caller of TypeName sees for data types.
                return "data-type";
            }
        }


        //******************************
        /// <summary>
        /// Constructor to create the shape from a serialized file
        /// </summary>
        protected UmlDataType()
        {
        }

        //************************************************
        /// <summary>
        /// Overrides base class method for creating an instance of this class.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <returns></returns>
        public override ConcreteUmlDataType CreateTypedDiagramElement(RectangleF bounds)
        {
            // The new shape is placed at the given bounds and keeps a reference to this model
            // item. Each call builds a separate shape, so one data type can appear several times
            // on diagrams.
            ConcreteUmlDataType ret = new ConcreteUmlDataType(this, bounds);

            return ret;
        }
    }

}
