/*
 * Stores one slide's transition as an effect type and a duration in milliseconds, and reads and
 * writes it as an XML element. Each property setter checks the lock manager of the owning slide's
 * project before changing anything, then reports the new value through that slide's change
 * notifier. An effect with no owner is never locked and raises no notifications, so edits made
 * before it is attached to a slide pass silently. Loading from XML fills the backing fields
 * directly, so it skips both the lock check and notification.
 */
using GarreTix.Common.Cloning;
using GarreTix.Common.Utils;
using ElleRen.Core.Models.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Synchro.Synchronization;
using ElleRen.Synchro.Synchronization.LockManaging;
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Diagrams.Presentation
{
    [Serializable]
    public class TransitionEffect : IChangeNotifiable, ISynchronizable
    {
        /// <summary>
        /// Element name written by Save; FromXElement reads only attributes and never checks the
        /// element's name.
        /// </summary>
        public const string DefaultXmlElementName = "transition-effect";

        [ComparisonKey]
        [UniqueIdField]
        [field: UniqueIdField]
        public string ObjectUniqueID { get; set; }

        /// <summary>
        /// Owner is the only route to both the project's lock manager and the change notifier, so
        /// it decides whether locking and notification happen at all.
        /// </summary>
        private Slide owner = null;
        public Slide Owner
        {
            get { return owner; }
            set
            {
                // Going from null to a slide always succeeds, because IsLocked returns false while
                // owner is null. Once the current owner's project locks this object's id, the
                // effect cannot be moved to another slide. Because owner is assigned before the
                // notification, the new slide's notifier reports the change.
                if (owner != value && !IsLocked())
                {
                    owner = value;
                    OnPropertyChanged(value);
                }
            }
        }

        /// <summary>
        /// A new instance defaults to Fade at 1000 ms, but FromXElement overwrites both fields with
        /// whatever the XML holds.
        /// </summary>
        private TransitionEffectType type = TransitionEffectType.Fade;
        public TransitionEffectType Type
        {
            get { return type; }
            set
            {
                // A locked object ignores the change without raising an error, so callers get no
                // signal that the assignment was dropped.
                if (type != value && !IsLocked())
                {
                    type = value;
                    OnPropertyChanged(value);
                }
            }
        }

        private int durationInMS = 1000;
        public int DurationInMS
        {
            get { return durationInMS; }
            set
            {
                if (durationInMS != value && !IsLocked())
                {
                    durationInMS = value;
                    OnPropertyChanged(value);
                }
            }
        }

        /// <summary>
        /// Calculated again on every read from the current owner, so reassigning Owner redirects
        /// later notifications at once.
        /// </summary>
        public ObjectChangeNotifier ChangeNotifier
        {
            get
            {
                if (owner != null)
                {
                    return owner.ChangeNotifier;
                }

                return null;
            }
        }

        /// <summary>
        /// CallerMemberName fills propertyName with the calling setter's name, for example
        /// "DurationInMS" when called from that setter, so setters pass only the new value.
        /// </summary>
        public void OnPropertyChanged(object newValue, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (ChangeNotifier != null)
            {
                ChangeNotifier.NotifyPropertyChange(this, propertyName, newValue);
            }
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement(DefaultXmlElementName);
            xw.WriteAttributeString("id", ObjectUniqueID);
            xw.WriteAttributeString("type", TransitionTypeToString(type));
            // Invariant culture keeps the number free of locale-specific formatting, which matches
            // the invariant parse in FromXElement.
            xw.WriteAttributeString("duration", durationInMS.ToString(CultureInfo.InvariantCulture));
            xw.WriteEndElement();
        }

        /// <summary>
        /// Owner is left null, so the loaded effect is unlocked and silent until it is attached to
        /// a slide. The type attribute goes through TransitionTypeFromString, so an unrecognised
        /// type string throws instead of falling back to a default.
        /// </summary>
        public static TransitionEffect FromXElement(XElement xElement)
        {
            return new TransitionEffect()
            {
                ObjectUniqueID = XmlUtils.GetValue(xElement.Attribute("id")),
                type = TransitionTypeFromString(XmlUtils.GetValue(xElement.Attribute("type"))),
                durationInMS = Parsers.ParseIntInvariant(XmlUtils.GetValue(xElement.Attribute("duration")), 0)
            };
        }

        public static string TransitionTypeToString(TransitionEffectType type)
        {
            switch (type)
            {
                // None is written as an empty string. TransitionTypeFromString maps "" back to
                // None, so None survives a save and load.
                case TransitionEffectType.None:
                    return "";
                case TransitionEffectType.Fade:
                    return "fade";
                case TransitionEffectType.Zoom:
                    return "zoom";
                case TransitionEffectType.PushLeft:
                    return "push-left";
                case TransitionEffectType.PushRight:
                    return "push-right";
                case TransitionEffectType.PushDown:
                    return "push-down";
                case TransitionEffectType.PushUp:
                    return "push-up";
                // The draw-from types use bare direction names such as "left", while the push,
                // cover and spread types carry a prefix. Renaming either group changes the file
                // format.
                case TransitionEffectType.DrawFromLeft:
                    return "left";
                case TransitionEffectType.DrawFromRight:
                    return "right";
                case TransitionEffectType.DrawFromTop:
                    return "top";
                case TransitionEffectType.DrawFromBottom:
                    return "bottom";
                case TransitionEffectType.CoverLeft:
                    return "cover-left";
                case TransitionEffectType.CoverRight:
                    return "cover-right";
                case TransitionEffectType.CoverUp:
                    return "cover-up";
                case TransitionEffectType.CoverDown:
                    return "cover-down";
                case TransitionEffectType.SpreadFromLeft:
                    return "spread-left";
                case TransitionEffectType.SpreadFromRight:
                    return "spread-right";
                case TransitionEffectType.SpreadFromTop:
                    return "spread-top";
                case TransitionEffectType.SpreadFromBottom:
                    return "spread-bottom";
                case TransitionEffectType.SplitVertically:
                    return "split-vertical";
                case TransitionEffectType.SplitHorizontally:
                    return "split-horizontal";
                case TransitionEffectType.Clock:
                    return "clock";
                case TransitionEffectType.Circle:
                    return "circle";
                case TransitionEffectType.Square:
                    return "square";
                default:
                    // Any enum value without a case here makes Save throw, so a new
                    // TransitionEffectType member needs a case in both conversion methods.
                    throw new NotImplementedException();
            }
        }

        public static TransitionEffectType TransitionTypeFromString(string type)
        {
            // The match is exact and case-sensitive, so "Fade" is not accepted. A null value
            // matches no case and reaches the throwing default.
            switch (type)
            {
                // "none" and "" both load as None, but Save only ever writes "".
                case "none":
                case "":
                    return TransitionEffectType.None;
                case "fade":
                    return TransitionEffectType.Fade;
                case "zoom":
                    return TransitionEffectType.Zoom;
                case "push-left":
                    return TransitionEffectType.PushLeft;
                case "push-right":
                    return TransitionEffectType.PushRight;
                case "push-down":
                    return TransitionEffectType.PushDown;
                case "push-up":
                    return TransitionEffectType.PushUp;
                case "left":
                    return TransitionEffectType.DrawFromLeft;
                case "right":
                    return TransitionEffectType.DrawFromRight;
                case "top":
                    return TransitionEffectType.DrawFromTop;
                case "bottom":
                    return TransitionEffectType.DrawFromBottom;
                case "cover-left":
                    return TransitionEffectType.CoverLeft;
                case "cover-right":
                    return TransitionEffectType.CoverRight;
                case "cover-up":
                    return TransitionEffectType.CoverUp;
                case "cover-down":
                    return TransitionEffectType.CoverDown;
                case "split-vertical":
                    return TransitionEffectType.SplitVertically;
                case "split-horizontal":
                    return TransitionEffectType.SplitHorizontally;
                case "spread-left":
                    return TransitionEffectType.SpreadFromLeft;
                case "spread-right":
                    return TransitionEffectType.SpreadFromRight;
                case "spread-top":
                    return TransitionEffectType.SpreadFromTop;
                case "spread-bottom":
                    return TransitionEffectType.SpreadFromBottom;
                case "clock":
                    return TransitionEffectType.Clock;
                case "circle":
                    return TransitionEffectType.Circle;
                case "square":
                    return TransitionEffectType.Square;

                default:
                    throw new NotImplementedException();
            }
        }

        public bool IsLocked()
        {
            // Missing owner, project or lock manager all count as unlocked, so detached effects
            // can always be edited.
            if (owner?.Project?.LockManager == null)
            {
                return false;
            }

            // Locks are looked up by ObjectUniqueID, so an effect whose id is unset or shared with
            // another object shares that lock state.
            return owner.Project.LockManager.IsObjectLocked(ObjectUniqueID);
        }
    }
}
