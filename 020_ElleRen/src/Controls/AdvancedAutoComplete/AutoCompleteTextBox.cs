/*
 * Extends the WinForms TextBox with a grey watermark shown while the box is empty and with
 * keyboard control of an attached AutoCompleteForm. Down, Up, Page Down and Page Up are consumed
 * on key-down and passed to the form's selection and paging. Enter confirms on key-up, and any
 * other released key except the arrows reopens the list for the current text. Leaving the box
 * hides the form. Setting SelectedItem raises SelectedItemChanged and then clears the text.
 */
#region Usings

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace GarreTix.Controls.AdvancedAutoComplete
{

    public class AutoCompleteTextBox : TextBox, IAutoCompleteTarget
    {
        #region Fields

        private string waterMarkText = "";
        /// <summary>
        /// Records whether UserPaint is on for the watermark, so UpdateWatermark changes styles
        /// only when the text goes from empty to non-empty or back.
        /// </summary>
        private bool waterMarkVisible;
        private List<AutoCompleteItem> displayedItems = new List<AutoCompleteItem>();
        private List<AutoCompleteItem> allItems = new List<AutoCompleteItem>();
        private List<AutoCompleteDataSource> autoCompleteSources = new List<AutoCompleteDataSource>();
        private AutoCompleteForm autoCompleteForm;
        private AutoCompleteItem selectedItem;
        #endregion

        #region Properties

        /// <summary>The auto-complete list's size before scaling to the screen's dpi.</summary>
        public int DropDownWidth { get; set; } = 400;

        public int DropDownHeight { get; set; } = 300;

        /// <summary>
        /// The result is truncated after scaling. At a factor of 1.5 the default 400 becomes 600.
        /// </summary>
        public int ScaledDropDownWidth => (int)(DropDownWidth * GarreTix.Common.Gui.Rendering.ApplicationRenderer.GetScaleFactor(this));

        /// <summary>
        /// Scaled the same way as the width, so the default 300 becomes 450 at factor 1.5.
        /// </summary>
        public int ScaledDropDownHeight => (int)(DropDownHeight * GarreTix.Common.Gui.Rendering.ApplicationRenderer.GetScaleFactor(this));

        /// <summary>Whether the list opens with its first item chosen.</summary>
        public bool AutoSelectFirst { get; set; } = true;

        /// <summary>Forgets the chosen item without running it.</summary>
        public void ClearSelection()
        {
            // Unlike the SelectedItem setter, this raises no SelectedItemChanged and leaves Text
            // unchanged.
            selectedItem = null;
        }

        public string WaterMarkText
        {
            get { return waterMarkText; }
            set { waterMarkText = value;}
        }

        public AutoCompleteForm AutoCompleteForm
        {
            get { return autoCompleteForm; }
            set { autoCompleteForm = value; }
        }

        public bool AutoCompleteDisplayed
        {
            // False when no form is attached, when it has been disposed, or when it is hidden.
            get { return AutoCompleteForm != null && !AutoCompleteForm.IsDisposed && AutoCompleteForm.Visible; }
        }

        public List<AutoCompleteItem> DisplayedItems
        {
            get { return displayedItems; }
        }

        public List<AutoCompleteItem> AllItems
        {
            get { return allItems; }
        }

        public List<AutoCompleteDataSource> AutoCompleteSources
        {
            get { return autoCompleteSources; }
        }

        public AutoCompleteItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                // Raised on every assignment, even for null or the same item. It runs before the
                // text is cleared, so handlers still see the typed text.
                OnSelectedItemChanged(new AutoCompleteItemEventArgs(selectedItem));
                // Clearing Text runs OnTextChanged, which brings the watermark back.
                Text = "";
            }
        } 

        #endregion

        #region Events

        public delegate void SelectedItemChangedEventHandler(object sender, AutoCompleteItemEventArgs e);
        public event SelectedItemChangedEventHandler SelectedItemChanged;

        protected virtual void OnSelectedItemChanged(AutoCompleteItemEventArgs e)
        {
            if (SelectedItemChanged != null)
                SelectedItemChanged(this, e);
        }

        #endregion

        #region Constructors
        public AutoCompleteTextBox()
        {
            
        }
        #endregion


        #region Methods

        /// <summary>
        /// Does nothing before the window handle exists. CreateHandle calls it afterwards so a box
        /// that starts empty shows its watermark.
        /// </summary>
        void UpdateWatermark()
        {
            if (this.IsHandleCreated)
            {
                if (this.Text == string.Empty)
                {
                    if (!waterMarkVisible)
                    {
                        waterMarkVisible = true;
                        this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                        // With UserPaint on, the control paints through OnPaint, which draws the
                        // watermark. Invalidate forces that repaint.
                        this.SetStyle(ControlStyles.UserPaint, true);
                        this.Invalidate();
                    }
                }
                else if (waterMarkVisible)
                {
                   waterMarkVisible = false;
                   this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                   // Hands painting back to the native text box once there is text to show.
                   this.SetStyle(ControlStyles.UserPaint, false);
                   this.Invalidate();
                }
            }
        }
        protected override void CreateHandle()
        {
            base.CreateHandle();
            UpdateWatermark();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (waterMarkVisible)
            {
                // Draws in WindowText at alpha 128, centred vertically over the whole client area,
                // on one line, and cut with an ellipsis when it is too wide.
                e.Graphics.DrawString(
                    waterMarkText,
                	Font, 
                	new SolidBrush(Color.FromArgb(128, SystemColors.WindowText)),
                	new Rectangle(0,0, Width, Height), 
                	new StringFormat 
                    {
                        LineAlignment = StringAlignment.Center,
                        FormatFlags = StringFormatFlags.NoWrap,
                        Trimming = StringTrimming.EllipsisCharacter,
                    });
            }
            base.OnPaint(e);
        }
        protected override void OnTextChanged(System.EventArgs e)
        {
            UpdateWatermark();
            base.OnTextChanged(e);
        }


        protected override void OnKeyDown(KeyEventArgs e)
        {
            
            // Navigation keys are marked Handled and base is skipped, so the caret does not move.
            // They are swallowed even when no form is attached.
            if (e.KeyCode == Keys.Down)
            {
                if (autoCompleteForm != null)
                    autoCompleteForm.SelectNext();
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (autoCompleteForm != null)
                    autoCompleteForm.SelectPrevious();
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.Next)
            {
                if (autoCompleteForm != null)
                    autoCompleteForm.NextPage();
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.Prior)
            {
                if (autoCompleteForm != null)
                    autoCompleteForm.PreviousPage();
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Enter acts on key-up, after its key-down has already gone to the base TextBox.
            if (e.KeyCode == Keys.Return)
            {
                if (autoCompleteForm != null)
                    autoCompleteForm.Confirm();
            }
            else if (e.KeyCode != Keys.Down && e.KeyCode != Keys.Up && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)
            {
                // Every other release reopens the list for the current text, including Page Up,
                // Page Down and modifier keys. The arrow keys are left out so moving the selection
                // does not call it again.
                ShowAutoCompletePanel();
            }

            base.OnKeyUp(e);
        }

        private void ShowAutoCompletePanel()
        {
            // The point is in client coordinates just below the box, shifted left by 400, so a
            // 400-pixel list ends at the box's right edge. With Width 600, the list's left edge is
            // at client x 200.
            Point target = PointToScreen(new Point(Width - 400, Height));
            AutoCompleteForm.ShowAutoComplete(this, target, Text, 50);
        }

        protected override void OnLeave(System.EventArgs e)
        {
            base.OnLeave(e);

            // base.OnLeave runs first. The form is only hidden and not disposed, so it stays
            // attached.
            if (autoCompleteForm != null)
                autoCompleteForm.Hide();
        }

        Point IAutoCompleteTarget.PointToScreen(Point point)
        {
            return PointToScreen(point);
        }
        #endregion
    }
}
