namespace ElleRen.Core.DiagramItems.Uml
{
    using System;
    using System.Drawing;

    using ElleRen.Core.Projecting;

    /// <summary>
    /// See Message Occurrence Specification in the UML 2.4 specification
    /// </summary>
    [Serializable]
    public class UmlLostMessage : UmlSequenceAction, IDisposable
    {
        #region Public Properties

        /// <summary>
        /// Lost message: a sequence action whose diagram element is a ConcreteUmlLostMessage.
        /// </summary>
        public override string TypeName
        {
            get
            {
                // Type name reported for lost messages; changing it changes what other code sees
                // as this element's type.
                return "lost-message";
            }
        }

        #endregion // Public Properties

        #region Constructors and Destructor

        #region UmlLostMessage()

        /// <summary>
        /// Del serialization constructor
        /// </summary>
        protected UmlLostMessage()
            : base()
        {
        }

        #endregion // UmlLostMessage()
        #region UmlLostMessage(Project,UmlSequenceActionType,string)

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlLostMessage" /> class.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="type">The type.</param>
        /// <param name="name">The name.</param>
        public UmlLostMessage(Project project, UmlSequenceActionType type, string name)
            : base(project, type, name)
        {
        }

        #endregion // UmlLostMessage(Project,UmlSequenceActionType,string)

        #region UmlLostMessage(Project,UmlSequenceActionType,string,string)

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlLostMessage" /> class.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="type">The type.</param>
        /// <param name="name">The name.</param>
        /// <param name="id">The identifier.</param>
        public UmlLostMessage(Project project, UmlSequenceActionType type, string name, string id)
            : base(project, type, name, id)
        {
        }

        #endregion // UmlLostMessage(Project,UmlSequenceActionType,string,string)
        #endregion // Constructors and Destructor

        #region Public Methods

        #region IDisposable.Dispose()

        /// <summary>
        /// Explicit implementation with an empty body, so disposing an instance releases nothing
        /// and is reachable only through an IDisposable reference.
        /// </summary>
        void IDisposable.Dispose()
        {
        }

        #endregion // Dispose()

        #region CreateTypedDiagramElement(RectangleF)

        /// <summary>
        /// Declared to return the base ConcreteUmlSequenceAction while always creating a
        /// ConcreteUmlLostMessage, so callers must cast to reach the specific type.
        /// </summary>
        public override ConcreteUmlSequenceAction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlLostMessage(this, bounds);
        }

        #endregion // CreateTypedDiagramElement(RectangleF)
        #endregion // Public Methods
    }
}
