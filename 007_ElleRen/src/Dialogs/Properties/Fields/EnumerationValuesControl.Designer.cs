#nullable disable
using GarreTix.Controls.FastGrid;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.Fields;

partial class EnumerationValuesControl
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.removeEnumerationItemButton = new Button();
        this.addEnumerationItemButton = new Button();
        this.enumerationItemsGrid = new FastGrid();
        this.enumerationItemMoveUpButton = new Button();
        this.enumerationItemMoveDownButton = new Button();
        this.editEnumerationItemButton = new Button();
        this.SuspendLayout();
        // 
        // removeEnumerationItemButton
        // 
        this.removeEnumerationItemButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.removeEnumerationItemButton.Location = new Point(312, 61);
        this.removeEnumerationItemButton.Name = "removeEnumerationItemButton";
        this.removeEnumerationItemButton.Size = new Size(75, 23);
        this.removeEnumerationItemButton.TabIndex = 3;
        this.removeEnumerationItemButton.Text = "&Remove";
        this.removeEnumerationItemButton.UseVisualStyleBackColor = true;
        this.removeEnumerationItemButton.Click += new System.EventHandler(this.removeEnumerationItemButton_Click);
        // 
        // addEnumerationItemButton
        // 
        this.addEnumerationItemButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.addEnumerationItemButton.Location = new Point(312, 3);
        this.addEnumerationItemButton.Name = "addEnumerationItemButton";
        this.addEnumerationItemButton.Size = new Size(75, 23);
        this.addEnumerationItemButton.TabIndex = 1;
        this.addEnumerationItemButton.Text = "&Add";
        this.addEnumerationItemButton.UseVisualStyleBackColor = true;
        this.addEnumerationItemButton.Click += new System.EventHandler(this.addEnumerationItemButton_Click);
        // 
        // enumerationItemsGrid
        // 
        this.enumerationItemsGrid.AllowAddNewRow = true;
        this.enumerationItemsGrid.AllowColumnDrag = false;
        this.enumerationItemsGrid.AllowDeleteRow = false;
        this.enumerationItemsGrid.AllowEditing = true;
        this.enumerationItemsGrid.AllowMultiSelect = true;
        this.enumerationItemsGrid.AllowRowDrag = true;
        this.enumerationItemsGrid.AllowRowResizing = false;
        this.enumerationItemsGrid.AllowSort = true;
        this.enumerationItemsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.enumerationItemsGrid.BackColor = SystemColors.Window;
        this.enumerationItemsGrid.ColumnAutoSize = false;
        this.enumerationItemsGrid.DefaultRowHeight = 25;
        this.enumerationItemsGrid.EditStyle = EditStyle.SingleClick;
        this.enumerationItemsGrid.ExtendLastColumn = false;
        this.enumerationItemsGrid.FixedCellEditStyle = EditStyle.None;
        this.enumerationItemsGrid.FixedColumns = 0;
        this.enumerationItemsGrid.FixedRows = 1;
        this.enumerationItemsGrid.Location = new Point(6, 3);
        this.enumerationItemsGrid.Name = "enumerationItemsGrid";
        this.enumerationItemsGrid.OffsetOnlyTreeColumn = false;
        this.enumerationItemsGrid.ShowColumnLines = true;
        this.enumerationItemsGrid.ShowRowLines = true;
        this.enumerationItemsGrid.Size = new Size(300, 325);
        this.enumerationItemsGrid.TabIndex = 8;
        this.enumerationItemsGrid.VerticalTextInColumns = false;
        this.enumerationItemsGrid.DataChanged += new System.EventHandler(this.enumerationItemsGrid_DataChanged);
        this.enumerationItemsGrid.CurrentRowChanged += new System.EventHandler(this.enumerationItemsGrid_CurrentRowChanged);
        this.enumerationItemsGrid.CellEdited += new FastGrid.CellEditedEventHandler(this.enumerationItemsGrid_CellEdited);
        // 
        // enumerationItemMoveUpButton
        // 
        this.enumerationItemMoveUpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.enumerationItemMoveUpButton.Location = new Point(312, 276);
        this.enumerationItemMoveUpButton.Name = "enumerationItemMoveUpButton";
        this.enumerationItemMoveUpButton.Size = new Size(35, 23);
        this.enumerationItemMoveUpButton.TabIndex = 7;
        this.enumerationItemMoveUpButton.UseVisualStyleBackColor = true;
        this.enumerationItemMoveUpButton.Click += new System.EventHandler(this.enumerationItemMoveUpButton_Click);
        // 
        // enumerationItemMoveDownButton
        // 
        this.enumerationItemMoveDownButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.enumerationItemMoveDownButton.Location = new Point(312, 305);
        this.enumerationItemMoveDownButton.Name = "enumerationItemMoveDownButton";
        this.enumerationItemMoveDownButton.Size = new Size(35, 23);
        this.enumerationItemMoveDownButton.TabIndex = 6;
        this.enumerationItemMoveDownButton.UseVisualStyleBackColor = true;
        this.enumerationItemMoveDownButton.Click += new System.EventHandler(this.enumerationItemMoveDownButton_Click);
        // 
        // editEnumerationItemButton
        // 
        this.editEnumerationItemButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.editEnumerationItemButton.Enabled = false;
        this.editEnumerationItemButton.Location = new Point(312, 32);
        this.editEnumerationItemButton.Name = "editEnumerationItemButton";
        this.editEnumerationItemButton.Size = new Size(75, 23);
        this.editEnumerationItemButton.TabIndex = 2;
        this.editEnumerationItemButton.Text = "&Edit";
        this.editEnumerationItemButton.UseVisualStyleBackColor = true;
        this.editEnumerationItemButton.Click += new System.EventHandler(this.editEnumerationItemButton_Click);
        // 
        // EnumerationValuesControl
        // 
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = Color.Transparent;
        this.Controls.Add(this.enumerationItemsGrid);
        this.Controls.Add(this.enumerationItemMoveUpButton);
        this.Controls.Add(this.enumerationItemMoveDownButton);
        this.Controls.Add(this.addEnumerationItemButton);
        this.Controls.Add(this.editEnumerationItemButton);
        this.Controls.Add(this.removeEnumerationItemButton);
        this.Name = "EnumerationValuesControl";
        this.Size = new Size(390, 328);
        this.ResumeLayout(false);
    }

    private Button removeEnumerationItemButton;
    private Button addEnumerationItemButton;
    private Button editEnumerationItemButton;
    private Button enumerationItemMoveUpButton;
    private Button enumerationItemMoveDownButton;
    private FastGrid enumerationItemsGrid;
}
