/*
 * Registers the formatted-text editor's commands as static CommandDefinition fields on a
 * CommandCatalog subclass. Each entry pairs a command name with a factory lambda that receives a
 * context object x. Most factories build a command from the processor's current text editor, or
 * from the current formatted text plus the selection start and length, so they read whatever the
 * processor exposes when the lambda runs. Bullet, numbering and general border entries instead
 * pass actionCreator lambdas that wrap x in an action. Declared arguments are read back by
 * position through x.Argument<T>(0), so each lambda's type parameter must match its
 * ArgumentDefinition type.
 */
using System.Drawing;

using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls.FormattedTextBox.Commands;
using ElleRen.Actions.Format;
using ElleRen.Actions.UniversalFormatting;
using ElleRen.Core;
using ElleRen.Core.Commands.Text;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using HorizontalAlignment = GarreTix.Common.TextRendering.HorizontalAlignment;

namespace ElleRen.Controls.FormattedTextEditor;

/// <summary>
/// The definitions are static readonly fields initialized with the type, not per instance, so every
/// catalog instance sees the same entries.
/// </summary>
public class FormattedTextCommandCatalog : CommandCatalog
{
	/// <summary>
	/// Empty constructor; any instance setup comes only from the CommandCatalog base.
	/// </summary>
	public FormattedTextCommandCatalog()
	{
	}

	#region Commands

	#region FormattedTextEditor

	/// <summary>
	/// The character-level entries from here to SetTextBackgroundColor hand their command the
	/// processor's ContextTextEditor rather than a text range. That editor, not the catalog,
	/// decides which characters are affected. The single argument is read back with
	/// x.Argument&lt;IFormattedTextStyle&gt;(0), matching its declared type.
	/// </summary>
	public static readonly CommandDefinition SetFormattedTextStyle
		= new(Default, "SetFormattedTextStyle", x => new SetFormattedTextStyleCommand(x.Processor.ContextTextEditor, x.Argument<IFormattedTextStyle>(0)),
			  arguments: [
				  new ArgumentDefinition("FormattedTextStyle", typeof(IFormattedTextStyle), false)
				  ],
			  guiSupportedFeatures: ApplicationFeature.Full
				 );

	/// <summary>
	/// The font name travels as a plain string, and the catalog does not check it against anything
	/// before building SetFontNameCommand.
	/// </summary>
	public static readonly CommandDefinition SetFontName
		= new(Default, "SetFontName", x => new SetFontNameCommand(x.Processor.ContextTextEditor, x.Argument<string>(0)),
			  arguments: [
				  new ArgumentDefinition("FontName", typeof(string), false)
				  ],
			  guiSupportedFeatures: ApplicationFeature.Full
				 );

	/// <summary>
	/// The size argument is declared as int, so a caller must supply an integer, and
	/// x.Argument&lt;int&gt;(0) reads it with the same type.
	/// </summary>
	public static readonly CommandDefinition SetFontSize
		= new(Default, "SetFontSize", x => new SetFontSizeCommand(x.Processor.ContextTextEditor, x.Argument<int>(0)),
			  arguments: [
				  new ArgumentDefinition("FontSize", typeof(int), false)
				  ],
			  guiSupportedFeatures: ApplicationFeature.Full
				 );

	/// <summary>
	/// This entry and DecreaseFontSize declare no arguments, so the command receives only the
	/// editor, and any step size is left to the command class.
	/// </summary>
	public static readonly CommandDefinition IncreaseFontSize
		= new(Default, "IncreaseFontSize", x => new IncreaseFontSizeCommand(x.Processor.ContextTextEditor), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition DecreaseFontSize
		= new(Default, "DecreaseFontSize", x => new DecreaseFontSizeCommand(x.Processor.ContextTextEditor), guiSupportedFeatures: ApplicationFeature.Full);

	/// <summary>
	/// Superscript, subscript, bold, italic, underline and strikeout take no argument, and the
	/// catalog has no matching clear entry for any of them, so any on or off behavior belongs to
	/// each command class.
	/// </summary>
	public static readonly CommandDefinition SetSuperscript
		= new(Default, "SetSuperscript", x => new SetSuperscriptCommand(x.Processor.ContextTextEditor), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition SetSubscript
		= new(Default, "SetSubscript", x => new SetSubscriptCommand(x.Processor.ContextTextEditor), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition SetBold
		= new(Default, "SetBold", x => new SetBoldCommand(x.Processor.ContextTextEditor), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition SetItalic
		= new(Default, "SetItalic", x => new SetItalicCommand(x.Processor.ContextTextEditor), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition SetUnderline
		= new(Default, "SetUnderline", x => new SetUnderlineCommand(x.Processor.ContextTextEditor), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition SetStrikeout
		= new(Default, "SetStrikeout", x => new SetStrikeoutCommand(x.Processor.ContextTextEditor), guiSupportedFeatures: ApplicationFeature.Full);

	/// <summary>
	/// Text and background colors map to SetColorCommand and SetBackgroundColorCommand, each given
	/// a System.Drawing.Color read from argument 0.
	/// </summary>
	public static readonly CommandDefinition SetTextColor
		= new(Default, "SetTextColor", x => new SetColorCommand(x.Processor.ContextTextEditor, x.Argument<Color>(0)),
			  arguments: [
				  new ArgumentDefinition("Color", typeof(Color), false)
				  ],
			  guiSupportedFeatures: ApplicationFeature.Full
				 );

	public static readonly CommandDefinition SetTextBackgroundColor
		= new(Default, "SetTextBackgroundColor", x => new SetBackgroundColorCommand(x.Processor.ContextTextEditor, x.Argument<Color>(0)),
			  arguments: [
				  new ArgumentDefinition("Color", typeof(Color), false)
				  ],
			  guiSupportedFeatures: ApplicationFeature.Full
				 );

	/// <summary>
	/// Unlike the character commands, the cell background command is handed the cells themselves.
	/// GetSelectedCells(true) is evaluated inside the lambda, so it reads the selection at the
	/// moment the command is created, not when the catalog is built.
	/// </summary>
	public static readonly CommandDefinition SetCellBackgroundColor
		= new(Default, "SetCellBackgroundColor", x => new SetCellBackgroundColorCommand(x.Processor.ContextTextEditor.GetSelectedCells(true), x.Argument<Color>(0)),
			  arguments: [
				  new ArgumentDefinition("Color", typeof(Color), false)
				  ],
			  guiSupportedFeatures: ApplicationFeature.Full
				 );

	/// <summary>
	/// The table entries pass both the context formatted text and the editor's active table from
	/// GetActiveTable(), and both are read when the command is created. Border color, border width
	/// and TableStyle each arrive as argument 0.
	/// </summary>
	public static readonly CommandDefinition SetTableBorderColor
		= new(Default, "SetTableBorderColor", x => new SetTableBorderColorCommand(x.Processor.ContextFormattedText, x.Processor.ContextTextEditor.GetActiveTable(), x.Argument<Color>(0)),
			  arguments: [
				  new ArgumentDefinition("Color", typeof(Color), false)
				  ],
			  guiSupportedFeatures: ApplicationFeature.Full
				 );

	/// <summary>
	/// Width is declared as float, unlike the integer font size, so a fractional value such as 0.5
	/// reaches SetTableBorderWidthCommand as given.
	/// </summary>
	public static readonly CommandDefinition SetTableBorderWidth
		= new(Default, "SetTableBorderWidth", x => new SetTableBorderWidthCommand(x.Processor.ContextFormattedText, x.Processor.ContextTextEditor.GetActiveTable(), x.Argument<float>(0)),
			  arguments: [
				  new ArgumentDefinition("Width", typeof(float), false)
				  ],
			  guiSupportedFeatures: ApplicationFeature.Full
				 );

	public static readonly CommandDefinition SetTableStyle
		= new(Default, "SetTableStyle", x => new SetTableStyleCommand(x.Processor.ContextFormattedText, x.Processor.ContextTextEditor.GetActiveTable(), x.Argument<TableStyle>(0)),
			  arguments: [
				  new ArgumentDefinition("TableStyle", typeof(TableStyle), false)
				  ],
			  guiSupportedFeatures: ApplicationFeature.Full
				 );

	/// <summary>
	/// From here the bullet and numbering entries use actionCreator, handing the whole context x to
	/// an action instead of building a command from processor properties. Toggling bullets uses
	/// BulletType.Dot, the same type DotBullets sets explicitly.
	/// </summary>
	public static readonly CommandDefinition ToggleBullets
		= new(Default, "ToggleBullets", actionCreator: x => new ToggleBulletsAction(x, BulletType.Dot), guiSupportedFeatures: ApplicationFeature.Full);

	/// <summary>
	/// Cancelling bullets uses no bullet action at all. It resets the paragraph type to
	/// ParagraphType.Default through SetParagraphTypeAction, the same action that ContinueNumbering
	/// and RestartNumbering use with other types.
	/// </summary>
	public static readonly CommandDefinition CancelBullets
		= new(Default, "CancelBullets", actionCreator: x => new SetParagraphTypeAction(x, ParagraphType.Default), guiSupportedFeatures: ApplicationFeature.Full);

	/// <summary>
	/// The five explicit bullet styles differ only in the BulletType given to SetBulletsAction.
	/// </summary>
	public static readonly CommandDefinition DotBullets
		= new(Default, "DotBullets", actionCreator: x => new SetBulletsAction(x, BulletType.Dot), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition CircleBullets
		= new(Default, "CircleBullets", actionCreator: x => new SetBulletsAction(x, BulletType.Circle), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition DashBullets
		= new(Default, "DashBullets", actionCreator: x => new SetBulletsAction(x, BulletType.Dash), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition SquareBullets
		= new(Default, "SquareBullets", actionCreator: x => new SetBulletsAction(x, BulletType.Square), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition TriangleBullets
		= new(Default, "TriangleBullets", actionCreator: x => new SetBulletsAction(x, BulletType.Triangle), guiSupportedFeatures: ApplicationFeature.Full);

	/// <summary>
	/// ToggleNumbering uses NumberingType.NumbersAndStyles, the same value NumberingNumbers passes
	/// to SetNumberedListAction, so the toggle and the explicit numbers entry produce one list
	/// style.
	/// </summary>
	public static readonly CommandDefinition ToggleNumbering
		= new(Default, "ToggleNumbering", actionCreator: x => new ToggleNumberingAction(x, NumberingType.NumbersAndStyles), guiSupportedFeatures: ApplicationFeature.Full);

	/// <summary>
	/// The single-level numbering styles differ only in the NumberingType passed to
	/// SetNumberedListAction.
	/// </summary>
	public static readonly CommandDefinition NumberingCapitalLetters
		= new(Default, "NumberingCapitalLetters", actionCreator: x => new SetNumberedListAction(x, NumberingType.CapitalLetters), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition NumberingCapitalRoman
		= new(Default, "NumberingCapitalRoman", actionCreator: x => new SetNumberedListAction(x, NumberingType.CapitalRoman), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition NumberingNumbers
		= new(Default, "NumberingNumbers", actionCreator: x => new SetNumberedListAction(x, NumberingType.NumbersAndStyles), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition NumberingSmallLetters
		= new(Default, "NumberingSmallLetters", actionCreator: x => new SetNumberedListAction(x, NumberingType.SmallLetters), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition NumberingSmallRoman
		= new(Default, "NumberingSmallRoman", actionCreator: x => new SetNumberedListAction(x, NumberingType.SmallRoman), guiSupportedFeatures: ApplicationFeature.Full);

	/// <summary>
	/// The multi-level entries use SetNumberingAction with a NumberingSet instead of a
	/// NumberingType. The boolean is true only for heading numbering and false for list numbering.
	/// </summary>
	public static readonly CommandDefinition NumberingMultiLevelHeadings
		= new(Default, "NumberingMultiLevelHeadings", actionCreator: x => new SetNumberingAction(x, NumberingSet.MultiLevelHeadingNumbering, true), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition NumberingMultiLevelNumbers
		= new(Default, "NumberingMultiLevelNumbers", actionCreator: x => new SetNumberingAction(x, NumberingSet.MultiLevelListNumbering, false), guiSupportedFeatures: ApplicationFeature.Full);

	/// <summary>
	/// Continue and restart are expressed as paragraph types rather than numbering actions, so they
	/// go through SetParagraphTypeAction like CancelBullets.
	/// </summary>
	public static readonly CommandDefinition ContinueNumbering
		= new(Default, "ContinueNumbering", actionCreator: x => new SetParagraphTypeAction(x, ParagraphType.ContinueNumberedList), guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition RestartNumbering
		= new(Default, "RestartNumbering", actionCreator: x => new SetParagraphTypeAction(x, ParagraphType.RestartNumberedList), guiSupportedFeatures: ApplicationFeature.Full);

	/// <summary>
	/// CancelNumberedList has its own action, whereas CancelBullets only sets
	/// ParagraphType.Default.
	/// </summary>
	public static readonly CommandDefinition CancelNumberedList
		= new(Default, "CancelNumberedList", actionCreator: x => new CancelNumberedListAction(x), guiSupportedFeatures: ApplicationFeature.Full);

	/// <summary>
	/// The paragraph-level entries from here pass the context formatted text together with the
	/// processor's selection start and length, so they act on the range selected when the command
	/// is created. The four alignment entries differ only in their HorizontalAlignment value.
	/// </summary>
	public static readonly CommandDefinition ParagraphAlignLeft
		= new(
				Default,
				"ParagraphAlignLeft",
				x => new SetAlignmentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, HorizontalAlignment.Left),
				guiSupportedFeatures: ApplicationFeature.Full
			);

	public static readonly CommandDefinition ParagraphAlignRight
		= new(
				Default,
				"ParagraphAlignRight",
				x => new SetAlignmentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, HorizontalAlignment.Right),
				guiSupportedFeatures: ApplicationFeature.Full
			);

	public static readonly CommandDefinition ParagraphAlignCenter
		= new(
				Default,
				"ParagraphAlignCenter",
				x => new SetAlignmentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, HorizontalAlignment.Center),
				guiSupportedFeatures: ApplicationFeature.Full
			);

	public static readonly CommandDefinition ParagraphAlignJustified
		= new(
				Default,
				"ParagraphAlignJustified",
				x => new SetAlignmentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, HorizontalAlignment.Justify),
				guiSupportedFeatures: ApplicationFeature.Full
			);

	/// <summary>
	/// The indent changes by a fixed amount of 10 rather than by an argument.
	/// DecreaseParagraphIndent reuses IncreaseParagraphIndentCommand with -10, so the sign of the
	/// amount alone selects the direction.
	/// </summary>
	public static readonly CommandDefinition IncreaseParagraphIndent
		= new(Default,
				"IncreaseParagraphIndent",
				x => new IncreaseParagraphIndentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, 10),
				guiSupportedFeatures: ApplicationFeature.Full
			);

	public static readonly CommandDefinition DecreaseParagraphIndent
		= new(Default,
				"DecreaseParagraphIndent",
				x => new IncreaseParagraphIndentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, -10),
				guiSupportedFeatures: ApplicationFeature.Full
			);

	/// <summary>
	/// Paragraph spacing follows the same pattern, with one command class taking 2 for the increase
	/// and -2 for the decrease.
	/// </summary>
	public static readonly CommandDefinition IncreaseSpaceBetweenParagraphs
		= new(Default,
				"IncreaseSpaceBetweenParagraphs",
				x => new IncreaseSpaceBetweenParagraphsCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, 2),
				guiSupportedFeatures: ApplicationFeature.Full
			);

	public static readonly CommandDefinition DecreaseSpaceBetweenParagraphs
		= new(Default,
				"DecreaseSpaceBetweenParagraphs",
				x => new IncreaseSpaceBetweenParagraphsCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, -2),
				guiSupportedFeatures: ApplicationFeature.Full
			);

	/// <summary>
	/// Line spacing is the only paragraph-range entry with a value argument besides the background
	/// color. The value is a float read from argument 0, and the catalog places no range on it.
	/// </summary>
	public static readonly CommandDefinition SetLineSpacing
		= new(
				Default,
				"SetLineSpacing",
				x => new SetLineSpacingCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, x.Argument<float>(0)),
				arguments: [
					new ArgumentDefinition("LineSpacing", typeof(float), false)
					],
				guiSupportedFeatures: ApplicationFeature.Full
			);

	/// <summary>
	/// Paragraph border toggles are commands over the selected range, one per BorderType, and
	/// ToggleParagraphBorders passes BorderType.All to a single command.
	/// </summary>
	public static readonly CommandDefinition ToggleLeftParagraphBorder
		= new(
				Default,
				"ToggleLeftParagraphBorder",
				x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.Left),
				guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition ToggleRightParagraphBorder
		= new(
				Default,
				"ToggleRightParagraphBorder",
				x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.Right),
				guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition ToggleTopParagraphBorder
		= new(
				Default,
				"ToggleTopParagraphBorder",
				x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.Top),
				guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition ToggleBottomParagraphBorder
		= new(
				Default,
				"ToggleBottomParagraphBorder",
				x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.Bottom),
				guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition ToggleParagraphBorders
		= new(
				Default,
				"ToggleParagraphBorders",
				x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.All),
				guiSupportedFeatures: ApplicationFeature.Full);

	/// <summary>
	/// The paragraph background color is applied over the selection range like the alignment
	/// entries, with the Color taken from argument 0.
	/// </summary>
	public static readonly CommandDefinition SetParagraphBackgroundColor
		= new(
				Default,
				"SetParagraphBackgroundColor",
				x => new SetParagraphBackgroundCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, x.Argument<Color>(0)),
				arguments: [
					new ArgumentDefinition("Color", typeof(Color), false)
					],
				guiSupportedFeatures: ApplicationFeature.Full
			);

	/// <summary>
	/// These border toggles use actionCreator with ToggleBorderAction instead of the range-based
	/// ToggleParagraphBorderCommand. The action receives the whole context x, so the catalog does
	/// not pass it a selection start or length.
	/// </summary>
	public static readonly CommandDefinition ToggleLeftBorder
		= new(
				Default,
				"ToggleLeftBorder",
				actionCreator: x => new ToggleBorderAction(x, BorderType.Left),
				guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition ToggleRightBorder
		= new(
				Default,
				"ToggleRightBorder",
				actionCreator: x => new ToggleBorderAction(x, BorderType.Right),
				guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition ToggleTopBorder
		= new(
				Default,
				"ToggleTopBorder",
				actionCreator: x => new ToggleBorderAction(x, BorderType.Top),
				guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition ToggleBottomBorder
		= new(
				Default,
				"ToggleBottomBorder",
				actionCreator: x => new ToggleBorderAction(x, BorderType.Bottom),
				guiSupportedFeatures: ApplicationFeature.Full);

	public static readonly CommandDefinition ToggleBorders
		= new(
				Default,
				"ToggleBorders",
				actionCreator: x => new ToggleBorderAction(x, BorderType.All),
				guiSupportedFeatures: ApplicationFeature.Full);

	/// <summary>
	/// The style-set entries read x.FormattedText rather than x.Processor.ContextFormattedText.
	/// They call the CommandDefinition constructor with a long positional list: four false flags,
	/// five nulls, the named arguments list in its declared position, then null and two flags. The
	/// named argument can sit mid-list only because it occupies its own parameter slot. This entry
	/// passes the style set by name as a string.
	/// </summary>
	public static readonly CommandDefinition SetTextStyleSetByName
		= new(Default, "SetTextStyleSetByName", x => new SetTextStyleSetCommand(x.FormattedText, x.Argument<string>(0)),
			  false, false, false, false, null, null, null, null, null,
			  arguments: [
				  new ArgumentDefinition("StyleSetName", typeof(string), false)
				  ],
			  null, false, true,
			  guiSupportedFeatures: ApplicationFeature.Full
				 );

	/// <summary>
	/// Same SetTextStyleSetCommand, but built through the overload taking a TextStyleSet object.
	/// Among the positional flags, it differs from SetTextStyleSetByName only in the first boolean
	/// after the null: true here, false there.
	/// </summary>
	public static readonly CommandDefinition SetTextStyleSet
		= new(Default, "SetTextStyleSet", x => new SetTextStyleSetCommand(x.FormattedText, x.Argument<TextStyleSet>(0)),
			  false, false, false, false, null, null, null, null, null,
			  arguments: [
				  new ArgumentDefinition("StyleSet", typeof(TextStyleSet), false)
				  ],
			  null, true, true,
			  guiSupportedFeatures: ApplicationFeature.Full
				 );


	#endregion

	#endregion
}
