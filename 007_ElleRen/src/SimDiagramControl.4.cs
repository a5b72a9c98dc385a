/*
 * Draws the grid and the context toolbar, turns keyboard input into editing, selection and
 * scrolling commands, runs in-place field editing, and requests canvas repaints for the diagram
 * editor control. DrawGrid and DrawContextToolbar take the paint arguments and use the current
 * zoom, scroll offsets and selection. ProcessCmdKey and ProcessTabKey first check whether focus is
 * in an editing control. If it is, keys go to field navigation or to base handling; if not, they
 * become commands on the selection or scroll steps. StartFieldEditing picks one of three editor
 * controls for the field, places it over the field's screen rectangle, focuses it and sizes it to
 * the font. InvalidateCanvas either repaints at once or, in interactive rendering mode, marks a
 * full repaint as pending for a frame timer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using GarreTix.Common;
using ElleRen.Core.IO;
using ElleRen.Resources;
using GarreTix.Controls.Utils;
using ElleRen.Core.Projecting.Meta;
using GarreTix.Common.Geometry;
using ElleRen.Core.Diagramming.Tools.Common;
using System.Xml.Serialization;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming;
using ElleRen.DiagramControl;
using ElleRen.Dialogs.Settings;
using GarreTix.Localization;
using ElleRen.Svg;
using ElleRen.Core.DiagramItems;
using GarreTix.Common.TextRendering;
using ElleRen.Core.DiagramRendering;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Actions;
using ElleRen.Dialogs.Diagrams;
using ElleRen.Dialogs.Properties;
using ElleRen.Controls.FormattedTextEditor;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Synchro;
using System.Xml.Linq;
using ElleRen.Core.TextRendering;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;
using IClipboardEditor = GarreTix.Common.Commands.IClipboardEditor;
using ApplicationRenderer = GarreTix.Common.Gui.Rendering.ApplicationRenderer;

namespace ElleRen
{
    public partial class SimDiagramControl : UserControl, ILocalizable, IGlobalScrollable,
        IZoomable, IClipboardEditor, IContextEditor, IDiagramEditor
    {
        /// <summary>
        /// Отрисовывает контекстную панель
        /// </summary>
        /// <param name="e">Аргументы для графики</param>
        private void DrawContextToolbar(PaintEventArgs e, DiagramDrawer drawer)
        {
            // Without a context toolbar there is nothing to show or hide, so the selection is not
            // consulted.
            if (contextToolbar == null) return;

            // An empty selection turns display off, so the toolbar does not stay on screen after
            // deselection. Any non-empty selection turns it back on during the next paint.
            if (Selection.IsEmpty())
            {
                contextToolbar.AllowedToDisplay = false;
            }
            else
            {
                // Если допустимо отображать контекстную панель, то допустим
                if (!contextToolbar.AllowedToDisplay)
                {
                    contextToolbar.AllowedToDisplay = true;
                }

                // Если панель не скрыта и не пуста, то необходимо её нарисовать
                if (contextToolbar.Visible && contextToolbar.Buttons.Count > 0)
                {
                    var graphics = e.Graphics;

                    // Placement is recomputed on every paint from the drawer, the canvas size and
                    // the current selection, so the toolbar follows a moved or resized selection
                    // before Draw renders it.
                    contextToolbar.PlaceContextBar(drawer, canvas.Size, Selection);
                    contextToolbar.Draw(e);
                }
            }
        }
        /// <summary>
        /// Отрисовывает сетку
        /// </summary>
        /// <param name="e">Параметры для отрисовки</param>
        private void DrawGrid(PaintEventArgs e)
        {
            // The spacings are in diagram units, and scaleZoom turns them into screen pixels. For
            // example, a spacing of 10 at scaleZoom 0.25 gives 2.5 px, which the next check
            // rejects.
            float dX = GridSettings.HorizontalSpacing * scaleZoom;
            float dY = GridSettings.VerticalSpacing * scaleZoom;

            // The 3 px limit is checked for each axis on its own, so one dense axis suppresses the
            // whole grid.
            if (dX < 3 || dY < 3) return; //если используется масштаб, когда линии сетки закрывают всю диаграмму, ничего не отрисовывается.

            // Both pens start as faint solid lines. p draws the vertical lines and p2 the
            // horizontal ones, and the branches below turn them into dash patterns when the grid
            // type asks for it.
            using (Pen p = new Pen(Color.FromArgb(35, Color.Black)),
                p2 = new Pen(Color.FromArgb(35, Color.Black)))
            {
                Graphics g = e.Graphics;

                // xStart is the scroll value modulo the pixel spacing, taken from the fractional
                // part of Value/dX times dX. For example, Value 47 and dX 20 give 2.35 - 2 = 0.35,
                // and 0.35 × 20 = 7. The first vertical line is then drawn at x = -7, so the lines
                // stay fixed to diagram coordinates while scrolling.
                int xStart = (int)((horizontalScroll.Value / dX - Math.Floor(horizontalScroll.Value / dX)) * dX);
                if (xStart < 0) xStart = (int)dX + xStart;

                int yStart = (int)((verticalScroll.Value / dY - Math.Floor(verticalScroll.Value / dY)) * dY);
                if (yStart < 0) yStart = (int)dY + yStart;

                // if the dots are just too close, dont use dots but solid lines. Also, disable dot-dash linepattern with solid lines.
                if (GridSettings.GridType == GridType.Dots && dX > 5 && dY > 5)
                {
                    // Each pen's pattern adds up to one spacing: 3 + (dX - 5) + 2 = dX. With dX 20
                    // that is a 3 px dash, a 15 px gap and a 2 px dash. The dX > 5 condition above
                    // keeps the gap positive. The offset comes from the other axis's scroll
                    // remainder, so the dash positions move with vertical scrolling.
                    p.Color = Color.FromArgb(60, Color.Black);
                    p.DashStyle = DashStyle.Custom;
                    p.DashPattern = new float[] { 3, dX - 5, 2 };
                    p.DashOffset = yStart % dY;

                    // This is the same pattern for the horizontal lines, with dY as the period and
                    // the horizontal scroll remainder as the offset.
                    p2.Color = Color.FromArgb(60, Color.Black);
                    p2.DashStyle = DashStyle.Custom;
                    p2.DashPattern = new float[] { 3, dY - 5, 2 };
                    p2.DashOffset = xStart % dX;
                }
                else if (GridSettings.GridType == GridType.Horizontal)
                {
                    // In Horizontal mode the vertical lines become 1 px dots spaced dY apart (1
                    // on, dY - 1 off). With yStart as the offset, the dots stay on the scrolled
                    // row positions.
                    p.DashStyle = DashStyle.Custom;
                    p.DashPattern = new float[] { 1, dY - 1 };
                    p.DashOffset = yStart % dY;
                }

                // The loop starts one partial cell left of the edge, at -xStart, and steps by the
                // exact float spacing up to the control width, so rounding does not build up over
                // many lines.
                for (float x = -xStart; x < Width; x += dX)
                {
                    g.DrawLine(p, x, 0, x, Height);
                }

                // Horizontal mode skips the horizontal lines, because the dotted vertical lines
                // already mark the rows.
                if (GridSettings.GridType != GridType.Horizontal)
                {
                    for (float y = -yStart; y < Height; y += dY)
                    {
                        g.DrawLine(p2, 0, y, Width, y);
                    }
                }
            }
        }
        /// <summary>
        /// Resets the processor's active element and, when a context toolbar exists, repaints it so
        /// it stops showing buttons for the cleared element.
        /// </summary>
        private void ClearActiveItem()
        {
            // Очищает активный элемент
            canvasProcessor.ActiveElement = null;
            if (contextToolbar != null)
            {
                InvalidateContextToolbar();
            }
        }
        /// <summary>
        /// Edits the field currently under the mouse pointer with its default part. A null hover
        /// field is rejected inside the overload.
        /// </summary>
        private void StartFieldEditing()
        {
            StartFieldEditing(HoverField, FieldPartType.Default);
        }
        /// <summary>
        /// Запускает режим редактирования названия элемента
        /// </summary>
        /// <param name="field">Поле для редактирования</param>
        /// <param name="fieldPart">Часть поля для редактирования</param>
        private void StartFieldEditing(DiagramNavigableField field, FieldPartType fieldPart)
        {
            if (pressedMouseButtons != MouseButtons.None) return; // при зажатой кнопке мыши редактирование не начинаем

            // Each failed precondition returns before any editing state changes, except for the
            // lock check further down.
            if (!AllowedFieldEditing) return;
            if (field == null) return;

            // An edit already in progress is confirmed first, so switching fields commits the
            // previous value. This happens even when the new field then turns out to belong to a
            // locked element and no new editor opens.
            if (EditedField != null) ConfirmEditing(false, false);

            if (field.Parent?.IsLocked() ?? false) return;

            // The control-wide Enter-key setting overrides the field's ConfirmationPreferred only
            // in the two Always modes. Otherwise the field keeps its own preference.
            if (fieldEditingEnterAction == FieldEditingEnterAction.AlwaysEditingConfirmation) field.ConfirmationPreferred = true;
            else if (fieldEditingEnterAction == FieldEditingEnterAction.AlwaysNewLine) field.ConfirmationPreferred = false;

            // EditedField is set before the part lookup. If the requested part is missing, it is
            // reset to null and the method returns without opening an editor.
            EditedField = field;

            // For structured values or an explicitly requested part, the selection is narrowed to
            // one part. Default resolves to the field's DefaultFieldPart, and the first part whose
            // Tag equals that FieldPartType supplies the start index and the length.
            if (fieldPart != FieldPartType.Default || field?.StructuredValue != null)
            {
                var editedFieldPart = fieldPart;
                if (editedFieldPart == FieldPartType.Default) editedFieldPart = field.DefaultFieldPart;
                var part = field?.StructuredValue?.Parts?
                    .Where(x => x?.Tag is FieldPartType type && type == editedFieldPart)
                    .FirstOrDefault();
                if (part != null)
                {
                    // For example, a part starting at 5 with text "abc" gives SelectedTextFrom 5
                    // and SelectedTextLength 3. A part with null text selects an empty range at
                    // its start.
                    field.SelectedTextFrom = part.StartIndex;
                    field.SelectedTextLength = part.Text?.Length ?? 0;
                }
                else
                {
                    EditedField = null;
                    return;
                }
            }

            // Положение и размер редактируемой области
            Rectangle displayFieldBounds;
            // A field inside a parent can be rotated with it. The field bounds are transformed by
            // the parent's matrix, and the axis-aligned outline is used, so the editor covers the
            // rotated field's whole screen footprint.
            if (field.Parent != null)
            {
                RotatedRectangle rectSelect = new RotatedRectangle((RectangleF)field.Bounds, field.Parent.GetTransformMatrix());
                displayFieldBounds = DiagramRectangleToScreen(Rectangle.Round(rectSelect.GetOutlineBounds()));
            }
            else
            {
                displayFieldBounds = DiagramRectangleToScreen(field.Bounds);
            }

            // Если область редактирования не помещается на экране, прокручиваем страницу
            Rectangle canvasBounds = new Rectangle(0, 0, canvas.Width, canvas.Height);
            // The view scrolls only when the field would fit inside the canvas or lies entirely
            // outside it. A partly visible field larger than the canvas leaves the view where it
            // is.
            if (!canvasBounds.Contains(displayFieldBounds))
            {
                if (displayFieldBounds.Width <= canvasBounds.Width && displayFieldBounds.Height <= canvasBounds.Height ||
                !canvas.Bounds.IntersectsWith(displayFieldBounds))
                {
                    // Scrollbar ranges are refreshed before navigating. After the scroll, the
                    // screen rectangle is rebuilt from the field's own bounds.
                    SetScrollbars();
                    NavigateViewIfNotVisible(field.Bounds);
                    displayFieldBounds = DiagramRectangleToScreen(field.Bounds);
                }
            }
            
            // Немного увеличиваем область редактирования
            displayFieldBounds.Inflate(4, 4);

            var editedFont = GetEditedFieldFont();
            // The line height is the font size times the ratio of line spacing to em height, plus
            // 11 px of padding. For example, size 12 with a ratio of 1.15 gives about 24.8. It
            // only raises the editor's height at the end, never lowers it.
            var editedFieldHeight = editedFont.Size * editedFont.FontFamily.GetLineSpacing(editedFont.Style) / editedFont.FontFamily.GetEmHeight(editedFont.Style) + 11;// формула перевода размера fonta из пунктов в пикселях
            Control editorControl = null;
            // The editor is chosen by the field's content. No value list and no formatted value
            // gives the text box, a formatted value gives the formatted text editor, and a value
            // list gives the combo box.
            if (EditedField.Values == null)
            {
                if (EditedField.FormattedValue == null)
                {
                    valueTextBox.Text = field.TextValue;

                    // Selection has three levels of priority. An explicit range on the field comes
                    // first, including one set from a structured part above. Next is the first
                    // occurrence of SelectedValue in the text. Otherwise all text is selected, so
                    // typing replaces it.
                    if (field.SelectedTextFrom != 0 || field.SelectedTextLength != 0)
                    {
                        valueTextBox.SelectionStart = field.SelectedTextFrom;
                        valueTextBox.SelectionLength = field.SelectedTextLength;
                    }
                    else if (field.SelectedValue != null && field.TextValue != null && field.TextValue.Contains(field.SelectedValue))
                    {
                        // IndexOf takes the first match. For example, text "a.b.a" with
                        // SelectedValue "a" selects index 0 with length 1.
                        valueTextBox.SelectionStart = field.TextValue.IndexOf(field.SelectedValue);
                        valueTextBox.SelectionLength = field.SelectedValue.Length;
                    }
                    else
                    {
                        valueTextBox.SelectionStart = 0;
                        valueTextBox.SelectionLength = valueTextBox.Text.Length;
                    }

                    valueTextBox.Multiline = true;
                    // The font is scaled by zoom and fontScale, so the edited text appears at
                    // roughly its on-canvas size.
                    valueTextBox.Font = editedFont;
                    editorControl = valueTextBox;
                }
                else
                {
                    var text = field.FormattedValue;
                    // Dynamic parts of the formatted text are updated against the project before a
                    // copy is loaded into the editor, so the editor shows current values.
                    var updater = new FormattedTextUpdater(Project, text);
                    updater.UpdateDynamicParts();
                    formattedTextEditor.FormattedText = new FormattedText(text);
                    // The caret goes to the end when no active field is tracked or the tracked one
                    // belongs to another element. If the tracked active field belongs to this
                    // field's parent, the whole content is selected instead.
                    if (currentActiveFieldIndex == -1 || Diagram.ActiveFields[currentActiveFieldIndex].ElementIid != editedField.Parent.Iid)
                    {
                        // если вход в курсором, то помещаем курсор в конец, как и по умолчанию
                        formattedTextEditor.SelectionStart = formattedTextEditor.ContentLength;
                        formattedTextEditor.SelectionLength = 0;
                    }
                    else
                    {
                        // иначе помещаем в начало
                        formattedTextEditor.SelectionStart = 0;
                        formattedTextEditor.SelectionLength = formattedTextEditor.ContentLength ;
                    }

                    // The editor's zoom follows the control's zoom, so formatted text renders at
                    // canvas scale.
                    formattedTextEditor.Zoom = zoom;
                    editorControl = formattedTextEditor;
                }
            }
            else
            {
                // The combo box shows the current value fully selected, and its list is rebuilt
                // from the field's Values for each edit, with no item selected.
                valueComboBox.Text = field.TextValue;
                valueComboBox.SelectionStart = 0;
                valueComboBox.SelectionLength = valueComboBox.Text.Length;
                valueComboBox.Clear();
                valueComboBox.SelectedIndex = -1;

                // Named items sort by their Name, and other values sort by the value itself.
                var values = EditedField.Values.OrderBy(x => x is INamedItem named ? named.Name : x).ToArray();
                valueComboBox.AddItems(values);
                valueComboBox.Font = editedFont;
                // The drop-down list uses the control's own unscaled font, while the edit area
                // follows the zoomed font.
                valueComboBox.ListFont = Font;
                var maxWidth = 0;
                foreach(var value in values)
                {
                    // Each item's measured width is clamped between 100 px and two thirds of the
                    // control width, using integer division. For example, a width of 900 caps
                    // items at 600, and a 40 px item counts as 100. The drop-down is then never
                    // narrower than the combo box itself.
                    var width = (int)Math.Max(Math.Min(measureGraphics.MeasureString(value.ToString(), valueComboBox.Font).Width, Width / 3 * 2), 100);
                    maxWidth = Math.Max(width, maxWidth);
                }
                valueComboBox.DropDownWidth = Math.Max(maxWidth, valueComboBox.Width);
                editorControl = valueComboBox;
            }

            // Bounds are set before showing the editor. The control itself is focused before the
            // editor, and the height is raised only after focusing, if the font estimate exceeds
            // it.
            SetEditorControlBounds(editorControl, displayFieldBounds);
            editorControl.Visible = true;
            editorControl.Enabled = true;
            Focus();
            editorControl.Focus();
            if (editedFieldHeight > editorControl.Height) editorControl.Height = (int)editedFieldHeight;
        }
        /// <summary>
        /// Выбирает шрифт поля ввода по шрифту текущего поля
        /// </summary>
        /// <returns></returns>
        private Font GetEditedFieldFont()
        {
            Font displayFont;
            
            // With no field font, the default UI font is used at a nominal 9 pt. The size is the
            // base size × zoom × fontScale, rounded, with a minimum of 6. For example, 9 × 0.6 × 1
            // = 5.4 rounds to 5 and is raised to 6, and zoom 2 gives 18. A new Font is created on
            // each call.
            if (EditedField?.Font == null) displayFont = new Font(ApplicationRenderer.BasicStyle.DefaultUIFontName, (float)Math.Max(6, Math.Round((float)9 * zoom * fontScale)), System.Drawing.FontStyle.Regular);
            else displayFont = new Font(EditedField.Font.FontFamily, (float)Math.Max(6, Math.Round(EditedField.Font.Size * zoom * fontScale)), EditedField.Font.Style);
            
            return displayFont;
        }
        private void ShowPropertiesForm()
        {
            // The selected element takes priority over the hovered one. With neither, no dialog
            // opens.
            if (!AllowPropertiesDialog) return;

            var element = Selection.Element ?? HoverElement;
            if ((element != null))
            {
                var modelElement = element.ModelElement;
                // With PreferModelElement, the underlying model element is edited within its own
                // project. Otherwise the diagram element is edited with this control's Project.
                // The change event is raised only on OK and names whichever object was edited.
                if (PreferModelElement)
                {
                    using (var dialog = new ItemPropertiesForm(modelElement.Project, modelElement))
                    {
                        dialog.Owner = ParentForm;
                        dialog.ShowDialog(MainForm);
                        if (dialog.DialogResult == DialogResult.OK)
                        {
                            // Уведомляем об изменении
                            OnItemChanged(new ItemChangeEventArgs(modelElement));
                        }
                    }
                }
                else
                {
                    using (var dialog = new ItemPropertiesForm(Project, element))
                    {
                        dialog.Owner = ParentForm;
                        dialog.ShowDialog(MainForm);
                        if (dialog.DialogResult == DialogResult.OK)
                        {
                            // Уведомляем об изменении
                            OnItemChanged(new ItemChangeEventArgs(element));
                        }
                    }
                }
            }
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // wParam carries the bare key code, while keyData also includes modifier flags. That
            // is why the switches below use wParam and read modifiers from the pressed-key
            // properties.
            var wParam = (Keys)msg.WParam.ToInt32();

            // The range test matches only arrows without modifiers, because modifier flags push
            // keyData outside Left..Down. Modified arrows are still handled here.
            if(DoNoProcessArrowKeys && keyData >= Keys.Left && keyData <= Keys.Down) 
                    return base.ProcessCmdKey(ref msg, keyData);

            // Ctrl+Shift+Up/Down reorders fields before any focus check, so it also works while a
            // field editor has focus.
            if (ControlPressed && ShiftPressed)
            {
                switch (wParam)
                {
                    case Keys.Down:
                        MoveSelectedFieldsDown();
                        return true;
                    case Keys.Up:
                        MoveSelectedFieldsUp();
                        return true;

                }
            }

            // The remaining shortcuts apply only when focus is not in an editing control, so
            // arrows, digits and Escape reach an open editor untouched.
            if (!IsTextBox(ActiveControl) && !IsTextBox(canvas.ActiveControl))
            {
                // General commands
                if (!Selection.IsEmpty())
                {
                    // This is the nudge step in diagram units: Shift gives 30, Ctrl gives 1,
                    // otherwise 10. Shift wins when both are held, for example with
                    // Ctrl+Shift+Left.
                    int n;
                    if (ShiftPressed) n = 30;
                    else if (ControlPressed) n = 1;
                    else n = 10;

                    switch (wParam)
                    {
                        // Digit keys trigger context toolbar buttons. Keys 1–9 map to indices 0–8
                        // and 0 maps to index 9, so 0 acts as the tenth button. With Shift, the
                        // second row is used.
                        case Keys.D0:
                            if (ShiftPressed) contextToolbar?.UseButtonFromSecondRow(9);
                            else contextToolbar?.UseButton(9);
                            break;
                        case Keys.D1:
                        case Keys.D2:
                        case Keys.D3:
                        case Keys.D4:
                        case Keys.D5:
                        case Keys.D6:
                        case Keys.D7:
                        case Keys.D8:
                        case Keys.D9:
                            // For example, D3 - D1 = 2, which is the third button.
                            if (ShiftPressed) contextToolbar?.UseButtonFromSecondRow(wParam - Keys.D1);
                            else contextToolbar?.UseButton(wParam - Keys.D1);
                            break;
                        case Keys.Left:
                            // Alt+arrow moves the selection to the nearest neighbour. A plain
                            // arrow moves the elements, then recomputes the diagram bounds,
                            // refreshes the selection display and repaints.
                            if (AltPressed) SelectFirstOnLeft();
                            else
                            {
                                MoveSelectedElements(-1 * n, 0);
                                canvasProcessor.UpdateDiagramBounds(GetCurrentReservedView());
                                Reselect();
                                InvalidateCanvas();
                            }
                            break;
                        case Keys.Right:
                            if (AltPressed) SelectFirstOnRight();
                            else
                            {
                                MoveSelectedElements(n, 0);
                                canvasProcessor.UpdateDiagramBounds(GetCurrentReservedView());
                                Reselect();
                                InvalidateCanvas();
                            }
                            break;
                        case Keys.Down:
                            if (AltPressed) SelectFirstBelow();
                            else
                            {
                                MoveSelectedElements(0, n);
                                canvasProcessor.UpdateDiagramBounds(GetCurrentReservedView());
                                Reselect();
                                InvalidateCanvas();
                            }
                            break;
                        case Keys.Up:
                            if (AltPressed) SelectFirstAbove();
                            else
                            {
                                MoveSelectedElements(0, -1 * n);
                                canvasProcessor.UpdateDiagramBounds(GetCurrentReservedView());
                                Reselect();
                                InvalidateCanvas();
                            }
                            break;
                        case Keys.Escape:
                            // When ProcessEscapeKey reports that nothing was handled, Escape goes
                            // on to base processing.
                            if (!ProcessEscapeKey()) return base.ProcessCmdKey(ref msg, keyData);
                            break;
                        case Keys.PageUp:
                            // PageUp or PageDown with any modifier goes to base processing. Only
                            // the bare key inserts a connected element.
                            if (ShiftPressed || ControlPressed || AltPressed) return base.ProcessCmdKey(ref msg, keyData);
                            InsertConnectedElementAbove();
                            InvalidateCanvas();
                            break;
                        case Keys.PageDown:
                            if (ShiftPressed || ControlPressed || AltPressed) return base.ProcessCmdKey(ref msg, keyData);
                            InsertConnectedElementBelow();
                            InvalidateCanvas();
                            break;
                        case Keys.Insert:
                            // Bare Insert adds a default transition, and Ctrl+Insert alone repeats
                            // the last insert or transition. Any other modifier combination goes
                            // to base processing.
                            if (!ShiftPressed && !ControlPressed && !AltPressed)
                            {
                                AddDefaultTransition();
                                InvalidateCanvas();
                                break;
                            }
                            if (ShiftPressed || !ControlPressed || AltPressed) return base.ProcessCmdKey(ref msg, keyData);
                            RepeatLastInsertOrTransition();
                            break;
                        default:
                            return base.ProcessCmdKey(ref msg, keyData);
                    }
                }
                else
                {
                    int n;
                    // With nothing selected, arrows scroll by 20 px, or 100 px with Shift. Page
                    // keys scroll by the scrollbar's LargeChange, and Insert repeats regardless of
                    // modifiers.
                    if (ShiftPressed) n = 100;
                    else n = 20;

                    switch (wParam)
                    {
                        case Keys.Left:
                            SmoothScrollBy(horizontalScroll, -1 * n);
                            break;
                        case Keys.Right:
                            SmoothScrollBy(horizontalScroll, n);
                            break;
                        case Keys.Down:
                            SmoothScrollBy(verticalScroll, n);
                            break;
                        case Keys.Up:
                            SmoothScrollBy(verticalScroll, -1 * n);
                            break;
                        case Keys.PageDown:
                            SmoothScrollBy(verticalScroll, verticalScroll.LargeChange);
                            break;
                        case Keys.PageUp:
                            SmoothScrollBy(verticalScroll, -1 * verticalScroll.LargeChange);
                            break;
                        case Keys.Escape:
                            if (!ProcessEscapeKey()) return base.ProcessCmdKey(ref msg, keyData);
                            break;
                        case Keys.Insert:
                            RepeatLastInsertOrTransition();
                            break;
                        default:
                            return base.ProcessCmdKey(ref msg, keyData);
                    }
                }

                // Every key handled in the branches above returns true, so it is not processed
                // further.
                return true;
            }
            else return base.ProcessCmdKey(ref msg, keyData);
        }
        void SelectBy(Func<DiagramNavigator, RectangleF, IConcreteDiagramElement> find)
        {
            var selected = Selection.Element;
            // Directional selection needs a single selected element. When both searches find
            // nothing, the selection is left unchanged.
            if (selected == null) return;
            var nav = new DiagramNavigator(Diagram);
            var rect = selected.Bounds;

            var diagramBounds = Diagram.GetBounds();
            // Если рядом ничего нет, ищем в той же колонке по всей высоте диаграммы
            var lineBounds = new RectangleF(rect.X, diagramBounds.Y, rect.Width, diagramBounds.Height);
            var first = find(nav, rect) ?? find(nav, lineBounds);
            if (first != null) SelectElement(first);
        }
        /// <summary>
        /// The four directional wrappers differ only in which navigator search they pass to
        /// SelectBy. All of them fall back to the same full-height column strip.
        /// </summary>
        private void SelectFirstOnLeft() => SelectBy((n, r) => n.GetNearestElementOnLeft(r));
        private void SelectFirstOnRight() => SelectBy((n, r) => n.GetNearestElementOnRight(r));
        private void SelectFirstBelow() => SelectBy((n, r) => n.GetNearestElementBelow(r));
        private void SelectFirstAbove() => SelectBy((n, r) => n.GetNearestElementAbove(r));
        private void RepeatLastInsertOrTransition()
        {
            // The priority is the last insert tool, then the last transition, then a default
            // element. RepeatLastTransition returning false triggers the default insert, and the
            // canvas repaints in every case.
            if (AssociatedProcessor.LastUsedToolForInsert != null) RepeatLastInsert();
            else
            {
                if (!RepeatLastTransition())
                {
                    InsertDefaultElement();
                }
            }
            InvalidateCanvas();
        }
        private void InsertDefaultElement()
        {
            AssociatedProcessor.Execute(DialogCommandCatalog.InsertDefaultElementAction);
        }
        private void MoveSelectedFieldsUp()
        {
            // The edited field is captured before the move command. Afterwards editing is
            // confirmed, the parent's layout refreshed, and editing reopened on the same field, so
            // the editor follows the field to its new position.
            var oldField = editedField;

            AssociatedProcessor.Execute(CommandCatalog.MoveUpFields);

            if (oldField != null)
            {
                ConfirmEditing(false, false);
                oldField.Parent?.RefreshLayout();
                SelectAndEdit(oldField.Parent, oldField.ConcreteField?.Field);
            }
        }
        private void MoveSelectedFieldsDown()
        {
            // This mirrors MoveSelectedFieldsUp, with the move-down command.
            var oldField = editedField;

            AssociatedProcessor.Execute(CommandCatalog.MoveDownFields);

            if (oldField != null)
            {
                ConfirmEditing(false, false);
                oldField.Parent?.RefreshLayout();
                SelectAndEdit(oldField.Parent, oldField.ConcreteField?.Field);
            }
        }
        private bool IsTextBox(Control control)
        {
            // Type checks also match subclasses, so any control derived from these counts as an
            // editing target for key routing.
            return control is System.Windows.Forms.TextBox ||
                control is GarreTix.Controls.FormattedTextBox.FormattedTextBox ||
                control is FormattedTextEditor ||
                control is System.Windows.Forms.ComboBox ||
                control is GarreTix.Controls.ThemedControls.ThemedTextBox ||
                control is GarreTix.Controls.ThemedControls.ThemedComboBox;
        }
        /// <summary>
        /// Передвигает выделенные элементы
        /// </summary>
        /// <param name="x">Смещение по X</param>
        /// <param name="y">Смещение по Y</param>
        private void MoveSelectedElements(float x, float y)
        {
            // Если диаграмма не заблокирована от изменения
            if (!LockedPositions)
            {
                // The move runs through the command processor with the offsets as arguments, so it
                // enters the project's command history. Snap points are cleared after each move.
                AssociatedProcessor.Execute(CommandCatalog.Move, new CommandArgument(x), new CommandArgument(y));
                ClearSnapPoints();
            }
        }
        private bool ProcessEscapeKey()
        {
            // Pending smart locations are cancelled first in every case. After that, only the
            // first matching branch runs.
            if (smartLocations.Count > 0) CancelSmartLocations();
            if (pressedMouseButtons != MouseButtons.None)
            {
                // Interrupting a mouse action still reaches the final return false, so the caller
                // passes Escape on to base handling.
                InterruptCurrentToolAction();
            }
            else if (valueComboBox.Visible && valueComboBox.Focused ||
                     valueTextBox.Visible && valueTextBox.Focused)
            {
                CancelEditing();
                return true;
            }
            else if (ActiveTool is SelectionTool)
            {
                // With the selection tool, the first Escape clears a field selection, and later
                // ones step up to the parent container.
                if (Selection.IsAnyFieldSelected)
                {
                    // удаляем выделение без удаления выделенных элементов - и поля, и элемента.
                    AssociatedProcessor.Execute(CommandCatalog.ClearFieldSelection);
                    return true;
                }
                else if (!Selection.IsEmpty())
                {
                    AssociatedProcessor.Execute(CommandCatalog.SelectParentContainer);
                    return true;
                }
            }
            else if (ActiveTool != null)
            {
                // ESC в любом другом режиме кроме курсора - отменяет добавление линии и переходит в режим курсора
                CancelSmartLocations();
                // Going through the toolbar's default button keeps the toolbar state in step.
                // Without a toolbar, the selection tool is chosen directly.
                if (toolbar != null) toolbar.SelectDefaultButton();
                else canvasProcessor.Context.SelectSelectionTool();
                InvalidateCanvas();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Прерывает текущую операцию - перемещение мышью или вставку линии
        /// </summary>
        public void InterruptCurrentToolAction()
        {
            // The timestamp is taken before the synthetic mouse-up, so a command created by
            // finishing the drag can be recognised by its creation date.
            var now = DateTime.Now;
            var pt = canvas.PointToClient(Cursor.Position);
            // A synthetic mouse-up at the current pointer position lets the active tool finish its
            // action normally.
            Canvas_MouseUp(canvas, new MouseEventArgs(pressedMouseButtons, 0, pt.X, pt.Y, 0));
            pressedMouseButtons = MouseButtons.None;
            // The newest undo entry is undone only when the redo stack is empty and the entry was
            // created at or after the timestamp. Clearing the redo stack afterwards stops the
            // cancelled action from being redone.
            if (Project.ExecutedCommands.RedoStack.Count == 0 && Project.ExecutedCommands.UndoStack.Count > 0 && Project.ExecutedCommands.UndoStack.First.Value.CreationDate >= now)
            {
                // Если была хоть какая-то итерация перетаскивания мыши, то она попадёт в историю действий. 
                Project.ExecutedCommands.Undo();
                Project.ExecutedCommands.RedoStack.Clear();
            }
            CancelEditing();
            Selection.Clear();
        }
        protected override bool ProcessTabKey(bool forward)
        {
            // The selection highlight is invalidated both before and after the change, so the old
            // and new highlight areas repaint. The method always returns true, so Tab never moves
            // focus out of the control.
            InvalidateMoreSelected();
            if (IsDisplayedFieldEditor())
            {
                // Если мы редактируем текст, то переключать элементы не надо - вместо этого переключаем поля
                if (forward)
                {
                    // While a field editor is shown, Tab and Shift+Tab move between fields.
                    // Otherwise they select the next or previous element and scroll to it.
                    NavigateNextField(false);
                }
                else
                {
                    NavigatePreviousField(false);
                }
            }
            else
            {
                if (!forward) AssociatedProcessor.Execute(CommandCatalog.SelectPreviousElement);
                else AssociatedProcessor.Execute(CommandCatalog.SelectNextElement);
                NavigateToElement(Selection.Element, false);
            }
            InvalidateSelected();
            return true;
        }
        private bool NavigateNextField(bool nextPartition)
        {
            // This requires EditedField to be non-null. When the field does not support jumping,
            // nothing happens and false is returned.
            if (EditedField.SupportJumpToNext)
            {
                // With nextPartition, editing is confirmed and the next field opened explicitly.
                // Otherwise ConfirmEditing is called with true as its first argument and
                // EditNextField is not called here.
                if (nextPartition)
                {
                    ConfirmEditing(false, false);
                    EditNextField(false, true);
                }
                else
                {
                    ConfirmEditing(true, false);
                }
                return true;
            }
            else return false;
        }
        private bool NavigatePreviousField(bool previosParition)
        {
            // Backward navigation always confirms first. It then calls EditNextField with true as
            // the first argument, and the second argument carries the partition flag.
            if (EditedField.SupportJumpToNext)
            {
                ConfirmEditing(false, false);
                if (previosParition) EditNextField(true, true);
                else EditNextField(true, false);
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Реакция при изменении размера
        /// </summary>
        /// <param name="sender">Отправитель события</param>
        /// <param name="e">Аргументы для события</param>
        private void SimDiagramControl_Resize(object sender, EventArgs e)
        {
            // Auto-fit flags choose the zoom: both flags fit the whole window, and a single flag
            // fits that dimension. Scrollbars are recomputed afterwards for the new size and zoom.
            if (autoFitToWidth && autoFitToHeight)
                ZoomView(ZoomType.FitToWindow);
            else if (autoFitToWidth)
                ZoomView(ZoomType.FitToWidth);
            else if (autoFitToHeight)
                ZoomView(ZoomType.FitToHeight);
            SetScrollbars();
            InvalidateCanvas();
        }

        /// <summary>
        /// Отрисовка
        /// </summary>
        public void Invalidate()
        {
            // The public overloads route through InvalidateCanvas, so suppression and interactive
            // batching apply to them as well.
            InvalidateCanvas();
        }

        /// <summary>
        /// Отрисовка прямоугольника
        /// </summary>
        /// <param name="bounds">Прямоугольник</param>
        public void Invalidate(Rectangle bounds)
        {
            InvalidateCanvas(bounds);
        }
        /// <summary>
        /// Асинхронная отрисовка холста
        /// </summary>
        private void InvalidateCanvas()
        {
            // While SuppressUpdate is set, repaint requests are dropped, not queued.
            if (Canvas.SuppressUpdate) return;

            if (interactiveRendering)
            {
                // A full repaint replaces any pending partial region. The timer starts only if it
                // is not already running, so several requests within one frame merge into a single
                // repaint.
                pendingFullCanvasInvalidation = true;
                pendingCanvasInvalidation = null;
                if (!interactiveFrameTimer.Enabled) interactiveFrameTimer.Start();
            }
            else
            {
                canvas.Invalidate();
            }
        }
        /// <summary>
        /// Синхронная отрисовка холста
        /// </summary>
        public void RefreshCanvas()
        {
            // Refresh paints synchronously and skips interactive batching, but still respects
            // suppression.
            if (Canvas.SuppressUpdate) return;
            canvas.Refresh();
        }
    }
}
