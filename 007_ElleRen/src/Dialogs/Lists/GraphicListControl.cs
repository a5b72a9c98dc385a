/*
 * Shows the .shape files from the graphics folder as captioned thumbnails and lets the user drag
 * the selected Graphic out as a copy. Whenever visibility changes outside the designer, the list
 * is rebuilt, but only if Library.Version differs from the version last loaded. A left-button move
 * of more than 10 pixels from the mouse-down point starts the drag. The control is disabled when
 * the RepositoryShapes feature is unavailable.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElleRen.Core.CustomGraphics;
using System.IO;
using ElleRen.Core;
using System.Drawing;
using GarreTix.Controls.ThumbnailViewControl;
using GarreTix.Common.Utils;
using ElleRen.Dialogs.GraphicsEditor;

namespace ElleRen.Dialogs.Lists
{
	public class GraphicListControl : UserControl
	{
		private ThumbnailView shapesThumbnailView;
		private IContainer components = null;

		/// <summary>
		/// Returns the Graphic that GetThumnailItem stored in the item's Tag, or null when nothing
		/// is selected.
		/// </summary>
		public Graphic SelectedShape 
		{ 
			get 
			{
				if (shapesThumbnailView.SelectedItem == null) return null;
				return shapesThumbnailView.SelectedItem.Tag as Graphic;
			} 
		}

		/// <summary>
		/// Set on mouse-down so MouseMove can measure how far the pointer has travelled.
		/// </summary>
		private Point startPoint;

		public GraphicListControl()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.RepositoryShapes))
			{
				this.Enabled = false;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!DesignMode)
			{
				LoadGraphics();
			}
		}

		/// <summary>
		/// Starts at -1, so the first load runs unless Library.Version is itself -1.
		/// </summary>
		int loadedVersion = -1;

		void LoadGraphics()
		{
			// OnVisibleChanged also fires when the control is hidden, so this check avoids
			// rereading every file on each toggle.
			if (Library.Version == loadedVersion) return;
			loadedVersion = Library.Version;

			shapesThumbnailView.BeginUpdate();
			shapesThumbnailView.Clear();

			// Reads only the top level of the folder.
			var fileNames = Directory.GetFiles(ApplicationPaths.Instance.GraphicsPath, "*.shape", SearchOption.TopDirectoryOnly);
			foreach (var fileName in fileNames)
			{
				var shape = Graphic.Load(fileName);
				var item = GetThumnailItem(shape);
				shapesThumbnailView.AddItem(item);
			}

			shapesThumbnailView.EndUpdate();
		}

		private ThumbnailItem GetThumnailItem(Graphic shape)
		{
			var image = shape.GetThumbnail(ThumbnailSize.Width, ThumbnailSize.Height);
            var item = new ThumbnailItem(shape.Name, image)
            {
                Tag = shape
            };
            return item;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Size ThumbnailSize
		{
			get
			{
				return shapesThumbnailView.ThumbnailSize;
			}
			set
			{
				shapesThumbnailView.ThumbnailSize = value;
			}
		}

		private void shapesThumbnailView_MouseDown(object sender, MouseEventArgs e)
		{
			startPoint = e.Location;
		}

		private void shapesThumbnailView_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Distance must exceed 10: from (0,0), a move to (6,8) is exactly 10 and does not
				// drag, while (6,9) is about 10.8 and does.
				if (SelectedShape != null && Math.Abs(MathUtils.GetPointDistance(startPoint, e.Location)) > 10)
				{
					DragAndDrop.DoDragDrop(this, SelectedShape, DragDropEffects.Copy);
				}
			}
		}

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
			this.shapesThumbnailView = new ThumbnailView();
			this.SuspendLayout();
			// 
			// shapesThumbnailView
			// 
			this.shapesThumbnailView.CaptionLines = 2;
			this.shapesThumbnailView.ContentPadding = new Padding(6);
			this.shapesThumbnailView.DefaultImage = null;
			this.shapesThumbnailView.Dock = DockStyle.Fill;
			this.shapesThumbnailView.Location = new Point(0, 0);
			this.shapesThumbnailView.Name = "shapesThumbnailView";
			this.shapesThumbnailView.Offset = new Size(15, 15);
			this.shapesThumbnailView.ShowCaption = true;
			this.shapesThumbnailView.Size = new Size(599, 582);
			this.shapesThumbnailView.TabIndex = 21;
			this.shapesThumbnailView.ThumbnailSize = new Size(150, 150);
			this.shapesThumbnailView.MouseDown += new MouseEventHandler(this.shapesThumbnailView_MouseDown);
			this.shapesThumbnailView.MouseMove += new MouseEventHandler(this.shapesThumbnailView_MouseMove);
			// 
			// GraphicListControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.shapesThumbnailView);
			this.Name = "GraphicListControl";
			this.Size = new Size(599, 582);
			this.ResumeLayout(false);
		}
	}
}
