/*
 * Event arguments carrying one InlineObject, set at construction and read-only afterwards.
 */
using System;

namespace GarreTix.Common.TextRendering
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
