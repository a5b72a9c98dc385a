/*
 * Edits a text tagged value in a TextBox that behaves as one-line or multi-line input. The value
 * is exchanged as the box's Text, and edits made while the box is focused raise ContentChanged.
 */
using System;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.TaggedValues;

namespace ElleRen.Dialogs.Lists.TaggedValues
{
    internal class TextValueEditor : TextBox, ITaggedValueEditor
    {
        bool multilineText = false;

        #region ITaggedValueEditor Members

        public TaggedValue Definition { get; set; }

        public object Value
        {
            get
            {
                return this.Text;
            }
            set
            {
                // Null shows as an empty box, and other values are shown through ToString.
                if(value == null)
                {
                    this.Text = "";
                }
                else
                {
                    this.Text = value.ToString();
                }
            }
        }

        public bool IsLargeEditor
        {
            get
            {
                return true;
            }
        }

        #endregion

        public TextValueEditor(bool multiline) : base()
        {
            // The box is multi-line and accepts Return in both modes. The constructor argument
            // only adds a vertical scroll bar and decides, in OnKeyDown, whether Return is
            // swallowed.
            this.Multiline = true;
            this.AcceptsReturn = true;
            multilineText = multiline;
            if (multiline)
            {
                ScrollBars = ScrollBars.Vertical;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // In one-line mode the Return key is marked handled and its key press is suppressed,
            // so it never inserts a line break.
            if ((!multilineText) && (e.KeyCode == Keys.Return))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        public AddionalTypeDefinition TypeDefinition
        {
            get { return null; }
        }

        public event ContentChangedEventHandler ContentChanged;

        protected void OnContentChanged(EventArgs e)
        {
            if(ContentChanged != null)
            {
                ContentChanged(this, e);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Only focused edits count, so text set through Value while the box is unfocused
            // raises no ContentChanged.
            if(this.Focused)
            {
                OnContentChanged(e);
            }
        }
    }
}
