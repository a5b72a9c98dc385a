/*
 * Borderless overlay laid over the ribbon that shows each active shortcut sequence as a badge. The
 * manager creates and positions it. UpdateBackground repaints every badge from the manager's
 * current list into the background bitmap. The form closes itself when its owner moves or is
 * deactivated, or when it loses activation itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Ribbon.RibbonForms;
using GarreTix.Common.Drawing;
namespace GarreTix.Ribbon.RibbonControl.ShortcutKeys
{
	public class ShortcutKeysPreviewForm : AlphaBlendForm
	{
		private ShortcutKeysManager manager;
		private System.ComponentModel.IContainer components = null;
		public ShortcutKeysPreviewForm(ShortcutKeysManager manager)
		{
			InitializeComponent();
			this.manager = manager;
		}
		/// <summary>
		/// Showing without activation keeps keyboard focus on the owner form.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			UpdateBackground();
			Owner.Move += new EventHandler(Owner_Move);
			Owner.Deactivate += new EventHandler(Owner_Deactivate);
		}
		void Owner_Deactivate(object sender, EventArgs e)
		{
			Close();
		}
		void Owner_Move(object sender, EventArgs e)
		{
			Close();
		}
		public void UpdateBackground()
		{
			var b = new Bitmap(Width, Height);
			Graphics g = Graphics.FromImage(b);
			g.Clear(Color.Transparent);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			foreach (var item in manager.ActiveShortcutKeys)
			{
				var clientBounds = item.Target.Bounds;
				var textSize = g.MeasureString(item.Keys, Font);
				// The badge is centred horizontally on the target and vertically on its bottom
				// edge. With bounds X=10, Width=40 and Bottom=60 and a 12x14 text, this gives
				// (24,53,12,14), which Inflate turns into (22,52,16,16).
				Rectangle textRect = Rectangle.Round(new RectangleF(
					clientBounds.X + (clientBounds.Width - textSize.Width) / 2f,
					clientBounds.Bottom - textSize.Height / 2f, textSize.Width, textSize.Height));
				textRect.Inflate(2, 1);
				g.FillRectangle(new SolidBrush(Color.FromArgb(100, Color.DodgerBlue)), DrawingUtils.InflateRectangle(textRect, 8));
				g.FillRectangle(Brushes.White, textRect);
				g.DrawRectangle(Pens.DodgerBlue, textRect);
				g.DrawString(item.Keys.ToUpper(), Font, Brushes.Black, textRect, RibbonRenderer.CenterSf);
			}
			BackgroundImage = b;
		}
		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			Close();
		}
#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
			    components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ShortcutKeysPreviewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(394, 136);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ShortcutKeysPreviewForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
