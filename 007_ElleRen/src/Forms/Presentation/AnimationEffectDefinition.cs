/*
 * Defines the catalogue of presentation animation effects the UI can offer, each pairing a display
 * name, an AnimationType value and a preview image. Every definition registers itself with its
 * owning AnimationEffectSet as it is constructed, so the set's list fills in the order the
 * definitions are created. The static fields at the end of AnimationEffectSet build the standard
 * effects against the shared Default set during that class's static initialization. As a result,
 * any code that reads AnimationEffectSet.Default sees all of them, and Get can map an
 * AnimationType back to its definition.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation
{
    using Resources = ElleRen.Resources.Properties.Resources;

    /// <summary>
    /// One selectable animation effect; its properties have private setters, so outside code cannot
    /// reassign them after construction.
    /// </summary>
    public class AnimationEffectDefinition
    {
        public AnimationEffectSet Owner { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public Image Preview { get; private set; }
        public AnimationType AnimationType { get; private set; }

        /// <summary>
        /// Registration comes first, so the definition is already in the owner's list before Name,
        /// Preview and AnimationType are assigned. A null owner makes the Register call throw, so
        /// every definition must belong to a set.
        /// </summary>
        public AnimationEffectDefinition(AnimationEffectSet owner, string name, AnimationType type, Image preview)
        {
            Owner = owner;
            Owner.Register(this);

            Name = name;
            Preview = preview;
            AnimationType = type;
        }

        /// <summary>
        /// Returning Name means a definition shows as its name wherever it is converted to text.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Holds registered effect definitions in registration order and offers a shared Default
    /// instance, which the static definition fields below fill.
    /// </summary>
    public class AnimationEffectSet
    {
        /// <summary>
        /// Keeps insertion order and accepts duplicates; nothing here removes entries.
        /// </summary>
        private List<AnimationEffectDefinition> definitions = new List<AnimationEffectDefinition>();

        private static AnimationEffectSet _default;
        /// <summary>
        /// Creates the shared set on first read. The static initializers below call this getter, so
        /// the first of them creates the instance and the rest add to the same one.
        /// </summary>
        public static AnimationEffectSet Default
        {
            get
            {
                if (_default == null)
                {
                    _default = new AnimationEffectSet();
                }
                return _default;
            }
        }

        /// <summary>
        /// AsReadOnly wraps the live list rather than copying it. Callers therefore cannot add or
        /// remove entries, yet they still see definitions registered later.
        /// </summary>
        public IList<AnimationEffectDefinition> Definitions { get { return definitions.AsReadOnly(); } }

        /// <summary>
        /// Called by the AnimationEffectDefinition constructor. Calling it directly again with the
        /// same definition would list that definition twice.
        /// </summary>
        public void Register(AnimationEffectDefinition animationEffectDefinition)
        {
            definitions.Add(animationEffectDefinition);
        }

        /// <summary>
        /// A linear search returns the first registered definition with a matching type, so the
        /// earliest registration wins when types repeat. It returns null when no definition has
        /// that type.
        /// </summary>
        public AnimationEffectDefinition Get(AnimationType type)
        {
            return definitions.FirstOrDefault(x => x.AnimationType == type);
        }

        #region Definitions

        /// <summary>
        /// Static field initializers run in textual order, so None is the first entry in
        /// Default.Definitions, followed by the rest in the order written. Each Name string matches
        /// its AnimationType member.
        /// </summary>
        public static AnimationEffectDefinition None = new AnimationEffectDefinition(Default, "None", AnimationType.None, Resources.AnimationEffectNone);
        public static AnimationEffectDefinition Fade = new AnimationEffectDefinition(Default, "Fade", AnimationType.Fade, Resources.AnimationEffectFade);

        public static AnimationEffectDefinition DrawFromLeft = new AnimationEffectDefinition(Default, "DrawFromLeft", AnimationType.DrawFromLeft, Resources.AnimationEffectDrawFromLeft);
        public static AnimationEffectDefinition DrawFromRight = new AnimationEffectDefinition(Default, "DrawFromRight", AnimationType.DrawFromRight, Resources.AnimationEffectDrawFromRight);
        public static AnimationEffectDefinition DrawFromTop = new AnimationEffectDefinition(Default, "DrawFromTop", AnimationType.DrawFromTop, Resources.AnimationEffectDrawFromTop);
        public static AnimationEffectDefinition DrawFromBottom = new AnimationEffectDefinition(Default, "DrawFromBottom", AnimationType.DrawFromBottom, Resources.AnimationEffectDrawFromBottom);

        public static AnimationEffectDefinition SpreadFromLeft = new AnimationEffectDefinition(Default, "SpreadFromLeft", AnimationType.SpreadFromLeft, Resources.AnimationEffectSpreadFromLeft);
        public static AnimationEffectDefinition SpreadFromRight = new AnimationEffectDefinition(Default, "SpreadFromRight", AnimationType.SpreadFromRight, Resources.AnimationEffectSpreadFromRight);
        public static AnimationEffectDefinition SpreadFromTop = new AnimationEffectDefinition(Default, "SpreadFromTop", AnimationType.SpreadFromTop, Resources.AnimationEffectSpreadFromTop);
        public static AnimationEffectDefinition SpreadFromBottom = new AnimationEffectDefinition(Default, "SpreadFromBottom", AnimationType.SpreadFromBottom, Resources.AnimationEffectSpreadFromBottom);

        public static AnimationEffectDefinition EjectFromLeft = new AnimationEffectDefinition(Default, "EjectFromLeft", AnimationType.EjectFromLeft, Resources.AnimationEffectEjectFromLeft);
        public static AnimationEffectDefinition EjectFromRight = new AnimationEffectDefinition(Default, "EjectFromRight", AnimationType.EjectFromRight, Resources.AnimationEffectEjectFromRight);
        public static AnimationEffectDefinition EjectFromTop = new AnimationEffectDefinition(Default, "EjectFromTop", AnimationType.EjectFromTop, Resources.AnimationEffectEjectFromTop);
        public static AnimationEffectDefinition EjectFromBottom = new AnimationEffectDefinition(Default, "EjectFromBottom", AnimationType.EjectFromBottom, Resources.AnimationEffectEjectFromBottom);

        public static AnimationEffectDefinition ZoomIn = new AnimationEffectDefinition(Default, "ZoomIn", AnimationType.ZoomIn, Resources.AnimationEffectZoomIn);
        public static AnimationEffectDefinition ZoomOut = new AnimationEffectDefinition(Default, "ZoomOut", AnimationType.ZoomOut, Resources.AnimationEffectZoomOut);

        public static AnimationEffectDefinition Circle = new AnimationEffectDefinition(Default, "Circle", AnimationType.Circle, Resources.AnimationEffectCircle);
        public static AnimationEffectDefinition Square = new AnimationEffectDefinition(Default, "Square", AnimationType.Square, Resources.AnimationEffectSquare);
        public static AnimationEffectDefinition Clock = new AnimationEffectDefinition(Default, "Clock", AnimationType.Clock, Resources.AnimationEffectClock);

        public static AnimationEffectDefinition MoveFromCenter = new AnimationEffectDefinition(Default, "MoveFromCenter", AnimationType.MoveFromCenter, Resources.AnimationEffectMoveFromCenter);

        public static AnimationEffectDefinition MoveFromBottom = new AnimationEffectDefinition(Default, "MoveFromBottom", AnimationType.MoveFromBottom, Resources.AnimationEffectMoveFromBottom);
        public static AnimationEffectDefinition MoveFromLeft = new AnimationEffectDefinition(Default, "MoveFromLeft", AnimationType.MoveFromLeft, Resources.AnimationEffectMoveFromLeft);
        public static AnimationEffectDefinition MoveFromRight = new AnimationEffectDefinition(Default, "MoveFromRight", AnimationType.MoveFromRight, Resources.AnimationEffectMoveFromRight);
        public static AnimationEffectDefinition MoveFromTop = new AnimationEffectDefinition(Default, "MoveFromTop", AnimationType.MoveFromTop, Resources.AnimationEffectMoveFromTop);
        /// <summary>
        /// The four corner variants use resource images whose names omit the word Corner; the Name
        /// and AnimationType still include it.
        /// </summary>
        public static AnimationEffectDefinition MoveFromLeftTopCorner = new AnimationEffectDefinition(Default, "MoveFromLeftTopCorner", AnimationType.MoveFromLeftTopCorner, Resources.AnimationEffectMoveFromLeftTop);
        public static AnimationEffectDefinition MoveFromRightTopCorner = new AnimationEffectDefinition(Default, "MoveFromRightTopCorner", AnimationType.MoveFromRightTopCorner, Resources.AnimationEffectMoveFromRightTop);
        public static AnimationEffectDefinition MoveFromLeftBottomCorner = new AnimationEffectDefinition(Default, "MoveFromLeftBottomCorner", AnimationType.MoveFromLeftBottomCorner, Resources.AnimationEffectMoveFromLeftBottom);
        public static AnimationEffectDefinition MoveFromRightBottomCorner = new AnimationEffectDefinition(Default, "MoveFromRightBottomCorner", AnimationType.MoveFromRightBottomCorner, Resources.AnimationEffectMoveFromRightBottom);
        #endregion

    }
}
