/*
 * Defines the UML merge node as a redefinable model element whose type name comes from the public
 * ElementTypeName constant. It creates ConcreteUmlMerge diagram elements bound to itself. Its XML
 * save and load overrides only call the base versions, so a merge stores no detail beyond what the
 * base element writes and reads.
 */
namespace ElleRen.Core.DiagramItems.Uml
{
    using System;
    using System.Drawing;
    using System.Xml;
    using System.Xml.Linq;

    using ElleRen.Core.Projecting;
    using ElleRen.ProjectXml;

    [Serializable]
    public class UmlMerge : UmlRedefinableElement<ConcreteUmlMerge>
    {
        #region Public Constants

        /// <summary>
        /// As a compile-time constant, this value is copied into every assembly that uses it, so
        /// changing it also requires rebuilding those assemblies.
        /// </summary>
        public const string ElementTypeName = "merge";

        #endregion // Public Constants

        #region Public Properties

        #region TypeName

        public override string TypeName
        {
            get
            {
                return ElementTypeName;
            }
        }

        #endregion // TypeName

        #endregion // Public Properties

        #region Constructors and Destructor

        #region UmlMerge()

        /// <summary>
        /// Del serialization constructor
        /// </summary>
        protected UmlMerge()
        {
        }

        #endregion // UmlMerge()

        #region UmlMerge(Project,string)

        public UmlMerge(Project project, string name)
            : base(project, name)
        {
        }

        #endregion // UmlMerge(Project,string)

        #region UmlMerge(Project,string,string)

        public UmlMerge(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion // UmlMerge(Project,string,string)
        #endregion // Constructors and Destructor

        #region Public Methods

        #region CreateDiagramElement
       
        public override ConcreteUmlMerge CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlMerge(this, bounds);
        }

        #endregion // CreateDiagramElement

        #region SaveDetail

        /// <summary>
        /// Writes only what the base element writes; any field added to a merge must be written
        /// here and read back in the same form in SetDetailsFromXElement.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
        }

        #endregion // SaveDetail

        #region SetDetailsFromXElement

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
        }
        #endregion // SetDetailsFromXElement

        #endregion // Public Methods
    }
}
