/*
 * Declares an abstract message-event kind of UML event that adds no members of its own, only
 * constructors that pass the project, the name and an optional id to the base event.
 */
namespace ElleRen.Core.DiagramItems.Uml
{
    using System;

    using ElleRen.Core.Projecting;

    [Serializable]
    public abstract class UmlMessageEvent : UmlEvent
    {
        #region Constructors and Destructor

        #region UmlMessageEvent(Project, string)

        public UmlMessageEvent(Project project, string name)
            : base(project, name)
        {
        }

        #endregion // UmlMessageEvent(Project, string)

        #region UmlMessageEvent(Project, string, string)

        public UmlMessageEvent(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion // UmlMessageEvent(Project, string, string)

        #region UmlMessageEvent()

        /// <summary>
        /// Because the class is abstract, this constructor can only be reached from derived
        /// constructors, and it leaves all setup to the base.
        /// </summary>
        protected UmlMessageEvent()
        {
        }

        #endregion // UmlMessageEvent()
        #endregion // Constructors and Destructor
    }
}
