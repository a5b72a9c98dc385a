/*
 * Models one animation step on a slide: its effect type, timing in milliseconds, whether it waits
 * for a click, and the diagram elements it animates. Every property setter skips unchanged values
 * and locked objects, then reports the change through the owning slide's change notifier and
 * content-change call. When loading, FromXElement keeps element references as plain ID strings.
 * BindReferences must then be called with the slide to turn those strings into live elements. Save
 * writes the same attribute names and "element" children that FromXElement reads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Cloning;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Synchro.Synchronization;
using System.Runtime.CompilerServices;

namespace ElleRen.Core.Diagrams.Presentation
{
    [Serializable]
    public class Animation : IChangeNotifiable, ISynchronizable
    {
        /// <summary>
        /// The owning slide. It supplies the change notifier, content-change notifications and,
        /// through its project, the lock manager.
        /// </summary>
        private Slide owner;
        private AnimationType type = AnimationType.Fade;
        private int waitBeforeInMS;
        private int waitAfterInMS;
        /// <summary>
        /// New animations last 1000 ms and use Fade. Loading from XML overwrites both defaults.
        /// </summary>
        private int durationInMS = 1000;
        private bool continueOnClick;
        /// <summary>
        /// IDs read from XML that have not yet been matched to elements. Entries are removed as
        /// BindReferences resolves them.
        /// </summary>
        private List<string> animatedElementRefs;
        private NotifyingList<IConcreteDiagramElement> animatedElements;

        [ComparisonKey]
        [UniqueIdField]
        public string ObjectUniqueID { get; set; }

        public Slide Owner
        {
            get
            {
                return this.owner;
            }
            set
            {
                // The new owner is stored before notifying, so the notification goes to the new
                // slide's change notifier, not the old one.
                if (this.owner != value && !this.IsLocked())
                {
                    owner = value;
                    OnPropertyChanged(value);
                }
            }
        }

        public AnimationType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                if (this.type != value && !this.IsLocked())
                {
                    type = value;
                    OnPropertyChanged(value);
                }
            }
        }

        public int WaitBeforeInMS
        {
            get { return waitBeforeInMS; }
            set
            {
                if (waitBeforeInMS != value && !this.IsLocked())
                {
                    waitBeforeInMS = value;
                    OnPropertyChanged(value);
                }
            }
        }

        public int WaitAfterInMS
        {
            get { return waitAfterInMS; }
            set
            {
                if (waitAfterInMS != value && !this.IsLocked())
                {
                    waitAfterInMS = value;
                    OnPropertyChanged(value);
                }
            }
        }

        public int DurationInMS
        {
            get { return durationInMS; }
            set
            {
                if (durationInMS != value && !this.IsLocked())
                {
                    durationInMS = value;
                    OnPropertyChanged(value);
                }
            }
        }

        public bool ContinueOnClick
        {
            get { return continueOnClick; }
            set
            {
                if (continueOnClick != value && !this.IsLocked())
                {
                    continueOnClick = value;
                    OnPropertyChanged(value);
                }
            }
        }

        /// <summary>
        /// Returns the live list, so callers add and remove elements on it directly.
        /// </summary>
        public NotifyingList<IConcreteDiagramElement> AnimatedElements => this.animatedElements;

        public ObjectChangeNotifier ChangeNotifier
        {
            get
            {
                // With no owner there is no notifier, and OnPropertyChanged then only skips the
                // notifier call.
                if (this.owner != null)
                {
                    return owner.ChangeNotifier;
                }
                return null;
            }
        }

        public Animation()
        {
            // The list is created with this animation as owner and the field name
            // "animatedElements".
            this.animatedElements = new NotifyingList<IConcreteDiagramElement>(this, "animatedElements");
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a setter such as DurationInMS
        /// reports "DurationInMS" without passing it.
        /// </summary>
        public void OnPropertyChanged(object newValue, [CallerMemberName] string propertyName = "")
        {
            if (this.ChangeNotifier != null)
            {
                this.ChangeNotifier.NotifyPropertyChange(this, propertyName, newValue);
            }
            // Besides the per-property notification, the owning slide is told that its content
            // changed.
            if (this.owner != null)
            {
                this.owner.NotifyContentChange();
            }
        }

        public static Animation FromXElement(XElement xElement)
        {
            // Fields are set directly instead of through the setters. This skips the lock check
            // and change notifications, and the new animation has no owner yet anyway.
            Animation animation = new Animation();
            animation.ObjectUniqueID = XmlUtils.GetValue(xElement.Attribute("id"));
            // Only strings listed in AnimationTypeFromString are accepted. Any other type value
            // throws NotImplementedException.
            animation.type = AnimationTypeFromString(XmlUtils.GetValue(xElement.Attribute("type")));
            animation.durationInMS = Parsers.ParseIntInvariant(XmlUtils.GetValue(xElement.Attribute("duration")), 0);
            animation.waitBeforeInMS = Parsers.ParseIntInvariant(XmlUtils.GetValue(xElement.Attribute("wait-before")), 0);
            animation.waitAfterInMS = Parsers.ParseIntInvariant(XmlUtils.GetValue(xElement.Attribute("wait-after")), 0);
            animation.continueOnClick = XmlUtils.GetBooleanValue(xElement.Attribute("continue-on-click"), false);
            // The references are only collected here. The elements are looked up later by
            // BindReferences, once the slide's elements exist.
            animation.animatedElementRefs = new List<string>();
            foreach (var animatedElementElement in xElement.Elements("element"))
            {
                animation.animatedElementRefs.Add(XmlUtils.GetValue(animatedElementElement.Attribute("ref")));
            }
            return animation;
        }

        /// <summary>
        /// Returns true when no references are pending, whether there were none or all have now
        /// resolved.
        /// </summary>
        public bool BindReferences(Slide slide)
        {
            if (this.animatedElementRefs != null && this.animatedElementRefs.Count > 0)
            {
                // Loops over a copy because matched IDs are removed from the list inside the loop.
                foreach (var aer in new List<string>(this.animatedElementRefs))
                {
                    // Matches on element Iid, taking the first element found. For refs ["a", "b"]
                    // where only "a" exists, "a" is added and removed, and "b" stays pending. The
                    // call returns false, and a later call retries only "b".
                    var element = slide.AllElements.FirstOrDefault(x => x.Iid == aer);
                    if (element != null)
                    {
                        animatedElements.Add(element);
                        this.animatedElementRefs.Remove(aer);
                    }
                }
                return this.animatedElementRefs.Count == 0;
            }
            return true;
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("animation");
            xw.WriteAttributeString("id", this.ObjectUniqueID);
            xw.WriteAttributeString("type", AnimationTypeToString(this.type));
            // Numbers are written with the invariant culture so they read back the same regardless
            // of the machine's locale.
            xw.WriteAttributeString("duration", this.durationInMS.ToString(System.Globalization.CultureInfo.InvariantCulture));
            xw.WriteAttributeString("wait-before", this.waitBeforeInMS.ToString(System.Globalization.CultureInfo.InvariantCulture));
            xw.WriteAttributeString("wait-after", this.waitAfterInMS.ToString(System.Globalization.CultureInfo.InvariantCulture));
            xw.WriteAttributeString("continue-on-click", XmlUtils.BooleanToString(this.continueOnClick));

            // Only elements already bound into AnimatedElements are written, each as an "element"
            // child carrying its Iid in "ref".
            foreach (var item in this.animatedElements)
            {
                xw.WriteStartElement("element");
                xw.WriteAttributeString("ref", item.Iid);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        public static string AnimationTypeToString(AnimationType type)
        {
            switch (type)
            {
                case AnimationType.None:
                    // None is written as an empty string, which AnimationTypeFromString maps back
                    // to None.
                    return "";
                case AnimationType.Fade:
                    return "fade";
                case AnimationType.DrawFromLeft:
                    return "left";
                case AnimationType.DrawFromRight:
                    return "right";
                case AnimationType.DrawFromTop:
                    return "top";
                case AnimationType.DrawFromBottom:
                    return "bottom";
                case AnimationType.SpreadFromLeft:
                    return "spread-left";
                case AnimationType.SpreadFromRight:
                    return "spread-right";
                case AnimationType.SpreadFromTop:
                    return "spread-top";
                case AnimationType.SpreadFromBottom:
                    return "spread-bottom";
                case AnimationType.EjectFromLeft:
                    return "eject-left";
                case AnimationType.EjectFromRight:
                    return "eject-right";
                case AnimationType.EjectFromTop:
                    return "eject-top";
                case AnimationType.EjectFromBottom:
                    return "eject-bottom";
                case AnimationType.ZoomIn:
                    return "zoom-in";
                case AnimationType.ZoomOut:
                    return "zoom-out";
                case AnimationType.MoveFromCenter:
                    return "from-center";
                case AnimationType.MoveFromLeftBottomCorner:
                    return "from-left-bottom";
                case AnimationType.MoveFromRightBottomCorner:
                    return "from-right-bottom";
                case AnimationType.MoveFromLeftTopCorner:
                    return "from-left-top";
                case AnimationType.MoveFromRightTopCorner:
                    return "from-right-top";
                case AnimationType.MoveFromLeft:
                    return "from-left";
                case AnimationType.MoveFromRight:
                    return "from-right";
                case AnimationType.MoveFromTop:
                    return "from-top";
                case AnimationType.MoveFromBottom:
                    return "from-bottom";
                case AnimationType.Clock:
                    return "clock";
                case AnimationType.Circle:
                    return "circle";
                case AnimationType.Square:
                    return "square";
                default:
                    // Enum values without a case here throw instead of writing an unknown string.
                    throw new NotImplementedException();
            }
        }

        public static AnimationType AnimationTypeFromString(string type)
        {
            switch (type)
            {
                // Both "none" and an empty string read as None, so either spelling loads.
                case "none":
                case "":
                    return AnimationType.None;
                case "fade":
                    return AnimationType.Fade;
                case "left":
                    return AnimationType.DrawFromLeft;
                case "right":
                    return AnimationType.DrawFromRight;
                case "top":
                    return AnimationType.DrawFromTop;
                case "bottom":
                    return AnimationType.DrawFromBottom;
                case "spread-left":
                    return AnimationType.SpreadFromLeft;
                case "spread-right":
                    return AnimationType.SpreadFromRight;
                case "spread-top":
                    return AnimationType.SpreadFromTop;
                case "spread-bottom":
                    return AnimationType.SpreadFromBottom;
                case "eject-left":
                    return AnimationType.EjectFromLeft;
                case "eject-right":
                    return AnimationType.EjectFromRight;
                case "eject-top":
                    return AnimationType.EjectFromTop;
                case "eject-bottom":
                    return AnimationType.EjectFromBottom;
                case "zoom-in":
                    return AnimationType.ZoomIn;
                case "zoom-out":
                    return AnimationType.ZoomOut;
                case "from-center":
                    return AnimationType.MoveFromCenter;
                case "from-left-bottom":
                    return AnimationType.MoveFromLeftBottomCorner;
                case "from-right-bottom":
                    return AnimationType.MoveFromRightBottomCorner;
                case "from-left-top":
                    return AnimationType.MoveFromLeftTopCorner;
                case "from-right-top":
                    return AnimationType.MoveFromRightTopCorner;
                case "from-left":
                    return AnimationType.MoveFromLeft;
                case "from-right":
                    return AnimationType.MoveFromRight;
                case "from-top":
                    return AnimationType.MoveFromTop;
                case "from-bottom":
                    return AnimationType.MoveFromBottom;
                case "clock":
                    return AnimationType.Clock;
                case "circle":
                    return AnimationType.Circle;
                case "square":
                    return AnimationType.Square;
                default:
                    throw new NotImplementedException();
            }
        }

        public bool IsLocked()
        {
            // An animation without an owner, project or lock manager counts as unlocked, so its
            // setters always apply.
            if (this.owner?.Project?.LockManager == null)
            {
                return false;
            }
            // The lock is checked by this animation's own unique ID, not by the slide's ID.
            return this.owner.Project.LockManager.IsObjectLocked(this.ObjectUniqueID);
        }
    }
}
