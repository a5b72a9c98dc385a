/*
 * Shows every pattern from the shared design pattern library as a thumbnail. The user can select
 * one, drag it out as a copy, or double-click it, which raises DesignPatternApplyRequested for the
 * host. Patterns are loaded on load (outside the designer) and again by UpdateContent. Each
 * thumbnail carries its pattern in Tag, so SelectedDesignPattern reads it back. Mouse-down records
 * the start point that mouse-move measures against before starting a drag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.ThumbnailViewControl;
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Patterns.DesignPatterns;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen.Dialogs.Lists
{
	public class DesignPatternListControl : UserControl
	{
		private Point startPoint;
		private ThumbnailView patternsThumbnailView;
		private IContainer components = null;

		public DesignPattern SelectedDesignPattern
		{
			get
			{
				if (patternsThumbnailView.SelectedItem == null) return null;
				return patternsThumbnailView.SelectedItem.Tag as DesignPattern;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Size ThumbnailSize
		{
			get { return patternsThumbnailView.ThumbnailSize; }
			set { patternsThumbnailView.ThumbnailSize = value; }
		}

		#region Events

		public event EventHandler DesignPatternApplyRequested;

		protected void OnDesignPatternApplyRequested(EventArgs e)
		{
			DesignPatternApplyRequested?.Invoke(this, e);
		}

		#endregion

		public DesignPatternListControl()
		{
			InitializeComponent();
			// This runs after InitializeComponent, so ThumbnailSize already holds its 80x80 value
			// when the SVG is rendered at the control's DPI.
			patternsThumbnailView.DefaultImage =
				SvgIcon.FromBytes(Resources.Properties.Resources.DesignPatterns1).GetBitmap(ThumbnailSize, this.DeviceDpi);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// An unavailable feature disables the control, but the list is still filled.
			if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.DesignPatterns))
			{
				Enabled = false;
			}
			if (!DesignMode)
			{
				LoadDesignPatterns();
			}
		}

		private void LoadDesignPatterns()
		{
			patternsThumbnailView.BeginUpdate();
			// Clearing first lets UpdateContent reload without duplicating items, and
			// BeginUpdate/EndUpdate batch the redraw.
			patternsThumbnailView.Clear();

			foreach (DesignPattern designPattern in DesignPatternLibrary.Instance.Patterns)
			{
				ThumbnailItem item = GetThumnailItem(designPattern);
				patternsThumbnailView.AddItem(item);
			}
			patternsThumbnailView.EndUpdate();
		}

		public void UpdateContent()
		{
			LoadDesignPatterns();
		}

		private ThumbnailItem GetThumnailItem(DesignPattern designPattern)
		{
			Image image = null;
			var item = new ThumbnailItem(designPattern.Name, image);
			item.Tag = designPattern;
			return item;
		}

		private void PatternsThumbnailView_MouseDown(object sender, MouseEventArgs e)
		{
			startPoint = e.Location;
		}

		private void PatternsThumbnailView_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// A drag starts only once the pointer is more than 10 pixels from the mouse-down
				// point. From (0,0), a move to (6,8) is exactly 10 and does nothing, while (9,9)
				// is about 12.7 and starts it.
				if (SelectedDesignPattern != null && Math.Abs(MathUtils.GetPointDistance(startPoint, e.Location)) > 10)
				{
					DragAndDrop.DoDragDrop(this, SelectedDesignPattern, DragDropEffects.Copy);
				}
			}
		}

		private void PatternsThumbnailView_DoubleClick(object sender, EventArgs e)
		{
			OnDesignPatternApplyRequested(EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.patternsThumbnailView = new ThumbnailView();
			this.SuspendLayout();
			// 
			// patternsThumbnailView
			// 
			this.patternsThumbnailView.ShowThumbnailBorder = false;
			this.patternsThumbnailView.CaptionLines = 2;
			this.patternsThumbnailView.ContentPadding = new Padding(6);
			this.patternsThumbnailView.DefaultImage = null;
			this.patternsThumbnailView.Dock = DockStyle.Fill;
			this.patternsThumbnailView.Location = new Point(0, 0);
			this.patternsThumbnailView.Name = "patternsThumbnailView";
			this.patternsThumbnailView.Offset = new Size(15, 15);
			this.patternsThumbnailView.ShowCaption = true;
			this.patternsThumbnailView.Size = new Size(599, 582);
			this.patternsThumbnailView.TabIndex = 21;
			this.patternsThumbnailView.ThumbnailSize = new Size(80, 80);
			this.patternsThumbnailView.DoubleClick += new EventHandler(this.PatternsThumbnailView_DoubleClick);
			this.patternsThumbnailView.MouseDown += new MouseEventHandler(this.PatternsThumbnailView_MouseDown);
			this.patternsThumbnailView.MouseMove += new MouseEventHandler(this.PatternsThumbnailView_MouseMove);
			// 
			// DesignPatternListControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.patternsThumbnailView);
			this.Name = "DesignPatternListControl";
			this.Size = new Size(599, 582);
			this.ResumeLayout(false);
		}
	}
}
