/*
 * A list entry that shows a UmlActor by its name with an actor icon.
 */
using GarreTix.Controls.EnhancedList;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Svg;
using System.Drawing;
using ElleRen.Resources.Properties;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Forms.UseCases
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class StakeholderListItem : IconListItem
    {
        /// <summary>
        /// Created on the first construction and shared by every item afterwards.
        /// </summary>
        static AnyImage actorIcon;

        public UmlActor Actor { get; set; }

        public override string Text
        {
            // Text always reflects the actor's current name; assignments are ignored.
            get { return Actor.Name; }
            set
            {
            }
        }
        public StakeholderListItem(UmlActor actor)
        {
            Actor = actor;
            if (actorIcon == null)
                actorIcon = SvgIcon.FromBytes(Resources.UmlActor);
        }
        protected override Image GetIcon(float zoom)
        {
            return actorIcon.GetSmallIcon(zoom);
        }
        /// <summary>
        /// Reports false for icon disposal; the icon comes from the one static AnyImage that every
        /// item shares.
        /// </summary>
        protected override bool IsDisposableIcon()
        {
            return false;
        }
    }
}
