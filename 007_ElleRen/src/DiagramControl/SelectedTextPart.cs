/*
 * Holds one selected span of a field's text with its start and end positions and sub-text kind;
 * GroupText and GroupType are not set by the constructor and stay null until assigned.
 */
using System;
using ElleRen.Core.DiagramItems;

namespace ElleRen.DiagramControl
{
    public class SelectedTextPart
    {
        public int Start { get; set; }
        public int End { get; set; }
        public string Text { get; set; }
        public string GroupText { get; set; }
        public Type GroupType { get; set; }
        public FieldSubText Type { get; set; }

        public SelectedTextPart(int start, int end, string text, FieldSubText type)
        {
            Start = start;
            End = end;
            Text = text;
            Type = type;
        }
    }
}
