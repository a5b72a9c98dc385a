/*
 * Models a SysML message as a relation that supports stereotypes and has no state of its own. Its
 * diagram element is built from the model alone, ignoring the given bounds. Saving and loading
 * write and read nothing for it, and neither calls the base versions.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using ElleRen.Core.Design;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2
{
    public class SysMLMessage : AbstractRelation<ConcreteSysMLMessage>
    {
        #region Constructors

        /// <summary>
        /// Protected, so only derived classes can construct it without a project and name.
        /// </summary>
        protected SysMLMessage() { }

        public SysMLMessage(Project project, string name) : base(project, name)
        {
        }

        public SysMLMessage(Project project, string name, string id) : base(project, name, id)
        {
        }

        #endregion

        #region IModelElement Members

        public override string TypeName => "sysml2-message";

        public override bool HasStereotypes => true;

        #endregion

        #region Methods

        public override void InitializeLists()
        {
            // Adds nothing beyond the base list initialization.
            base.InitializeLists();
        }

        #endregion

        #region IInteractiveDiagramItem Members

        public override ConcreteSysMLMessage CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is not passed on; the concrete element is built from this model
            // element alone.
            return new ConcreteSysMLMessage(this);
        }

        #endregion

        #region Serialization / Saving / Loading / Project XML

        /// <summary>
        /// Writes no detail content and does not call the base SaveDetail.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Reads nothing, which matches the empty save.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        #endregion
    }
}
