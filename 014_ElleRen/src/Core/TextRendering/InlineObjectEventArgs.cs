/*
 * Event data carrying one InlineObject, set in the constructor and read-only to handlers.
 */
using System;

namespace ElleRen.Core.TextRendering
{
    public class InlineObjectEventArgs : EventArgs
    {
        private InlineObject inlineObject;

        public InlineObject InlineObject
        {
            get { return inlineObject; }
        }

        public InlineObjectEventArgs(InlineObject inlineObject)
        {
            this.inlineObject = inlineObject;
        }
    }
}
