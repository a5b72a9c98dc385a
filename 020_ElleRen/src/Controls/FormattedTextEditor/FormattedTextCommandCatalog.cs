/*
 * Declares a catalog of named text-formatting command definitions. Each is a static readonly
 * CommandDefinition built from CommandCatalog.Default, a string name, and a factory: a command
 * factory in the third constructor argument, or an action factory in the tenth with the third left
 * null. Command factories read the editor, formatted text, selection range or active table from
 * x.Processor when invoked, plus any typed arguments declared in the twelfth constructor argument.
 * Action factories instead hand the whole invocation context x to an action class. Every
 * definition ends with true, false and the same Diagramming, Reporting and TextBoxes feature
 * flags.
 */
using System.Drawing;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls.FormattedTextBox.Commands;
using GarreTix.Localization;
using ElleRen.Actions.Format;
using ElleRen.Actions.UniversalFormatting;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls.FormattedTextEditor
{
    /// <summary>
    /// Derives from CommandCatalog and overrides nothing here. Its content is the static fields
    /// below, which are reached through the type name without creating an instance and are
    /// initialized in declaration order when the type is initialized.
    /// </summary>
    public class FormattedTextCommandCatalog : CommandCatalog
    {
        /// <summary>
        /// Parameterless and empty, so an instance carries only what the implicit call to the
        /// parameterless CommandCatalog base constructor sets up.
        /// </summary>
        public FormattedTextCommandCatalog()
        {
        }

        /// <summary>
        /// Template for argument-taking commands. The twelfth constructor argument declares one
        /// ArgumentDefinition named FormattedTextStyle of type IFormattedTextStyle, and the factory
        /// reads it back with x.Argument&lt;IFormattedTextStyle&gt;(0). The index and type used in
        /// the factory must match the position and type declared in the array. Adding or reordering
        /// arguments therefore means changing both places together.
        /// </summary>
        public static readonly CommandDefinition SetFormattedTextStyle = new CommandDefinition(CommandCatalog.Default, "SetFormattedTextStyle", x => new SetFormattedTextStyleCommand(x.Processor.ContextTextEditor, x.Argument<IFormattedTextStyle>(0)), false, false, false, false, null, null, null, null, new[] { new ArgumentDefinition("FormattedTextStyle", typeof(IFormattedTextStyle), false, null, null) }, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// The font name travels as a plain string declared as the single argument FontName. The
        /// factory passes it unchanged, together with ContextTextEditor, to SetFontNameCommand; no
        /// check on the name happens in this definition.
        /// </summary>
        public static readonly CommandDefinition SetFontName = new CommandDefinition(CommandCatalog.Default, "SetFontName", x => new SetFontNameCommand(x.Processor.ContextTextEditor, x.Argument<string>(0)), false, false, false, false, null, null, null, null, new[] { new ArgumentDefinition("FontName", typeof(string), false, null, null) }, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// FontSize is declared as int and read with Argument&lt;int&gt;(0). This definition cannot
        /// carry a fractional size such as 10.5, unlike SetLineSpacing and SetTableBorderWidth
        /// further down, which declare float.
        /// </summary>
        public static readonly CommandDefinition SetFontSize = new CommandDefinition(CommandCatalog.Default, "SetFontSize", x => new SetFontSizeCommand(x.Processor.ContextTextEditor, x.Argument<int>(0)), false, false, false, false, null, null, null, null, new[] { new ArgumentDefinition("FontSize", typeof(int), false, null, null) }, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// The twelfth constructor argument is null and the command receives only
        /// ContextTextEditor. The amount of the increase is therefore decided inside
        /// IncreaseFontSizeCommand, not here; DecreaseFontSize follows the same shape with its own
        /// command class.
        /// </summary>
        public static readonly CommandDefinition IncreaseFontSize = new CommandDefinition(CommandCatalog.Default, "IncreaseFontSize", x => new IncreaseFontSizeCommand(x.Processor.ContextTextEditor), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition DecreaseFontSize = new CommandDefinition(CommandCatalog.Default, "DecreaseFontSize", x => new DecreaseFontSizeCommand(x.Processor.ContextTextEditor), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// SetSuperscript through SetStrikeout share one shape: a command built on
        /// ContextTextEditor alone, with no argument array. The text they affect is taken from the
        /// editor object, unlike the paragraph commands further down, which receive explicit
        /// selection start and length values.
        /// </summary>
        public static readonly CommandDefinition SetSuperscript = new CommandDefinition(CommandCatalog.Default, "SetSuperscript", x => new SetSuperscriptCommand(x.Processor.ContextTextEditor), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition SetSubscript = new CommandDefinition(CommandCatalog.Default, "SetSubscript", x => new SetSubscriptCommand(x.Processor.ContextTextEditor), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// SetBold, SetItalic, SetUnderline and SetStrikeout differ only in the command class
        /// created. Adding another character style means one more definition of this form with its
        /// own name and command class.
        /// </summary>
        public static readonly CommandDefinition SetBold = new CommandDefinition(CommandCatalog.Default, "SetBold", x => new SetBoldCommand(x.Processor.ContextTextEditor), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition SetItalic = new CommandDefinition(CommandCatalog.Default, "SetItalic", x => new SetItalicCommand(x.Processor.ContextTextEditor), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition SetUnderline = new CommandDefinition(CommandCatalog.Default, "SetUnderline", x => new SetUnderlineCommand(x.Processor.ContextTextEditor), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition SetStrikeout = new CommandDefinition(CommandCatalog.Default, "SetStrikeout", x => new SetStrikeoutCommand(x.Processor.ContextTextEditor), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// The registered name SetTextColor differs from the class it builds, SetColorCommand. The
        /// Color argument is a System.Drawing.Color read at index 0. SetTextBackgroundColor on the
        /// next definition has the same shape but builds SetBackgroundColorCommand.
        /// </summary>
        public static readonly CommandDefinition SetTextColor = new CommandDefinition(CommandCatalog.Default, "SetTextColor", x => new SetColorCommand(x.Processor.ContextTextEditor, x.Argument<Color>(0)), false, false, false, false, null, null, null, null, new[] { new ArgumentDefinition("Color", typeof(Color), false, null, null) }, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition SetTextBackgroundColor = new CommandDefinition(CommandCatalog.Default, "SetTextBackgroundColor", x => new SetBackgroundColorCommand(x.Processor.ContextTextEditor, x.Argument<Color>(0)), false, false, false, false, null, null, null, null, new[] { new ArgumentDefinition("Color", typeof(Color), false, null, null) }, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// Unlike the other color commands, this factory calls
        /// ContextTextEditor.GetSelectedCells(true) and passes the result, not the editor, to
        /// SetCellBackgroundColorCommand. The set of cells is therefore fixed when the command
        /// object is created, not when it later runs.
        /// </summary>
        public static readonly CommandDefinition SetCellBackgroundColor = new CommandDefinition(CommandCatalog.Default, "SetCellBackgroundColor", x => new SetCellBackgroundColorCommand(x.Processor.ContextTextEditor.GetSelectedCells(true), x.Argument<Color>(0)), false, false, false, false, null, null, null, null, new[] { new ArgumentDefinition("Color", typeof(Color), false, null, null) }, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// Table commands take ContextFormattedText together with the table returned by
        /// ContextTextEditor.GetActiveTable(), and that call is made each time the factory runs.
        /// SetTableBorderColor, SetTableBorderWidth and SetTableStyle differ only in the value they
        /// pass: a Color, a float Width or a TableStyle.
        /// </summary>
        public static readonly CommandDefinition SetTableBorderColor = new CommandDefinition(CommandCatalog.Default, "SetTableBorderColor", x => new SetTableBorderColorCommand(x.Processor.ContextFormattedText, x.Processor.ContextTextEditor.GetActiveTable(), x.Argument<Color>(0)), false, false, false, false, null, null, null, null, new[] { new ArgumentDefinition("Color", typeof(Color), false, null, null) }, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// Width is declared as float and read with Argument&lt;float&gt;(0), so the value reaching
        /// SetTableBorderWidthCommand may be fractional. The argument name here is Width, not Color
        /// as in the neighbouring definitions.
        /// </summary>
        public static readonly CommandDefinition SetTableBorderWidth = new CommandDefinition(CommandCatalog.Default, "SetTableBorderWidth", x => new SetTableBorderWidthCommand(x.Processor.ContextFormattedText, x.Processor.ContextTextEditor.GetActiveTable(), x.Argument<float>(0)), false, false, false, false, null, null, null, null, new[] { new ArgumentDefinition("Width", typeof(float), false, null, null) }, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// The TableStyle argument is declared with type TableStyle and read back with the same
        /// type. The command receives the formatted text and the active table in the same order as
        /// the other two table commands.
        /// </summary>
        public static readonly CommandDefinition SetTableStyle = new CommandDefinition(CommandCatalog.Default, "SetTableStyle", x => new SetTableStyleCommand(x.Processor.ContextFormattedText, x.Processor.ContextTextEditor.GetActiveTable(), x.Argument<TableStyle>(0)), false, false, false, false, null, null, null, null, new[] { new ArgumentDefinition("TableStyle", typeof(TableStyle), false, null, null) }, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// Action-based definitions start here: the third constructor argument is null, and the
        /// tenth holds a factory that receives the whole context x rather than pieces of
        /// x.Processor. ToggleBullets passes BulletType.Dot, the same value DotBullets passes to
        /// SetBulletsAction below.
        /// </summary>
        public static readonly CommandDefinition ToggleBullets = new CommandDefinition(CommandCatalog.Default, "ToggleBullets", null, false, false, false, false, null, null, x => new ToggleBulletsAction(x, BulletType.Dot), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// CancelBullets does not use a bullet-specific action. It hands ParagraphType.Normal to
        /// SetParagraphTypeAction, the same action class that ContinueNumbering and
        /// RestartNumbering use with other paragraph types.
        /// </summary>
        public static readonly CommandDefinition CancelBullets = new CommandDefinition(CommandCatalog.Default, "CancelBullets", null, false, false, false, false, null, null, x => new SetParagraphTypeAction(x, ParagraphType.Normal), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// DotBullets through TriangleBullets differ only in the BulletType passed to
        /// SetBulletsAction: Dot, Circle, Dash, Square and Triangle. Adding a bullet shape means
        /// one more definition of this form with its own registered name.
        /// </summary>
        public static readonly CommandDefinition DotBullets = new CommandDefinition(CommandCatalog.Default, "DotBullets", null, false, false, false, false, null, null, x => new SetBulletsAction(x, BulletType.Dot), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition CircleBullets = new CommandDefinition(CommandCatalog.Default, "CircleBullets", null, false, false, false, false, null, null, x => new SetBulletsAction(x, BulletType.Circle), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition DashBullets = new CommandDefinition(CommandCatalog.Default, "DashBullets", null, false, false, false, false, null, null, x => new SetBulletsAction(x, BulletType.Dash), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition SquareBullets = new CommandDefinition(CommandCatalog.Default, "SquareBullets", null, false, false, false, false, null, null, x => new SetBulletsAction(x, BulletType.Square), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition TriangleBullets = new CommandDefinition(CommandCatalog.Default, "TriangleBullets", null, false, false, false, false, null, null, x => new SetBulletsAction(x, BulletType.Triangle), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// ToggleNumbering passes NumberingType.Number to ToggleNumberingAction, the same value
        /// NumberingNumbers passes to SetNumberedListAction below.
        /// </summary>
        public static readonly CommandDefinition ToggleNumbering = new CommandDefinition(CommandCatalog.Default, "ToggleNumbering", null, false, false, false, false, null, null, x => new ToggleNumberingAction(x, NumberingType.Number), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// The five Numbering definitions each pass one NumberingType to SetNumberedListAction:
        /// CapitalLetter, CapitalRoman, Number, SmallLetter and SmallRoman. The field name and the
        /// registered string are identical for all five.
        /// </summary>
        public static readonly CommandDefinition NumberingCapitalLetters = new CommandDefinition(CommandCatalog.Default, "NumberingCapitalLetters", null, false, false, false, false, null, null, x => new SetNumberedListAction(x, NumberingType.CapitalLetter), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition NumberingCapitalRoman = new CommandDefinition(CommandCatalog.Default, "NumberingCapitalRoman", null, false, false, false, false, null, null, x => new SetNumberedListAction(x, NumberingType.CapitalRoman), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition NumberingNumbers = new CommandDefinition(CommandCatalog.Default, "NumberingNumbers", null, false, false, false, false, null, null, x => new SetNumberedListAction(x, NumberingType.Number), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition NumberingSmallLetters = new CommandDefinition(CommandCatalog.Default, "NumberingSmallLetters", null, false, false, false, false, null, null, x => new SetNumberedListAction(x, NumberingType.SmallLetter), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition NumberingSmallRoman = new CommandDefinition(CommandCatalog.Default, "NumberingSmallRoman", null, false, false, false, false, null, null, x => new SetNumberedListAction(x, NumberingType.SmallRoman), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// ContinueNumbering and RestartNumbering change the paragraph type rather than the
        /// numbering style. They pass ParagraphType.NumberedListItemFollowing and
        /// ParagraphType.NumberedListItemNew respectively to SetParagraphTypeAction.
        /// </summary>
        public static readonly CommandDefinition ContinueNumbering = new CommandDefinition(CommandCatalog.Default, "ContinueNumbering", null, false, false, false, false, null, null, x => new SetParagraphTypeAction(x, ParagraphType.NumberedListItemFollowing), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition RestartNumbering = new CommandDefinition(CommandCatalog.Default, "RestartNumbering", null, false, false, false, false, null, null, x => new SetParagraphTypeAction(x, ParagraphType.NumberedListItemNew), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// CancelNumberedList uses its own CancelNumberedListAction built from the context alone.
        /// CancelBullets, by contrast, reuses SetParagraphTypeAction with ParagraphType.Normal.
        /// </summary>
        public static readonly CommandDefinition CancelNumberedList = new CommandDefinition(CommandCatalog.Default, "CancelNumberedList", null, false, false, false, false, null, null, x => new CancelNumberedListAction(x), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// Paragraph-level commands take ContextFormattedText with
        /// ContextFormattedTextSelectionStart and ContextFormattedTextSelectionLength, all read
        /// when the factory runs, instead of the editor. The registered name ParagraphAlignLeft
        /// differs from the field name AlignLeft, as do the names of the other three alignment
        /// definitions. Anything referring to these commands by string must use the
        /// Paragraph-prefixed names.
        /// </summary>
        public static readonly CommandDefinition AlignLeft = new CommandDefinition(CommandCatalog.Default, "ParagraphAlignLeft", x => new SetAlignmentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, HorizontalAlignment.Left), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition AlignRight = new CommandDefinition(CommandCatalog.Default, "ParagraphAlignRight", x => new SetAlignmentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, HorizontalAlignment.Right), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition AlignCenter = new CommandDefinition(CommandCatalog.Default, "ParagraphAlignCenter", x => new SetAlignmentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, HorizontalAlignment.Center), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition AlignJustified = new CommandDefinition(CommandCatalog.Default, "ParagraphAlignJustified", x => new SetAlignmentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, HorizontalAlignment.Justified), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// Increase and decrease share IncreaseParagraphIndentCommand and differ only in the sign
        /// of the fixed literal: 10 here and -10 on the next definition. Changing the step means
        /// editing both literals to keep them symmetric. Both registered names are spelled exactly
        /// as their field names.
        /// </summary>
        public static readonly CommandDefinition IncreaseParagrahIndent = new CommandDefinition(CommandCatalog.Default, "IncreaseParagrahIndent", x => new IncreaseParagraphIndentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, 10), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// Passes -10 to the same command class used for increasing, so the decrease depends on
        /// IncreaseParagraphIndentCommand handling a negative value.
        /// </summary>
        public static readonly CommandDefinition DecreaseParagrahIndent = new CommandDefinition(CommandCatalog.Default, "DecreaseParagrahIndent", x => new IncreaseParagraphIndentCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, -10), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// Same pattern as the indent pair, with a step of 2 here and -2 on the next definition.
        /// Both definitions use IncreaseSpaceBetweenParagraphsCommand over the current selection
        /// range.
        /// </summary>
        public static readonly CommandDefinition IncreaseSpaceBetweenParagraphs = new CommandDefinition(CommandCatalog.Default, "IncreaseSpaceBetweenParagraphs", x => new IncreaseSpaceBetweenParagraphsCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, 2), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// Reuses IncreaseSpaceBetweenParagraphsCommand with -2, so there is no separate decrease
        /// command class.
        /// </summary>
        public static readonly CommandDefinition DecreaseSpaceBetweenParagraphs = new CommandDefinition(CommandCatalog.Default, "DecreaseSpaceBetweenParagraphs", x => new IncreaseSpaceBetweenParagraphsCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, -2), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// LineSpacing is the only paragraph-level command that takes a caller-supplied value. It
        /// is a float read at index 0 and passed after the selection start and length.
        /// </summary>
        public static readonly CommandDefinition SetLineSpacing = new CommandDefinition(CommandCatalog.Default, "SetLineSpacing", x => new SetLineSpacingCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, x.Argument<float>(0)), false, false, false, false, null, null, null, null, new[] { new ArgumentDefinition("LineSpacing", typeof(float), false, null, null) }, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// ToggleLeftParagraphBorder and the next three definitions act on the selection range
        /// through ToggleParagraphBorderCommand, each choosing one side with BorderType.
        /// ToggleParagraphBorders passes BorderType.All.
        /// </summary>
        public static readonly CommandDefinition ToggleLeftParagraphBorder = new CommandDefinition(CommandCatalog.Default, "ToggleLeftParagraphBorder", x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.Left), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition ToggleRightParagraphBorder = new CommandDefinition(CommandCatalog.Default, "ToggleRightParagraphBorder", x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.Right), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition ToggleTopParagraphBorder = new CommandDefinition(CommandCatalog.Default, "ToggleTopParagraphBorder", x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.Top), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition ToggleBottomParagraphBorder = new CommandDefinition(CommandCatalog.Default, "ToggleBottomParagraphBorder", x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.Bottom), false, false, false, false, null, null, null, null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition ToggleParagraphBorders = new CommandDefinition(CommandCatalog.Default, "ToggleParagraphBorders", x => new ToggleParagraphBorderCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, BorderType.All), false, false, false, false, null, null, null, null, null, true,
            false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// This is one of three distinct background-color definitions. SetTextBackgroundColor
        /// targets the editor, SetCellBackgroundColor targets the cells selected in the editor, and
        /// this one targets the paragraph range given by selection start and length in the
        /// formatted text.
        /// </summary>
        public static readonly CommandDefinition SetParagraphBackgroundColor = new CommandDefinition(CommandCatalog.Default, "SetParagraphBackgroundColor", x => new SetParagraphBackgroundCommand(x.Processor.ContextFormattedText, x.Processor.ContextFormattedTextSelectionStart, x.Processor.ContextFormattedTextSelectionLength, x.Argument<Color>(0)), false, false, false, false, null, null, null, null, new[] { new ArgumentDefinition("Color", typeof(Color), false, null, null) }, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// ToggleLeftBorder through ToggleBorders use the same BorderType values as the paragraph
        /// border commands above. They go through ToggleBorderAction with the whole context x, so
        /// which object's border is toggled is decided by the action, not by this definition.
        /// </summary>
        public static readonly CommandDefinition ToggleLeftBorder = new CommandDefinition(CommandCatalog.Default, "ToggleLeftBorder", null, false, false, false, false, null, null, x => new ToggleBorderAction(x, BorderType.Left), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition ToggleRightBorder = new CommandDefinition(CommandCatalog.Default, "ToggleRightBorder", null, false, false, false, false, null, null, x => new ToggleBorderAction(x, BorderType.Right), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition ToggleTopBorder = new CommandDefinition(CommandCatalog.Default, "ToggleTopBorder", null, false, false, false, false, null, null, x => new ToggleBorderAction(x, BorderType.Top), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        public static readonly CommandDefinition ToggleBottomBorder = new CommandDefinition(CommandCatalog.Default, "ToggleBottomBorder", null, false, false, false, false, null, null, x => new ToggleBorderAction(x, BorderType.Bottom), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
        /// <summary>
        /// BorderType.All is passed here, mirroring ToggleParagraphBorders. Unlike that definition,
        /// this one goes through the action path instead of a command factory.
        /// </summary>
        public static readonly CommandDefinition ToggleBorders = new CommandDefinition(CommandCatalog.Default, "ToggleBorders", null, false, false, false, false, null, null, x => new ToggleBorderAction(x, BorderType.All), null, null, true, false, ApplicationFeature.Diagramming | ApplicationFeature.Reporting | ApplicationFeature.TextBoxes);
    }
}
