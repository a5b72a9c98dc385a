/*
 * Edits one calculation-diagram table in a grid, with a formula bar above it and a navigation bar
 * at the top. Assigning Table subscribes to the project's events, and executed, undone or redone
 * table commands rebuild the grid from the model through BindTable. Cell edits, fills, deletes,
 * pastes and named ranges become project commands. The grid counts from 1, with a fixed header row
 * and column at index 0, while the model counts from 0, so each handler shifts by one. While a
 * formula is being edited in either editor, selecting cells in the grid writes a reference into
 * the formula text, and suppressUpdating blocks rebinds while the formula bar edits.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.ComponentModel;
using GarreTix.Common.Commands;
using GarreTix.Common.Gui;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.FastGrid;
using ElleRen.Controls;
using ElleRen.Controls.ModelPathBar;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Forms.Table;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using GarreTix.Localization;
using System.Windows.Forms;
using System.Drawing;

using System.Linq;

using CdTable = ElleRen.Core.DiagramItems.CalculationDiagram.CdTable;
using ElleRen.Core.Commands.CalculationDiagram;
using ElleRen.Core.Projecting.Fields;
using GarreTix.Controls.ColorTextBoxControl;
using System.Drawing.Drawing2D;
using ElleRen.Core.Commands;
using GarreTix.Common.Tables;
using CommandCategories = GarreTix.Common.Commands.CommandCategories;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;

namespace ElleRen.Forms;

/// <summary>
/// Provides a local, alternative to diagram editor.
/// </summary>
public class TableEditorForm : MainFormChild, ILocalizable, IThumbnailForm, IModelEditor, IContextEditor
{
    /// <summary>
    /// Matches one A1-style reference or a two-ended range, with an optional $ before the letters
    /// and the row, ignoring case; "A1", "$b$2:C10" match, "A0" and "A1:" do not.
    /// FindTargetRangeOrInsertionPoint uses it to decide whether the word under the caret is an
    /// existing reference to replace.
    /// </summary>
    private static readonly Regex CellRangeRegex = new Regex(@"^\$?[A-Z]+\$?[1-9][0-9]*(:\$?[A-Z]+\$?[1-9][0-9]*)?$", 
                                                            RegexOptions.Compiled | RegexOptions.IgnoreCase);
   	/// <summary>
   	/// If the character just before the caret is one of these, a grid selection is inserted at the
   	/// caret and no neighbouring reference is replaced. This set includes a space, which
   	/// IsValidPrecedingCharacter does not accept.
   	/// </summary>
   	private static readonly char[] ArgumentSeparatorsAndOperators = new char[] { '(', ',', '=', '+', '-', '*', '/', '^', '<', '>', '&', ' ' };

    private CdTable table;
    /// <summary>
    /// Set by the formula bar's BeforeValueChanged and cleared on its Leave, ValueAccepted and
    /// ValueRejected; while true, BindTable returns at once.
    /// </summary>
    private bool suppressUpdating;
    /// <summary>
    /// The drawer is rebuilt whenever a paint handler receives a Graphics other than
    /// diagramDrawerForGraphics, so one drawer serves each Graphics instance.
    /// </summary>
    private DiagramDrawer diagramDrawer;
    private Graphics diagramDrawerForGraphics;
    private ModelSelectionController selection;
    /// <summary>
    /// Static, so the thumbnail built by the first form to ask is shared by every instance.
    /// </summary>
    private static Image myIcon = null;
    private ModelPathBar navigationBar;
    private FastGrid tableEditor;
    private FormulaBar formulaBar;

    #region  The selected calculation diagram table item

    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public CdTable Table
    {
        get { return table; }
        // Detaching first uses the old table field, so the handlers come off the previous project
        // before the field is overwritten; otherwise the old project would keep rebinding this
        // form.
        private set
        {
            DetachTableEvents();
            table = value;
            Text = table.Name;

            navigationBar.NavigatedItem = table;
            formulaBar.Table = table;

            BindTable( table );

            // These four subscriptions drive rebinding and closing; DetachTableEvents removes
            // exactly the same four.
            if( table != null )
            {
                table.Project.ModelElementDeleted += ModelElement_DiagramDeleted;
                table.Project.CommandExecuted += Project_CommandExecuted;
                table.Project.CommandUndone += Project_CommandUndone;
                table.Project.CommandRedone += Project_CommandRedone;
            }
        }
    }
    #endregion

    #region Formula Editing Focus Helpers
    /// <summary>
    /// The three fields are reset together by ResetGridSelectionToken to null, -1 and 0.
    /// </summary>
    private string _currentGridSelectionToken = null; // e.g., "A1", "A1:B2", "$C$5"
    private int _currentGridSelectionTokenStart = -1; // Start index of _currentGridSelectionToken in formula text
    private int _currentGridSelectionTokenLength = 0; // Length of _currentGridSelectionToken in formula text
    #endregion

   #region FormulaBar's state accessors
   /// <summary>
   /// Getter and setter apply the same focus test, so the text read and written back by
   /// HandleRangeInsertion goes to the same editor: the formula bar when it has focus, otherwise
   /// the grid's in-cell editor.
   /// </summary>
   private string EditedFormulaText
   {
       get => formulaBar.ContainsFocus ? formulaBar.EditedText : tableEditor.EditedText;
       set
       {
           if (formulaBar.ContainsFocus) formulaBar.EditedText = value;
           else tableEditor.EditedText = value;
       }
   }

   private int EditedFormulaSelectionStart
   {
       get => formulaBar.ContainsFocus ? formulaBar.EditedTextSelectionStart : tableEditor.EditedTextSelectionStart;
       set
       {
           if (formulaBar.ContainsFocus) formulaBar.EditedTextSelectionStart = value;
           else tableEditor.EditedTextSelectionStart = value;
       }
   }

   private int EditedFormulaSelectionLength
   {
       get => formulaBar.ContainsFocus ? formulaBar.EditedTextSelectionLength : tableEditor.EditedTextSelectionLength;
       set
       {
           if (formulaBar.ContainsFocus) formulaBar.EditedTextSelectionLength = value;
           else tableEditor.EditedTextSelectionLength = value;
       }
   }
   #endregion


   #region Selection Management
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public ModelSelectionController Selection
    {
        get { return selection; }
        private set 
        { 
            selection = value; 
        }
    }

    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public ApplicationCommandProcessor AssociatedProcessor
    {
        // Null when there is no table or the table has no project; the setter ignores its value.
        get 
        { 
            return table?.Project?.ApplicationProcessor; 
        }
        set { }
    }

    // Explicit implementation for Application Commands
    IApplicationCommandProcessor IContextEditor.AssociatedProcessor 
    { 
        get => AssociatedProcessor; 
        set { } 
    }

    public IContextEditor ParentEditor 
    { 
        // Both IContextEditor interfaces report no parent editor.
        get => null; // Standalone editor window, no parent context 
    }
    ElleRen.Core.CommandProcessing.IContextEditor ElleRen.Core.CommandProcessing.IContextEditor.ParentEditor => null;

    #endregion

    #region Constructors
    /// <summary>
    /// InitializeComponent must run first, because SetNavigationBar and the Table setter both use
    /// the controls it creates.
    /// </summary>
    public TableEditorForm( ElleRen.MainForm mainForm ) : base( mainForm )
    {
        InitializeComponent();
        SetNavigationBar();
    }

    public TableEditorForm( ElleRen.MainForm mainForm, CdTable table ) : this( mainForm )
    {
        Table = table;
    }
    #endregion

    #region IThumbnailForm Members

    public Image GetThumbnail()
    {
        // Built once from the SVG resource for the first calling form, then returned from the
        // static cache.
        if( myIcon == null ) myIcon = SvgIcon.FromBytes( Resources.Properties.Resources.Table ).GetLargeIcon( this );
        return myIcon;
    }

    public bool MaintainAspectRatio()
    {
        return true;
    }

    #endregion

    #region Navigation bar

    private void SetNavigationBar()
    {
	        // Replaces the designer's colours with the application style; the arrow uses the fore
	        // colour at alpha 128.
	        navigationBar.BackColor = ApplicationRenderer.BasicStyle.NavigationBarBackgroundColor;
	        navigationBar.ForeColor = ApplicationRenderer.BasicStyle.NavigationBarForeColor;
	        navigationBar.TextColor = ApplicationRenderer.BasicStyle.NavigationBarForeColor;
	        navigationBar.ArrowColor = Color.FromArgb(128, ApplicationRenderer.BasicStyle.NavigationBarForeColor);

	    }

    protected override void OnLoad( EventArgs e )
    {
        base.OnLoad( e );

        // Restores the value that NavigationBar_CollapsedChanged stores, so the bar's state
        // carries over between forms.
        navigationBar.IsCollapsed = Properties.Settings.Default.ShowNavigationBar;
    }

    private void NavigationBar_Navigate( object sender, NavigationEventArgs e )
    {
        // Navigation goes through the main form using the clicked item's Uid.
        MainForm.NavigateToFolderOrDiagram( e.NavigatedItem.Uid, false );
    }
    #endregion

	    #region Event Handling
	    /// <summary>
	    /// Rebinds after any direct table or properties command. Unlike the undo and redo handlers
	    /// below, it does not look inside combined commands.
	    /// </summary>
	    private void Project_CommandExecuted( object sender, CommandEventArgs e )
	    {
	        // Check for table commands and property commands
	        if( e.Command is ITableCommand || e.Command is CommandCategories.IPropertiesCommand )
	        {
	            BindTable( table );
	        }
	    }

	    private void Project_CommandRedone( object sender, CommandEventArgs e )
	    {
	        // A redone CombinedCommand triggers a rebind when it holds at least one table command,
	        // as with Ctrl+Delete or paste.
	        if( e.Command is ITableCommand || ( e.Command is CombinedCommand combined && combined.Has<ITableCommand>() ) )
	        {
	            BindTable( table );
	        }
	    }

	    private void Project_CommandUndone( object sender, CommandEventArgs e )
	    {
	        if( e.Command is ITableCommand || ( e.Command is CombinedCommand combined && combined.Has<ITableCommand>() ) )
	        {
	            BindTable( table );
	        }
	    }

	    private void NavigationBar_CollapsedChanged( object sender, EventArgs e )
	    {
	        // The collapsed state is written to the setting on every change, and OnLoad reads it
	        // back.
	        Properties.Settings.Default.ShowNavigationBar = navigationBar.IsCollapsed;
	    }
	    #endregion
    #region Binding

    private void DetachTableEvents()
    {
        // Null-safe, so the first Table assignment and Dispose without a table detach nothing.
        if( table?.Project != null )
        {
            table.Project.ModelElementDeleted -= ModelElement_DiagramDeleted;
            table.Project.CommandExecuted -= Project_CommandExecuted;
            table.Project.CommandUndone -= Project_CommandUndone;
            table.Project.CommandRedone -= Project_CommandRedone;
        }
    }

    private void ModelElement_DiagramDeleted( object sender, ModelElementEventArgs e )
    {
        // The form closes only when the deleted element is its own table.
        if( e.ModelElement == table )
        {
            Close();
        }
    }

    /// <summary>
    /// This rebuilds the whole grid from the model. It is skipped while the formula bar is editing
    /// (suppressUpdating), so that a rebind does not throw away the text being typed. The current
    /// cell is given back, so that Enter moves on from the cell just edited.
    /// </summary>
    private void BindTable( CdTable table )
    {
        if( suppressUpdating ) return;

        // The caret position is saved before Clear so SetCurrentCell can put it back after the
        // rebuild.
        var currentRow = tableEditor.CurrentRowIndex;
        var currentColumn = tableEditor.CurrentColumnIndex;

        // Recalculating first keeps every ComputedValue written to the grid below current.
        table.Recalculate();

        tableEditor.DefinedCellsOnly = false;
        tableEditor.EnableFillHandle = true;
        tableEditor.CustomCellRendering = true;

        tableEditor.Clear();

        tableEditor.FixedRows = 1;
        tableEditor.FixedColumns = 1;

        tableEditor.AllowEditing = true;
        tableEditor.AllowRowResizing = true;

        tableEditor.EditStyle = EditStyle.Type;
        tableEditor.AllowSort = false;
        tableEditor.FixedCellTextAlignment = StringAlignment.Center;
        tableEditor.SelectionStyle = SelectionStyle.Box;
        
        // Model column 0 becomes grid column 1 with header "A"; a Size of 0 falls back to a width
        // of 100.
        foreach( var pair in table.Columns )
        {
            var idx0 = pair.Key;
            var idx1 = idx0 + 1; // FastGrid is 1-based

            if( !tableEditor.IsColumnDefined( idx1 ) )
            {
                var name = GetColumnNameFromGrid( idx0 );
                var col  = table.Columns[idx0];
                var w    = col.Size == 0 ? 100 : col.Size;

                tableEditor.InsertColumn( idx1, name, name, w, true );
                // Writes the column letter into fixed row 0 so it shows as the header.
                tableEditor.Data.SetCell( idx1, 0, name );
            }
        }

        foreach (var pair in table.Rows)
        {
            int rowIdx0 = pair.Key;                         // 0-based
            int rowIdx1 = rowIdx0 + 1;                     // 1-based for the grid

            if (!tableEditor.IsRowDefined(rowIdx1))
            {
                // The row header is the 1-based row number, so model row 0 is labelled "1".
                string label     = (rowIdx0 + 1).ToString();
                var    rowModel  = table.Rows[rowIdx0];
                int    rowHeight = rowModel.Size == 0      // 0 means “use default”
                                    ? tableEditor.Data.DefaultRowHeight
                                    : rowModel.Size;

                var gridRow = tableEditor.InsertRow(rowIdx1, new object[] { label });

                // set per-row height explicitly
                gridRow.BasicHeight = rowHeight;
            }
        }
        
        // Cells with no data and the default style are skipped. Any other cell whose column or row
        // the loops above did not create gets one here, with different fallbacks:
        // DefaultColumnWidth and a height of 25.
        foreach( var pair in table.Cells )
        {
            if( String.IsNullOrEmpty( pair.Value.Data ) && pair.Value.HasDefaultStyle ) continue;
            
            var columnIndex = pair.Key.ColumnIndex;
            var rowIndex    = pair.Key.RowIndex;

            var columnIndexGrid = columnIndex + 1;
            var rowIndexGrid    = rowIndex    + 1;

            if( !tableEditor.IsColumnDefined( columnIndexGrid ) )
            {
                var columnName = GetColumnNameFromGrid( columnIndex );
                var columnModel  = table.Columns[ columnIndex ];

                var columnWidth = columnModel.Size == 0 ? tableEditor.Data.DefaultColumnWidth : columnModel.Size;

                tableEditor.InsertColumn( columnIndexGrid, columnName, columnName, columnWidth, true );
                tableEditor.Data.SetCell( columnIndexGrid, 0, columnName );
            }

            if( !tableEditor.IsRowDefined( rowIndexGrid ) )
            {
                var rowModel = table.Rows[ rowIndex ];
                var rowHeight = rowModel.Size == 0 ? 25 : rowModel.Size;

                var gridRow = tableEditor.InsertRow( rowIndexGrid, new object[] { ( rowIndex + 1 ).ToString() } );
                gridRow.BasicHeight = rowHeight;
            }

            // The grid shows ComputedValue, not the raw Data. The Tag keeps the model cell for the
            // draw handlers, which use its style.
            var gridCell = tableEditor.Data.SetCell( columnIndexGrid, rowIndexGrid, pair.Value.ComputedValue );
            gridCell.Tag = pair.Value;
        }

        tableEditor.AutoSizeColumns(0, 0);
        tableEditor.Data.UpdateLayout();
        // Restores the saved caret position, so after a rebind Enter moves on from the cell just
        // edited.
        tableEditor.SetCurrentCell( currentRow, currentColumn, false );
        
        table.Recalculate();
    }

    /// <summary>
    /// Converts grid indices to model indices. An empty new value issues no command, so blanking a
    /// cell in the editor leaves the model unchanged; the Delete key is the route that clears
    /// cells.
    /// </summary>
    private void TableEditor_CellEdited(object sender, CellEditedEventArgs e)
	    {
	        ResetGridSelectionToken();
	        
	        var columnIndex = e.ColumnIndex - 1;
	        var rowIndex = e.RowIndex - 1;

	        var key          = new CdTableKey(columnIndex, rowIndex);
	        var cdTableCell  = table.GetCell(key);
	        var value        = e.NewValue?.ToString();

	        if (!String.IsNullOrEmpty(value))
	        {
	            table.Project.Execute(new SetTableCellValueCommand(table, key, value));
	        }
	    }
    #endregion
    #region Auto-filling

	    private void TableEditor_FillRangeExecuted( object sender, FillRangeExecutedEventArgs e )
	    {
	        // Copies are taken so all four bounds can be shifted by one; grid rows 2..4 become
	        // model rows 1..3.
	        var sourceRange = new CellRange( e.SourceRange );
	        var filledRange = new CellRange( e.FilledRange );
	        
	        // Convert from 1-based grid indices to 0-based indices
	        sourceRange.StartRow -= 1;
	        sourceRange.EndRow -= 1;
	        sourceRange.StartColumn -= 1;
	        sourceRange.EndColumn -= 1;
	        
	        filledRange.StartRow -= 1;
	        filledRange.EndRow -= 1;
	        filledRange.StartColumn -= 1;
	        filledRange.EndColumn -= 1;

	        table.Project.Execute( new AutoFillCellsCommand( table, sourceRange, filledRange ) );
	    }
	    #endregion

    #region Deleting content

    protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
    {
        // Delete shortcuts apply only when no cell editor is open, so Delete inside an editor
        // still removes text.
        if( !tableEditor.IsActiveEditing )
        {
            // Clears only the values in the selected range. GetCurrentRange gives grid indices
            // unchanged.
            if( keyData == Keys.Delete ) // deletes the content of range
            {
                table.Project.Execute( new ClearCellsCommand( table, GetCurrentRange() ) );
            }
            else if( keyData == ( Keys.Delete | Keys.Control ) ) // deletes all content in a range
            {
                var currentRange = GetCurrentRange();

                // Values and styles are cleared in one combined command named ClearAll.
                table.Project.Execute
                (
                    new CombinedCommand
                    (
                        "ClearAll",
                        new ClearCellsCommand( table, currentRange ),
                        new ClearCellStylesCommand( table, currentRange )
                    )
                );
                
                BindTable(table); // Force rebind to ensure all cells are properly refreshed
            }
        }

        // The key always goes on to the base class as well; it is never marked handled here.
        return base.ProcessCmdKey( ref msg, keyData );
    }
    #endregion

    #region Grid-Formula Interaction

    // FastGrid uses 1-based columns in most of its API // 0-based UI
    private string GetColumnNameFromGrid(int columnIndex0Based) // 0-based UI
    {
        // A bit of extra defensive thing here
	    if( columnIndex0Based < 0 ) return ""; 
	   
	    // Builds the letters right to left in bijective base 26: 0 gives "A", 25 gives "Z", 26
	    // gives "AA" (26%26=0 gives 'A', then 26/26-1=0 gives 'A'), 27 gives "AB", 701 gives "ZZ".
	    var result = new StringBuilder();

		do
	    {
		    result.Insert(0, (char)(65 + columnIndex0Based % 26));
		    // The -1 makes each higher digit run from A to Z with no zero digit. The loop ends
		    // once the value goes below 0.
		    columnIndex0Based = columnIndex0Based / 26 - 1;
	    }
	    while( columnIndex0Based >= 0 );

	    return result.ToString();
    }

	    private void TableEditor_SelectionChanged( object sender, EventArgs e )
	    {
	        // If the selection was turned into a reference in the edited formula, the handler
	        // returns early, so the formula bar's cell and the model selection stay as they were
	        // during formula editing.
	        if( IsGridSelectionForRangeInsertion() ) // formulaBar has focus OR tableEditor is editing
	        {
	            if( HandleRangeInsertion() )        // range inserted into the edited formula
	            {
	                return;
	            }
	        }

	        if( !tableEditor.IsActiveEditing )
	        {
	            UpdateFormulaBarForStandardNavigation(); // Updates formulaBar.Cell if grid is navigating
	        }

	        // The model selection always holds the table first, then one entry for each selected
	        // cell.
	        var modelSelection = new ModelSelectionController(this); // This is about model element selection
	        modelSelection.Clear();

	        modelSelection.Add( table );

	        var startRow = tableEditor.SelectionStartRow;
	        var endRow = tableEditor.SelectionEndRow;
	        var startColumn = tableEditor.SelectionStartColumn;
	        var endColumn = tableEditor.SelectionEndColumn;

	        // The loops run from the Start to the End values as given, so they iterate only when
	        // Start is not greater than End.
	        for( var i = startRow - 1; i <= endRow - 1; i++ )
	        {
	            for( var j = startColumn - 1; j <= endColumn - 1; j++ )
	            {
	                // GetCell returns a new, detached cell for an empty position, and the next
	                // step adds it to the table. Selecting empty cells therefore adds them to the
	                // model.
	                var cell = GetCell( j, i );
	                if( cell != null )
	                {
	                    if( !table.Cells.ContainsKey( cell.Key ) )
	                    {
	                        table.AddCell( cell );
	                    }

	                    modelSelection.Add( cell );
	                }
	            }
	        }

	        table.Project.ApplicationProcessor.ContextSelection = modelSelection;

	        // Gives the formula bar the grid's own selection in grid indices, for highlighting.
	        formulaBar.SetCurrentRange( GetCurrentRange() ); // Highlights tableEditor's own selection
	    }
    #endregion

	    private bool IsGridSelectionForRangeInsertion()
	    {
	        // True only while a formula is being edited in the grid or the formula bar, and the
	        // grid's current cell is no longer the cell being edited. Moving back onto the edited
	        // cell therefore inserts nothing.
	        return (tableEditor.IsActiveEditing || formulaBar.ContainsFocus) &&
	               // And FastGrid is truly exploring (not editing a cell or formulaBar is editing something not cell ref)
	               (tableEditor.EditedColumnIndex != tableEditor.CurrentColumnIndex || tableEditor.EditedRowIndex != tableEditor.CurrentRowIndex);
	    }

	    private bool HandleRangeInsertion()
	    {
	        // Null text becomes empty, and an empty text then fails the context check, so nothing
	        // is inserted.
	        var currentText = EditedFormulaText ?? "";
	        var selectionStart = EditedFormulaSelectionStart;
	        var selectionLength = EditedFormulaSelectionLength;

	        if (!IsGenerallyValidFormulaContext(currentText, selectionStart)) return false;

	        FindTargetRangeOrInsertionPoint(currentText, selectionStart, selectionLength, out int targetStart, out int targetLength);

	        // Check for blocking conditions
	        if (!IsInsertionAllowed(currentText, targetStart, targetLength)) return false;

	        var rangeString = BuildGridRangeString();
	        var updatedText = InsertRangeIntoText(currentText, targetStart, targetLength, rangeString);

	        // The caret goes right after the inserted reference. With "=SUM(" and a drag over
	        // B2:B4, the text becomes "=SUM(B2:B4" with the caret at 10. The next selection change
	        // then scans back from the caret, finds "B2:B4", which matches CellRangeRegex, and
	        // replaces it, so dragging again updates the reference instead of appending another
	        // one.
	        UpdateEditedFormulaText(updatedText, targetStart, rangeString.Length);
	        return true;
	    }

	    /// <summary>
	    /// A replacement of existing text is always allowed. A bare caret in non-empty text depends
	    /// on the character before it, and an empty text is allowed.
	    /// </summary>
	    private bool IsInsertionAllowed(string currentText, int targetStart, int targetLength)
	    {
	        // Allow insertion if it's a new range (length == 0) or replacing a valid range (length > 0)
	        if (targetLength > 0) return true;
	        
	        // For zero-length target (cursor position), apply simple context checking
	        if (targetLength == 0 && !string.IsNullOrEmpty(currentText)) {
	            return IsValidInsertionPoint(currentText, targetStart);
	        }
	        
	        return true; // Empty formula or beginning, always allow
	    }

	    /// <summary>
	    /// With the caret at 0 there is no preceding character, so the result is false. "=SUM(" at
	    /// position 5 follows '(' and passes; "=A1" at 3 follows '1' and fails.
	    /// </summary>
	    private bool IsValidInsertionPoint(string text, int position)
	    {
	        // Special case: Allow insertion right after "=" at the beginning
	        if (position == 1 && text[0] == '=') return true;
	        
	        // For other cases, check the preceding character
	        if (position > 0)
	        {
	            char prevChar = text[position - 1];
	            return IsValidPrecedingCharacter(prevChar);
	        }
	        
	        return false;
	    }

	    /// <summary>
	    /// A space is not accepted here, so a bare caret after a space is rejected by
	    /// IsInsertionAllowed even though FindTargetRangeOrInsertionPoint chooses the caret there.
	    /// </summary>
	    private bool IsValidPrecedingCharacter(char ch)
	    {
	        // Valid characters after which we can insert a range
	        return ch == '(' || ch == ',' || ch == '=' || ch == '+' || ch == '-' || 
	               ch == '*' || ch == '/' || ch == '^' || ch == '<' || ch == '>' || ch == '&';
	    }

    private string BuildGridRangeString()
    {
        // Min and Max make the result independent of drag direction. Dragging from grid row 5,
        // column 3 up to row 2, column 1 gives model rows 1..4 and columns 0..2, which is "A2:C5";
        // a single cell such as grid row 3, column 2 gives "B2". No $ signs are produced.
        var gridSelStartRow0 = Math.Min(tableEditor.SelectionStartRow, tableEditor.SelectionEndRow) - 1;
        var gridSelEndRow0   = Math.Max(tableEditor.SelectionStartRow, tableEditor.SelectionEndRow) - 1;
        var gridSelStartCol0 = Math.Min(tableEditor.SelectionStartColumn, tableEditor.SelectionEndColumn) - 1;
        var gridSelEndCol0   = Math.Max(tableEditor.SelectionStartColumn, tableEditor.SelectionEndColumn) - 1;

        var startColName = GetColumnNameFromGrid(gridSelStartCol0);
        var endColName   = GetColumnNameFromGrid(gridSelEndCol0);
        
        var startCellRef = $"{startColName}{(gridSelStartRow0 + 1)}";
        var endCellRef   = $"{endColName}{(gridSelEndRow0 + 1)}";

        return (gridSelStartRow0 == gridSelEndRow0 && gridSelStartCol0 == gridSelEndCol0) 
                  ? startCellRef 
                  : $"{startCellRef}:{endCellRef}";
    }

    private string InsertRangeIntoText(string currentText, int targetStart, int targetLength, string rangeString)
    {
        // "=" is prefixed only when the text is empty. The result replaces targetLength characters
        // at targetStart: replacing "A1" at 5 in "=SUM(A1)" with "B2:B4" gives "=SUM(B2:B4)".
        var prefix = string.IsNullOrEmpty(currentText) ? "=" : "";
        var textToInsert = prefix + rangeString;

        return currentText.Remove(targetStart, targetLength)
                               .Insert(targetStart, textToInsert);
    }

    private void UpdateEditedFormulaText(string updatedText, int targetStart, int insertedTextLength)
    {
        EditedFormulaText = updatedText;
        EditedFormulaSelectionStart = targetStart + insertedTextLength;
        EditedFormulaSelectionLength = 0;
    }

    private void UpdateFormulaBarForStandardNavigation()
    {
        var currentCell = GetCurrentCell();
        // A header cell gives a negative model index and a null cell, so the formula bar keeps its
        // previous cell.
        if (currentCell != null && formulaBar != null)
        {
            formulaBar.Cell = currentCell;
        }
    }
    #region Obtaining content

    /// <summary>
    /// Obtains cell that lies in current position.
    /// </summary>
    /// <returns></returns>
    public CdTableCell GetCurrentCell()
    {
        // Grid index 0 is the fixed header, so header positions give -1 here, and GetCell returns
        // null for them.
        var column = tableEditor.CurrentColumnIndex - 1; // Column Index form grid starts from 1
        var row = tableEditor.CurrentRowIndex - 1;

        return GetCell( column, row );
    }

    /// <summary>
    /// Obtains cell from current table.
    /// </summary>
    /// <param name="column0">Zero-based index of column.</param>
    /// <param name="row0">Zero-based index of row.</param>
    /// <returns>Instance of cell that is in selected position. </returns>
    public CdTableCell GetCell( int column0, int row0 )
    {
        if( column0 >= 0 && row0 >= 0 && table != null )
        {
            var key = new CdTableKey( column0, row0 );
            // A missing cell is created with the key but not added to the table here.
            // TableEditor_SelectionChanged is where such cells are added.
            var cell = table.GetCell( key ) ?? new CdTableCell( key );

            return cell;
        }

        return null;
    }
    #endregion

		    #region Cell editing
    
		    private void TableEditor_BeforeEditing(object sender, CellEventArgs e)
		    {
		        var column = e.ColumnIndex - 1;
		        var row = e.RowIndex - 1;

		        var cell = table.GetCell(new CdTableKey(column, row));
		        // Explicitly use FastGrid's GridCell type
		        GarreTix.Controls.FastGrid.GridCell targetCellForEdit = e.Cell;
		        // The editor starts from the raw Data, such as a formula, not from the
		        // ComputedValue the grid shows. A position without a model cell starts empty.
		        targetCellForEdit.Value = cell?.Data ?? null;
		    }

	    private void FormulaBar_ValueChanged(object sender, FormulaBar.ValueChangedEventArgs e)
	    {
	        // Rebinds are suppressed while the formula bar edits, so only the current cell's
	        // computed value is written straight into the grid here.
	        var column = tableEditor.CurrentColumnIndex - 1; 
	        var row = tableEditor.CurrentRowIndex - 1;
	        var cell = table.GetCell(new CdTableKey(column, row));
	        tableEditor.Data.SetCell(column + 1, row + 1, cell?.ComputedValue ?? null);
	    }

    private void FormulaBar_BeforeValueChanged( object sender, FormulaBar.ValueChangedEventArgs e )
    {
        // Set before the formula bar's value changes so the resulting command events do not
        // rebuild the grid and lose the text being typed.
        suppressUpdating = true;
    }
    #endregion
    #region Grid editing

		    private void TableEditor_ConfirmingEditing( object sender, ConfirmEditingEventArgs e )
	    {
	        // Arrow and Tab normally confirm and leave the cell. In a formula context the confirm
	        // is cancelled, so the key moves the grid selection instead, and SelectionChanged
	        // turns that move into a reference. "=SUM(" stays in edit mode; "abc" is confirmed.
	        // Other reasons, such as Enter, always confirm.
	        if( e.Reason == ConfirmEditingReason.ArrowKeyPressed ||
			        e.Reason == ConfirmEditingReason.TabPressed)
		    {
		        var textToAnalyze = tableEditor.EditedText ?? "";
		        int cursorPos = tableEditor.EditedTextSelectionStart;
	       
		        int selectionLength = tableEditor.EditedTextSelectionLength;
	        
		        // Check if the current context allows for range insertion
		        if( IsGenerallyValidFormulaContext( textToAnalyze, cursorPos ) )
		        {
		            // We have a valid context for range insertion
		            e.CancelConfirming = true;
		        }
		        // Otherwise, let the edit finish normally
	    	}
	    }

    private void TableEditor_EditorShown(
        object sender,
        EditorEventArgs e)
    {
	   // When editing starts, clear any previous grid navigation token
	   ResetGridSelectionToken();
        
       // Putting the caret at the end lets typing, or an inserted reference, append to the
       // existing text.
       var formulaLength = tableEditor.EditedText.Length;
       tableEditor.EditedTextSelectionStart = formulaLength;
       tableEditor.EditedTextSelectionLength = 0;
    }

    public void ResetGridSelectionToken()
    {
        _currentGridSelectionToken = null;
        _currentGridSelectionTokenStart = -1;
        _currentGridSelectionTokenLength = 0;
    }
    #endregion
    #region Formula Editing Focus Helpers

    private bool IsEffectivelyInsideParentheses(string text, int position)
    {
        // Counts the '(' and ')' before the position; a positive balance means the caret is inside
        // parentheses. "SUM(A1" at 6 gives 1 and true, "(A1)" at 4 gives 0 and false. Quotes are
        // not taken into account.
        if (string.IsNullOrEmpty(text) || position == 0) return false;
        
        int openParens = 0;
        for (int i = 0; i < position && i < text.Length; i++)
        {
            if (text[i] == '(') openParens++;
            else if (text[i] == ')') openParens--;
        }
        
        return openParens > 0;
    }

    private bool IsGenerallyValidFormulaContext(string text, int cursorPos)
    {
        // A caret from 0 to the text length is accepted. Text starting with '=' is a formula
        // context wherever the caret is; other text only inside parentheses.
        if (string.IsNullOrEmpty(text)) return false;
        if (cursorPos < 0 || cursorPos > text.Length) return false;
        if (text[0] == '=') return true;
        
        return IsEffectivelyInsideParentheses(text, cursorPos);
    }

		    /// <summary>
		    /// Precedence: empty text targets 0,0; a non-empty selection is replaced; a caret right
		    /// after a separator inserts; a reference word around the caret that matches
		    /// CellRangeRegex is replaced; otherwise the caret inserts.
		    /// </summary>
		    private void FindTargetRangeOrInsertionPoint(string text, int selectionStart, int selectionLength, out int targetStart, out int targetLength)
	    {
	        // Default to the current selection
	        targetStart = selectionStart;
	        targetLength = selectionLength;
	        
	        // Empty formula case
		        if (string.IsNullOrEmpty(text))
		        {
	            targetStart = 0;
	            targetLength = 0;
	            return;
	        }

	        // ---- PRE-INSERTION CONTEXT CHECKS ----
	        // These checks view the text *before* any insertion operation

	        // Ensure selectionStart and selectionLength are within valid bounds for character accessing
	        if (selectionStart < 0) selectionStart = 0;
	        if (selectionStart > text.Length) selectionStart = text.Length;
	        if (selectionStart + selectionLength > text.Length) selectionLength = text.Length - selectionStart;

	        // If any text is selected, always insert at the selection.
	        if (selectionLength > 0)
	        {
	            return; // targetStart and targetLength are already correctly set
	        }

	        // If the cursor (selectionStart) is immediately after a separator or operator,
	        // insert at the cursor, overriding existing reference logic.
	        if (selectionStart > 0 && ArgumentSeparatorsAndOperators.Contains(text[selectionStart - 1]))
	        {
	            targetStart = selectionStart;
	            targetLength = 0; // Insert at cursor
	            return;
	        }

	        // ---- EXISTING REFERENCE DETECTION ----
	        // This part runs only if none of the above pre-checks determined a spot.

	        int refWordBoundaryStart = selectionStart;
	        // Widens a span both ways over letters, digits, ':' and '$', which covers a whole
	        // reference such as "$A$1:B2" around the caret.
	        while (refWordBoundaryStart > 0)
	        {
	            char c = text[refWordBoundaryStart - 1];
	            if (char.IsLetterOrDigit(c) || c == ':' || c == '$')
	                refWordBoundaryStart--;
	            else
	                break;
	        }
	        int refWordBoundaryEnd = selectionStart;
	        while (refWordBoundaryEnd < text.Length)
	        {
	            char c = text[refWordBoundaryEnd];
	            if (char.IsLetterOrDigit(c) || c == ':' || c == '$')
	                refWordBoundaryEnd++;
	            else
	                break;
	        }

	        // If we found a potential reference context (even if cursor was before a separator, e.g. "A1|")
	        if (refWordBoundaryStart < refWordBoundaryEnd)
	        {
	            // In "=A1+B2" with the caret at 3, the span is 1..3, "A1" matches, and the target
	            // becomes 1,2. In "=SUM" with the caret at 4, "SUM" does not match, so the caret
	            // is returned, and IsInsertionAllowed then rejects it because 'M' precedes it.
	            var candidateText = text.Substring(refWordBoundaryStart, refWordBoundaryEnd - refWordBoundaryStart);
	            if (CellRangeRegex.IsMatch(candidateText))
	            {
	                targetStart = refWordBoundaryStart;
	                targetLength = candidateText.Length;
	                return; // Use existing reference span
	            }
	        }
	        
	        // No existing reference found, insert at the cursor.
	        targetStart = selectionStart;
	        targetLength = 0;
	    }

    private void FormulaBar_Leave(object sender, EventArgs e)
    {
	    // Leaving the formula bar re-enables rebinds but does not clear PreventFocus; that is
	    // cleared on accept or reject.
	    suppressUpdating = false;
    }

    private void FormulaBar_Enter(object sender, EventArgs e)
    {
	    // Set when the formula bar gains focus and cleared in ValueAccepted and ValueRejected, so
	    // it spans one formula-bar edit.
	    tableEditor.PreventFocus = true;
    }

    private void FormulaBar_EditedRangesUpdated(object sender, EventArgs e)
    {
	    // Sync edited ranges to grid highlighting
	    tableEditor.HighlightedRanges.Clear();
	    
	    foreach( var rangeInfo in formulaBar.DetectedCellRanges )
	    {
		    tableEditor.HighlightedRanges.Add(
			    CellRange.FromString( rangeInfo.RangeText ),
			    rangeInfo.AssignedColor
			);
	    }
	    
	    tableEditor.Invalidate();
    }

    private void TableEditor_MouseUp(object sender, MouseEventArgs e)
    {
	    // After a mouse selection ends, the formula bar recomputes its range highlights, which in
	    // turn raises EditedRangesUpdated.
	    formulaBar.UpdateCellRangeHighlights();
    }

    private void FormulaBar_ValueRejected(object sender, EventArgs e)
    {
	    // Explicitly reset the selection position to the end of the text
	    formulaBar.EditedTextSelectionLength = 0;
	    formulaBar.EditedTextSelectionStart = formulaBar.EditedText.Length;
	    
	    tableEditor.PreventFocus = false;
	    tableEditor.Focus();
	    // No rebind follows a rejection; only ValueAccepted rebuilds the grid.
	    suppressUpdating = false;
    }

    private void FormulaBar_ValueAccepted(object sender, EventArgs e)
    {
	    tableEditor.PreventFocus = false;
	    tableEditor.Focus();
	    suppressUpdating = false;

	    // Rebinds were skipped during the edit, so the grid is rebuilt once here, after
	    // suppressUpdating is cleared.
	    BindTable( table );
    }

    private void TableEditor_RowResized(object sender, RowEventArgs e)
		{
		    // The new height is stored on the model row, created if needed, directly and not
		    // through a command, so it does not pass through the command handlers.
		    var rowModel = table.GetOrCreateRow(e.Row.Index - 1);
	        rowModel.Size = e.Row.Height;
		    
		    // A row that only existed visually is registered in the grid data so it keeps its
		    // height.
		    if (!tableEditor.Data.IsRowDefined(e.Row.Index))
		    {
		        tableEditor.Data.AddRow(e.Row);
	        }
		}

	    private void TableEditor_ColumnResized(object sender, ColumnEventArgs e)
		{
	        // Same as row resizing: the width goes straight into the model column, and the grid
	        // column is registered if needed.
	        var columnModel = table.GetOrCreateColumn(e.Column.Index - 1);
	        columnModel.Size = e.Column.Width;
		    
		    if (!tableEditor.Data.IsColumnDefined(e.Column.Index))
		    {
		        tableEditor.Data.AddColumn(e.Column);
		    }
	    }

    private void TableEditor_DrawCellText( object sender, CellTextPaintEventArgs e )
    {
        var graphics = e.Graphics;
        // The Tag is set only by BindTable, so cells written to the grid in any other way are
        // drawn the default way.
        var cell = e.Cell.Tag as CdTableCell;

        if( cell != null )
        {
            if( cell.Style != null )
            {
                if( diagramDrawerForGraphics != graphics )
                {
                    diagramDrawerForGraphics = graphics;
                    diagramDrawer = new DiagramDrawer( graphics, false, this.DeviceDpi );
                }
				
                // A cell with a style is drawn by the diagram drawer using the style's NameStyle,
                // which skips the grid's font, brush and format.
                diagramDrawer.DrawString( e.Text, cell.Style.NameStyle, e.CellBounds, null, 1 );

                return;
            }
        }

        graphics.DrawString( e.Text, e.TextFont, e.TextBrush, e.CellBounds, e.Format );
    }

    private void TableEditor_DrawCellBackground( object sender, CellPaintEventArgs e )
    {
        var graphics = e.Graphics;
        var cell = e.Cell.Tag as CdTableCell;

        // Only body cells with a non-default style get the diagram background and border; fixed
        // header columns and plain cells keep the grid's painting.
        if( cell != null && e.ColumnIndex >= tableEditor.FixedColumns )
        {
            if( !cell.HasDefaultStyle )
            {
                var smoothingMode = e.Graphics.SmoothingMode;
                var pixelOffsetMode = e.Graphics.PixelOffsetMode;

                if( diagramDrawerForGraphics != graphics )
                {
                    diagramDrawerForGraphics = graphics;
                    diagramDrawer = new DiagramDrawer( graphics, false, this.DeviceDpi );
                }

                diagramDrawer.DrawRectangleBackground( cell.Style, e.CellBounds );
                diagramDrawer.DrawRectangleBorder( cell.Style, e.CellBounds );

                // The two modes are put back so later cells painted with the same Graphics see the
                // settings they had before.
                e.Graphics.SmoothingMode = smoothingMode;
                e.Graphics.PixelOffsetMode = pixelOffsetMode;
            }
        }
    }

    private void FormulaBar_RangeSelected(object sender, RangeEventArgs e)
    {
	    // The range's values go to the grid as they are, with no shift by one, and the current
	    // cell moves to the range's top-left corner.
	    tableEditor.SelectionStartRow    = e.CellRange.StartRow;
	    tableEditor.SelectionEndRow      = e.CellRange.EndRow;
	    tableEditor.SelectionStartColumn = e.CellRange.StartColumn;
	    tableEditor.SelectionEndColumn   = e.CellRange.EndColumn;
	    tableEditor.CurrentRowIndex      = e.CellRange.StartRow;
	    tableEditor.CurrentColumnIndex   = e.CellRange.StartColumn;
	    
	    tableEditor.Invalidate();
    }

    private void FormulaBar_NewRangeAdded(object sender, NewRangeEventArgs e)
    {
        // Create a new named range from the current selection and add it to the model
        var cellRange = new CdCellRange(e.Name, 
	                            tableEditor.SelectionStartRow,
	                            tableEditor.SelectionEndRow,
	                            tableEditor.SelectionStartColumn,
	                            tableEditor.SelectionEndColumn);
        
        var command = new AddNamedRangeCommand(table, e.Name, cellRange);
	    table.Project.Execute(command);
        
        formulaBar.BindNamedRanges();
    }

    public CellRange GetCurrentRange()
    {
        // Returns grid indices, not model indices. ClearCellsCommand and
        // formulaBar.SetCurrentRange receive them as they are, while CreatePasteCommand subtracts
        // one itself.
        return new CellRange(
            tableEditor.SelectionStartRow,
            tableEditor.SelectionEndRow,
            tableEditor.SelectionStartColumn,
            tableEditor.SelectionEndColumn);
    }

	    private void TableEditor_KeyDown( object sender, KeyEventArgs e )
	    {
	        // Check for paste shortcut
	        if( !tableEditor.IsActiveEditing )
	        {
	            // Ctrl+V is handled only outside cell editing, and the key is suppressed only when
	            // a paste command was built.
	            if( e.KeyData == ( Keys.V | Keys.Control ) ) // Ctrl+V for paste
	            {
	                if( Clipboard.ContainsText() )
	                {
	                    string clipboardText = Clipboard.GetText(TextDataFormat.Text);
	                    if( clipboardText != null )
	                    {
	                        var pasteCommand = CreatePasteCommand( clipboardText, GetCurrentRange() );
	                        if (pasteCommand != null)
	                        {
	                            table.Project.Execute( pasteCommand );
	                            BindTable( table ); // Rebind after paste
	                            e.Handled = true;
	                            e.SuppressKeyPress = true;
	                        }
	                    }
	                }
	            }
	        }
	    }

    /// <summary>
    /// Returns null for empty text or no selection; otherwise returns one command named "Paste"
    /// that sets cell values.
    /// </summary>
    private CombinedCommand CreatePasteCommand( string clipboardText, CellRange selection )
    {
        if( string.IsNullOrEmpty( clipboardText ) || selection == null )
        {
            return null;
        }

        var subCommands = new List<Command>();
        // Sanitize line breaks: remove any trailing carriage returns or line feeds
        string sanitizedText = clipboardText.TrimEnd('\r', '\n');
        var lines = sanitizedText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

        // Check if 'copy' (Single value pasted to multiple cells)
        bool isSingleValueCopy = lines.Length == 1 && !lines[0].Contains('\t');

        // A single value with no tab fills every selected cell: "5" pasted over grid rows 2..3 of
        // column 2 gives two commands, for model keys (1,1) and (1,2).
        if (isSingleValueCopy)
        {
	        var value = lines[0];
	        for( var r = selection.StartRow; r <= selection.EndRow; r++ )
	        {
		        for( var c = selection.StartColumn; c <= selection.EndColumn; c++ )
		        {
			        CdTableKey key = new CdTableKey( c - 1, r - 1 );
			        subCommands.Add( new SetTableCellValueCommand( table, key, value ) );
		        }
	        }
        }
        else
        {
            // Standard paste or individual cell replacements
	        int currentRowIdx = selection.StartRow;
	        int currentColIdx = selection.StartColumn;

	        // A table of values is placed from the selection's top-left corner and may extend past
	        // the selection. "1\t2\n3\t4" at grid row 2, column 2 sets model keys (1,1)=1,
	        // (2,1)=2, (1,2)=3 and (2,2)=4, with each key written as (column, row).
	        for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
	        {
		        string[] cellValues = lines[lineIndex].Split('\t');
		        for (int cellIndex = 0; cellIndex < cellValues.Length; cellIndex++)
		        {
			        int dataRow = currentRowIdx + lineIndex;
			        int dataCol = currentColIdx + cellIndex;
			        string value = cellValues[cellIndex];

			        CdTableKey key = new CdTableKey( dataCol - 1, dataRow - 1 );
			        subCommands.Add( new SetTableCellValueCommand( table, key, value ) );
		        }
	        }
        }

        if (subCommands.Any())
        {
		    return new CombinedCommand("Paste", subCommands);
        }

        return null;
    }
    #endregion

    #region Fields

    private IContainer components = null;

    #endregion
    #region Disposing

    protected override void Dispose( bool disposing )
    {
        if( disposing && ( components != null ) )
        {
            components.Dispose();
        }

        // Detaching stops the project from raising events into a disposed form.
        DetachTableEvents();

        base.Dispose( disposing );
    }
	    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Some of these values are changed later: BindTable sets AllowRowResizing to true and
    /// AllowSort to false, and SetNavigationBar replaces the bar's colours. The grid is added first
    /// and the navigation bar last, so in WinForms docking the navigation bar sits topmost, the
    /// formula bar below it, and the grid fills the rest.
    /// </summary>
    private void InitializeComponent()
	    {
	        this.navigationBar = new ModelPathBar();
	        this.tableEditor = new FastGrid();
	        this.formulaBar = new FormulaBar();
	        this.SuspendLayout();
            
	        // 
	        // navigationBar
	        // 
	        this.navigationBar.ArrowColor = Color.FromArgb( 100, 255, 255, 255 );
	        this.navigationBar.BackColor = Color.DodgerBlue;
	        this.navigationBar.Dock = DockStyle.Top;
	        this.navigationBar.HoverArrowColor = Color.FromArgb( 100, 0, 0, 0 );
	        this.navigationBar.IsCollapsed = false;
	        this.navigationBar.Location = new Point( 0, 0 );
	        this.navigationBar.Name = "navigationBar";
	        this.navigationBar.Size = new Size( 800, 25 );
	        this.navigationBar.TabIndex = 13;
	        this.navigationBar.TextColor = Color.White;
	        this.navigationBar.Navigate += new ModelPathBar.NavigateEventHandler( this.NavigationBar_Navigate );
	        this.navigationBar.CollapsedChanged += new EventHandler( this.NavigationBar_CollapsedChanged );
	        // 
	        // tableEditor
	        // 
	        this.tableEditor.AllowAddNewRow = false;
	        this.tableEditor.AllowColumnDrag = false;
	        this.tableEditor.AllowDeleteRow = false;
	        this.tableEditor.AllowEditing = true;
	        this.tableEditor.AllowMultiSelect = false;
	        this.tableEditor.AllowPasteRows = true;
	        this.tableEditor.AllowRowDrag = false;
	        this.tableEditor.AllowRowResizing = false;
	        this.tableEditor.AllowSort = true;
	        this.tableEditor.ArrowColor = SystemColors.WindowText;
	        this.tableEditor.AutoScrollAreaSize = 20;
	        this.tableEditor.BackColor = SystemColors.Window;
	        this.tableEditor.BorderColor = SystemColors.ControlDark;
	        this.tableEditor.CheckOnlyOnExactClick = false;
	        this.tableEditor.ColumnAutoSize = false;
	        this.tableEditor.ColumnLineColor = SystemColors.WindowText;
	        this.tableEditor.DefaultRowHeight = 25;
	        this.tableEditor.Dock = DockStyle.Fill;
	        this.tableEditor.EditStyle = EditStyle.Type;
	        this.tableEditor.EvenRowColor = Color.FromArgb( 10, 0, 0, 0 );
	        this.tableEditor.ExtendLastColumn = false;
	        this.tableEditor.FixedBackColor1 = SystemColors.ButtonFace;
	        this.tableEditor.FixedBackColor2 = SystemColors.ButtonFace;
	        this.tableEditor.FixedCellEditStyle = EditStyle.None;
	        this.tableEditor.FixedColumnLineColor = SystemColors.WindowText;
	        this.tableEditor.FixedColumns = 1;
	        this.tableEditor.FixedForeColor = SystemColors.ControlText;
	        this.tableEditor.FixedRows = 1;
	        this.tableEditor.ForeColor = SystemColors.WindowText;
	        this.tableEditor.IconColor = SystemColors.WindowText;
	        this.tableEditor.Location = new Point( 0, 50 );
	        this.tableEditor.Name = "tableEditor";
	        this.tableEditor.NodeButtonBackgroundColor = Color.White;
	        this.tableEditor.NodeButtonBorderColor = Color.Gray;
	        this.tableEditor.OffsetOnlyTreeColumn = false;
	        this.tableEditor.SelectedArrowColor = Color.Black;
	        this.tableEditor.ShowColumnLines = true;
	        this.tableEditor.ShowRowLines = true;
	        this.tableEditor.Size = new Size( 800, 400 );
	        this.tableEditor.SymbolColor = Color.Black;
	        this.tableEditor.TabIndex = 14;
	        this.tableEditor.VerticalTextInColumns = false;
	        this.tableEditor.SelectionChanged += new EventHandler( this.TableEditor_SelectionChanged );
	        this.tableEditor.BeforeEditing += new FastGrid.CellEventHandler( this.TableEditor_BeforeEditing );
	        this.tableEditor.CellEdited += new FastGrid.CellEditedEventHandler( this.TableEditor_CellEdited );
	        this.tableEditor.ConfirmingEditing += new FastGrid.ConfirmEditingEventHandler( this.TableEditor_ConfirmingEditing );
	        this.tableEditor.EditorShown += new FastGrid.EditorShownEventHandler( this.TableEditor_EditorShown );
	        this.tableEditor.MouseUp += new MouseEventHandler(this.TableEditor_MouseUp);
	        this.tableEditor.FillRangeExecuted += new EventHandler<FillRangeExecutedEventArgs>(this.TableEditor_FillRangeExecuted);
	        this.tableEditor.ColumnResized += new FastGrid.ColumnResizedEventHandler(this.TableEditor_ColumnResized);
	        this.tableEditor.RowResized += new FastGrid.RowResizedEventHandler(this.TableEditor_RowResized);
	        this.tableEditor.DrawCellBackground += new EventHandler<CellPaintEventArgs>( this.TableEditor_DrawCellBackground );
	        this.tableEditor.DrawCellText += new EventHandler<CellTextPaintEventArgs>( this.TableEditor_DrawCellText );
	        this.tableEditor.KeyDown += new KeyEventHandler( this.TableEditor_KeyDown );
	        // 
	        // formulaBar
	        // 
	        this.formulaBar.Dock = DockStyle.Top;
	        this.formulaBar.Location = new Point( 0, 20 );
	        this.formulaBar.Name = "formulaBar";
	        this.formulaBar.Size = new Size( 800, 30 );
	        this.formulaBar.TabIndex = 15;
	        this.formulaBar.ValueChanged += new EventHandler<FormulaBar.ValueChangedEventArgs>(this.FormulaBar_ValueChanged);
	        this.formulaBar.Enter += new EventHandler(this.FormulaBar_Enter);
	        this.formulaBar.Leave += new EventHandler(this.FormulaBar_Leave);
	        this.formulaBar.EditedRangesUpdated += new EventHandler(this.FormulaBar_EditedRangesUpdated);
	        this.formulaBar.ValueAccepted += new EventHandler(this.FormulaBar_ValueAccepted);
	        this.formulaBar.ValueRejected += new EventHandler(this.FormulaBar_ValueRejected);
	        this.formulaBar.NewRangeAdded += new EventHandler<NewRangeEventArgs>(this.FormulaBar_NewRangeAdded);
	        this.formulaBar.RangeSelected += new EventHandler<RangeEventArgs>(this.FormulaBar_RangeSelected);
	        this.formulaBar.BeforeValueChanged += new EventHandler<FormulaBar.ValueChangedEventArgs>(this.FormulaBar_BeforeValueChanged);
	        // 
	        // TableEditorForm
	        // 
	        this.AutoScaleMode = AutoScaleMode.None;
	        this.Controls.Add( this.tableEditor );
	        this.Controls.Add( this.formulaBar );
	        this.Controls.Add( this.navigationBar );
	        this.Name = "TableEditorForm";
	        this.Size = new Size( 800, 450 );
	        this.ResumeLayout( false );
        }
    #endregion
}
