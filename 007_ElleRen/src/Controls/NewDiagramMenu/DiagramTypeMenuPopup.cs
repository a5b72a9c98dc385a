/*
 * Builds a bordered popup that stacks an "Auto" header row above a DiagramChoiceControl. Both
 * children report a choice through the one DiagramSelected event. The header sends a default
 * DiagramType and a null folder, so handlers can tell the automatic choice by that.
 * BuildSupportedGroups is a static helper that narrows a project's diagram list to the main types
 * the smart designer supports. Arrow keys and Enter are caught here and forwarded to the choice
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.Base.FormLayout;
using GarreTix.Controls.WindowsStyles;
using ElleRen.Actions;
using ElleRen.Core.AI.SmartDesigner;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Diagraming;
using ElleRen.Svg;

namespace ElleRen.Controls.NewDiagramMenu;

public class DiagramTypeMenuPopup : UserControl {
	private readonly AutoHeaderPanel autoHeader;
	private readonly DiagramChoiceControl diagramChoiceControl;
	private Size dropDownPanelSize = new(480, 460);
	private Scaler? scaler;

	public DiagramTypeMenuPopup(List<DiagramMenuGroup>? groups) {
		AutoScaleMode = AutoScaleMode.None;

		DoubleBuffered = true;
		BorderStyle = BorderStyle.FixedSingle;

		autoHeader = new AutoHeaderPanel {
			Dock = DockStyle.Top,
			Height = ApplicationRenderer.Scale(42, this)
		};
		// The header passes no real type or folder, so handlers must check for default or null
		// before using either.
		autoHeader.Selected += (_, _) => {
			DiagramSelected?.Invoke(this, new DiagramTypeEventArgs(default!, null!));
		};

		diagramChoiceControl = new DiagramChoiceControl {
			Dock = DockStyle.Fill,
			BorderStyle = BorderStyle.None,
			Groups = groups ?? []
		};
		diagramChoiceControl.DiagramSelected += (_, e) => {
			DiagramSelected?.Invoke(this, e);
		};

		// The Fill control is added before the Top-docked header because WinForms docks the
		// later-added control first. The list then takes only the area left below the header; in
		// the reverse order the header would overlap the list.
		Controls.Add(diagramChoiceControl);
		Controls.Add(autoHeader);

		BackColor = ApplicationRenderer.BasicStyle.PanelBackgroundColor;
		ForeColor = ApplicationRenderer.BasicStyle.PanelForeColor;

		Win11Styles.SetRoundBorders(this);
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public int ScrollBarY {
		get => diagramChoiceControl.ScrollBarY;
		set => diagramChoiceControl.ScrollBarY = value;
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool IsAutomaticSelected {
		get => autoHeader.IsSelected;
		set => autoHeader.IsSelected = value;
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string AutoTitle {
		get => autoHeader.Title;
		set => autoHeader.Title = value;
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string AutoDescription {
		get => autoHeader.Description;
		set => autoHeader.Description = value;
	}

	/// <summary>
	/// Stores the logical size and applies it, scaled by the control's factor, as MinimumSize. For
	/// example, 480×460 at a factor of 1.5 gives 720×690. The field's initial value does not affect
	/// MinimumSize until this setter runs.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public Size DropDownPanelSize {
		get => dropDownPanelSize;
		set {
			dropDownPanelSize = value;
			var scale = ApplicationRenderer.GetScaleFactor(this);
			MinimumSize = Size.Round(new SizeF(dropDownPanelSize.Width * scale, dropDownPanelSize.Height * scale));
		}
	}

	public event EventHandler<DiagramTypeEventArgs>? DiagramSelected;

	/// <summary>
	/// Returns copies of the project's menu groups that keep only plain main-type items. An item is
	/// skipped if it has no DiagramType, has a SubType or a non-empty CustomSubType, or its main
	/// type is missing or unsupported. Groups left with no items are dropped.
	/// </summary>
	public static List<DiagramMenuGroup> BuildSupportedGroups(Project project) {
		var allGroups = new DiagramListBuilder(project).Build();
		// GroupBy before ToDictionary keeps the first of several supported entries that share a
		// Type, so duplicates cannot make ToDictionary throw. Only the keys are used below.
		var supportedByMainType = MetaModel.Instance.DiagramTypes.Values
			.Where(x => SmartDesignerService.IsSupportedAutoDiagramType(x) && x.Type != null)
			.GroupBy(x => x.Type!)
			.ToDictionary(g => g.Key, g => g.First());

		var supportedMainGroups = new List<DiagramMenuGroup>();
		foreach (var group in allGroups) {
			var supportedItem = new DiagramMenuGroup(group.Name, group.Caption) {
				IsFixed = group.IsFixed
			};

			foreach (var item in group.Items) {
				if (item.DiagramType == null || item.DiagramType.SubType != null ||
				    !string.IsNullOrEmpty(item.DiagramType.CustomSubType)) continue;
				if (item.DiagramType.MainType == null ||
				    !supportedByMainType.ContainsKey(item.DiagramType.MainType)) continue;

				// The copy constructor does not carry tags, so each clone gets its own new list
				// with the original's tags. Changing a clone's tags leaves the source item
				// unchanged.
				var clonedItem = new DiagramMenuItem(item) {
					Tags = item.Tags.ToList()
				};
				supportedItem.AddItem(clonedItem);
			}

			if (supportedItem.Items.Count > 0)
				supportedMainGroups.Add(supportedItem);
		}

		return supportedMainGroups;
	}

	protected override void OnLoad(EventArgs e) {
		base.OnLoad(e);
		// The scaler is created on the first load only and reused afterwards.
		if (scaler == null) scaler = new Scaler(this);
		scaler.Scale(this.DeviceDpi, false);
		// Keeps the header tall enough for two text lines plus padding. For example, with scale 1
		// and a font height of 20, max(42, 52) gives 52.
		autoHeader.Height = Math.Max(
			ApplicationRenderer.Scale(42, this),
			Font.Height * 2 + ApplicationRenderer.Scale(12, this));
	}

	/// <summary>
	/// Hands focus to the list so that keyboard selection works at once.
	/// </summary>
	protected override void OnGotFocus(EventArgs e) {
		base.OnGotFocus(e);

		diagramChoiceControl.Focus();
	}

	/// <summary>
	/// Returning true consumes the arrow and Enter keys so they move the list's hover selection
	/// instead of moving focus. Other keys go to the base handling.
	/// </summary>
	protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
		if (keyData == Keys.Down) {
			diagramChoiceControl.SelectItemBelow();
			return true;
		}

		if (keyData == Keys.Up) {
			diagramChoiceControl.SelectItemAbove();
			return true;
		}

		if (keyData == Keys.Left) {
			diagramChoiceControl.SelectPreviousItem();
			return true;
		}

		if (keyData == Keys.Right) {
			diagramChoiceControl.SelectNextItem();
			return true;
		}

		if (keyData == Keys.Enter) {
			diagramChoiceControl.ConfirmHoverItem();

			return true;
		}

		return base.ProcessCmdKey(ref msg, keyData);
	}

	/// <summary>
	/// Owner-drawn header row that shows an icon, a bold title and a description, with a hover or
	/// selected highlight and a bottom border line.
	/// </summary>
	private sealed class AutoHeaderPanel : Control {
		private string description = "Let AI choose the best diagram type";

		private bool hover;
		private bool isSelected;
		private string title = "Auto";

		public AutoHeaderPanel() {
			SetStyle(
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw |
				ControlStyles.UserPaint,
				true);
			Cursor = Cursors.Hand;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsSelected {
			get => isSelected;
			// Each setter below invalidates the control, so a change is repainted at once.
			set {
				isSelected = value;
				Invalidate();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Title {
			get => title;
			set {
				title = value;
				Invalidate();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Description {
			get => description;
			set {
				description = value;
				Invalidate();
			}
		}

		public event EventHandler? Selected;

		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			hover = true;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			hover = false;
			Invalidate();
		}

		/// <summary>
		/// Only the left button raises Selected. IsSelected is not changed here and is left to the
		/// owner.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left) Selected?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e) {
			var g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;

			var style = ApplicationRenderer.BasicStyle;
			g.Clear(style.PanelBackgroundColor);

			// The highlight is inset 4 pixels and made one pixel shorter than its width inset so
			// it stays clear of the bottom border line. Math.Max keeps both sizes at least 1 when
			// the panel is tiny.
			var selectionBounds = new Rectangle(
				ApplicationRenderer.Scale(4, this),
				ApplicationRenderer.Scale(4, this),
				Math.Max(1, ClientSize.Width - ApplicationRenderer.Scale(8, this)),
				Math.Max(1, ClientSize.Height - ApplicationRenderer.Scale(9, this)));

			if (hover || isSelected) ApplicationRenderer.GetRenderer(this).DrawMenuSelection(g, selectionBounds);

			var iconSize = ApplicationRenderer.Scale(20, this);
			var sidePadding = ApplicationRenderer.Scale(10, this);
			var iconBounds = new Rectangle(sidePadding, (ClientSize.Height - iconSize) / 2,
				iconSize, iconSize);
			var settings = Properties.Settings.Default;
			// The outline icon is used when the setting asks for it. If that is off or returns
			// null, the icon falls back to the embedded SVG.
			AnyImage? icon = settings.UseOutlineRibbonIcons
				? WorkspaceCommandIcons.Get("GenerateDiagramByAI")
				: null;

			icon ??= SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenerateDiagramByAI);
			icon?.Draw(g, iconBounds, this.DeviceDpi, null, null, style.IsDarkMode, false);

			var textLeft = iconBounds.Right + ApplicationRenderer.Scale(8, this);
			var textWidth = Math.Max(1, ClientSize.Width - textLeft - sidePadding);
			using var titleFont = new Font(Font, FontStyle.Bold);
			using var titleBrush = new SolidBrush(style.PanelTitleForeColor);
			using var descriptionBrush = new SolidBrush(style.PanelForeColor);
			using var format = new StringFormat {
				LineAlignment = StringAlignment.Center,
				Trimming = StringTrimming.EllipsisCharacter,
				FormatFlags = StringFormatFlags.NoWrap
			};

			// Splits the row into a title half and a description half. At height 42 and scale 1,
			// the title rectangle starts at y 3 with height 19 and the description starts at y 20
			// with height 19.
			var halfHeight = ClientSize.Height / 2;
			g.DrawString(title, titleFont, titleBrush, new Rectangle(textLeft, ApplicationRenderer.Scale(3, this),
				textWidth, halfHeight - ApplicationRenderer.Scale(2, this)), format);
			g.DrawString(description, Font, descriptionBrush,
				new Rectangle(textLeft, halfHeight - ApplicationRenderer.Scale(1, this),
					textWidth, halfHeight - ApplicationRenderer.Scale(2, this)), format);

			using var borderPen = new Pen(style.PanelBorderColor);
			g.DrawLine(borderPen, 0, ClientSize.Height - 1, ClientSize.Width, ClientSize.Height - 1);
		}
	}
}
