using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using Diagram = ElleRen.Core.Projecting.Diagram;
using static GarreTix.Common.Gui.Utils.ControlUtils;
using GarreTix.Common.Gui.Scrollable;

namespace ElleRen.Controls.Layers
{
	using Resources = ElleRen.Resources.Properties.Resources;

	public class LayerPanel : UserControl, ILocalizable, IGlobalScrollable
	{
		private AnyImage showLayerSvgIcon;
		private AnyImage hideLayerSvgIcon;
		private AnyImage lockIcon;
		private AnyImage disabledIcon;

		private Diagram diagram;

		private int hoverIndex = -1;

		private ApplicationCommandProcessor applicationProcessor;

		private ThemedVScrollBar verticalScrollBar;

		private Brush itemTextBrush = SystemBrushes.WindowText;

		private Brush selectedItemTextBrush = new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionForeColor);

		private BetterContextMenu contextMenu;
		private Item renameMenuItem;
		private Item mergeMenuItem;
		private Item moveUpMenuItem;
		private Item moveDownMenuItem;
		private Item showHideMenuItem;
		private Item lockUnlockMenuItem;
		private Item enabledMenuItem;
		private Item deleteMenuItem;

		private readonly Dictionary<DiagramLayer, Image> thumbnails = new Dictionary<DiagramLayer, Image>();
		private List<PanelButton> buttons = new List<PanelButton>();
		private ThemedTextBox textBox;

		private readonly HashSet<DiagramLayer> selectedLayers = new HashSet<DiagramLayer>();

		private IContainer components = null;

		public Diagram Diagram
		{
			get { return diagram; }
		}

		public DiagramLayer SelectedLayer
		{
			get
			{
				if (diagram == null) return null;
				return diagram.CurrentLayer;
			}
		}

		public int SelectedIndex
		{
			get
			{
				if (diagram == null) return -1;
				if (diagram.CurrentLayer == null) return -1;
				return diagram.Layers.IndexOf(diagram.CurrentLayer);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HoverIndex
		{
			get { return hoverIndex; }
			set { hoverIndex = value; }
		}

		private int itemHeight = 80;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int ItemHeight
		{
			get { return itemHeight; }
			set { itemHeight = value; }
		}
		public int ScaledItemHeight
		{
			get { return ApplicationRenderer.Scale(itemHeight, this); }
		}

		public event EventHandler ItemSelected;
		public void OnItemSelected(EventArgs e)
		{
			ItemSelected?.Invoke(this, e);
		}

		public LayerPanel()
		{
			InitializeComponent();
			InitializeContextMenu();
			LoadIcons();
		}

		void LoadIcons()
		{
			this.showLayerSvgIcon = SvgIcon.FromBytes(Resources.Show);
			this.hideLayerSvgIcon = SvgIcon.FromBytes(Resources.Hide);
			this.lockIcon = SvgIcon.FromBytes(Resources.Lock);
			this.disabledIcon = SvgIcon.FromBytes(Resources.Disable1);
		}

		private void InitializeContextMenu()
		{
			contextMenu = new BetterContextMenu();
			contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			contextMenu.Localizer = Localizer.Instance.GetControlLocalizer(this);
			contextMenu.Opening += ContextMenuStrip_Opening;
			renameMenuItem = contextMenu.AddItem("ContextRename", RenameMenuItem_Click);
			contextMenu.AddItem(new SeparatorItem());
			mergeMenuItem = contextMenu.AddItem("Merge", MergeMenuItem_Click);
			contextMenu.AddItem(new SeparatorItem());
			moveUpMenuItem = contextMenu.AddItem("ContextMoveUp", SvgIcon.FromBytes(Resources.Up1), MoveUpMenuItem_Click);
			moveDownMenuItem = contextMenu.AddItem("ContextMoveDown", SvgIcon.FromBytes(Resources.Down1), MoveDownMenuItem_Click);
			contextMenu.AddItem(new SeparatorItem());
			showHideMenuItem = contextMenu.AddItem("ContextShowHide", SvgIcon.FromBytes(Resources.HideLayer1), ShowHideMenuItem_Click);
			lockUnlockMenuItem = contextMenu.AddItem("ContextLocked", LockUnlockMenuItem_Click);
			enabledMenuItem = contextMenu.AddItem("ContextEnabled", EnabledMenuItem_Click);
			contextMenu.AddItem(new SeparatorItem());
			deleteMenuItem = contextMenu.AddItem("ContextDelete", SvgIcon.FromBytes(Resources.Delete1), DeleteMenuItem_Click);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ApplyTheme();
		}

		private void ApplyTheme()
		{
			BackColor = ApplicationRenderer.BasicStyle.ListBackgroundColor;
			ForeColor = ApplicationRenderer.BasicStyle.ListForeColor;
			itemTextBrush = new SolidBrush(ForeColor);
			selectedItemTextBrush = new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionForeColor);
		}

		private void BindLayers()
		{
			if (diagram != null)
			{
				ClearThumbnail();
				UpdateScrollbars();
			}
			Invalidate();
		}

		private void ClearThumbnail()
		{
			foreach (KeyValuePair<DiagramLayer, Image> keyValuePair in thumbnails)
			{
				keyValuePair.Value.Dispose();
			}
			thumbnails.Clear();
		}

		private void LayerPanel_Paint(object sender, PaintEventArgs e)
		{
			Draw(e);
		}

		/// <summary>
		/// Método para dessenhar a lista de itens.
		/// </summary>
		private void Draw(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle borderRect = new Rectangle(0, 0, Width - 1, Height - 1);

			DrawLayers(e);

			g.DrawRectangle(new Pen(ApplicationRenderer.BasicStyle.ListBorderColor), borderRect);
		}

		/// <summary>
		/// Rows run in reverse order: the last layer of diagram.Layers is drawn at the top, so
		/// index 0 sits at the bottom of the list.
		/// </summary>
		private void DrawLayers(PaintEventArgs e)
		{
			// With no diagram or no project, the panel drops both the diagram and the command
			// processor, so later handlers see the empty state.
			if (diagram == null || diagram.Project == null)
			{
				Clear();
				return;
			}
			int v = 0;
			if (verticalScrollBar.Visible)
				v = verticalScrollBar.Width;
			using var format = new StringFormat
			{
				Alignment = StringAlignment.Near,
				LineAlignment = StringAlignment.Center
			};//formato da string 

			Graphics g = e.Graphics;
			//para plena qualidade na borda
			g.SmoothingMode = SmoothingMode.HighQuality;

			// Rows are clipped to the width left of the scroll bar, so a selection highlight never
			// paints under it.
			int sbVal = verticalScrollBar.Visible ? verticalScrollBar.Width : 0;

			int iOffset = -verticalScrollBar.Value;

			//para remover a selecao de itens fora do retangulo
			Rectangle layerRegionRect = new Rectangle(0, 0, Width - sbVal, Height);
			g.SetClip(layerRegionRect);

			// The clickable icon areas are rebuilt on every paint, and mouse-down hit-tests
			// against whatever the last paint recorded.
			buttons.Clear();
			ApplicationRenderer ar = ApplicationRenderer.GetRenderer(g);
			int selectedIndex = SelectedIndex;

			int itemPadding = ApplicationRenderer.Scale(4, this);
			int buttonWidth = ApplicationRenderer.Scale(32, this);
			int smallButtonWidth = ApplicationRenderer.Scale(16, this);
			var showImage = showLayerSvgIcon.GetNormalIcon(this);
			var hideImage = hideLayerSvgIcon.GetNormalIcon(this);
			var thumbnailLeft = ApplicationRenderer.Scale(10, this);

			// Each row moves down one ScaledItemHeight. With 5 layers, height 80 and scroll 0,
			// layer 4 is drawn at y=0 and layer 0 at y=320.
			for (int ii = diagram.Layers.Count - 1; ii >= 0; ii--)
			{
				//retangulo de selecao do item atual
				Rectangle itemBounds = new Rectangle(0,
					iOffset,
					Width - 1 - sbVal,
					ScaledItemHeight);

				// Only rows inside the repaint area are drawn, and only they get button entries,
				// so icons in rows outside it can't be clicked until they are repainted.
				if (itemBounds.IntersectsWith(e.ClipRectangle))
				{
					var layer = diagram.Layers[ii];
					//retangulo da miniatura dentro do retangulo do item
					Rectangle itemThumbBounds = new Rectangle(
						thumbnailLeft,
						iOffset + itemPadding / 2,
						ScaledItemHeight - itemPadding,
						ScaledItemHeight - itemPadding);

					//retangulo da string dentro do retangulo do item 
					//(a partir do lado direto da miniatura)
					Rectangle itemStringBounds = new Rectangle(
						itemThumbBounds.Right + itemPadding,
						iOffset,
						Width - itemThumbBounds.Right - itemPadding * 2 - sbVal,
						ScaledItemHeight);
					var itemString = layer.Name;
					//operacoes para desenhar o retangulo quando o item esta selecionado
					if (selectedIndex == ii)
					{
						if (Focused)
							ar.DrawMainListSelection(g, itemBounds);
						else
							ar.DrawInactiveMainListSelection(g, itemBounds);
					}
					else if (selectedLayers.Contains(layer))
					{
						if (Focused)
							ar.DrawListSelection(g, itemBounds);
						else
							ar.DrawInactiveListSelection(g, itemBounds);
					}
					//operacoes para desenhar o retangulo quando o mouse esta por cima de um item
					if (hoverIndex == ii)
					{
						ar.DrawListHover(g, itemBounds);
					}

					g.InterpolationMode = InterpolationMode.NearestNeighbor;
					// Icons are placed from the right edge leftwards. rightStart grows past each
					// icon drawn, so the next icon sits to its left.
					int rightStart = thumbnailLeft + v;
					var buttonRect = new Rectangle(Width - buttonWidth - rightStart,
					iOffset + (ScaledItemHeight - buttonWidth) / 2, buttonWidth, buttonWidth);
					buttons.Add(new PanelButton
					{
						Bounds = buttonRect,
						Action = LayerActionType.ShowHide,
						Layer = layer
					});
					if (layer.Visible)
						e.Graphics.DrawImage(showImage, buttonRect);
					else
						e.Graphics.DrawImage(hideImage, buttonRect);
					rightStart += buttonWidth;

					Rectangle lockButtonRect = new Rectangle(
					Width - smallButtonWidth - itemPadding - rightStart,
					iOffset + (ScaledItemHeight - smallButtonWidth) / 2, smallButtonWidth, smallButtonWidth);
					// The lock icon is drawn and clickable only while the layer is locked.
					// Unlocked layers show nothing in that spot.
					if (layer.Locked)
					{
						buttons.Add(new PanelButton
						{
							Bounds = lockButtonRect,
							Action = LayerActionType.LockUnlock,
							Layer = layer
						});
						lockIcon.Draw(g, lockButtonRect, this.DeviceDpi);
						rightStart += smallButtonWidth + itemPadding;
					}

					Rectangle enableButtonRect = new Rectangle(
					Width - smallButtonWidth - itemPadding - rightStart,
					iOffset + (ScaledItemHeight - smallButtonWidth) / 2, smallButtonWidth, smallButtonWidth);
					// The disabled icon appears only for disabled layers. It sits left of the lock
					// icon when both show, or takes the lock's spot otherwise.
					if (!layer.Enabled)
					{
						buttons.Add(new PanelButton
						{
							Bounds = enableButtonRect,
							Action = LayerActionType.EnableDisable,
							Layer = layer
						});
						this.disabledIcon.Draw(g, enableButtonRect, this.DeviceDpi);
					}
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					DrawLayerThumbnail(g, layer, itemThumbBounds);
					if (selectedIndex == ii)
						g.DrawString(itemString, Font,
						selectedItemTextBrush, itemStringBounds, format);
					else
						g.DrawString(itemString, Font,
					itemTextBrush, itemStringBounds, format);
				}
				iOffset += itemBounds.Height;
			}

			g.ResetClip();
		}

		private void Clear()
		{
			diagram = null;
			applicationProcessor = null;
		}

		private void DrawLayerThumbnail(Graphics g, DiagramLayer layer, Rectangle itemThumbBounds)
		{
			// The current layer's thumbnail is rebuilt on every paint so edits show at once. Other
			// layers keep their cached image until BindLayers clears the cache.
			if (layer == SelectedLayer)
			{
				if (thumbnails.ContainsKey(layer))
				{
					thumbnails[layer].Dispose();
					thumbnails.Remove(layer);
				}
			}
			if (thumbnails.ContainsKey(layer))
			{
				var img = thumbnails[layer];
				g.DrawImage(img, itemThumbBounds);
			}
			else
			{
				// A new thumbnail is owned by the cache, which disposes it on removal or on
				// ClearThumbnail.
				var thumb = BitmapDiagramExporter.GetThumbnail(layer, itemThumbBounds.Size, 96);
				thumbnails.Add(layer, thumb);
				g.DrawImage(thumb, itemThumbBounds);
			}
		}

		public void UpdateLayers()
		{
			BindLayers();
		}

		/// <summary>
		/// Método para remover o layer selecionado.
		/// </summary>
		public void DeleteSelected()
		{
			// Não pode ser excluído se tiver apenas uma layer.
			if (SelectedLayer != null && diagram.Layers.Count > 1)
			{
				DiagramLayer newSelectedLayer = null;
				int index = diagram.Layers.IndexOf(SelectedLayer);
				if (index < 0)
					return; // Se não encontrar deve sair por segurança.
				// The layer above wins over the layer below: the index+1 check runs second and
				// overwrites. For index 2 of 4, layer 3 becomes current.
				if (index > 0)
					newSelectedLayer = diagram.Layers[index - 1];
				if (index < diagram.Layers.Count - 1)
					newSelectedLayer = diagram.Layers[index + 1];

				if (applicationProcessor != null)
				{
					// Delete and reselect run in one unit of work and are committed together as a
					// single step.
					var unitOfWork = applicationProcessor.StartUnitOfWork(false);
					// Se tem mais layers seleciondas, deleta, senao deleta a selecionada 
					if (selectedLayers.Count > 1)
						unitOfWork.Execute(CommandCatalog.DeleteSelectedLayers,
							new CommandArgument(selectedLayers.ToArray()));
					else
						unitOfWork.Execute(CommandCatalog.DeleteActiveLayer);

					//deleta, escolhe um novo layer selecionado e desenha
					if (selectedLayers.Contains(newSelectedLayer))
						newSelectedLayer = Diagram.Layers.Except(selectedLayers).FirstOrDefault();

					unitOfWork.Execute(CommandCatalog.SetActiveLayer, new CommandArgument(newSelectedLayer));
					unitOfWork.Commit("DeleteActiveLayer");
				}

				UpdateLayers();
			}
		}

		/// <summary>
		/// Método para esconder o layer selecionado.
		/// </summary>
		public void HideSelected()
		{
			if (applicationProcessor != null)
			{
				if (selectedLayers.Count > 0)
					applicationProcessor.Execute(CommandCatalog.HideSelectedLayers, new CommandArgument(selectedLayers.ToArray()));
				else
					applicationProcessor.Execute(CommandCatalog.HideActiveLayer);
				UpdateLayers();
			}
		}

		/// <summary>
		/// Método para mostrar o layer selecionado.
		/// </summary>
		public void ShowSelected()
		{
			if (applicationProcessor != null)
			{
				if (selectedLayers.Count > 1)
					applicationProcessor.Execute(CommandCatalog.ShowSelectedLayers, new CommandArgument(selectedLayers.ToArray()));
				else
					applicationProcessor.Execute(CommandCatalog.ShowActiveLayer);
				UpdateLayers();
			}
		}

		/// <summary>
		/// Método para processar o evento de mover o scroll vertical.
		/// </summary>
		private void VerticalScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			Invalidate();
		}

		private void VerticalScrollBar_ValueChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Método para processar o movimento do mouse.
		/// </summary>
		private void LayerPanel_MouseMove(object sender, MouseEventArgs e)
		{
			if (diagram == null)
				return;

			// Turns the mouse y into a layer index, reversing the drawing order. With 5 layers,
			// height 80, scroll 40 and y=170, floor(210/80)=2, so the index is 5-1-2=2. Values
			// outside the list are filtered out on mouse-down.
			hoverIndex = diagram.Layers.Count - 1 - (int)Math.Floor((double)(e.Y + verticalScrollBar.Value) / ScaledItemHeight);
			Invalidate();
		}

		private void LayerPanel_MouseDown(object sender, MouseEventArgs e)
		{
			// A click anywhere commits a pending rename first, while the edited layer is still in
			// the text box's Tag.
			ConfirmRenaming();
			if (diagram == null
				|| diagram.Project == null)
			{
				Clear();
				return;
			}
			if (hoverIndex >= 0 && hoverIndex < diagram.Layers.Count)
			{
				//se nao pressionar "control ou shift", limpa lista de selecao
				if ((ModifierKeys & Keys.Control) != Keys.Control
					&& (ModifierKeys & Keys.Shift) != Keys.Shift
					&& e.Button != MouseButtons.Right)
				{
					selectedLayers.Clear();
				}
				//se pressionar shift, adiciona intervalo na lista de selecao
				if ((ModifierKeys & Keys.Shift) == Keys.Shift)
				{
					// A Shift-click adds every layer from the current one up to the clicked one,
					// excluding the clicked one. That one is added just below, with the other
					// click modes.
					if (hoverIndex > SelectedIndex)
					{
						for (int ii = SelectedIndex; ii < hoverIndex; ii++)
							selectedLayers.Add(diagram.Layers[ii]);
					}
					else
					{
						for (int ii = SelectedIndex; ii > hoverIndex; ii--)
							selectedLayers.Add(diagram.Layers[ii]);
					}
				}
				selectedLayers.Add(diagram.Layers[hoverIndex]);
				// The clicked layer becomes current before its icon is handled, so the toggle acts
				// on that layer or on the selection holding it.
				applicationProcessor?.Execute(CommandCatalog.SetActiveLayer, new CommandArgument(diagram.Layers[hoverIndex]));

				var button = buttons.FirstOrDefault(x => x.Bounds.Contains(e.Location));

				ProcessButtonCommand(button);
				OnItemSelected(new EventArgs());
				Invalidate();
			}
		}

		private void ProcessButtonCommand(PanelButton button)
		{
			if (button != null)
			{
				switch (button.Action)
				{
					case LayerActionType.ShowHide:
						ShowHideSelected();
						break;
					case LayerActionType.LockUnlock:
						SwitchLockSelected();
						break;
					case LayerActionType.EnableDisable:
						EnableDisableSelected();
						break;
				}
			}
		}

		private void LayerPanel_Resize(object sender, EventArgs e)
		{
			UpdateScrollbars();
			Invalidate();
		}


		//prepara as coordenadas da scrollbar vertical.
		private void UpdateScrollbars()
		{
			if (diagram == null)
				return;

			// The whole content height is the layer count times itemHeight. The bar only shows
			// when this is more than the client height.
			int t = diagram.Layers.Count * itemHeight;

			// NOTA: esta no if para verificar se tem que mostrar scroll vertical ou nao
			if (t > this.ClientSize.Height)
			{
				verticalScrollBar.Bounds = new Rectangle(
					ClientSize.Width - verticalScrollBar.Width - 1, 1,
					verticalScrollBar.Width, ClientSize.Height - 2);

				verticalScrollBar.Visible = true;
				verticalScrollBar.Maximum = t;
				// With Maximum set to the content height and LargeChange set to the view height,
				// the thumb spans exactly the visible part.
				verticalScrollBar.LargeChange = ClientSize.Height;
				verticalScrollBar.SmallChange = 20;
			}
			else
			{
				if (verticalScrollBar.Visible)
				{
					verticalScrollBar.Visible = false;
					verticalScrollBar.Value = 0;
					verticalScrollBar.Maximum = 0;
				}
			}
		}
		/// <summary>
		/// Método para tratar quando o mouse sai de cima do control
		/// </summary>
		private void LayerPanel_MouseLeave(object sender, EventArgs e)
		{
			hoverIndex = -1;
			Invalidate();
		}

		/// <summary>
		/// Método para mostrar ou esconder o layer selecionado.
		/// </summary>
		public void ShowHideSelected()
		{
			if (SelectedLayer != null)
			{
				if (SelectedLayer.Visible)
					HideSelected();
				else
					ShowSelected();
			}
		}

		private void LayerPanel_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				StartRenaming();
				return;
			}
			if (e.KeyCode == Keys.Return)
			{
				ConfirmRenaming();
				return;
			}
			if (e.KeyCode == Keys.Escape)
			{
				textBox.Visible = false;
				return;
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Down picks the lower index because lower indices are drawn further down. Both arrow
			// keys drop the multi-selection.
			if (keyData == Keys.Down)
			{
				ActivatePreviousLayer();
				return true;
			}
			if (keyData == Keys.Up)
			{
				ActivateNextLayer();
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void ActivatePreviousLayer()
		{
			selectedLayers.Clear();
			int layerIndex = SelectedIndex;
			layerIndex--;
			if (layerIndex >= 0)
			{
				applicationProcessor?.Execute(CommandCatalog.SetActiveLayer, new CommandArgument(diagram.Layers[layerIndex]));
			}
			Invalidate();
		}

		private void ActivateNextLayer()
		{
			selectedLayers.Clear();
			int layerIndex = SelectedIndex;
			layerIndex++;
			if (layerIndex < diagram.Layers.Count)
			{
				applicationProcessor?.Execute(CommandCatalog.SetActiveLayer, new CommandArgument(diagram.Layers[layerIndex]));
			}
			Invalidate();
		}

		private void ConfirmRenaming()
		{
			// Renames the layer stored in Tag when editing began, not whatever layer is current
			// now.
			if (textBox.Visible && textBox.Tag is DiagramLayer layer && SelectedLayer != null)
			{
				applicationProcessor.Execute(CommandCatalog.RenameLayer,
					new CommandArgument(layer), new CommandArgument(textBox.Text));
				textBox.Visible = false;
			}
		}

		private void StartRenaming()
		{
			if (SelectedLayer != null)
			{
				textBox.Tag = SelectedLayer;
				textBox.Text = SelectedLayer.Name;
				// Places the box over the current layer's row, using the same reversed order as
				// drawing, minus the scroll offset. The box is centred in the row.
				textBox.Top = (diagram.Layers.Count - 1 - SelectedIndex) * itemHeight - verticalScrollBar.Value + (itemHeight - textBox.Height) / 2;
				textBox.Left = itemHeight + 10;
				textBox.Width = Width - verticalScrollBar.Width - textBox.Left - 5;
				textBox.Visible = true;
				textBox.Focus();
			}
		}

		private void LayerPanel_Leave(object sender, EventArgs e)
		{
			ConfirmRenaming();
			Invalidate();
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			Invalidate();
		}

		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Forwards keys so F2, Enter and Escape also work while the text box has focus. Escape
			// hides the box without renaming.
			LayerPanel_KeyDown(sender, e);
		}

		private void RenameMenuItem_Click(object sender, EventArgs e)
		{
			StartRenaming();
		}

		private void MoveUpMenuItem_Click(object sender, EventArgs e)
		{
			MoveUp();
		}

		public void MoveUp()
		{
			if (applicationProcessor != null)
			{
				applicationProcessor.Execute(CommandCatalog.MoveUpActiveLayer);

				UpdateLayers();
				InvalidateDiagramControl();
			}
		}

		private void MoveDownMenuItem_Click(object sender, EventArgs e)
		{
			MoveDown();
		}

		public void MoveDown()
		{
			if (applicationProcessor != null)
			{
				applicationProcessor.Execute(CommandCatalog.MoveDownActiveLayer);

				UpdateLayers();
				InvalidateDiagramControl();
			}
		}

		private void MergeMenuItem_Click(object sender, EventArgs e)
		{
			MergeSelectedLayers();
		}

		private void MergeSelectedLayers()
		{
			if (applicationProcessor != null)
			{
				// Merging needs at least two selected layers. With fewer, the list is only
				// refreshed.
				if (selectedLayers.Count > 1)
					applicationProcessor.Execute(CommandCatalog.MergeSelectedLayers,
						new CommandArgument(selectedLayers.ToArray()));

				UpdateLayers();
			}
		}

		private void ShowHideMenuItem_Click(object sender, EventArgs e)
		{
			ShowOrHideLayer();
		}

		private void ShowOrHideLayer()
		{
			if (SelectedLayer != null)
			{
				ShowHideSelected();

				InvalidateDiagramControl();
			}
		}

		private void DeleteMenuItem_Click(object sender, EventArgs e)
		{
			DeleteSelectedLayer();
		}

		public void DeleteSelectedLayer()
		{
			if (diagram != null)
			{
				DeleteSelected();

				InvalidateDiagramControl();
			}
		}

		/// <summary>
		/// Asks the active editor window to redraw, since layer order, visibility and deletion
		/// change what the diagram shows.
		/// </summary>
		private void InvalidateDiagramControl()
		{
			if (applicationProcessor.MainApplicationForm != null)
			{
				var f = applicationProcessor.MainApplicationForm.GetActiveMdiChild();
				if (f is EditorForm editorForm)
				{
					editorForm.InvalidateDiagram();
				}
			}
		}

		private void LayerPanel_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				contextMenu.ShowMenu(this);
			}
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			if (Localizer.Instance == null)
				return null;
			var localizer = Localizer.Instance.GetControlLocalizer(this);

			return localizer;
		}

		public string LocalizedFormName
		{
			get { return "LayerControl"; }
		}

		private void ContextMenuStrip_Opening(object sender, System.EventArgs e)
		{
			if (SelectedLayer != null)
			{
                enabledMenuItem.Checked = SelectedLayer.Enabled;
                lockUnlockMenuItem.Checked = SelectedLayer.Locked;
			}
			if (diagram != null)
				deleteMenuItem.Enabled = diagram.Layers.Count > 1;
		}

		public void SwitchLockSelected()
		{
			if (SelectedLayer == null)
				return;
			if (SelectedLayer.Locked)
				UnlockSelected();
			else
				LockSelected();
		}

		private void LockSelected()
		{
			if (this.applicationProcessor != null)
			{
				if (selectedLayers.Count > 1)
					applicationProcessor.Execute(CommandCatalog.LockSelectedLayers,
						new CommandArgument(selectedLayers.ToArray()));
				else
					applicationProcessor.Execute(CommandCatalog.LockActiveLayer);
				UpdateLayers();
			}
		}

		private void UnlockSelected()
		{
			if (this.applicationProcessor != null)
			{
				if (selectedLayers.Count > 1)
					applicationProcessor.Execute(CommandCatalog.UnlockSelectedLayers,
						new CommandArgument(selectedLayers.ToArray()));
				else
					applicationProcessor.Execute(CommandCatalog.UnlockActiveLayer);
				UpdateLayers();
			}
		}

		private void LockUnlockMenuItem_Click(object sender, System.EventArgs e)
		{
			SwitchLockSelected();
		}

		private void EnabledMenuItem_Click(object sender, System.EventArgs e)
		{
			EnableDisableSelected();
		}

		public void EnableDisableSelected()
		{
			if (SelectedLayer == null)
				return;
			if (SelectedLayer.Enabled)
				DisableSelected();
			else
				EnableSelected();
		}

		private void EnableSelected()
		{
			if (this.applicationProcessor != null)
			{
				if (selectedLayers.Count > 1)
					applicationProcessor.Execute(CommandCatalog.EnableSelectedLayers,
						new CommandArgument(selectedLayers.ToArray()));
				else
					applicationProcessor.Execute(CommandCatalog.EnableActiveLayer);
				UpdateLayers();
			}
		}

		private void DisableSelected()
		{
			if (this.applicationProcessor != null)
			{
				if (selectedLayers.Count > 1)
					applicationProcessor.Execute(CommandCatalog.DisableSelectedLayers,
						new CommandArgument(selectedLayers.ToArray()));
				else
					applicationProcessor.Execute(CommandCatalog.DisableActiveLayer);
				UpdateLayers();
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (verticalScrollBar.Visible)
			{
				if (e.Delta < 0)
				{
					// Each wheel notch moves three SmallChange steps (60 px), clamped to the range
					// between Minimum and Maximum - LargeChange. That keeps the last row at the
					// bottom edge.
					verticalScrollBar.Value = Math.Min(Math.Max(verticalScrollBar.Minimum,
						verticalScrollBar.Value + verticalScrollBar.SmallChange * 3),
						verticalScrollBar.Maximum - verticalScrollBar.LargeChange);
				}
				else
				{
					verticalScrollBar.Value = Math.Min(Math.Max(verticalScrollBar.Minimum,
						verticalScrollBar.Value - verticalScrollBar.SmallChange * 3),
						verticalScrollBar.Maximum - verticalScrollBar.LargeChange);
				}
			}
		}

		public void ProcessMouseWheel(MouseEventArgs e)
		{
			DoSystemMouseWheelScroll(verticalScrollBar, e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			// Registers with the scroll filter so wheel messages reach this panel while the
			// pointer is over it.
			ScrollMessageFilter.Instance.EnterControl(this);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			ScrollMessageFilter.Instance.LeaveControl(this);
		}

		public void SetDiagram(Diagram diagram, ApplicationCommandProcessor applicationProcessor)
		{
			// The processor is set before binding, so commands issued on the first repaint use the
			// new diagram's processor.
			this.applicationProcessor = applicationProcessor;
			this.diagram = diagram;
			BindLayers();
		}

#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
			// The SVG icons are reloaded so they render at the new DPI.
			LoadIcons();
        }
#endif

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
			this.components = new Container();
			this.verticalScrollBar = new ThemedVScrollBar();
			this.textBox = new ThemedTextBox();
			this.SuspendLayout();
			// 
			// verticalScrollBar
			// 
			this.verticalScrollBar.Dock = DockStyle.None;
			this.verticalScrollBar.Location = new Point(358, 0);
			this.verticalScrollBar.Name = "verticalScrollBar";
			this.verticalScrollBar.Size = new Size(17, 481);
			this.verticalScrollBar.TabIndex = 1;
			this.verticalScrollBar.Visible = false;
			this.verticalScrollBar.Scroll += new ScrollEventHandler(this.VerticalScrollBar_Scroll);
			this.verticalScrollBar.ValueChanged += new EventHandler(this.VerticalScrollBar_ValueChanged);
			// 
			// textBox
			// 
			this.textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textBox.Location = new Point(40, 127);
			this.textBox.Name = "textBox";
			this.textBox.Size = new Size(220, 20);
			this.textBox.TabIndex = 2;
			this.textBox.Visible = false;
			this.textBox.KeyDown += new KeyEventHandler(this.TextBox_KeyDown);
			// 
			// LayerPanel
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = SystemColors.Window;
			this.Controls.Add(this.textBox);
			this.Controls.Add(this.verticalScrollBar);
			this.DoubleBuffered = true;
			this.Margin = new Padding(4);
			this.Name = "LayerPanel";
			this.Size = new Size(375, 481);
			this.Paint += new PaintEventHandler(this.LayerPanel_Paint);
			this.KeyDown += new KeyEventHandler(this.LayerPanel_KeyDown);
			this.Leave += new EventHandler(this.LayerPanel_Leave);
			this.MouseDown += new MouseEventHandler(this.LayerPanel_MouseDown);
			this.MouseLeave += new EventHandler(this.LayerPanel_MouseLeave);
			this.MouseMove += new MouseEventHandler(this.LayerPanel_MouseMove);
			this.MouseUp += new MouseEventHandler(this.LayerPanel_MouseUp);
			this.Resize += new EventHandler(this.LayerPanel_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
