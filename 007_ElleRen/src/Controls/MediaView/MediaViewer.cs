/*
 * Shows an attachment file in one of three ways, chosen by its extension each time FileName is
 * set: a zoomed picture, a read-only text box, or a centred label with the file's name. ShowFile
 * first disposes the old picture, hides the picture and text views and shows the label. Only if
 * the file exists does it reveal the matching view. The control owns the picture it displays and
 * frees it when replacing it and when disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Controls.MediaView
{
    /// <summary>
    /// Shows the file of an attachment: a picture scaled to fit, the text of a text file, else the
    /// file's name.
    /// </summary>
    public class MediaViewer : UserControl
    {
        /// <summary>
        /// Extensions are lower-cased before the lookup, so ".PNG" matches ".png".
        /// </summary>
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".gif", ".bmp", ".tif", ".tiff", ".ico" };
        private static readonly string[] TextExtensions = { ".txt", ".md", ".csv", ".log", ".xml", ".json" };

        private readonly PictureBox pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Visible = false };
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Visible = false };
        private readonly Label nameLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private string fileName;

        public MediaViewer()
        {
            Controls.Add(pictureBox);
            Controls.Add(textBox);
            // All three views fill the control; their Visible flags decide which one is seen.
            Controls.Add(nameLabel);
        }

        /// <summary>The file shown; a missing or unknown file shows its name only.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value;
                ShowFile();
            }
        }

        private void ShowFile()
        {
            pictureBox.Image?.Dispose();
            pictureBox.Image = null;
            pictureBox.Visible = false;
            textBox.Visible = false;
            // Example: a path ending in plan.png gives the label "plan.png", and a null name gives
            // an empty label.
            nameLabel.Text = fileName == null ? "" : Path.GetFileName(fileName);
            nameLabel.Visible = true;
            // An empty name, or a file that does not exist, leaves only the label showing.
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return;
            string extension = Path.GetExtension(fileName).ToLowerInvariant();
            if (ImageExtensions.Contains(extension))
            {
                // The picture is copied so the file is not kept open.
                using (var image = Image.FromFile(fileName))
                    pictureBox.Image = new Bitmap(image);
                pictureBox.Visible = true;
                nameLabel.Visible = false;
            }
            else if (TextExtensions.Contains(extension))
            {
                // The whole file is loaded into the box at once.
                textBox.Text = File.ReadAllText(fileName);
                textBox.Visible = true;
                nameLabel.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                pictureBox.Image?.Dispose();
            base.Dispose(disposing);
        }
    }
}
