/*
 * Holds a catalogue of named transition effects, each pairing a TransitionEffectType with a
 * preview image, and builds one shared catalogue out of the public static definitions below. Each
 * TransitionEffectDefinition constructor calls Register on the set it is given, so creating a
 * definition is what adds it to a set. The static definitions all pass Default, which creates the
 * shared instance lazily on first use. Static field initializers run in textual order, so
 * Definitions on that instance lists the definitions in declaration order, from None through
 * Clock.
 */
using System.Collections.Generic;

using ElleRen.Resources.Properties;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class TransitionEffectSet
    {
        /// <summary>
        /// Has no initializer, so running the static initializers never resets it. An initializer
        /// placed after the definition fields would run after they had registered and would discard
        /// the filled set.
        /// </summary>
        private static TransitionEffectSet _default;

        /// <summary>
        /// Gets the default transition effect set.
        /// </summary>
        public static TransitionEffectSet Default
        {
            // Creates the shared set the first time it is read and returns the same instance
            // afterwards. The None initializer is normally the call that creates it, and the later
            // ones reuse it. Reading _default triggers the type initializer, so by the time an
            // outside caller gets the set, all 24 static definitions have been registered.
            get
            {
                if (_default == null)
                {
                    _default = new TransitionEffectSet();
                }

                return _default;
            }
        }

        /// <summary>
        /// Gets the list of transition effect definitions.
        /// </summary>
        public IList<TransitionEffectDefinition> Definitions
        {
            // Returns a read-only wrapper over the internal list. Callers cannot add, remove or
            // replace entries through it, but it still shows definitions registered later through
            // Register, in registration order.
            get
            { 
                return definitions.AsReadOnly();
            }
        }

        #region Registration

        /// <summary>
        /// Registers the specified transition effect definition.
        /// </summary>
        /// <param name="transitionEffectDefinition">The transition effect definition.</param>
        public void Register(TransitionEffectDefinition transitionEffectDefinition)
        {
            // Does not check for duplicates or null. Each call appends one entry, so a definition
            // constructed twice with the same name appears twice.
            definitions.Add(transitionEffectDefinition);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Instance list created before any constructor body runs, so it already exists when the
        /// static definitions register themselves on the freshly created Default instance.
        /// </summary>
        private List<TransitionEffectDefinition> definitions = new List<TransitionEffectDefinition>();

        #endregion

        #region Default simple effects

        /// <summary>
        /// Each of these initializers both creates a definition and registers it with Default, so
        /// their textual order is the order of Definitions. Moving, adding or removing a field here
        /// changes the list order every consumer sees. The fields are public and not readonly, so
        /// reassigning one later leaves the original entry in the set.
        /// </summary>
        public static TransitionEffectDefinition None = new TransitionEffectDefinition(
            Default,
            "None",
            TransitionEffectType.None,
            Resources.TransitionEffectNone);

        public static TransitionEffectDefinition Fade = new TransitionEffectDefinition(
            Default,
            "Fade",
            TransitionEffectType.Fade,
            Resources.TransitionEffectFade);

        public static TransitionEffectDefinition Zoom = new TransitionEffectDefinition(
            Default,
            "Zoom",
            TransitionEffectType.Zoom,
            Resources.TransitionEffectZoom);

        #endregion

        #region Default draw effects

        public static TransitionEffectDefinition DrawFromLeft = new TransitionEffectDefinition(
            Default,
            "DrawFromLeft",
            TransitionEffectType.DrawFromLeft,
            Resources.TransitionEffectDrawFromLeft);

        public static TransitionEffectDefinition DrawFromRight = new TransitionEffectDefinition(
            Default,
            "DrawFromRight",
            TransitionEffectType.DrawFromRight,
            Resources.TransitionEffectDrawFromRight);

        public static TransitionEffectDefinition DrawFromTop = new TransitionEffectDefinition(
            Default,
            "DrawFromTop",
            TransitionEffectType.DrawFromTop,
            Resources.TransitionEffectDrawFromTop);

        public static TransitionEffectDefinition DrawFromBottom = new TransitionEffectDefinition(
            Default,
            "DrawFromBottom",
            TransitionEffectType.DrawFromBottom,
            Resources.TransitionEffectDrawFromBottom);

        #endregion

        #region Default cover effects

        public static TransitionEffectDefinition CoverLeft = new TransitionEffectDefinition(
            Default,
            "CoverLeft",
            TransitionEffectType.CoverLeft,
            Resources.TransitionEffectCoverLeft);

        public static TransitionEffectDefinition CoverRight = new TransitionEffectDefinition(
            Default,
            "CoverRight",
            TransitionEffectType.CoverRight,
            Resources.TransitionEffectCoverRight);

        public static TransitionEffectDefinition CoverDown = new TransitionEffectDefinition(
            Default,
            "CoverDown",
            TransitionEffectType.CoverDown,
            Resources.TransitionEffectCoverTop);

        public static TransitionEffectDefinition CoverUp = new TransitionEffectDefinition(
            Default,
            "CoverUp",
            TransitionEffectType.CoverUp,
            Resources.TransitionEffectCoverBottom);

        #endregion

        #region Default push effects

        public static TransitionEffectDefinition PushLeft = new TransitionEffectDefinition(
            Default,
            "PushLeft",
            TransitionEffectType.PushLeft,
            Resources.TransitionEffectPushLeft);

        public static TransitionEffectDefinition PushRight = new TransitionEffectDefinition(
            Default,
            "PushRight",
            TransitionEffectType.PushRight,
            Resources.TransitionEffectPushRight);

        public static TransitionEffectDefinition PushDown = new TransitionEffectDefinition(
            Default,
            "PushDown",
            TransitionEffectType.PushDown,
            Resources.TransitionEffectPushDown);

        public static TransitionEffectDefinition PushUp = new TransitionEffectDefinition(
            Default,
            "PushUp",
            TransitionEffectType.PushUp,
            Resources.TransitionEffectPushUp);

        #endregion

        #region Default spread effects

        public static TransitionEffectDefinition SpreadFromLeft = new TransitionEffectDefinition(
            Default,
            "SpreadFromLeft",
            TransitionEffectType.SpreadFromLeft,
            Resources.TransitionEffectSpreadFromLeft);

        public static TransitionEffectDefinition SpreadFromRight = new TransitionEffectDefinition(
            Default,
            "SpreadFromRight",
            TransitionEffectType.SpreadFromRight,
            Resources.TransitionEffectSpreadFromRight);

        public static TransitionEffectDefinition SpreadFromTop = new TransitionEffectDefinition(
            Default,
            "SpreadFromTop",
            TransitionEffectType.SpreadFromTop,
            Resources.TransitionEffectSpreadFromTop);

        public static TransitionEffectDefinition SpreadFromBottom = new TransitionEffectDefinition(
            Default,
            "SpreadFromBottom",
            TransitionEffectType.SpreadFromBottom,
            Resources.TransitionEffectSpreadFromBottom);

        #endregion

        #region Default split effects

        public static TransitionEffectDefinition SplitHorizontally = new TransitionEffectDefinition(
            Default,
            "SplitHorizontally",
            TransitionEffectType.SplitHorizontally,
            Resources.TransitionEffectSplitHorizontally);

        public static TransitionEffectDefinition SplitVertically = new TransitionEffectDefinition(
            Default,
            "SplitVertically",
            TransitionEffectType.SplitVertically,
            Resources.TransitionEffectSplitVertically);

        #endregion

        #region Default rotate effects

        /// <summary>
        /// Circle, Square and Clock are registered last, so they end the Definitions list.
        /// </summary>
        public static TransitionEffectDefinition Circle = new TransitionEffectDefinition(
            Default,
            "Circle",
            TransitionEffectType.Circle,
            Resources.TransitionEffectCircle);

        public static TransitionEffectDefinition Square = new TransitionEffectDefinition(
            Default,
            "Square",
            TransitionEffectType.Square,
            Resources.TransitionEffectSquare);

        public static TransitionEffectDefinition Clock = new TransitionEffectDefinition(
            Default,
            "Clock",
            TransitionEffectType.Clock,
            Resources.TransitionEffectClock);

        #endregion
    }
}
