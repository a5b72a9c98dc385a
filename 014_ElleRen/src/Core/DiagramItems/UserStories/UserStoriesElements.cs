// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserStories;

    [Serializable]
    public class UserStory : ModelElement<global::ElleRen.Core.DiagramItems.UserStories.ConcreteUserStory>
    {
        public const string ElementTypeName = "user-story";

        public override string TypeName => ElementTypeName;

        protected UserStory() { }

        public UserStory(Project project, string name) : base(project, name) { }

        public UserStory(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserStories.ConcreteUserStory CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserStories.ConcreteUserStory(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteUserStory : ConcreteEntity<global::ElleRen.Core.DiagramItems.UserStories.UserStory>
    {
        protected ConcreteUserStory() { }

        public ConcreteUserStory(global::ElleRen.Core.DiagramItems.UserStories.UserStory item) : base(item) { }

        public ConcreteUserStory(global::ElleRen.Core.DiagramItems.UserStories.UserStory item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
