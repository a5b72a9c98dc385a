/*
 * Abstract base for user-interface model elements; it adds nothing and only passes the project,
 * name and id on to AbstractDiagramItem.
 */
using System;
using ElleRen.Projecting;
using ElleRen.Utils;

namespace ElleRen.DiagramItems.UserInterface {
    [Serializable]
    public abstract class UIObject : AbstractDiagramItem {

        protected UIObject() {
        }

        public UIObject(Project project, string name) : base(project, name) {

        }

        public UIObject(Project project, string name, string id) : base(project, name, id) {

        }

    }
}
