using System.IO;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.CustomGraphics;
using ElleRen.Dialogs.GraphicsEditor;

namespace ElleRen.Dialogs.Lists
{
    /// <summary>
    /// The library of custom graphics: new ones are drawn in the graphics editor, the selected one
    /// is edited or deleted. In selection mode OK picks the selected graphic (SelectedGraphic).
    /// </summary>
    public class GraphicsForm : DialogForm
    {
        private readonly GraphicListControl graphicList = new GraphicListControl { Dock = DockStyle.Fill };

        public GraphicsForm(bool selectionMode)
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.Add(CreateButton("newButton", "%%Buttons.New", (s, e) => Edit(null)));
            buttons.Controls.Add(CreateButton("editButton", "%%Buttons.Edit", (s, e) => Edit(graphicList.SelectedShape)));
            buttons.Controls.Add(CreateButton("deleteButton", "%%Buttons.Delete", (s, e) => Delete(graphicList.SelectedShape)));
            Controls.Add(graphicList);
            Controls.Add(buttons);
            if (selectionMode)
                AddDialogButtons(new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK }, new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel });
            else
                AddDialogButtons(new Button { Name = "closeButton", Text = "%%Buttons.Close", DialogResult = DialogResult.OK }, new Button { Visible = false, DialogResult = DialogResult.Cancel });
            ClientSize = new System.Drawing.Size(520, 420);
            InitializeScalingAndTheme();
            SetMinimumSize(300, 250);
        }

        public override string LocalizedFormName => "Graphics";

        public Graphic SelectedGraphic => graphicList.SelectedShape;

        private static Button CreateButton(string name, string text, System.EventHandler click)
        {
            var button = new Button { Name = name, Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private void Edit(Graphic graphic)
        {
            using (var editor = graphic == null ? new GraphicsEditorForm() : new GraphicsEditorForm(graphic))
                editor.ShowDialog(this);
            RefreshList();
        }

        private void Delete(Graphic graphic)
        {
            if (graphic?.Filename == null || MessageBox.Show(this, graphic.Name, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            File.Delete(graphic.Filename.Path);
            RefreshList();
        }

        /// <summary>The list reloads the library's files when it is shown again.</summary>
        private void RefreshList()
        {
            Library.NotifyChanged();
            graphicList.Visible = false;
            graphicList.Visible = true;
        }
    }
}
