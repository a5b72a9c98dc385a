/*
 * Event data pairing a name fixed at construction with a payload that any handler may replace
 * through the public setter.
 */
using System;


namespace ElleRen.Core.Diagramming.Canvas
{
    public class UserInputEventArgs : EventArgs
    {
        public string Name { get; private set; }
        public object CustomData { get; set; }

        public UserInputEventArgs(string name, object customData)
            : base()
        {
            this.Name = name;
            this.CustomData = customData;
        }
    }
}
