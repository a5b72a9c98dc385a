using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Text;
using ElleRen.Core.Commands.TypeProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Generation.DocumentThemes;
using ElleRen.Core.Images;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.RibbonDefinition.DataProviders;

namespace ElleRen.Actions;

/// <summary>
/// The ribbon's commands of the styles: the galleries of styles, style sets, field types, stroke
/// presets, text and table styles and document themes (each runs with the item the user picks), the
/// diagram element's own style apart from its model element's, the elements' background colours,
/// the style set's defaults taken from the selected element, and the name styles of the selected
/// elements and of the diagram, each registered under the name of its action in UIActionCatalog.
/// </summary>
public partial class DialogCommandCatalog
{
    // The galleries: the picked style class goes to the selected fields, else to the selected
    // elements (the default style, tagged with no class name, takes their class away); the picked
    // style set, field type, stroke preset, text or table style or document theme is applied.
    public static readonly CommandDefinition StyleGallery = new(Default, nameof(StyleGallery), x => StyleClassOf(x, x.Argument<string>(0)),
        arguments: new[] { new ArgumentDefinition("StyleClass", typeof(string)) });
    public static readonly CommandDefinition StyleSetsGallery = SameAs(nameof(StyleSetsGallery), StyleSets);
    public static readonly CommandDefinition FieldTypesGallery = new(Default, nameof(FieldTypesGallery), x => x.Argument<TypeReference>(0)?.Type is { } type && x.Processor.ContextSelection is { } selection
        ? Combined(nameof(FieldTypesGallery), selection.ConcreteFields.Where(f => f.Field is ITypedField).Select(f => (Command)new ChangeFieldTypeCommand(f.Owner.BaseElement, (ITypedField)f.Field, type))) : null,
        arguments: new[] { new ArgumentDefinition("Type", typeof(TypeReference)) });
    public static readonly CommandDefinition StrokeStyleGallery = new(Default, nameof(StrokeStyleGallery), x => x.Argument<StrokeStyle>(0) is { } stroke
        ? Combined(nameof(StrokeStyleGallery), x.Processor.GetSelectedModelElements().OfType<DrawingStroke>().SelectMany(s => new Command[]
            { new SetStyleCommand(s, null, new ItemStyle(stroke.Style)), new SetPropertiesCommand(s, Values(nameof(s.StrokeWidth), (int)stroke.PenWidth)) })) : null,
        arguments: new[] { new ArgumentDefinition("StrokeStyle", typeof(StrokeStyle)) });
    public static readonly CommandDefinition FormattedTextStyleGallery = SameAs(nameof(FormattedTextStyleGallery), FormattedTextCommandCatalog.SetFormattedTextStyle);
    public static readonly CommandDefinition TableStyleGallery = SameAs(nameof(TableStyleGallery), FormattedTextCommandCatalog.SetTableStyle);
    public static readonly CommandDefinition DocumentThemes = new(Default, nameof(DocumentThemes), new[] { new ArgumentDefinition("Theme", typeof(object)) },
        applicationFeature: FormattedTextCommandCatalog.SetTextStyleSet.Feature, commandCreator: x => x.FormattedText == null ? null : x.Argument<object>(0) switch
        {
            TextStyleSet set => new SetTextStyleSetCommand(x.FormattedText, set),
            DocumentTheme theme => new SetTextStyleSetCommand(x.FormattedText, ThemeStyleSet(theme, x.FormattedText.StyleSet)),
            _ => null
        });

    // The selected diagram elements' own style, apart from their model element's: a copy of the
    // style they show, or none, so that they show their model element's again.
    public static readonly CommandDefinition CreateSeparateDiagramElementStyle = new(Default, nameof(CreateSeparateDiagramElementStyle), x => Combined(nameof(CreateSeparateDiagramElementStyle),
        x.GetSelectedElements().Where(e => e.HasDefaultStyle && e.Style != null).Select(e => (Command)new SetStyleCommand(e, null, new ItemStyle(e.Style)))));
    public static readonly CommandDefinition DeleteSeparateDiagramElementStyle = new(Default, nameof(DeleteSeparateDiagramElementStyle), x => Combined(nameof(DeleteSeparateDiagramElementStyle),
        x.GetSelectedElements().Where(e => !e.HasDefaultStyle).Select(e => (Command)new SetStyleCommand(e, null, null))));

    // The background colour, and the second colour of a gradient, of the selected elements.
    public static readonly CommandDefinition SetElementBackgroundColor = ElementColor(nameof(SetElementBackgroundColor), (style, color) => style.BackgroundColor = color);
    public static readonly CommandDefinition SetElementBackgroundColor2 = ElementColor(nameof(SetElementBackgroundColor2), (style, color) => style.BackgroundColor2 = color);

    // The style set's general default, and the default of the first stereotype of the selected
    // element, become a copy of the selected element's style, as the styles sidebar sets them.
    public static readonly CommandDefinition SetDefaultStyleBySelectedElement = new(Default, nameof(SetDefaultStyleBySelectedElement), x => x.Element?.Style is { } style
        ? CommandCatalog.ChangeDefaultStyle.CommandCreator(new CommandContext(x.Processor, new CommandArgument(new ItemStyle(style) { Name = "Default" }))) : null);
    public static readonly CommandDefinition SetDefaultStereotypeStyleBySelectedElement = new(Default, nameof(SetDefaultStereotypeStyleBySelectedElement),
        x => x.Element?.Style is { } style && x.Element.Stereotypes.FirstOrDefault() is { } stereotype
            ? CommandCatalog.ChangeStyleForIdentifier.CommandCreator(new CommandContext(x.Processor, new CommandArgument(new StyleIdentifier(new StereotypedType(null, stereotype.Name))),
                new CommandArgument(new ItemStyle(style) { Name = "" }))) : null);

    // How the diagram writes its elements' names, and how the selected elements write theirs
    // (Default: as their diagram does).
    public static readonly CommandDefinition SetDiagramNameStyleToDefault = DiagramNameStyle(nameof(SetDiagramNameStyleToDefault), NameStyle.Default);
    public static readonly CommandDefinition SetDiagramNameStyleToLocalNameAutoParents = DiagramNameStyle(nameof(SetDiagramNameStyleToLocalNameAutoParents), NameStyle.LocalNameAutoParents);
    public static readonly CommandDefinition SetDiagramNameStyleToFullyQualifiedNameAutoParents = DiagramNameStyle(nameof(SetDiagramNameStyleToFullyQualifiedNameAutoParents), NameStyle.FullyQualifiedNameAutoParents);
    public static readonly CommandDefinition SetDiagramNameStyleToLocalName = DiagramNameStyle(nameof(SetDiagramNameStyleToLocalName), NameStyle.LocalName);
    public static readonly CommandDefinition SetDiagramNameStyleToFullyQualifiedName = DiagramNameStyle(nameof(SetDiagramNameStyleToFullyQualifiedName), NameStyle.FullyQualifiedName);
    public static readonly CommandDefinition SetDiagramNameStyleToLocalNameWithParents = DiagramNameStyle(nameof(SetDiagramNameStyleToLocalNameWithParents), NameStyle.LocalNameWithParents);
    public static readonly CommandDefinition SetDiagramNameStyleToFullyQualifiedNameWithParents = DiagramNameStyle(nameof(SetDiagramNameStyleToFullyQualifiedNameWithParents), NameStyle.FullyQualifiedNameWithParents);
    public static readonly CommandDefinition SetNameStyleToDefault = ElementNameStyleOf(nameof(SetNameStyleToDefault), NameStyle.Default);
    public static readonly CommandDefinition SetNameStyleToLocalNameAutoParents = ElementNameStyleOf(nameof(SetNameStyleToLocalNameAutoParents), NameStyle.LocalNameAutoParents);
    public static readonly CommandDefinition SetNameStyleToFullyQualifiedNameAutoParents = ElementNameStyleOf(nameof(SetNameStyleToFullyQualifiedNameAutoParents), NameStyle.FullyQualifiedNameAutoParents);
    public static readonly CommandDefinition SetNameStyleToLocalName = ElementNameStyleOf(nameof(SetNameStyleToLocalName), NameStyle.LocalName);
    public static readonly CommandDefinition SetNameStyleToFullyQualifiedName = ElementNameStyleOf(nameof(SetNameStyleToFullyQualifiedName), NameStyle.FullyQualifiedName);
    public static readonly CommandDefinition SetNameStyleToLocalNameWithParents = ElementNameStyleOf(nameof(SetNameStyleToLocalNameWithParents), NameStyle.LocalNameWithParents);
    public static readonly CommandDefinition SetNameStyleToFullyQualifiedNameWithParents = ElementNameStyleOf(nameof(SetNameStyleToFullyQualifiedNameWithParents), NameStyle.FullyQualifiedNameWithParents);

    /// <summary>
    /// The style class applied as the styles sidebar applies its picked style.
    /// </summary>
    private static Command StyleClassOf(CommandContext x, string styleClass)
    {
        var context = new CommandContext(x.Processor, new CommandArgument(string.IsNullOrEmpty(styleClass) ? null : styleClass));
        return (x.Processor.ContextSelection?.IsAnyFieldSelected == true ? CommandCatalog.ApplyStyleClassToFields : CommandCatalog.ApplyStyleClass).CommandCreator(context);
    }

    /// <summary>
    /// The text's styles, with the theme's paragraph, text and table styles in place of those of
    /// the same names.
    /// </summary>
    private static TextStyleSet ThemeStyleSet(DocumentTheme theme, TextStyleSet current)
    {
        var styles = new Dictionary<string, IFormattedTextStyle>();
        foreach (IFormattedTextStyle style in (current ?? TextStyleSet.Default).Styles.Concat(theme.ParagraphStyles.Values).Concat(theme.TextStyles.Values).Concat(theme.TableStyles.Values))
            styles[style.Name] = style;
        var set = new TextStyleSet { Name = theme.Name };
        foreach (var pair in styles)
            set.AddStyle(pair.Key, pair.Value);
        return set;
    }

    /// <summary>
    /// Each selected element gets a copy of the style it shows with the colour changed.
    /// </summary>
    private static CommandDefinition ElementColor(string name, System.Action<ItemStyle, Color> setColor)
    {
        return new(Default, name, x => x.Argument<Color>(0) is { IsEmpty: false } color ? Combined(name, x.GetSelectedElements().Where(e => e.Style != null).Select(e =>
        {
            var style = new ItemStyle(e.Style);
            setColor(style, color);
            return (Command)new SetStyleCommand(e, null, style);
        })) : null, arguments: new[] { new ArgumentDefinition("Color", typeof(Color)) });
    }

    private static CommandDefinition DiagramNameStyle(string name, NameStyle style)
    {
        return OnDiagram(name, d => new SetPropertiesCommand(d, Values(nameof(d.PartSettings) + "." + nameof(PartSettings.NameStyle), style)));
    }

    private static CommandDefinition ElementNameStyleOf(string name, NameStyle style)
    {
        return EachSelected<IConcreteDiagramElement>(name, e => ElementProperty(e, nameof(e.NameStyle), style));
    }
}
