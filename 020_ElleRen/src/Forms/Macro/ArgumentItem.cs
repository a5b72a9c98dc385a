/*
 * Pairs an ArgumentDefinition with its CommandArgument value and the rectangle where it sits, so a
 * click point can be matched to it. Definition and argument are fixed at construction; the owner
 * and bounds can be set afterwards.
 */
using System;
using System.Drawing;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Forms.Macro
{
    public class ArgumentItem
    {
        private MacroActionItem owner;

        public MacroActionItem Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        private CommandArgument argument;

        public CommandArgument Argument
        {
            get { return argument; }
        }

        /// <summary>
        /// Empty until assigned, so Contains returns false before then.
        /// </summary>
        private Rectangle bounds;

        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        private ArgumentDefinition definition;

        public ArgumentDefinition Definition
        {
            get { return definition; }
        }

        public ArgumentItem(ArgumentDefinition definition, CommandArgument argument)
        {
            this.definition = definition;
            this.argument = argument;
        }

        /// <summary>
        /// Uses Rectangle.Contains, which counts the left and top edges but not the right and
        /// bottom.
        /// </summary>
        public bool Contains(Point location)
        {
            return bounds.Contains(location);
        }
    }
}
