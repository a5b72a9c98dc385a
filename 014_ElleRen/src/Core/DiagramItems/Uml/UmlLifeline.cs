/*
 * Defines the concrete lifeline model element by closing the generic UmlLifeline base over
 * ConcreteUmlLifeline, so its factory returns that diagram type. It reports the type name
 * "lifeline" and adds no state or persistence of its own. Its constructors pass the project, the
 * name and an optional id straight to the base.
 */
namespace ElleRen.Core.DiagramItems.Uml
{
    using System;
    using System.Drawing;

    using ElleRen.Core.Commands.Mementos;
    using ElleRen.Core.DataTypes;
    using ElleRen.Core.Projecting;
    using ElleRen.ProjectXml;

    [Serializable]
    public class UmlLifeline : UmlLifeline<ConcreteUmlLifeline>
    {
        #region Public Properties

        public override string TypeName
        {
            get
            {
                return "lifeline";
            }
        }

        #endregion // Public Properties

        #region Constructors and Destructor

        #region UmlLifeline(Project,string)

        public UmlLifeline(Project project, string name)
            : base(project, name)
        {
        }
        #endregion // UmlLifeline(Project, string)

        #region UmlLifeline(Project,string, string)

        public UmlLifeline(Project project, string name, string id)
            : base(project, name, id)
        {
        }
        #endregion // UmlLifeline(Project, string, string)
        #endregion // Constructors and Destructor

        #region Protected Properties

        #region UmlLifeline()

        /// <summary>
        /// Sets nothing itself; all initialisation comes from the base class's parameterless
        /// constructor.
        /// </summary>
        protected UmlLifeline()
        {
        }
        #endregion // UmlLifeline()
        #endregion // Protected Properties

        #region Protected Methods

        #region CreateDiagramElement(RectangleF bounds)

        /// <summary>
        /// Each call returns a new ConcreteUmlLifeline bound to this lifeline at the given bounds;
        /// nothing is cached.
        /// </summary>
        public override ConcreteUmlLifeline CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlLifeline(this, bounds);
        }

        #endregion // CreateDiagramElement(RectangleF bounds)
        #endregion // Protected Methods
    }
}
