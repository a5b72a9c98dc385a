namespace ElleRen.Core.Projecting {
    /// <summary>
    /// Simple lookup object used for efficient searching of project items.
    /// </summary>
    public class ProjectItemLocator {

        private ProjectItemType type;
        public ProjectItemType Type {
            get { return type; }
            // All setters are private, so a locator cannot change after construction. That keeps
            // its hash stable while it is stored in a hash table.
            private set { type = value; }
        }

        private string parentId;
        public string ParentId {
            get {
                return parentId;
            }
            private set {
                parentId = value;
            }
        }

        private string diagramId;
        public string DiagramId {
            get {
                return diagramId;
            }
            private set {
                diagramId = value;
            }
        }

        private string itemId;
        public string ItemId {
            get {
                return itemId;
            }
            private set {
                itemId = value;
            }
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="ProjectItemLocator"/> class from being created.
        /// </summary>
        private ProjectItemLocator() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemLocator"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="id">The id.</param>
        public ProjectItemLocator(ProjectItemType type, string id) {
            // diagramId and parentId stay null. A null id only matches another null id in Equals.
            this.type = type;
            this.itemId = id;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemLocator"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="diagramId">The diagram guid.</param>
        /// <param name="id">The id.</param>
        public ProjectItemLocator(ProjectItemType type, string diagramId, string id) {
            this.type = type;
            this.itemId = id;
            this.diagramId = diagramId;
        }

        /// <summary>
        /// Gets the locator with parent.
        /// This method does not check the parent association to the child.
        /// </summary>
        /// <param name="type">The searched element type.</param>
        /// <param name="parentId">The searched element parent id.</param>
        /// <param name="diagramId">The diagram id.</param>
        /// <returns></returns>
        public static ProjectItemLocator GetLocatorWithParent(ProjectItemType type, string parentId, string diagramId) {
            // itemId stays null. This locator therefore only equals another one built through this
            // method with the same type, parent and diagram.
            return new ProjectItemLocator() { type = type, parentId = parentId, diagramId = diagramId };
        }

        /// <summary>
        /// Uses ordinal string equality. Ids differing only in case are different keys.
        /// </summary>
        public override bool Equals(object obj) {
            if (!(obj is ProjectItemLocator)) {
                return false;
            }

            ProjectItemLocator locator = (ProjectItemLocator)obj;
            if (locator.itemId != itemId) {
                return false;
            }

            if (locator.diagramId != diagramId) {
                return false;
            }

            if (locator.parentId != parentId) {
                return false;
            }

            if (locator.type != type) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every field that Equals compares is added in, and null fields contribute 0. Integer
        /// overflow wraps in the default unchecked context.
        /// </summary>
        public override int GetHashCode() {
            int hash = 0;
            hash += type.GetHashCode();
            hash += diagramId != null ? diagramId.GetHashCode() : 0;
            hash += parentId != null ? parentId.GetHashCode() : 0;
            hash += itemId != null ? itemId.GetHashCode() : 0;
            return hash;
        }
    }
}
