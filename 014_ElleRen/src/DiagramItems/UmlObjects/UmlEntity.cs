using System;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;
using ElleRen.Utils;
using ElleRen.Diagrams;
using ElleRen.ProjectXml;
using ElleRen.ProjectFactories;

namespace ElleRen.DiagramItems.UmlObjects
{
    #region UML Entity

    /// <summary>
    /// This is base class for all UML items use in this framework.
    /// An abstraction layer above the DiagramItem class.
    /// </summary>
    [Serializable]
    public abstract class UmlEntity : AbstractDiagramItem
    {
        #region Contructors

        /// <summary>
        /// The parameter less constructor
        /// for compatiability with the serializer.
        /// </summary>
        protected UmlEntity()
            : base()
        {
        }

        /// <summary>
        /// Only in use-case story developement. This
        /// constructor is not used elsewhere.
        /// </summary>
        /// <param name="project">Project that this object is associated with.</param>
        /// <param name="name"></param>
        public UmlEntity(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// The second constructor used in case of the abstraction
        /// development.
        /// </summary>
        /// <param name="project">Project that this object is associated with.</param>
        /// <param name="name">The name of this uml entity.</param>
        /// <param name="id">The id of this uml entity.</param>
        public UmlEntity(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion // Constructors

    }

    #endregion // UML Entity
}
