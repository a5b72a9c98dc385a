/*
 * Base for diagram relations that join a from item and a to item. Each item setter keeps the ends'
 * Relations lists in step: it unhooks the relation from the old item, hooks it onto the new one
 * and copies the new item's Uid into the matching id field. The id fields can also be set on their
 * own, without touching any Relations list.
 */
using System;
using System.Collections.Generic;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems {
    [Serializable]
    public abstract class AbstractRelation : AbstractDiagramItem {

        private string fromItemId;
        public string FromItemId {
            get { return fromItemId; }
            set { fromItemId = value; }
        }

        private string toItemId;
        public string ToItemId {
            get { return toItemId; }
            set { toItemId = value; }
        }

        private AbstractDiagramItem fromItem;
        public AbstractDiagramItem FromItem {
            get { return fromItem; }
            set {
                // Setting null unhooks the relation from the old item but leaves FromItemId
                // holding the old uid.
                if (fromItem != null) {
                    fromItem.Relations.Remove (this);
                }
                fromItem = value;
                if (fromItem != null) {
                    fromItem.Relations.Add (this);
                    fromItemId = fromItem.Uid;
                }
            }
        }

        private AbstractDiagramItem toItem;
        public AbstractDiagramItem ToItem {
            get { return toItem; }
            set {
                // Setting null unhooks the relation from the old item but leaves ToItemId holding
                // the old uid.
                if (toItem != null) {
                    toItem.Relations.Remove (this);
                }
                toItem = value;
                if (toItem != null) {
                    toItem.Relations.Add (this);
                    toItemId = toItem.Uid;
                }
            }
        }

        protected AbstractRelation () {

        }

        public AbstractRelation(Project project, string name) : base(project, name) {
        }

        public AbstractRelation(Project project, string name, string id) : base(project, name, id) {
        }
    }
}
