/*
 * Declares the formatted-text editor's catalog of named commands as static fields, each pairing a
 * command name with a factory lambda. Character formatting reads the processor's context text
 * editor, and table and cell commands also ask it for the active table or the selected cells.
 * Paragraph commands instead take the context formatted text plus the selection start and length.
 * List and selection-border entries use the named action parameter, handing the whole invocation
 * context to an action object. Every definition requires
 * ApplicationFeature.FormattedTextEditorState, and each factory body reads the context only when
 * it is called, not when the field is initialized.
 */
using ElleRen.Actions.Format;
using ElleRen.Actions.UniversalFormatting;
using ElleRen.Controls.FormattedTextBox.Commands;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.TextRendering;
using ElleRen.Core.TextRendering.Objects;
using System.Drawing;
using System.Linq;

namespace ElleRen.Controls.FormattedTextBox
{
    /// <summary>
    /// Holds no instance state; every definition is a static readonly field, so the definitions
    /// exist without constructing the catalog.
    /// </summary>
    public class FormattedTextCommandCatalog : CommandCatalog
    {
        /// <summary>
        /// Adds nothing beyond the base constructor; the static fields are initialized
        /// independently of any instance.
        /// </summary>
        public FormattedTextCommandCatalog()
            : base()
        {
        }

        /// <summary>
        /// Definitions that take a value declare exactly one argument in ArgumentList, and the
        /// factory reads it back with Argument&lt;T&gt;(0). The type parameter there must match the
        /// type declared in Arg&lt;T&gt;, here IFormattedTextStyle.
        /// </summary>
        public static readonly CommandDefinition SetFormattedTextStyle = new CommandDefinition(Default, "SetFormattedTextStyle",
            x => new SetFormattedTextStyleCommand(x.Processor.ContextTextEditor, x.Argument<IFormattedTextStyle>(0)),
            arguments: ArgumentList(Arg<IFormattedTextStyle>("FormattedTextStyle")),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// The font name is read as a string from argument 0 and passed with the context editor to
        /// SetFontNameCommand.
        /// </summary>
        public static readonly CommandDefinition SetFontName = new CommandDefinition(Default, "SetFontName",
            x => new SetFontNameCommand(x.Processor.ContextTextEditor, x.Argument<string>(0)),
            arguments: ArgumentList(Arg<string>("FontName")),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// The size is declared and read as int, so a fractional size cannot be passed through this
        /// definition; SetLineSpacing and SetTableBorderWidth use float instead.
        /// </summary>
        public static readonly CommandDefinition SetFontSize = new CommandDefinition(Default, "SetFontSize",
            x => new SetFontSizeCommand(x.Processor.ContextTextEditor, x.Argument<int>(0)),
            arguments: ArgumentList(Arg<int>("FontSize")),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Declares no ArgumentList, so the step size comes from IncreaseFontSizeCommand itself
        /// rather than from the caller.
        /// </summary>
        public static readonly CommandDefinition IncreaseFontSize = new CommandDefinition(Default, "IncreaseFontSize",
            x => new IncreaseFontSizeCommand(x.Processor.ContextTextEditor),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Uses its own command type instead of reusing the increase command with a negative value,
        /// unlike the paragraph indent and spacing pairs below.
        /// </summary>
        public static readonly CommandDefinition DecreaseFontSize = new CommandDefinition(Default, "DecreaseFontSize",
            x => new DecreaseFontSizeCommand(x.Processor.ContextTextEditor),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Superscript and subscript are separate definitions with no arguments; each builds its
        /// command from the context editor alone.
        /// </summary>
        public static readonly CommandDefinition SetSuperscript = new CommandDefinition(Default, "SetSuperscript",
            x => new SetSuperscriptCommand(x.Processor.ContextTextEditor),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition SetSubscript = new CommandDefinition(Default, "SetSubscript",
            x => new SetSubscriptCommand(x.Processor.ContextTextEditor),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Bold, italic, underline and strikeout follow one pattern: a parameterless command built
        /// on the context editor.
        /// </summary>
        public static readonly CommandDefinition SetBold = new CommandDefinition(Default, "SetBold",
            x => new SetBoldCommand(x.Processor.ContextTextEditor),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition SetItalic = new CommandDefinition(Default, "SetItalic",
            x => new SetItalicCommand(x.Processor.ContextTextEditor),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition SetUnderline = new CommandDefinition(Default, "SetUnderline",
            x => new SetUnderlineCommand(x.Processor.ContextTextEditor),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition SetStrikeout = new CommandDefinition(Default, "SetStrikeout",
            x => new SetStrikeoutCommand(x.Processor.ContextTextEditor),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// The definition is registered as "SetTextColor" but builds SetColorCommand, so searching
        /// by either name alone finds only half of the pair.
        /// </summary>
        public static readonly CommandDefinition SetTextColor = new CommandDefinition(Default, "SetTextColor",
            x => new SetColorCommand(x.Processor.ContextTextEditor, x.Argument<Color>(0)),
            arguments: ArgumentList(Arg<Color>("Color")),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Shares the Color argument shape with SetTextColor but builds SetBackgroundColorCommand.
        /// </summary>
        public static readonly CommandDefinition SetTextBackgroundColor = new CommandDefinition(Default, "SetTextBackgroundColor",
            x => new SetBackgroundColorCommand(x.Processor.ContextTextEditor, x.Argument<Color>(0)),
            arguments: ArgumentList(Arg<Color>("Color")),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Works on cells rather than on the editor: GetSelectedCells(true) is called when the
        /// factory runs, so the command receives the cells selected at that moment.
        /// </summary>
        public static readonly CommandDefinition SetCellBackgroundColor = new CommandDefinition(Default, "SetCellBackgroundColor",
            x => new SetCellBackgroundColorCommand(x.Processor.ContextTextEditor.GetSelectedCells(true), x.Argument<Color>(0)),
            arguments: ArgumentList(Arg<Color>("Color")),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Table commands pass both the context formatted text and the table returned by
        /// GetActiveTable(); both are read from the processor in the same factory call.
        /// </summary>
        public static readonly CommandDefinition SetTableBorderColor = new CommandDefinition(Default, "SetTableBorderColor",
            x => new SetTableBorderColorCommand(x.Processor.ContextFormattedText, x.Processor.ContextTextEditor.GetActiveTable(), x.Argument<Color>(0)),
            arguments: ArgumentList(Arg<Color>("Color")),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Width is declared and read as float; the value is handed on unchanged with the active
        /// table.
        /// </summary>
        public static readonly CommandDefinition SetTableBorderWidth = new CommandDefinition(Default, "SetTableBorderWidth",
            x => new SetTableBorderWidthCommand(x.Processor.ContextFormattedText, x.Processor.ContextTextEditor.GetActiveTable(), x.Argument<float>(0)),
            arguments: ArgumentList(Arg<float>("Width")),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// The TableStyle argument goes to SetTableStyleCommand together with the formatted text
        /// and the active table.
        /// </summary>
        public static readonly CommandDefinition SetTableStyle = new CommandDefinition(Default, "SetTableStyle",
            x => new SetTableStyleCommand(x.Processor.ContextFormattedText, x.Processor.ContextTextEditor.GetActiveTable(), x.Argument<TableStyle>(0)),
            arguments: ArgumentList(Arg<TableStyle>("TableStyle")),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Uses the named action parameter, so the lambda receives the invocation context x itself
        /// rather than reaching into x.Processor. The toggle is fixed to BulletType.Dotted, the
        /// same type that DotBullets sets unconditionally.
        /// </summary>
        public static readonly CommandDefinition ToggleBullets = new CommandDefinition(Default, "ToggleBullets",
            action: x => new ToggleBulletsAction(x, BulletType.Dotted),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Clears bullets by setting the paragraph type to Normal through SetParagraphTypeAction,
        /// the same action ContinueNumbering and RestartNumbering use with other types.
        /// </summary>
        public static readonly CommandDefinition CancelBullets = new CommandDefinition(Default, "CancelBullets",
            action: x => new SetParagraphTypeAction(x, ParagraphType.Normal),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Dot, circle, dash, square and triangle bullets all build SetBulletsAction and differ
        /// only in the BulletType passed.
        /// </summary>
        public static readonly CommandDefinition DotBullets = new CommandDefinition(Default, "DotBullets",
            action: x => new SetBulletsAction(x, BulletType.Dotted),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition CircleBullets = new CommandDefinition(Default, "CircleBullets",
            action: x => new SetBulletsAction(x, BulletType.Circle),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition DashBullets = new CommandDefinition(Default, "DashBullets",
            action: x => new SetBulletsAction(x, BulletType.Dash),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition SquareBullets = new CommandDefinition(Default, "SquareBullets",
            action: x => new SetBulletsAction(x, BulletType.Square),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition TriangleBullets = new CommandDefinition(Default, "TriangleBullets",
            action: x => new SetBulletsAction(x, BulletType.Triangle),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Toggling always uses NumberingType.Numbers, matching NumberingNumbers, which sets that
        /// type through SetNumberedListAction instead of toggling it.
        /// </summary>
        public static readonly CommandDefinition ToggleNumbering = new CommandDefinition(Default, "ToggleNumbering",
            action: x => new ToggleNumberingAction(x, NumberingType.Numbers),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// The numbering style definitions differ only in the NumberingType handed to
        /// SetNumberedListAction; the field name NumberingCapitalRoman maps to
        /// NumberingType.CapitalRomans.
        /// </summary>
        public static readonly CommandDefinition NumberingCapitalLetters = new CommandDefinition(Default, "NumberingCapitalLetters",
            action: x => new SetNumberedListAction(x, NumberingType.CapitalLetters),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition NumberingCapitalRoman = new CommandDefinition(Default, "NumberingCapitalRoman",
            action: x => new SetNumberedListAction(x, NumberingType.CapitalRomans),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition NumberingNumbers = new CommandDefinition(Default, "NumberingNumbers",
            action: x => new SetNumberedListAction(x, NumberingType.Numbers),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition NumberingSmallLetters = new CommandDefinition(Default, "NumberingSmallLetters",
            action: x => new SetNumberedListAction(x, NumberingType.SmallLetters),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition NumberingSmallRoman = new CommandDefinition(Default, "NumberingSmallRoman",
            action: x => new SetNumberedListAction(x, NumberingType.SmallRomans),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Continue and restart are paragraph types rather than numbering types, so they go through
        /// SetParagraphTypeAction and not SetNumberedListAction.
        /// </summary>
        public static readonly CommandDefinition ContinueNumbering = new CommandDefinition(Default, "ContinueNumbering",
            action: x => new SetParagraphTypeAction(x, ParagraphType.ContinueNumbering),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition RestartNumbering = new CommandDefinition(Default, "RestartNumbering",
            action: x => new SetParagraphTypeAction(x, ParagraphType.RestartNumbering),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Unlike CancelBullets, cancelling a numbered list has its own action type and takes no
        /// type argument.
        /// </summary>
        public static readonly CommandDefinition CancelNumberedList = new CommandDefinition(Default, "CancelNumberedList",
            action: x => new CancelNumberedListAction(x),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// The registered name is "ParagraphAlignLeft" while the field is AlignLeft; the four
        /// alignment definitions all follow this pattern. Each passes the context formatted text
        /// with the selection start and length, and they differ only in the HorizontalAlignment
        /// value.
        /// </summary>
        public static readonly CommandDefinition AlignLeft = new CommandDefinition(Default, "ParagraphAlignLeft",
            x => new SetAlignmentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, HorizontalAlignment.Left),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition AlignRight = new CommandDefinition(Default, "ParagraphAlignRight",
            x => new SetAlignmentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, HorizontalAlignment.Right),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition AlignCenter = new CommandDefinition(Default, "ParagraphAlignCenter",
            x => new SetAlignmentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, HorizontalAlignment.Center),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition AlignJustified = new CommandDefinition(Default, "ParagraphAlignJustified",
            x => new SetAlignmentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, HorizontalAlignment.Justified),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Passes a fixed step of 10 with the selection range. The registered name and the field
        /// name both read IncreaseParagrahIndent, and the string must be used exactly as written.
        /// </summary>
        public static readonly CommandDefinition IncreaseParagrahIndent = new CommandDefinition(Default, "IncreaseParagrahIndent",
            x => new IncreaseParagraphIndentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, 10),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Reuses IncreaseParagraphIndentCommand with -10; the increase and decrease definitions
        /// differ only in the sign of the step.
        /// </summary>
        public static readonly CommandDefinition DecreaseParagrahIndent = new CommandDefinition(Default, "DecreaseParagrahIndent",
            x => new IncreaseParagraphIndentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, -10),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Passes a fixed step of 2f to IncreaseSpaceBetweenParagraphsCommand for the selected
        /// range.
        /// </summary>
        public static readonly CommandDefinition IncreaseSpaceBetweenParagraphs = new CommandDefinition(Default, "IncreaseSpaceBetweenParagraphs",
            x => new IncreaseSpaceBetweenParagraphsCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, 2f),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// The same command type with -2f, so increase then decrease hands opposite steps of equal
        /// size to one command type.
        /// </summary>
        public static readonly CommandDefinition DecreaseSpaceBetweenParagraphs = new CommandDefinition(Default, "DecreaseSpaceBetweenParagraphs",
            x => new IncreaseSpaceBetweenParagraphsCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, -2f),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Unlike the spacing steps above, the line spacing value comes from the caller as a float
        /// argument.
        /// </summary>
        public static readonly CommandDefinition SetLineSpacing = new CommandDefinition(Default, "SetLineSpacing",
            x => new SetLineSpacingCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, x.Argument<float>(0)),
            arguments: ArgumentList(Arg<float>("LineSpacing")),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Paragraph border toggles build ToggleParagraphBorderCommand over the selection range;
        /// the four side definitions differ only in BorderType.
        /// </summary>
        public static readonly CommandDefinition ToggleLeftParagraphBorder = new CommandDefinition(Default, "ToggleLeftParagraphBorder",
            x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.Left),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition ToggleRightParagraphBorder = new CommandDefinition(Default, "ToggleRightParagraphBorder",
            x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.Right),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition ToggleTopParagraphBorder = new CommandDefinition(Default, "ToggleTopParagraphBorder",
            x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.Top),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition ToggleBottomParagraphBorder = new CommandDefinition(Default, "ToggleBottomParagraphBorder",
            x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.Bottom),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// The plural name maps to BorderType.All, the same value ToggleBorders uses for the
        /// action-based border toggle.
        /// </summary>
        public static readonly CommandDefinition ToggleParagraphBorders = new CommandDefinition(Default, "ToggleParagraphBorders",
            x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.All),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// The color argument goes to SetParagraphBackgroundCommand with the selection range, not
        /// with the editor as SetTextBackgroundColor does.
        /// </summary>
        public static readonly CommandDefinition SetParagraphBackgroundColor = new CommandDefinition(Default, "SetParagraphBackgroundColor",
            x => new SetParagraphBackgroundCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, x.Argument<Color>(0)),
            arguments: ArgumentList(Arg<Color>("Color")),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// ToggleLeftBorder is separate from ToggleLeftParagraphBorder: this one builds
        /// ToggleBorderAction from the invocation context instead of a command over the selected
        /// range.
        /// </summary>
        public static readonly CommandDefinition ToggleLeftBorder = new CommandDefinition(Default, "ToggleLeftBorder",
            action: x => new ToggleBorderAction(x, BorderType.Left),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition ToggleRightBorder = new CommandDefinition(Default, "ToggleRightBorder",
            action: x => new ToggleBorderAction(x, BorderType.Right),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition ToggleTopBorder = new CommandDefinition(Default, "ToggleTopBorder",
            action: x => new ToggleBorderAction(x, BorderType.Top),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        public static readonly CommandDefinition ToggleBottomBorder = new CommandDefinition(Default, "ToggleBottomBorder",
            action: x => new ToggleBorderAction(x, BorderType.Bottom),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);

        /// <summary>
        /// Passes BorderType.All to the same action as the single-side toggles.
        /// </summary>
        public static readonly CommandDefinition ToggleBorders = new CommandDefinition(Default, "ToggleBorders",
            action: x => new ToggleBorderAction(x, BorderType.All),
            requiredFeatures: ApplicationFeature.FormattedTextEditorState);
    }
}
