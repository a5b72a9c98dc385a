/*
 * Event data that gives a handler the CodeEditor and lets it pass per-line formats back.
 * SetFormats keys the list by LineFormat.Index; ToDictionary throws on a duplicate Index, and the
 * editor then receives nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarreTix.Controls.CodeEditorControl
{
    public class ScreenFormattingEventArgs : EventArgs
    {
        private CodeEditor editor;
        public CodeEditor Editor
        {
            get
            {
                return editor;
            }
        }

        public ScreenFormattingEventArgs(CodeEditor editor)
        {
            this.editor = editor;
        }

        public void SetFormats(List<LineFormat> formats)
        {
            editor.SetFormat(formats.ToDictionary(x => x.Index));
        }
    }
}
