using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GarreTix.Controls.ColorTextBoxControl
{
    /// <summary>
    /// RichTextBox-based formula editor. Every TextChanged outside guarded sections recolors all
    /// matched references, so any code that edits Text or selection internally must set one of the
    /// guard flags first or it will recurse into highlighting.
    /// </summary>
    public class ColorTextBox : RichTextBox
    {
        #region Win32 API for scroll position
        private const int WM_SETREDRAW = 0x000B;
        private const int WM_USER = 0x0400;
        private const int EM_GETSCROLLPOS = WM_USER + 221;
        private const int EM_SETSCROLLPOS = WM_USER + 222;
        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X; public int Y;
            public POINT(int x, int y) { X = x; Y = y; }
            public static implicit operator Point(POINT p) => new(p.X, p.Y);
            public static implicit operator POINT(Point p) => new(p.X, p.Y);
        }
#if !MONO
        [DllImport("user32.dll", SetLastError = true)] private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", SetLastError = true)] private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, ref Point lParam);
        [DllImport("user32.dll", SetLastError = true)] private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, ref POINT lParam);
#else
        // Mono has no user32: the native stand-in it loads for these messages corrupts the process's heap, so
        // they are not sent (the box keeps its scroll position and draws as it goes)
        private static IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam) => IntPtr.Zero;
        private static IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, ref Point lParam) => IntPtr.Zero;
        private static IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, ref POINT lParam) => IntPtr.Zero;
#endif
        #endregion

        #region Undo State & Context Menu Fields
        private EditorState? _previousStateForUndo;
        private bool _isCurrentlyShowingUndoneState = false;
        private Timer? _typingUndoTimer;
        private bool _pendingUndoStateCapture = false;
        private EditorState? _stateBeforeCurrentTypingSequence = null;
        private ContextMenuStrip? _contextMenu;
        private ToolStripMenuItem? _undoMenuItem;
        private ToolStripMenuItem? _cutMenuItem, _copyMenuItem, _pasteMenuItem, _selectAllMenuItem;
        private bool _isApplyingState = false;
        #endregion

        #region Cell Range Highlighting Fields
        private readonly List<HighlightedRangeInfo> _detectedRanges = new List<HighlightedRangeInfo>();
        /// <summary>
        /// Alternatives are tried left to right, so a full range like A1:B2 wins over the
        /// single-cell form. Column-only (A:C) and row-only (1:5) ranges are also matched. Rows
        /// start at 1 and have at most seven digits.
        /// </summary>
        private static readonly Regex CellRangeRegex = new Regex(@"\b(([A-Za-z]{1,3}[1-9][0-9]{0,6}:[A-Za-z]{1,3}[1-9][0-9]{0,6})|([A-Za-z]{1,3}:[A-Za-z]{1,3})|([1-9][0-9]{0,6}:[1-9][0-9]{0,6})|([A-Za-z]{1,3}[1-9][0-9]{0,6}))\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private bool _isUpdatingHighlightsInternal = false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Color> RangeHighlightColors { get; set; }

        /// <summary>
        /// Rebuilt from scratch on every highlight pass. Index and length refer to positions in
        /// Text at the time of that pass.
        /// </summary>
        public IReadOnlyList<HighlightedRangeInfo> DetectedCellRanges => _detectedRanges.AsReadOnly();
        public event EventHandler RangesUpdated;
        #endregion

        #region AutoComplete Fields & Properties
        private List<string> _autoCompleteFunctions = new List<string>();
        private ThemedControls.AutoCompleteForm? _autoCompleteForm;
        private int _autoCompleteTriggerStartIndex = -1;
        private string _currentAutoCompletePrefix = "";
        private bool _suppressAutoCompleteUpdate = false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<string> AutoCompleteFunctions { get => _autoCompleteFunctions; set => _autoCompleteFunctions = value ?? new List<string>(); }
        public bool IsAutoCompleteVisible => _autoCompleteForm != null && _autoCompleteForm.Visible;
        #endregion

        public ColorTextBox()
        {
            RangeHighlightColors = new List<Color> { Color.Blue, Color.Red, Color.Green, Color.DarkMagenta, Color.DarkOrange, Color.SaddleBrown, Color.Teal, Color.Crimson, Color.OliveDrab, Color.Navy, Color.Maroon, Color.DarkCyan, Color.DarkGoldenrod, Color.DarkOrchid, Color.ForestGreen, Color.SteelBlue, Color.Chocolate, Color.Indigo, Color.Firebrick, Color.DarkSlateBlue, Color.MediumSeaGreen, Color.IndianRed };
            this.BorderStyle = BorderStyle.FixedSingle;
            this.DetectUrls = false;
            this.HideSelection = false;
            // Typing that pauses for 750 ms closes one undo step, so a burst of keystrokes undoes
            // as a unit.
            _typingUndoTimer = new Timer { Interval = 750 };
            _typingUndoTimer.Tick += TypingUndoTimer_Tick;
            AutoCompleteFunctions.AddRange(new[] { "SUM", "AVERAGE", "MAX", "MIN", "COUNT", "IF", "AND", "OR", "CONCATENATE" });
            InitializeContextMenu();
        }

        /// <summary>
        /// Ends a typing burst and makes the state from before the burst the single undo target.
        /// </summary>
        private void TypingUndoTimer_Tick(object? sender, EventArgs e)
        {
            _typingUndoTimer?.Stop();
            if (_pendingUndoStateCapture)
            {
                if (_stateBeforeCurrentTypingSequence != null)
                {
                    _previousStateForUndo = _stateBeforeCurrentTypingSequence;
                    _isCurrentlyShowingUndoneState = false;
                }
                _stateBeforeCurrentTypingSequence = null;
                _pendingUndoStateCapture = false;
            }
        }

        private void InitializeContextMenu()
        {
            _contextMenu = new ContextMenuStrip();
            _undoMenuItem = new ToolStripMenuItem("Undo/Redo", null, (s, e) => ToggleUndoState());
            _contextMenu.Items.AddRange(new ToolStripItem[] { _undoMenuItem, new ToolStripSeparator() });
            _cutMenuItem = new ToolStripMenuItem("Cut", null, (s, e) => CustomCut());
            _copyMenuItem = new ToolStripMenuItem("Copy", null, (s, e) => { if (SelectionLength > 0) Copy(); });
            _pasteMenuItem = new ToolStripMenuItem("Paste", null, (s, e) => CustomPaste());
            _contextMenu.Items.AddRange(new ToolStripItem[] { _cutMenuItem, _copyMenuItem, _pasteMenuItem, new ToolStripSeparator() });
            _selectAllMenuItem = new ToolStripMenuItem("Select All", null, (s, e) => SelectAll());
            _contextMenu.Items.Add(_selectAllMenuItem);
            this.ContextMenuStrip = _contextMenu;
            _contextMenu.Opening += ContextMenu_Opening;
        }

        private void ContextMenu_Opening(object? sender, CancelEventArgs e)
        {
            _undoMenuItem.Enabled = CanToggleUndo;
            _cutMenuItem.Enabled = SelectionLength > 0 && !ReadOnly;
            _copyMenuItem.Enabled = SelectionLength > 0;
            _pasteMenuItem.Enabled = Clipboard.ContainsText(TextDataFormat.Text) && !ReadOnly;
            _selectAllMenuItem.Enabled = TextLength > 0;
        }
        private bool CanToggleUndo => _previousStateForUndo != null;

        /// <summary>
        /// Flushes a pending typing burst into the undo slot. When called from the toggle with
        /// false, the showing-undone flag is left alone so the toggle still knows which direction
        /// it is going.
        /// </summary>
        private void CommitPendingTypingForUndo(bool captureCurrentAsNewOriginal = true)
        {
            _typingUndoTimer?.Stop();
            if (_pendingUndoStateCapture)
            {
                if (_stateBeforeCurrentTypingSequence != null)
                {
                    _previousStateForUndo = _stateBeforeCurrentTypingSequence;
                    if (captureCurrentAsNewOriginal) _isCurrentlyShowingUndoneState = false;
                }
                _stateBeforeCurrentTypingSequence = null;
                _pendingUndoStateCapture = false;
            }
        }

        /// <summary>
        /// Restores text and selection with the flag set, so OnTextChanged skips autocomplete and
        /// highlighting. Highlighting then runs once, after the flag is cleared. A stored selection
        /// that no longer fits the text is clamped to its length or moved to the end.
        /// </summary>
        private void ApplyState(EditorState? state)
        {
            if (state == null) return;
            _isApplyingState = true; SuspendDrawing();
            try
            {
                this.Rtf = state.Rtf;
                if (state.SelectionStart >= 0 && state.SelectionStart <= TextLength)
                    Select(state.SelectionStart, Math.Min(state.SelectionLength, TextLength - state.SelectionStart));
                else Select(TextLength, 0);
            }
            finally { ResumeDrawing(); _isApplyingState = false; }
            UpdateCellRangeHighlights();
        }

        /// <summary>
        /// One-slot undo. Each call swaps the current state with the stored one, so a second call
        /// redoes. Both branches swap the same way and differ only in the flag they leave behind.
        /// </summary>
        public void ToggleUndoState()
        {
            // Pending typing must be committed first, or the swap would use a stale pre-burst
            // state.
            CommitPendingTypingForUndo(captureCurrentAsNewOriginal: false);
            if (!CanToggleUndo) return;
            EditorState? stateToApply, currentActualState = new EditorState(Rtf, SelectionStart, SelectionLength);
            if (_isCurrentlyShowingUndoneState)
            {
                stateToApply = _previousStateForUndo;
                _previousStateForUndo = currentActualState;
                _isCurrentlyShowingUndoneState = false;
            }
            else
            {
                stateToApply = _previousStateForUndo; // Original state before last modification
                _previousStateForUndo = currentActualState;
                _isCurrentlyShowingUndoneState = true;
            }
            ApplyState(stateToApply);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Internal edits (state restore, recolor, programmatic text set) must not reopen
            // autocomplete or recolor again.
            if (_isApplyingState || _isUpdatingHighlightsInternal || _suppressAutoCompleteUpdate) { base.OnTextChanged(e); return; }
            HandleAutoComplete();
            base.OnTextChanged(e);
            // Highlighting runs after base.OnTextChanged, so external TextChanged handlers see the
            // text before it is recolored.
            if (RangeHighlightColors != null && RangeHighlightColors.Count > 0) UpdateCellRangeHighlights();
        }
        public void CustomPaste()
        {
            if (ReadOnly || !Clipboard.ContainsText(TextDataFormat.Text)) return;
            CommitPendingTypingForUndo(captureCurrentAsNewOriginal: true);
            // The state before the paste becomes the undo target and replaces any open typing
            // burst.
            _previousStateForUndo = new EditorState(Rtf, SelectionStart, SelectionLength);
            _isCurrentlyShowingUndoneState = false; _stateBeforeCurrentTypingSequence = null; _pendingUndoStateCapture = false;
            // The flag keeps the insertion from triggering autocomplete. Highlighting follows
            // explicitly.
            _isApplyingState = true; SelectedText = Clipboard.GetText(TextDataFormat.Text); _isApplyingState = false;
            UpdateCellRangeHighlights();
        }
        public void CustomCut()
        {
            if (ReadOnly || SelectionLength == 0) return;
            CommitPendingTypingForUndo(captureCurrentAsNewOriginal: true);
            _previousStateForUndo = new EditorState(Rtf, SelectionStart, SelectionLength);
            _isCurrentlyShowingUndoneState = false; _stateBeforeCurrentTypingSequence = null; _pendingUndoStateCapture = false;
            _isApplyingState = true; Cut(); _isApplyingState = false;
            UpdateCellRangeHighlights();
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (_isApplyingState) { base.OnKeyDown(e); return; }
            if (IsAutoCompleteVisible)
            {
                switch (e.KeyCode)
                {
                    case Keys.Tab: ConfirmAutoComplete(addParenthesis: true); e.Handled = true; break;
                    case Keys.Up: _autoCompleteForm.SelectPrevious(); e.Handled = true; break;
                    case Keys.Down: _autoCompleteForm.SelectNext(); e.Handled = true; break;
                    case Keys.Enter: ConfirmAutoComplete(addParenthesis: true); e.Handled = true; break;
                    case Keys.Escape: HideAutoComplete(); e.Handled = true; break;
                }
                if (e.Handled) return;
            }
            if (IsPotentiallyModifyingKey(e))
            {
                if (!_pendingUndoStateCapture)
                {
                    // Both branches build the same snapshot. It is taken only at the first key of
                    // a burst, so undo returns to before the whole burst.
                    _stateBeforeCurrentTypingSequence = _isCurrentlyShowingUndoneState ? new EditorState(Rtf, SelectionStart, SelectionLength) : new EditorState(Rtf, SelectionStart, SelectionLength);
                    _pendingUndoStateCapture = true;
                }
                // Restarting the timer on every key means the burst closes 750 ms after the last
                // key.
                _typingUndoTimer?.Stop(); _typingUndoTimer?.Start();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Enter never inserts a newline, because the key press is suppressed. It only
                // marks an undo point, which keeps the formula on one line.
                CommitPendingTypingForUndo(captureCurrentAsNewOriginal: true);
                _previousStateForUndo = new EditorState(Rtf, SelectionStart, SelectionLength); // Enter itself is an undo point
                _isCurrentlyShowingUndoneState = false; _stateBeforeCurrentTypingSequence = null; _pendingUndoStateCapture = false;
                e.Handled = true; e.SuppressKeyPress = true;
            }
            else if (e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Alt) CommitPendingTypingForUndo();
            // Ctrl+Z/V/X go through this class's own undo and clipboard handling rather than the
            // built-in RichTextBox behaviour.
            if (e.Control && e.KeyCode == Keys.Z) { ToggleUndoState(); e.Handled = true; }
            else if (e.Control && e.KeyCode == Keys.V && !ReadOnly) { CustomPaste(); e.Handled = true; }
            else if (e.Control && e.KeyCode == Keys.X && !ReadOnly) { CustomCut(); e.Handled = true; }
            if (!e.Handled) base.OnKeyDown(e);
        }
        /// <summary>
        /// Keys that probably insert or delete a character while no Ctrl or Alt modifier is held.
        /// Keys outside this list are treated as navigation.
        /// </summary>
        private bool IsPotentiallyModifyingKey(KeyEventArgs e)
        {
            if (e.Control || e.Alt) return false;
            switch (e.KeyCode)
            {
                case Keys.Back: case Keys.Space: case Keys.Delete: case Keys.OemSemicolon:
                case Keys.Oemplus: case Keys.Oemcomma: case Keys.OemMinus: case Keys.OemPeriod:
                case Keys.OemQuestion: case Keys.Oemtilde: case Keys.OemPipe:
                case Keys.OemQuotes: case Keys.OemOpenBrackets: case Keys.OemCloseBrackets: return true;
            }
            if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ||
                (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)) return true;
            return false;
        }
        protected override void OnLostFocus(EventArgs e)
        {
            // The popup is left open when focus has moved into it, so a mouse pick in the list
            // still reaches ConfirmAutoComplete.
            if (_autoCompleteForm != null && !_autoCompleteForm.ContainsFocus) HideAutoComplete();
            CommitPendingTypingForUndo(true); base.OnLostFocus(e);
        }
        /// <summary>
        /// Resets every character to ForeColor and Font, then recolors each match, cycling the
        /// colors. For example, with 22 colors the 23rd reference reuses the first. Selection and
        /// scroll position are saved and restored, because coloring works by moving the selection.
        /// </summary>
        public void UpdateCellRangeHighlights()
        {
            // Reentrancy guard. Selecting and coloring raise TextChanged, which would call back
            // into this method.
            if (_isUpdatingHighlightsInternal || _isApplyingState) return;

            _isUpdatingHighlightsInternal = true;
            SuspendDrawing();
            try
            {
                int CStart = SelectionStart;
                int CLength = SelectionLength;
                // Taken before any Select call, since selecting text can scroll the box.
                Point scrollPos = GetScrollPosRichTextBox(this.Handle);

                if (!string.IsNullOrEmpty(Text))
                {
                    Select(0, TextLength);
                    SelectionColor = ForeColor;
                    SelectionFont = Font;
                }

                _detectedRanges.Clear();
                int currentColorIndex = 0;

                if (!string.IsNullOrEmpty(Text))
                {
                    if (RangeHighlightColors?.Count > 0) // Only attempt to highlight if colors are available
                    {
                        foreach (Match match in CellRangeRegex.Matches(Text))
                        {
                            Select(match.Index, match.Length);
                            // Use the public RangeHighlightColors property
                            SelectionColor = RangeHighlightColors[currentColorIndex % RangeHighlightColors.Count];

                            _detectedRanges.Add(new HighlightedRangeInfo(
                                match.Value,
                                SelectionColor,
                                match.Index,
                                match.Length));
                            currentColorIndex++;
                        }
                    }
                }

                Select(CStart, CLength);
                SetScrollPosRichTextBox(this.Handle, scrollPos);
            }
            finally
            {
                ResumeDrawing();
                _isUpdatingHighlightsInternal = false;
            }
            // _isApplyingState is always false here, because the method returns early when it is
            // set.
            if (!this._isApplyingState) // Don't fire RangesUpdated if we are applying a state (undo/redo)
            {
                RangesUpdated?.Invoke(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// WM_SETREDRAW with 0 freezes painting so intermediate selections and colors never
        /// flicker. Every call must be paired with ResumeDrawing, which is why callers use
        /// try/finally.
        /// </summary>
        private void SuspendDrawing() { try { if (IsHandleCreated && !IsDisposed) SendMessage(Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero); } catch (Exception) { } }
        /// <summary>
        /// Re-enabling redraw does not repaint on its own, hence the Invalidate and Update calls.
        /// </summary>
        private void ResumeDrawing() { try { if (IsHandleCreated && !IsDisposed) { SendMessage(Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero); Invalidate(); Update(); } } catch (Exception) { try { Refresh(); } catch { } } }
        private Point GetScrollPosRichTextBox(IntPtr handle)
        {
            if (!IsValidHandle(handle)) return Point.Empty;
            // EM_GETSCROLLPOS fills the point in place. The second send with Point is a fallback
            // for when the first send reports zero.
            try { POINT pt = new(0, 0); if (SendMessage(handle, EM_GETSCROLLPOS, IntPtr.Zero, ref pt) != IntPtr.Zero) return pt; Point ptDef = Point.Empty; SendMessage(handle, EM_GETSCROLLPOS, IntPtr.Zero, ref ptDef); return ptDef; }
            catch (Exception) { return Point.Empty; }
        }
        private void SetScrollPosRichTextBox(IntPtr handle, Point scrollPos)
        {
            if (!IsValidHandle(handle)) return;
            // Negative offsets are clamped to 0 before sending. If sending throws, the fallback
            // scrolls the character at that point into view instead.
            try { if (scrollPos.X < 0) scrollPos.X = 0; if (scrollPos.Y < 0) scrollPos.Y = 0; POINT pt = scrollPos; if (SendMessage(handle, EM_SETSCROLLPOS, IntPtr.Zero, ref pt) == IntPtr.Zero) SendMessage(handle, EM_SETSCROLLPOS, IntPtr.Zero, ref scrollPos); }
            catch (Exception) { try { if (Control.FromHandle(handle) is RichTextBox rtb) { int charIndex = rtb.GetCharIndexFromPosition(scrollPos); if (charIndex >= 0 && charIndex < rtb.TextLength) { rtb.SelectionStart = charIndex; rtb.ScrollToCaret(); rtb.SelectionLength = 0; } } } catch { } }
        }
        private bool IsValidHandle(IntPtr handle) => handle != IntPtr.Zero && IsHandleCreated && !IsDisposed && Control.FromHandle(handle) != null && !Control.FromHandle(handle).IsDisposed;
        private Point GetScrollPosRichTextBox(RichTextBox richTextBox) { if (richTextBox == null || richTextBox.IsDisposed || !richTextBox.IsHandleCreated) return Point.Empty; return GetScrollPosRichTextBox(richTextBox.Handle); }
        private void SetScrollPosRichTextBox(RichTextBox richTextBox, Point scrollPos) { if (richTextBox == null || richTextBox.IsDisposed || !richTextBox.IsHandleCreated) return; SetScrollPosRichTextBox(richTextBox.Handle, scrollPos); }
        private void SafeSuspendDrawing(Control control) { if (control == null || control.IsDisposed || !control.IsHandleCreated) return; try { SendMessage(control.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero); } catch (Exception) { } }
        private void SafeResumeDrawing(Control control) { if (control == null || control.IsDisposed || !control.IsHandleCreated) return; try { SendMessage(control.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero); control.Invalidate(); control.Update(); } catch (Exception) { try { control.Refresh(); } catch { } } }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _typingUndoTimer?.Dispose();
                if (_autoCompleteForm != null && !_autoCompleteForm.IsDisposed) { _autoCompleteForm.ItemSelected -= AutoCompleteForm_ItemSelected; _autoCompleteForm.Dispose(); }
                _autoCompleteForm = null;
            }
            base.Dispose(disposing);
        }
        private void HandleAutoComplete()
        {
            // Suggestions appear only for a bare caret in an editable box that has a function
            // list.
            if (this.SelectionLength > 0 || this.ReadOnly || AutoCompleteFunctions.Count == 0) { HideAutoComplete(); return; }
            int caretPos = this.SelectionStart;
            if (caretPos == 0) { HideAutoComplete(); return; }
            string textToConsider = this.Text.Substring(0, caretPos);
            int prefixActualStartIndex = -1;
            // Matches a trailing run of letters after '=', '(' or ','. For example, "=SUM(A1,AV"
            // yields the prefix "AV" starting at index 8.
            Match triggerMatch = Regex.Match(textToConsider, @"([=(,])\s*([A-Za-z]+)$");
            if (triggerMatch.Success)
            {
                _currentAutoCompletePrefix = triggerMatch.Groups[2].Value;
                prefixActualStartIndex = triggerMatch.Groups[2].Index;
                _autoCompleteTriggerStartIndex = prefixActualStartIndex;
            }
            else
            {
                if (textToConsider.EndsWith("=") && caretPos == textToConsider.Length) { HideAutoComplete(); return; }
                Match directPrefixMatch = Regex.Match(textToConsider, @"([A-Za-z]+)$");
                if (directPrefixMatch.Success && IsPotentialFunctionContext(textToConsider, directPrefixMatch.Groups[1].Index))
                {
                    _currentAutoCompletePrefix = directPrefixMatch.Groups[1].Value;
                    prefixActualStartIndex = directPrefixMatch.Groups[1].Index;
                    _autoCompleteTriggerStartIndex = prefixActualStartIndex;
                }
                else { HideAutoComplete(); return; }
            }
            if (string.IsNullOrEmpty(_currentAutoCompletePrefix)) { HideAutoComplete(); return; }
            // An exact match is left out, so a fully typed name closes the popup instead of
            // offering itself.
            List<string> matchingFunctions = AutoCompleteFunctions.Where(f => f.StartsWith(_currentAutoCompletePrefix, StringComparison.OrdinalIgnoreCase) && !f.Equals(_currentAutoCompletePrefix, StringComparison.OrdinalIgnoreCase)).OrderBy(f => f).ToList();
            if (matchingFunctions.Count > 0) ShowAutoCompleteForm(matchingFunctions); else HideAutoComplete();
        }
        private bool IsPotentialFunctionContext(string textUpToPrefixStart, int prefixStartIndex)
        {
            if (prefixStartIndex == 0) return false;
            int idx = prefixStartIndex - 1;
            while (idx >= 0 && char.IsWhiteSpace(textUpToPrefixStart[idx])) idx--;
            if (idx < 0) return false;
            char charBefore = textUpToPrefixStart[idx];
            return charBefore == '=' || charBefore == '(' || charBefore == ',';
        }
        private void ShowAutoCompleteForm(List<string> functions)
        {
            if (_autoCompleteForm == null || _autoCompleteForm.IsDisposed) { _autoCompleteForm = new ThemedControls.AutoCompleteForm(); _autoCompleteForm.ItemSelected += AutoCompleteForm_ItemSelected; }
            var enhancedItems = functions.Select(f => new EnhancedList.EnhancedListItem(f)).ToList();
            _autoCompleteForm.SetItems(enhancedItems);
            Point screenPositionForCaret = this.PointToScreen(this.GetPositionFromCharIndex(this.SelectionStart));
            // The popup opens one line below the caret. It is flipped above the caret, or shifted
            // left, when it would leave the screen's working area.
            int formX = screenPositionForCaret.X; int formY = screenPositionForCaret.Y + this.Font.Height + 2;
            Screen screen = Screen.FromPoint(screenPositionForCaret);
            if (formX + _autoCompleteForm.Width > screen.WorkingArea.Right) formX = screen.WorkingArea.Right - _autoCompleteForm.Width;
            if (formY + _autoCompleteForm.Height > screen.WorkingArea.Bottom) formY = screenPositionForCaret.Y - _autoCompleteForm.Height - 2;
            if (formX < screen.WorkingArea.Left) formX = screen.WorkingArea.Left; if (formY < screen.WorkingArea.Top) formY = screen.WorkingArea.Top;
            _autoCompleteForm.Location = new Point(formX, formY);
            if (!_autoCompleteForm.Visible) _autoCompleteForm.Show(this);
        }
        private void HideAutoComplete() { if (_autoCompleteForm != null && !_autoCompleteForm.IsDisposed) _autoCompleteForm.Hide(); _autoCompleteTriggerStartIndex = -1; _currentAutoCompletePrefix = ""; }
        private void AutoCompleteForm_ItemSelected(object? sender, EventArgs e) => ConfirmAutoComplete(addParenthesis: true);
        /// <summary>
        /// Replaces the typed prefix with the chosen name. With parentheses added, the caret sits
        /// between them: "=AV" plus AVERAGE gives "=AVERAGE()" with the caret after "(".
        /// </summary>
        private void ConfirmAutoComplete(bool addParenthesis)
        {
            if (!IsAutoCompleteVisible || _autoCompleteTriggerStartIndex == -1) return;
            string selectedFunction = _autoCompleteForm.GetText();
            if (!string.IsNullOrEmpty(selectedFunction))
            {
                _suppressAutoCompleteUpdate = true;
                int originalCaret = this.SelectionStart;
                string textBeforePrefix = this.Text.Substring(0, _autoCompleteTriggerStartIndex);
                string textAfterCaret = this.Text.Substring(originalCaret);
                string insertion = selectedFunction;
                if (addParenthesis) { insertion += "("; textAfterCaret = ")" + textAfterCaret; }
                // Setting Text drops all formatting, but TextChanged still recolors because
                // suppression only blocks autocomplete here.
                this.Text = textBeforePrefix + insertion + textAfterCaret;
                this.SelectionStart = _autoCompleteTriggerStartIndex + insertion.Length;
                _suppressAutoCompleteUpdate = false;
            }
            HideAutoComplete(); this.Focus(); CommitPendingTypingForUndo(true);
            // The completed text itself becomes the undo target, so undo after a completion
            // restores the completion.
            _previousStateForUndo = new EditorState(Rtf, SelectionStart, SelectionLength);
            _isCurrentlyShowingUndoneState = false;
        }

        /// <summary>
        /// Keeps the old selection indices. If they exceed the new length, the SelectionStart and
        /// SelectionLength setters adjust them. Highlighting still runs through TextChanged.
        /// </summary>
        public void SetTextFast(string value)
        {
            int selStart = SelectionStart;
            int selLength = SelectionLength;
            _suppressAutoCompleteUpdate = true;
            SuspendDrawing();
            this.Text = value;
            SelectionStart = selStart;
            SelectionLength = selLength;
            ResumeDrawing();
            _suppressAutoCompleteUpdate = false;
        }
    }
    public class EditorState { public string Rtf { get; set; } public int SelectionStart { get; set; } public int SelectionLength { get; set; } public EditorState(string rtf, int selStart, int selLen) { Rtf = rtf; SelectionStart = selStart; SelectionLength = selLen; } }
    public class HighlightedRangeInfo { public string RangeText { get; } public Color AssignedColor { get; } public int StartIndexInText { get; } public int LengthInText { get; } public HighlightedRangeInfo(string rangeText, Color assignedColor, int startIndex, int length) { RangeText = rangeText; AssignedColor = assignedColor; StartIndexInText = startIndex; LengthInText = length; } public override string ToString() => $"{RangeText} (Color: {AssignedColor.Name}, Index: {StartIndexInText}, Len: {LengthInText})"; }
}
