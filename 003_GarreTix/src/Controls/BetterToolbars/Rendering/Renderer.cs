/*
 * Draws each visual part of the toolbars and menus: label, button, combo box and text box items,
 * items in vertical and horizontal menus, progress overlays, check marks, separators, arrows,
 * grips and bar backgrounds. The state-level entry points (RenderButton, RenderProgressButton,
 * RenderMenuItem, RenderHorizontalMenuItem) paint the checked, hover or pressed background through
 * ApplicationRenderer.GetRenderer(g). They then hand off to a content method that draws the icon,
 * caption, shortcut text and drop-down arrows. Colors come from ApplicationRenderer.BasicStyle or
 * from the item with the Style as fallback, and fonts are zoomed per control through
 * ScalingHelper. Every icon is fetched through GetButtonIcon and drawn through DrawItemIcon, so
 * overriding those two hooks changes icons everywhere. The only instance state is the ampersand
 * regex and the init-only UseMutedMenuIcons flag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Utils;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using ElleRen.Svg;

namespace GarreTix.Controls.BetterToolbars.Rendering
{
  public class Renderer
  {
    /// <summary>
    /// A label is drawn exactly like idle button content, with no background, hover or pressed
    /// state.
    /// </summary>
    public virtual void RenderLabel(Control targetControl, Graphics g, Item item, Rectangle bounds, Style defaultStyle)
    {
      RenderButtonContent(targetControl, g, item, bounds, defaultStyle);
    }

    /// <summary>
    /// Paints a text-box-like frame, then the item text and a drop-down arrow in the item's
    /// precomputed TextBounds and DropDownButtonBounds.
    /// </summary>
    public virtual void RenderComboBox(Control targetControl, Graphics g, ComboBoxItem item, Rectangle bounds, Style defaultStyle, bool hover, ItemPart hoverPart)
    {
      if (hover)
      {
        using (SolidBrush brush = new SolidBrush(ApplicationRenderer.BasicStyle.TextBoxHoverBackgroundColor))
        {
          g.FillRectangle(brush, bounds);
          // The drop-down highlight is filled after the hover background but before the border, so
          // the border stays visible on top of it.
          if (hoverPart == ItemPart.DropDownButton)
          {
            using (SolidBrush dropDownButtonBrush = new SolidBrush(ApplicationRenderer.BasicStyle.ButtonHoverColor1))
            {
              g.FillRectangle(dropDownButtonBrush, item.DropDownButtonBounds);
            }
          }
          using Pen pen = new Pen(ApplicationRenderer.BasicStyle.TextBoxHoverBorderColor);
          g.DrawRectangle(pen, bounds);
        }
      }
      else
      {
        using (SolidBrush brush = new SolidBrush(ApplicationRenderer.BasicStyle.TextBoxBackgroundColor))
        {
          g.FillRectangle(brush, bounds);
          using (Pen pen = new Pen(ApplicationRenderer.BasicStyle.TextBoxBorderColor))
          {
            g.DrawRectangle(pen, bounds);
          }
        }
      }

      float fontZoom = ScalingHelper.GetFontZoom(targetControl);
      // The item font wins over the style font, and the chosen one is scaled by the control's font
      // zoom.
      Font font = ScalingHelper.ZoomFont(item.Font ?? defaultStyle.Font, fontZoom);
      using StringFormat sf = new StringFormat {
        LineAlignment = StringAlignment.Center,
        Alignment = StringAlignment.Near,
        FormatFlags = StringFormatFlags.NoWrap
      };
      // NoWrap keeps the text on one line inside TextBounds, vertically centred and left-aligned.
      g.DrawString(item.Text, font, new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.TextBounds, sf);

      // The arrow is drawn last so the hover highlight of the drop-down part never covers it.
      RenderDropDownArrow(g, item.DropDownButtonBounds, defaultStyle);
      // Only a font that ZoomFont created anew is disposed; if it handed back the item's or
      // style's own font, disposing it would break later paints that share that font.
      if (!ReferenceEquals(font, item.Font) && !ReferenceEquals(font, defaultStyle.Font))
        font.Dispose();
    }
    
    /// <summary>
    /// Same frame and text drawing as RenderComboBox, without a drop-down part.
    /// </summary>
    public virtual void RenderTextBox(Control targetControl, Graphics g, TextBoxItem item, Rectangle bounds, Style defaultStyle, bool hover)
    {
      if (hover)
      {
        using (SolidBrush brush = new SolidBrush(ApplicationRenderer.BasicStyle.TextBoxHoverBackgroundColor))
        {
          g.FillRectangle(brush, bounds);
          using Pen pen = new Pen(ApplicationRenderer.BasicStyle.TextBoxHoverBorderColor);
          g.DrawRectangle(pen, bounds);
        }
      }
      else
      {
        using (SolidBrush brush = new SolidBrush(ApplicationRenderer.BasicStyle.TextBoxBackgroundColor))
        {
          g.FillRectangle(brush, bounds);
          using (Pen pen = new Pen(ApplicationRenderer.BasicStyle.TextBoxBorderColor))
          {
            g.DrawRectangle(pen, bounds);
          }
        }
      }

      float fontZoom = ScalingHelper.GetFontZoom(targetControl);
      Font font = ScalingHelper.ZoomFont(item.Font ?? defaultStyle.Font, fontZoom);
      using StringFormat sf = new StringFormat
      {
        LineAlignment = StringAlignment.Center,
        Alignment = StringAlignment.Near,
        FormatFlags = StringFormatFlags.NoWrap
      };
      g.DrawString(item.Text, font, new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.TextBounds, sf);
      if (!ReferenceEquals(font, item.Font) && !ReferenceEquals(font, defaultStyle.Font))
        font.Dispose();
    }

    /// <summary>
    /// Returns the button's icon, if any. Overridable.
    /// </summary>
    protected virtual AnyImage? GetButtonIcon(Item item) => item.Icon;

    /// <summary>
    /// Returns whether to use the Command Palette rendering method for the item icon. Overridable.
    /// </summary>
    protected virtual bool UseCommandPalette(Item item, AnyImage icon) => false;

    /// <summary>
    /// Draws the icon into the bounds, using the Command Palette rendering method when requested.
    /// </summary>
    private void DrawItemIcon(Control target, Graphics graphics, Item item, AnyImage icon, Rectangle bounds, Style? style = null)
    {
      // Guards against empty bounds. For example, a 3x3 icon area shrunk by 2 on each side becomes
      // -1x-1 and draws nothing.
      if (bounds.Width <= 0 || bounds.Height <= 0)
        return;
      var basicStyle = ApplicationRenderer.BasicStyle;
      // The base class returns false here, so only a subclass can route icons to the command
      // palette drawing.
      if (UseCommandPalette(item, icon)) {
        icon.DrawWithCommandPalette(
          graphics, bounds, target.DeviceDpi,
          basicStyle.IsDarkMode, !item.Enabled);
      }
      else {
        // Tint colors are passed only when UseMutedMenuIcons is set and a style is given. Only
        // DrawMenuIcon passes a style, so buttons and horizontal menu items always get null for
        // both colors.
        icon.Draw(
          graphics, bounds, target.DeviceDpi,
          UseMutedMenuIcons && style != null ? item.ForeColor ?? style.ForeColor : null,
          UseMutedMenuIcons && style != null ? basicStyle.MenuHoverColor1 : null,
          basicStyle.IsDarkMode, !item.Enabled);
      }
    }

    /// <summary>
    /// Draws an item's foreground in order: the icon or a check mark, the caption, then any split
    /// or drop-down arrow.
    /// </summary>
    public virtual void RenderButtonContent(Control targetControl, Graphics g, Item item, Rectangle bounds, Style defaultStyle)
    {
      if (item.ShowIcon)
      {
        AnyImage? icon = GetButtonIcon(item);
        if (icon != null)
        {
          Rectangle iconBounds = item.IconBounds;
          // Insets the icon by 2 px per side. For example, 20x20 icon bounds at (x, y) become
          // 16x16 at (x+2, y+2).
          iconBounds.Inflate(-2, -2);
          DrawItemIcon(targetControl, g, item, icon, iconBounds);
        }
        else if (item.Checked == true)
        {
          // The check mark stands in for a missing icon. When an icon exists, the checked state is
          // shown only by the background that RenderButton draws.
          RenderCheckedCheck(g, item, item.IconBounds, defaultStyle);
        }
      }

      float fontZoom = ScalingHelper.GetFontZoom(targetControl);
      var font = ScalingHelper.ZoomFont(item.Font ?? defaultStyle.Font, fontZoom);
      if (item.ShowText)
      {
        // The first '&' is stripped so the mnemonic marker is not shown. The alignment follows the
        // style's TextAlignment rather than a fixed value.
        g.DrawString(RemoveMnemonicsChar(item.Caption!), font, 
          new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.TextBounds,
          new StringFormat {
            LineAlignment = DrawingUtils.GetVerticalAlignment(defaultStyle.TextAlignment),
            Alignment = DrawingUtils.GetHorizontalAlignment(defaultStyle.TextAlignment)
          });
      }

      // SplitButton is tested first, so a split button gets a divider at the left edge of its
      // arrow area as well as the arrow itself.
      if (item is SplitButton splitButton)
      {
        Rectangle arrowBounds = splitButton.ArrowBounds;
        g.DrawLine(new Pen(ApplicationRenderer.BasicStyle.PanelBorderColor), arrowBounds.X, arrowBounds.Y, arrowBounds.X, arrowBounds.Bottom);
        RenderDropDownArrow(g, arrowBounds, defaultStyle);
      }
      else if (item is DropDownButton dropDownButton)
      {
        RenderDropDownArrow(g, dropDownButton.ArrowBounds, defaultStyle);
      }

      if (!ReferenceEquals(font, item.Font) && !ReferenceEquals(font, defaultStyle.Font))
        font.Dispose();
    }

    /// <summary>
    /// Disabled variant: the icon goes through the same DrawItemIcon, which receives !item.Enabled.
    /// The caption uses ButtonDisabledForeColor with fixed centre/near alignment.
    /// </summary>
    public virtual void RenderDisabledButtonContent(Control targetControl, Graphics g, Item item, Rectangle bounds, Style defaultStyle)
    {
      var icon = GetButtonIcon(item);
      if (icon != null && item.ShowIcon)
      {
        Rectangle iconBounds = item.IconBounds;
        iconBounds.Inflate(-2, -2);
        DrawItemIcon(targetControl, g, item, icon, iconBounds);
        // With an icon present, a checked item gets the checked-icon frame drawn over the full,
        // uninset IconBounds.
        if (item.Checked == true)
          RenderCheckedIcon(g, item, item.IconBounds, defaultStyle);
      }
      else if (item.Checked == true)
        RenderCheckedCheck(g, item, item.IconBounds, defaultStyle);

      float fontZoom = ScalingHelper.GetFontZoom(targetControl);
      var font = ScalingHelper.ZoomFont(item.Font ?? defaultStyle.Font, fontZoom);
      if (item.ShowText)
      {
        g.DrawString(item.Caption!, font, new SolidBrush(ApplicationRenderer.BasicStyle.ButtonDisabledForeColor), item.TextBounds,
         new StringFormat {
           LineAlignment = StringAlignment.Center,
           Alignment = StringAlignment.Near
         });
      }

      if (item is SplitButton splitButton)
      {
        Rectangle arrowBounds = splitButton.ArrowBounds;
        g.DrawLine(new Pen(ApplicationRenderer.BasicStyle.ButtonDisabledForeColor), arrowBounds.X, arrowBounds.Y, arrowBounds.X, arrowBounds.Bottom);
        RenderDropDownArrow(g, arrowBounds, defaultStyle);
      }
      else if (item is DropDownButton dropDownButton)
      {
        RenderDropDownArrow(g, dropDownButton.ArrowBounds, defaultStyle);
      }

      if (!ReferenceEquals(font, item.Font) && !ReferenceEquals(font, defaultStyle.Font))
        font.Dispose();
    }

    /// <summary>
    /// Matches a literal ampersand. RemoveMnemonicsChar applies it with a count of 1.
    /// </summary>
    private readonly Regex mnemonicsRegex = new Regex(Regex.Escape("&"));

    /// <summary>
    /// Draws text with the character after the first '&amp;' underlined. It splits the text at that
    /// '&amp;', works out the start point itself, then draws prefix, underlined character and
    /// remainder side by side. For example, "&amp;File" splits into "" and "File", so an underlined
    /// "F" is drawn at x and "ile" just after it.
    /// </summary>
    public void DrawMnemonicString(Graphics graphics, string text, Font font, Brush brush, Rectangle bounds, StringFormat sf)
    {
      string[] strArray = text.Split(new[] { '&' }, 2);
      // When the text has no '&', Split yields one piece and the text is drawn normally.
      if (strArray.Length < 2)
      {
        graphics.DrawString(text, font, brush, (RectangleF) bounds, sf);
      }
      else
      {
        // Works on a copy so that forcing the alignments to Near below does not change the
        // caller's StringFormat.
        sf = new StringFormat(sf);
        // The prefix width, measured without padding, is the x offset of the underlined character.
        Size size = TextRenderer.MeasureText((IDeviceContext) graphics, strArray[0], font, bounds.Size, TextFormatFlags.NoPadding);
        float x = (float) bounds.Left;
        // Alignment is applied by hand from the width of the text without the '&'. For example,
        // with a bounds width of 100 and a text width of 40, centering gives x = Left + 30.
        if (sf.Alignment == StringAlignment.Center)
          x += (float) ((bounds.Width - TextRenderer.MeasureText((IDeviceContext) graphics, RemoveMnemonicsChar(text), font, bounds.Size, TextFormatFlags.NoPadding).Width) / 2);
        else if (sf.Alignment == StringAlignment.Far)
          x += (float) bounds.Width - (float) TextRenderer.MeasureText((IDeviceContext) graphics, RemoveMnemonicsChar(text), font, bounds.Size, TextFormatFlags.NoPadding).Width;
        float y = (float) bounds.Top;
        // Vertical placement works the same way. For example, with a height of 24 and a text
        // height of 16, centering gives y = Top + 4.
        if (sf.LineAlignment == StringAlignment.Center)
          y += (float) ((bounds.Height - TextRenderer.MeasureText((IDeviceContext) graphics, RemoveMnemonicsChar(text), font, bounds.Size, TextFormatFlags.NoPadding).Height) / 2);
        else if (sf.LineAlignment == StringAlignment.Far)
          y += (float) bounds.Height - (float) TextRenderer.MeasureText((IDeviceContext) graphics, RemoveMnemonicsChar(text), font, bounds.Size, TextFormatFlags.NoPadding).Height;
        // The position is now explicit, so all three pieces must be drawn left/top-anchored at
        // their computed points.
        sf.LineAlignment = StringAlignment.Near;
        sf.Alignment = StringAlignment.Near;
        graphics.DrawString(strArray[0], font, brush, x, y, sf);
        Font font1 = new Font(font, FontStyle.Underline);
        graphics.DrawString(strArray[1].Substring(0, 1), font1, brush, x + (float) size.Width, y, sf);
        // The remainder starts after the underlined character, whose width is measured with the
        // underlined font.
        graphics.DrawString(strArray[1].Substring(1), font, brush, x + (float) size.Width + (float) TextRenderer.MeasureText((IDeviceContext) graphics, strArray[1].Substring(0, 1), font1, bounds.Size, TextFormatFlags.NoPadding).Width, y, sf);
        font1.Dispose();
      }
    }

    /// <summary>
    /// Set only at construction and read by DrawItemIcon for every icon draw.
    /// </summary>
    public bool UseMutedMenuIcons { get; init; }

    /// <summary>
    /// Menu icons are inset by a DPI-scaled 2 px instead of the fixed 2 px used for buttons, and
    /// they pass the style so muted tinting can apply.
    /// </summary>
    private void DrawMenuIcon(Control targetControl, Graphics g, Item item, AnyImage icon, Style style)
    {
      Rectangle iconBounds = item.IconBounds;
      int s2 = ApplicationRenderer.Scale(2, targetControl);
      iconBounds.Inflate(-s2, -s2);
      DrawItemIcon(targetControl, g, item, icon, iconBounds, style);
    }

    /// <summary>
    /// Paints in layers: checked background, pressed or hover background, progress overlay, then
    /// content, so the icon and text stay readable over the progress fill. A disabled item skips
    /// hover and progress but still shows the checked background.
    /// </summary>
    public virtual void RenderProgressButton(Control targetControl, Graphics g, Item item, double progress, double animation, bool isMarqueeProgress, bool inProgress, Rectangle bounds, Style defaultStyle, bool hover, bool pressed)
    {
      if (item.Checked == true)
        ApplicationRenderer.GetRenderer(g).DrawCheckedButton(g, Rectangle.Round(bounds));
      if (item.Enabled)
      {
        if (pressed)
          ApplicationRenderer.GetRenderer(g).DrawButtonPressed(g, Rectangle.Round(bounds));
        else if (hover)
          ApplicationRenderer.GetRenderer(g).DrawButtonHover(g, Rectangle.Round(bounds));
        RenderProgress(targetControl, g, bounds, progress, animation, isMarqueeProgress, inProgress);
        RenderButtonContent(targetControl, g, item, bounds, defaultStyle);
      }
      else
        RenderDisabledButtonContent(targetControl, g, item, bounds, defaultStyle);
    }

    public virtual void RenderProgress(Control targetControl, Graphics g, Rectangle bounds, double progress, double animation, bool isMarqueeProgress, bool inProgress)
    {
      // Nothing is drawn when no operation is running.
      if (!inProgress)
        return;
      if (isMarqueeProgress)
      {
        // A band as wide as the button slides from fully left of it (animation 0 gives X =
        // bounds.X - Width) to fully right (animation 1 gives X = bounds.X + Width). For example,
        // with width 40 and animation 0.25, X = bounds.X - 20.
        Rectangle rect = new Rectangle(bounds.X - bounds.Width + (int)((double)bounds.Width * 2.0 * animation), bounds.Y, bounds.Width, bounds.Height);
        using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(rect, Color.Transparent, ApplicationRenderer.BasicStyle.HoverColor1, LinearGradientMode.Horizontal))
        {
          using (Pen pen = new Pen(ApplicationRenderer.BasicStyle.HoverBorderColor, 2f))
          {
            g.FillRectangle(linearGradientBrush, rect);
            return;
          }
        }
      }
      else
      {        
        // The filled width is proportional to progress. For example, a width of 80 at progress 0.5
        // gives 40.
        Rectangle rectangle2 = new Rectangle(bounds.X, bounds.Y, (int) ((double) bounds.Width * progress), bounds.Height);
        // The gradient start shifts with animation to make it pulse. With a width of 40, 40 / 2 =
        // 20 is computed in integers first, so animation 0 gives 20 * 0.5 = 10 and animation 0.5
        // gives 0.
        using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(Rectangle.FromLTRB(rectangle2.X + (int)(rectangle2.Width / 2 * Math.Abs(animation - 0.5)), rectangle2.Y, rectangle2.Right, rectangle2.Bottom), Color.Transparent, ApplicationRenderer.BasicStyle.HoverColor1, LinearGradientMode.Horizontal))
        {
          using (Pen pen = new Pen(ApplicationRenderer.BasicStyle.HoverBorderColor, 2f))
          {
            g.FillRectangle(linearGradientBrush, rectangle2);        
            // A 2 px line in the hover border color marks the leading edge of the progress.
            g.DrawLine(pen, rectangle2.Right, rectangle2.Y, rectangle2.Right, rectangle2.Bottom);
          }
        }
      }
    }

    /// <summary>
    /// Same layering as RenderProgressButton without the progress overlay.
    /// </summary>
    public virtual void RenderButton(Control targetControl, Graphics g, Item item, Rectangle bounds, Style defaultStyle, bool hover, bool pressed)
    {
      if (item.Checked == true)
        ApplicationRenderer.GetRenderer(g).DrawCheckedButton(g, Rectangle.Round(bounds));
      if (item.Enabled)
      {
        if (pressed)
          ApplicationRenderer.GetRenderer(g).DrawButtonPressed(g, Rectangle.Round(bounds));
        else if (hover)
          ApplicationRenderer.GetRenderer(g).DrawButtonHover(g, Rectangle.Round(bounds));
        RenderButtonContent(targetControl, g, item, bounds, defaultStyle);
      }
      else
        RenderDisabledButtonContent(targetControl, g, item, bounds, defaultStyle);
    }

    /// <summary>
    /// Pressed and hover draw the same selection. Disabled items get no selection and are drawn
    /// with disabled colors.
    /// </summary>
    public virtual void RenderMenuItem(Control targetControl, Graphics g, Item item, Rectangle bounds, Style defaultStyle, bool hover, bool pressed)
    {
      if (item.Enabled)
      {
        if (pressed)
          ApplicationRenderer.GetRenderer(g).DrawMenuSelection(g, Rectangle.Round(bounds));
        else if (hover)
          ApplicationRenderer.GetRenderer(g).DrawMenuSelection(g, Rectangle.Round(bounds));
        RenderMenuItemContent(targetControl, g, item, bounds, defaultStyle);
      }
      else
        RenderDisabledMenuItemContent(targetControl, g, item, bounds, defaultStyle);
    }

    /// <summary>
    /// Unlike RenderMenuItem, the selection is drawn before the enabled check, so disabled items in
    /// a horizontal menu are highlighted too.
    /// </summary>
    public virtual void RenderHorizontalMenuItem(Control targetControl, Graphics g, Item item, Rectangle bounds, Style defaultStyle, bool hover, bool pressed)
    {
      if (pressed)
        ApplicationRenderer.GetRenderer(g).DrawMenuSelection(g, Rectangle.Round(bounds));
      else if (hover)
        ApplicationRenderer.GetRenderer(g).DrawMenuSelection(g, Rectangle.Round(bounds));
      if (item.Enabled)
        RenderHorizontalMenuItemContent(targetControl, g, item, bounds, defaultStyle);
      else
        RenderDisabledHorizontalMenuItemContent(targetControl, g, item, bounds, defaultStyle);
    }

    /// <summary>
    /// Uses the item's or style's font directly, without zoom, so there is no font to dispose at
    /// the end. Caption and shortcut text are centred and keep the item's fore color.
    /// </summary>
    public virtual void RenderDisabledHorizontalMenuItemContent(Control targetControl, Graphics g, Item item, Rectangle bounds, Style defaultStyle)
    {
      var icon = GetButtonIcon(item);
      if (icon != null)
      {
        Rectangle iconBounds = item.IconBounds;
        iconBounds.Inflate(-2, -2);
        DrawItemIcon(targetControl, g, item, icon, iconBounds);
        if (item.Checked == true)
          RenderCheckedIcon(g, item, item.IconBounds, defaultStyle);
      }
      else
      {
        if (item.Checked == true)
          RenderCheckedCheck(g, item, item.IconBounds, defaultStyle);
      }
      // The mnemonic path runs only for a non-empty caption containing '&' when the style asks for
      // mnemonics. Otherwise the first '&' is stripped and plain text is drawn.
      if (!string.IsNullOrEmpty(item.Caption) && item.Caption!.Contains("&") && defaultStyle.RenderMnemonics)
        DrawMnemonicString(g, item.Caption, item.Font ?? defaultStyle.Font, new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.TextBounds, new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Center
        });
      else
        g.DrawString(RemoveMnemonicsChar(item.Caption!), item.Font ?? defaultStyle.Font, new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.TextBounds, new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Center
        });
      // Shortcut text is drawn only when layout reserved space for it, and ShortcutKeys is assumed
      // non-null in that case.
      if (item.ShortcutKeysBounds != Rectangle.Empty)
      {
        string text = ShortcutKeysUtils.KeysToString(item.ShortcutKeys!);
        g.DrawString(text, item.Font ?? defaultStyle.Font, new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.ShortcutKeysBounds, new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Center
        });
      }
    }

    /// <summary>
    /// Enabled horizontal menu item: icon or check mark, centred caption with optional mnemonic
    /// underline, then centred shortcut text, all in the zoomed font.
    /// </summary>
    public virtual void RenderHorizontalMenuItemContent(Control targetControl, Graphics g, Item item, Rectangle bounds, Style defaultStyle)
    {
      var icon = GetButtonIcon(item);
      if (icon != null && item.ShowIcon)
      {
        Rectangle iconBounds = item.IconBounds;
        iconBounds.Inflate(-2, -2);
        DrawItemIcon(targetControl, g, item, icon, iconBounds);
        if (item.Checked == true)
          RenderCheckedIcon(g, item, item.IconBounds, defaultStyle);
      }
      else
      {
        if (item.Checked == true)
          RenderCheckedCheck(g, item, item.IconBounds, defaultStyle);
      }

      float fontZoom = ScalingHelper.GetFontZoom(targetControl);
      Font font = ScalingHelper.ZoomFont(item.Font ?? defaultStyle.Font, fontZoom);
      if (!string.IsNullOrEmpty(item.Caption) && item.Caption!.Contains("&") && defaultStyle.RenderMnemonics)
        DrawMnemonicString(g, item.Caption, font, new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.TextBounds, new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Center
        });
      else
        g.DrawString(RemoveMnemonicsChar(item.Caption!), font, new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.TextBounds, new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Center
        });
      if (item.ShortcutKeysBounds != Rectangle.Empty)
      {
        string text = ShortcutKeysUtils.KeysToString(item.ShortcutKeys!);
        g.DrawString(text, font, new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.ShortcutKeysBounds, new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Center
        });
      }

      if (!ReferenceEquals(font, item.Font) && !ReferenceEquals(font, defaultStyle.Font))
        font.Dispose();
    }

    /// <summary>
    /// Null becomes "". Only the first '&amp;' is removed, so "&amp;File" gives "File" and "Save
    /// &amp;&amp; Exit" gives "Save &amp; Exit".
    /// </summary>
    public string RemoveMnemonicsChar(string text)
    {
      if (text == null)
        return "";
      return mnemonicsRegex.Replace(text, "", 1);
    }

    /// <summary>
    /// Disabled vertical menu item: the caption is drawn in ButtonDisabledForeColor and
    /// left-aligned, while the shortcut text keeps the item's or style's fore color.
    /// </summary>
    public virtual void RenderDisabledMenuItemContent(Control targetControl, Graphics g, Item item, Rectangle bounds, Style defaultStyle)
    {
      var icon = GetButtonIcon(item);
      if (icon != null)
      {
        DrawMenuIcon(targetControl, g, item, icon, defaultStyle);
        if (item.Checked == true)
          RenderCheckedIcon(g, item, item.IconBounds, defaultStyle);
      }
      else if (item.Checked == true)
        RenderCheckedCheck(g, item, item.IconBounds, defaultStyle);

      // Returning here also skips the shortcut text, and no font has been created yet, so nothing
      // needs disposing.
      if (!item.ShowText)
        return;

      float fontZoom = ScalingHelper.GetFontZoom(targetControl);
      Font font = ScalingHelper.ZoomFont(item.Font ?? defaultStyle.Font, fontZoom);

      if (!string.IsNullOrEmpty(item.Caption) && item.Caption!.Contains("&") && defaultStyle.RenderMnemonics)
        DrawMnemonicString(g, item.Caption, font, new SolidBrush(ApplicationRenderer.BasicStyle.ButtonDisabledForeColor), item.TextBounds, new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Near
        });
      else if (item.Caption != null)
        g.DrawString(RemoveMnemonicsChar(item.Caption!), font, new SolidBrush(ApplicationRenderer.BasicStyle.ButtonDisabledForeColor), item.TextBounds, new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Near
        });
      if (item.ShortcutKeysBounds != Rectangle.Empty)
      {
        string text = ShortcutKeysUtils.KeysToString(item.ShortcutKeys!);
        g.DrawString(text, font, new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.ShortcutKeysBounds, new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Near
        });
      }

      if (!ReferenceEquals(font, item.Font) && !ReferenceEquals(font, defaultStyle.Font))
        font.Dispose();
    }

    /// <summary>
    /// Enabled vertical menu item: icon or check mark, left-aligned caption with optional mnemonic
    /// underline, then shortcut text in ShortcutKeysBounds.
    /// </summary>
    public virtual void RenderMenuItemContent(Control targetControl, Graphics g, Item item, Rectangle bounds, Style defaultStyle)
    {
      var icon = GetButtonIcon(item);
      if (icon != null)
      {
        DrawMenuIcon(targetControl, g, item, icon, defaultStyle);
        if (item.Checked == true)
          RenderCheckedIcon(g, item, item.IconBounds, defaultStyle);
      }
      else if (item.Checked == true)
        RenderCheckedCheck(g, item, item.IconBounds, defaultStyle);

      // Same early exit as the disabled variant, before any font is created.
      if (!item.ShowText)
        return;

      float fontZoom = ScalingHelper.GetFontZoom(targetControl);
      Font font = ScalingHelper.ZoomFont(item.Font ?? defaultStyle.Font, fontZoom);

      if (!string.IsNullOrEmpty(item.Caption) && item.Caption!.Contains("&") && defaultStyle.RenderMnemonics)
        DrawMnemonicString(g, item.Caption, font, new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.TextBounds, new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Near
        });
      else if (item.Caption != null)
        g.DrawString(RemoveMnemonicsChar(item.Caption!), font, new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.TextBounds, new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Near
        });
      if (item.ShortcutKeysBounds != Rectangle.Empty)
      {
        string text = ShortcutKeysUtils.KeysToString(item.ShortcutKeys!);
        g.DrawString(text, font, new SolidBrush(item.ForeColor ?? defaultStyle.ForeColor), item.ShortcutKeysBounds, new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Near
        });
      }

      if (!ReferenceEquals(font, item.Font) && !ReferenceEquals(font, defaultStyle.Font))
        font.Dispose();
    }

    /// <summary>
    /// The check symbol fills the whole IconBounds it is given, with no inset.
    /// </summary>
    public virtual void RenderCheckedCheck(Graphics g, Item item, Rectangle checkBounds, Style defaultStyle)
    {
      ApplicationRenderer.GetRenderer(g).DrawCheckSymbol(g, checkBounds);
    }

    /// <summary>
    /// Draws the checked frame around an item that does have an icon.
    /// </summary>
    public virtual void RenderCheckedIcon(Graphics g, Item item, Rectangle checkBounds, Style defaultStyle)
    {
      ApplicationRenderer.GetRenderer(g).DrawCheckedMenuIcon(g, checkBounds);
    }

    public virtual void RenderMenuBackground(Graphics g, Rectangle bounds, Style defaultStyle)
    {
      using SolidBrush brush = new SolidBrush(ApplicationRenderer.BasicStyle.MenuBackgroundColor1);
      g.FillRectangle(brush, bounds);
    }

    public virtual void RenderMenuBorder(Graphics g, Rectangle bounds, Style defaultStyle)
    {
      using var pen = new Pen(ApplicationRenderer.BasicStyle.MenuBorderColor);
      g.DrawRectangle(pen, bounds);
    }

    public virtual void RenderMenuSeparator(Graphics g, Item item, Rectangle bounds, Style defaultStyle)
    {
      using var pen = new Pen(ApplicationRenderer.BasicStyle.MenuSeparatorColor);
      // Runs from the item's text column to 4 px before the right edge at mid-height, so the line
      // does not cross the icon column.
      g.DrawLine(pen, item.TextBounds.X, bounds.Y + bounds.Height / 2, bounds.Right - 4, bounds.Y + bounds.Height / 2);
    }

    public virtual void RenderHorizontalBarSeparator(Control targetControl, Graphics g, Item item, Rectangle bounds, Style defaultStyle)
    {
      // One vertical line at the horizontal centre of the separator's bounds.
      g.DrawLine(new Pen(ApplicationRenderer.BasicStyle.PanelBorderColor), bounds.X + bounds.Width / 2, bounds.Y, bounds.X + bounds.Width / 2, bounds.Bottom);
    }

    /// <summary>
    /// Draws a right-pointing chevron. For example, bounds of 10x16 give size = min(10, 8) = 8, x =
    /// X+1 and y = Y+8, so the points are (X+1,Y), (X+9,Y+8) and (X+1,Y+16).
    /// </summary>
    public virtual void RenderGroupArrow(Graphics g, Item item, Rectangle arrowBounds, Style defaultStyle)
    {
      float size = Math.Min((float)arrowBounds.Width, arrowBounds.Height / 2f);
      // Empty or zero-height bounds give a size of 0, and nothing is drawn.
      if (size <= 0)
        return;
      float x = arrowBounds.X + (arrowBounds.Width - size) / 2f;
      float y = arrowBounds.Y + arrowBounds.Height / 2f;
      using Pen pen = new Pen(item.ForeColor ?? defaultStyle.ForeColor, ApplicationRenderer.Scale(1, g));
      g.DrawLines(pen, new[] {
        new PointF(x, y - size),
        new PointF(x + size, y),
        new PointF(x, y + size)
      });
    }

    /// <summary>
    /// On hover the button is filled with a fixed light blue rather than a theme color, then the
    /// down arrow is drawn.
    /// </summary>
    public virtual void RenderMenuScrollDownButton(Graphics g, Rectangle bounds, Style defaultStyle, bool hover, bool pressed)
    {
      if (hover)
        g.FillRectangle(Brushes.LightBlue, bounds);
      RenderDownArrow(g, bounds, defaultStyle);
    }

    public virtual void RenderMenuScrollUpButton(Graphics g, Rectangle bounds, Style defaultStyle, bool hover, bool pressed)
    {
      if (hover)
        g.FillRectangle(Brushes.LightBlue, bounds);
      RenderUpArrow(g, bounds, defaultStyle);
    }

    /// <summary>
    /// Arrow height is half the bounds height and its width is twice that, centred. For example,
    /// bounds of 20x12 give a 12x6 box at (X+4, Y+3) with the apex at the top middle.
    /// </summary>
    public virtual void RenderUpArrow(Graphics g, Rectangle bounds, Style defaultStyle)
    {
      int num = bounds.Height / 2;
      Rectangle rectangle = new Rectangle(bounds.X + (bounds.Width - num * 2)/2, bounds.Y + (bounds.Height - num) / 2, num * 2, num);
      g.DrawLines(new Pen(defaultStyle.ForeColor, 2f), new Point[3]
      {
        new Point(rectangle.X, rectangle.Bottom),
        new Point(rectangle.X + rectangle.Width / 2, rectangle.Y),
        new Point(rectangle.Right, rectangle.Bottom),
      });
    }

    /// <summary>
    /// Same box as RenderUpArrow, with the apex at the bottom middle.
    /// </summary>
    public virtual void RenderDownArrow(Graphics g, Rectangle bounds, Style defaultStyle)
    {
      int num = bounds.Height / 2;
      Rectangle rectangle = new Rectangle(bounds.X + (bounds.Width - num * 2)/2, bounds.Y + (bounds.Height - num) / 2, num * 2, num);
      g.DrawLines(new Pen(defaultStyle.ForeColor, 2f), new Point[3]
      {
        new Point(rectangle.X, rectangle.Y),
        new Point(rectangle.X + rectangle.Width / 2, rectangle.Bottom),
        new Point(rectangle.Right, rectangle.Y),
      });
    }

    public virtual void RenderDropDownArrow(Graphics g, Rectangle bounds, Style defaultStyle)
    {
      // The arrow half-size is capped at 4 px. For example, bounds of 16x20 give min(8, 10, 4) =
      // 4, an 8x4 box at (X+4, Y+8).
      int num = Math.Min(Math.Min(bounds.Height / 2, bounds.Width / 2), 4);
      Rectangle rectangle = new Rectangle(bounds.X + (bounds.Width - num * 2)/2, bounds.Y + (bounds.Height - num) / 2, num * 2, num);
      g.DrawLines(new Pen(defaultStyle.ForeColor, 2f), new Point[3]
      {
        new Point(rectangle.X, rectangle.Y),
        new Point(rectangle.X + rectangle.Width / 2, rectangle.Bottom),
        new Point(rectangle.Right, rectangle.Y),
      });
    }
    
    public virtual void RenderToolbarBackground(Graphics g, Rectangle menuBounds, Style style)
    {
      // Clear fills the whole drawing surface with the panel color, not just menuBounds.
      g.Clear(ApplicationRenderer.BasicStyle.PanelBackgroundColor);
    }

    public virtual void RenderToolbarBorder(Graphics g, Rectangle menuBounds, Style style)
    {
      using Pen pen = new Pen(ApplicationRenderer.BasicStyle.PanelBorderColor);
      g.DrawRectangle(pen, menuBounds);
    }

    public virtual void DrawToolbarGrip(Graphics g, Rectangle bounds)
    {
      // Shrinks the area by 2 px left and right and by 8 px top and bottom, so the dots sit away
      // from the edges.
      bounds.Inflate(-2, -8);
      SmoothingMode smoothingMode = g.SmoothingMode;
      // Antialiasing is switched off so the 1 px dots land on whole pixels; the previous mode is
      // restored at the end.
      g.SmoothingMode = SmoothingMode.None;
      Color color = Color.FromArgb(160, 160, 160);
      Pen pen1 = new Pen(color, 1f);
      pen1.DashStyle = DashStyle.Custom;
      // A 1 px pen with pattern 1,3 draws one pixel on and three off.
      pen1.DashPattern = new float[2]{ 1f, 3f };
      Pen pen2 = pen1;
      pen1 = new Pen(color, 1f);
      pen1.DashStyle = DashStyle.Custom;
      pen1.DashPattern = new float[2]{ 1f, 3f };
      // The second pen is shifted by 2, so neighbouring lines get staggered dots.
      pen1.DashOffset = 2f;
      Pen pen3 = pen1;
      // One line every 2 px. For example, a width of 10 becomes 6 after the inset, giving 3 lines
      // at Left+1, Left+3 and Left+5.
      int num = bounds.Width / 2;
      for (int index = 0; index < num; ++index)
      {
        int x = bounds.Left + 1 + index * 2;
        g.DrawLine(index % 2 == 0 ? pen2 : pen3, x, bounds.Top, x, bounds.Bottom);
      }
      pen2.Dispose();
      pen3.Dispose();
      g.SmoothingMode = smoothingMode;
    }

    /// <summary>
    /// Draws the overflow button as a right-pointing chevron, num px wide and twice that tall. num
    /// is half the height, capped at a DPI-scaled 3 px, and the chevron is centred in the bounds.
    /// </summary>
    public virtual void RenderMoreButton(Control targetControl, Graphics g, Rectangle bounds, Style defaultStyle, bool isHover, bool isPressed)
    {
      if (isHover)
        g.FillRectangle(Brushes.LightBlue, bounds);
      int num = Math.Min(bounds.Height / 2, ApplicationRenderer.Scale(3, targetControl));
      Rectangle rectangle = new Rectangle(bounds.X + (bounds.Width - num) / 2, bounds.Y + (bounds.Height - num * 2) / 2, num, num * 2);
      g.DrawLines(new Pen(defaultStyle.ForeColor, 2f), new Point[3] { new Point(rectangle.X, rectangle.Y), new Point(rectangle.Right, rectangle.Y + rectangle.Height / 2), new Point(rectangle.X, rectangle.Bottom) });
    }
  }
}
