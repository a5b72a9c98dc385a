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

    /// <summary>
    /// A user story in the model, with its story text, priority and estimate, and its links to an
    /// actor, an epic, a parent story and a sprint. Each link is kept both as an object and as an
    /// id.
    /// </summary>
    [Serializable]
    public class UserStory : ModelElement<global::ElleRen.Core.DiagramItems.UserStories.ConcreteUserStory>
    {
        /// <summary>
        /// TypeName returns this name for every user story.
        /// </summary>
        public const string ElementTypeName = "user-story";

        public override string TypeName => ElementTypeName;

        protected UserStory() { }

        public UserStory(Project project, string name) : base(project, name) { }

        public UserStory(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The new shape is tied to this story and placed at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UserStories.ConcreteUserStory CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserStories.ConcreteUserStory(this, bounds);

        /// <summary>A story or an epic (a large story that others belong to).</summary>
        public UserStoryType Type { get; set; }

        /// <summary>"As a [user type] ...": the kind of user, as text or as an actor of the model.</summary>
        public string UserType { get; set; }

        /// <summary>
        /// The getter passes the cached object by ref, together with the stored id, to
        /// ElementDetails.Resolve. The setter stores the object and its Uid, so setting null also
        /// clears the id.
        /// </summary>
        public global::ElleRen.Core.DiagramItems.UmlObjects.UmlActor Actor { get => ElementDetails.Resolve(Project, ref actor, actorRef); set => actorRef = (actor = value)?.Uid; }

        /// <summary>"... I want [goal] ..."</summary>
        public string Goal { get; set; }

        /// <summary>"... so that [reason]."</summary>
        public string Reason { get; set; }

        /// <summary>
        /// Saved as a whole number. A missing or unparsable value loads as 0.
        /// </summary>
        public int Priority { get; set; }

        /// <summary>The epic that the story belongs to.</summary>
        public UserStory Epic { get => ElementDetails.Resolve(Project, ref epic, epicRef); set => epicRef = (epic = value)?.Uid; }

        /// <summary>The story that this one details.</summary>
        public UserStory Parent { get => ElementDetails.Resolve(Project, ref parent, parentRef); set => parentRef = (parent = value)?.Uid; }

        /// <summary>
        /// Same pattern as Actor: the sprint is reached through the cached field and sprintRef.
        /// </summary>
        public Sprint Sprint { get => ElementDetails.Resolve(Project, ref sprint, sprintRef); set => sprintRef = (sprint = value)?.Uid; }

        /// <summary>
        /// These caches are set to null on load, so the next property read resolves them again from
        /// the ids just read.
        /// </summary>
        private global::ElleRen.Core.DiagramItems.UmlObjects.UmlActor actor;
        private UserStory epic;
        private UserStory parent;
        private Sprint sprint;

        /// <summary>The ids of the actor, epic, parent and sprint, which the project file keeps.</summary>
        private string actorRef, epicRef, parentRef, sprintRef;

        /// <summary>
        /// Only days, hours and minutes are saved. For example, 1 day 4 h 30 min 15 s is written as
        /// "1d 4h 30m", and the 15 seconds do not come back on load.
        /// </summary>
        public TimeSpan EstimatedTime { get; set; }

        /// <summary>The estimate as days, hours and minutes ("1d 4h 30m"); empty when there is none.</summary>
        public string GetEstimatedTimeString()
        {
            // A part is added only when it is above zero. A zero estimate gives "", and 90 minutes
            // gives "1h 30m".
            var parts = new System.Collections.Generic.List<string>();
            if (EstimatedTime.Days > 0) parts.Add(EstimatedTime.Days + "d");
            if (EstimatedTime.Hours > 0) parts.Add(EstimatedTime.Hours + "h");
            if (EstimatedTime.Minutes > 0) parts.Add(EstimatedTime.Minutes + "m");
            return string.Join(" ", parts);
        }

        /// <summary>Reads an estimate written as GetEstimatedTimeString writes it; a plain number is hours, anything else nothing.</summary>
        public static TimeSpan ParseEstimatedTime(string text)
        {
            TimeSpan result = TimeSpan.Zero;
            // A null text yields TimeSpan.Zero, and runs of spaces are skipped.
            foreach (string part in (text ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The last character is the unit if it is a letter. For "2.5" it is '5', so the
                // whole part is the number.
                char unit = char.ToLowerInvariant(part[part.Length - 1]);
                string number = char.IsLetter(unit) ? part.Substring(0, part.Length - 1) : part;
                // The number is parsed with the invariant culture. A part that does not parse,
                // such as "xh", is skipped and adds nothing.
                if (!double.TryParse(number, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double value))
                    continue;
                // 'd' means days and 'm' means minutes. Anything else, including 'h', another
                // letter or no unit, means hours. So "1d 4h 30m" gives 1 day 4 h 30 min, and "2.5"
                // gives 2 h 30 min.
                result += unit == 'd' ? TimeSpan.FromDays(value) : unit == 'm' ? TimeSpan.FromMinutes(value) : TimeSpan.FromHours(value);
            }
            return result;
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // The enum name is written here and read back with Enum.TryParse on load.
            xw.WriteAttributeString("story-type", Type.ToString());
            xw.WriteAttributeString("user-type", UserType ?? "");
            xw.WriteAttributeString("goal", Goal ?? "");
            xw.WriteAttributeString("reason", Reason ?? "");
            xw.WriteAttributeString("priority", Priority.ToString());
            xw.WriteAttributeString("estimated-time", GetEstimatedTimeString());
            // The four ids go under "user-story-links" with these keys. SetDetailsFromXElement
            // reads the same keys, so the two lists must stay in step.
            ElementDetails.Save(xw, "user-story-links", ("actor", actorRef), ("epic", epicRef), ("parent", parentRef), ("sprint", sprintRef));
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // A missing or unknown story type loads as UserStoryType.Default.
            Type = Enum.TryParse(SimXmlReader.GetValue(elem.Attribute("story-type")), out UserStoryType type) ? type : UserStoryType.Default;
            UserType = SimXmlReader.GetValue(elem.Attribute("user-type"));
            Goal = SimXmlReader.GetValue(elem.Attribute("goal"));
            Reason = SimXmlReader.GetValue(elem.Attribute("reason"));
            Priority = int.TryParse(SimXmlReader.GetValue(elem.Attribute("priority")), out int priority) ? priority : 0;
            // The estimate goes through ParseEstimatedTime, the reverse of the string written on
            // save.
            EstimatedTime = ParseEstimatedTime(SimXmlReader.GetValue(elem.Attribute("estimated-time")));
            actorRef = ElementDetails.Get(elem, "user-story-links", "actor");
            epicRef = ElementDetails.Get(elem, "user-story-links", "epic");
            parentRef = ElementDetails.Get(elem, "user-story-links", "parent");
            sprintRef = ElementDetails.Get(elem, "user-story-links", "sprint");
            // The caches are cleared after the ids are replaced, so no object from before the load
            // is kept.
            actor = null;
            epic = parent = null;
            sprint = null;
        }
    }

    /// <summary>
    /// The diagram shape of a UserStory. It saves no details of its own.
    /// </summary>
    [Serializable]
    public class ConcreteUserStory : ConcreteEntity<global::ElleRen.Core.DiagramItems.UserStories.UserStory>
    {
        protected ConcreteUserStory() { }

        public ConcreteUserStory(global::ElleRen.Core.DiagramItems.UserStories.UserStory item) : base(item) { }

        public ConcreteUserStory(global::ElleRen.Core.DiagramItems.UserStories.UserStory item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
