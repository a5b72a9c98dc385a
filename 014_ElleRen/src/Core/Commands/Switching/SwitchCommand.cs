/*
 * Abstract command base that hands its item to Command and keeps the given boolean in
 * originalValue for subclasses to read.
 */
using System;
using GarreTix.Common.Commands;

namespace ElleRen.Core.Commands.Switching
{
    public abstract class SwitchCommand : Command
    {
        protected bool originalValue;

        public SwitchCommand(
            Object item,
            Boolean originalValue)
            : base(item)
        {
            this.originalValue = originalValue;
        }
    }
}
