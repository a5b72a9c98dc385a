using System.Xml;
using ElleRen.Core;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    //*******************************
    /// <summary>
    /// A dependency relationship between two model elements.
    /// </summary>
    [System.Serializable()]
    public class UmlDependency : UmlDependency<ConcreteUmlDependency>
    {
        /// <summary>The element's UML visibility (XMI import and export read and write it).</summary>
        public ElleRen.Types.VisibilityType Visibility { get; set; } = ElleRen.Types.VisibilityTypes.Undefined;

        //************
        /// <summary>
        /// Constructor - required by serialization
        /// </summary>
        protected UmlDependency()
        {
        }

        public UmlDependency(Project project, string name) : base(project, name)
        {
        }

        public UmlDependency(Project project, string name, string id) :
            base(project, name, id)
        {
        }

        public override string TypeName
        {
            get
            {
                return "dependency";
            }
        }


        //**********************
        public override ConcreteUmlDependency CreateTypedDiagramElement
            (System.Drawing.RectangleF bounds)
        {
            // The bounds are ignored. The shape is built from this dependency alone.
            return new ConcreteUmlDependency(this);
        }

        /// <summary>
        /// The body is empty and does not call the base, so no detail is written for a dependency.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }
}
