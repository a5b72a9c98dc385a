/*
 * Lists each character that a chosen font maps to a glyph as a grid of thumbnails, and turns the
 * selected one into a drawable shape. LoadSymbols resolves the family of SymbolsFont through WPF
 * and adds one thumbnail per mapped code point, tagged with its Symbol. Thumbnails are painted by
 * filling the character's text path, not drawn from images. A left-button drag of more than 10
 * pixels builds a Graphic through GetShape and starts a copy drag-and-drop, and a double-click
 * raises DesignPatternApplyRequested. Nothing is listed until SymbolsFont is set.
 */
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.ThumbnailViewControl;
using ElleRen.Core;
using ElleRen.Core.CustomGraphics;
using ElleRen.Resources.Properties;
using System.Drawing.Drawing2D;
using SysDrawing = System.Drawing;
using SysWinForms = System.Windows.Forms;
using SysMedia = System.Windows.Media;
using ApplicationRenderer = GarreTix.Common.Gui.Rendering.ApplicationRenderer;

namespace ElleRen.Sidebars.Symbols
{
	using Graphic = ElleRen.Core.CustomGraphics.Graphic;

	public class SymbolListControl : SysWinForms.UserControl
	{
		private SysDrawing.Font symbolsFont = null;
		/// <summary>
		/// Location of the last press on the list; MouseMove measures the drag distance from it.
		/// </summary>
		private SysDrawing.Point startPoint = SysDrawing.Point.Empty;
		private ThumbnailView symbolThumbnailView;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Null when nothing is selected and when the item's Tag is not a Symbol; every item built
		/// by GetThumnailItem carries one.
		/// </summary>
		public Symbol SelectedSymbol
		{
			get
			{
				if (symbolThumbnailView.SelectedItem == null)
					return null;
				return symbolThumbnailView.SelectedItem.Tag as Symbol;
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public SysDrawing.Font SymbolsFont
		{
			get
			{
				return symbolsFont;
			}
			set
			{
				symbolsFont = value;
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public SysDrawing.Size ThumbnailSize
		{
			get { return symbolThumbnailView.ThumbnailSize; }
			set { symbolThumbnailView.ThumbnailSize = value; }
		}

		#region Events

		public event EventHandler DesignPatternApplyRequested;

		#endregion Events

		protected void OnDesignPatternApplyRequested(EventArgs e)
		{
			DesignPatternApplyRequested?.Invoke(this, e);
		}

		public SymbolListControl()
		{
			InitializeComponent();

			// Must follow InitializeComponent, which creates the view that ThumbnailSize reads;
			// the fallback image is rendered from an SVG resource at that size and at the
			// control's DPI.
			symbolThumbnailView.DefaultImage = Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArtisticText).GetBitmap(ThumbnailSize, this.DeviceDpi);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.DropSymbolFromTextPath))
			{
				Enabled = false;
			}

			if (!DesignMode)
			{
				// At runtime this returns at once while SymbolsFont is still null, so the list
				// fills only once a font is set and LoadSymbols runs again.
				LoadSymbols();
			}
		}

		private List<Symbol> GetAvailableGlyphs()
		{
			return GetAvailableGlyphs(SysMedia.Fonts.SystemFontFamilies);
		}

		/// <summary>
		/// The GDI+ family name is resolved again as a WPF FontFamily because only WPF exposes the
		/// character-to-glyph map. Named apart from LoadSymbols, so that where WPF is missing (Mono)
		/// the type load fails inside LoadSymbols' try and no glyph is listed.
		/// </summary>
		private List<Symbol> GetAvailableGlyphs(string fontName)
		{
			return GetAvailableGlyphs(new SysMedia.FontFamily[] { new SysMedia.FontFamily(fontName) });
		}

		/// <summary>
		/// Reads only the first typeface of each family. Each map key is a Unicode code point
		/// turned into a string, so 0x41 becomes "A", and code points above U+FFFF become surrogate
		/// pairs.
		/// </summary>
		private List<Symbol> GetAvailableGlyphs(ICollection<SysMedia.FontFamily> families)
		{
			var result = new List<Symbol>();

			foreach (var fontName in families)
			{
				var typeface = fontName.GetTypefaces().FirstOrDefault();
				if (typeface != null)
				{
					typeface.TryGetGlyphTypeface(out var gtFace);
					var dicc = gtFace.CharacterToGlyphMap;
					foreach (var dic in dicc)
					{
						result.Add(new Symbol(fontName.ToString(), char.ConvertFromUtf32(dic.Key)));
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Clears and refills the view between BeginUpdate and EndUpdate. Any exception, including
		/// the WPF type-load failure described above, is swallowed, and the list keeps whatever was
		/// added so far.
		/// </summary>
		public void LoadSymbols()
		{
			if (SymbolsFont == null)
				return;

			try
			{
				symbolThumbnailView.BeginUpdate();

				symbolThumbnailView.Clear();

				var symbols = GetAvailableGlyphs(SymbolsFont.FontFamily.Name);
				foreach (var symbol in symbols)
				{
					var thumbnailItem = GetThumnailItem(symbol);

					symbolThumbnailView.AddItem(thumbnailItem);
				}
				symbolThumbnailView.EndUpdate();
			}
			catch { }
		}

		public void UpdateContent()
		{
			try
			{
				LoadSymbols();
			}
			catch { }
		}

		private ThumbnailItem GetThumnailItem(Symbol symbol)
		{
			// No image is given; SelectedSymbol and the paint handler read the Symbol back from
			// Tag.
			var item = new ThumbnailItem(symbol.Character, null);
			item.Tag = symbol;

			return item;
		}

		private void symbolsThumbnailView_MouseDown(object sender, SysWinForms.MouseEventArgs e)
		{
			startPoint = e.Location;
		}

		private void symbolsThumbnailView_MouseMove(object sender, SysWinForms.MouseEventArgs e)
		{
			if (e.Button == SysWinForms.MouseButtons.Left)
			{
				// The 10-pixel threshold keeps a plain click or slight jitter from starting a
				// drag.
				if (SelectedSymbol != null && Math.Abs(MathUtils.GetPointDistance(startPoint, e.Location)) > 10)
				{
					var sh = GetShape();
					if (sh != null)
					{
						DragAndDrop.DoDragDrop(this, sh, SysWinForms.DragDropEffects.Copy);
					}
				}
			}
		}

		/// <summary>
		/// Uses the symbol's own Font, or else its family at 20 points, and lays the character's
		/// path into square bounds of size 100 at the origin. Returns null with no selection or
		/// when the path has no points.
		/// </summary>
		public Graphic GetShape()
		{
			if (SelectedSymbol == null)
				return null;

			SysDrawing.Font font;
			if (SelectedSymbol.Font != null)
				font = SelectedSymbol.Font;
			else
				font = new SysDrawing.Font(SelectedSymbol.FamilyName, 20);

			var sh = new Graphic();
			var pth = GarreTix.Common.Drawing.DrawingUtils.GetTextPath(SelectedSymbol.Character, font, GarreTix.Common.Drawing.DrawingUtils.GetSquareBounds(SysDrawing.Point.Empty, 100), true);

			if (pth.PointCount > 0)
			{
				sh.AddElements(new[] { new PathElement(pth) });
				sh.MainBounds = SysDrawing.Rectangle.Round(pth.GetBounds());

				return sh;
			}

			return null;
		}

		#region Events

		private void patternsThumbnailView_DoubleClick(object sender, EventArgs e)
		{
			OnDesignPatternApplyRequested(EventArgs.Empty);
		}

		/// <summary>
		/// Paints in SymbolsFont, not the symbol's own Font, fitted to the thumbnail bounds;
		/// WasRendered is set only for items tagged with a Symbol.
		/// </summary>
		private void SymbolThumbnailView_CustomThumbnailPaint(object sender, CustomThumbnailPaintEventArgs e)
		{
			using (var brush = new SysDrawing.SolidBrush(ApplicationRenderer.BasicStyle.ListForeColor))
			{
				var sym = e.Thumbnail.Tag as Symbol;
				if (sym != null)
				{
					var pth = GarreTix.Common.Drawing.DrawingUtils.GetTextPath(sym.Character, SymbolsFont, e.ThumbnailBounds, true);
					e.Graphics.FillPath(brush, pth);
					e.WasRendered = true;
				}
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			symbolThumbnailView = new ThumbnailView();
			SuspendLayout();
			symbolThumbnailView.CaptionLines = 0;
			symbolThumbnailView.ContentPadding = new SysWinForms.Padding(5);
			symbolThumbnailView.DefaultImage = null;
			symbolThumbnailView.Dock = SysWinForms.DockStyle.Fill;
			symbolThumbnailView.Location = new System.Drawing.Point(0, 0);
			symbolThumbnailView.Name = "symbolThumbnailView";
			symbolThumbnailView.Offset = new System.Drawing.Size(10, 10);
			symbolThumbnailView.ShowCaption = false;
			symbolThumbnailView.Size = new System.Drawing.Size(599, 582);
			symbolThumbnailView.TabIndex = 21;
			symbolThumbnailView.ThumbnailSize = new System.Drawing.Size(40, 40);
			symbolThumbnailView.CustomThumbnailPaint += SymbolThumbnailView_CustomThumbnailPaint;
			symbolThumbnailView.DoubleClick += patternsThumbnailView_DoubleClick;
			symbolThumbnailView.MouseDown += symbolsThumbnailView_MouseDown;
			symbolThumbnailView.MouseMove += symbolsThumbnailView_MouseMove;
			AutoScaleMode = SysWinForms.AutoScaleMode.None;
			Controls.Add(symbolThumbnailView);
			Name = "SymbolListControl";
			Size = new System.Drawing.Size(599, 582);
			ResumeLayout(false);
		}

		#endregion Component Designer generated code
	}
}
