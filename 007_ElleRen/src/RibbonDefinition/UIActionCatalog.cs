/*
 * Builds a catalog of action definitions as public static readonly UIActionDefinition fields, one
 * per action, that the rest of the program reads directly. Most entries use the two-argument form:
 * the class's own name plus a literal name string. A smaller set passes Default instead, along
 * with a factory lambda that builds a ribbon gallery or drop-down button and its data provider.
 * All fields are created once, during type initialization, in declaration order, so every reader
 * shares the same instances. The lambdas only hold the construction steps; a factory body runs
 * only when its delegate is invoked.
 */
using System;

namespace ElleRen.RibbonDefinition
{
    public partial class UIActionCatalog
    {
        /// <summary>
        /// Backing field with no initializer, so it holds null when type initialization starts.
        /// Nothing in these declarations assigns it. Entries that pass Default read that member
        /// while the fields are still being initialized top to bottom.
        /// </summary>
        private static UIActionCatalog _default;
        /// <summary>
        /// First entry in the two-string form. typeof(UIActionCatalog).Name gives the simple type
        /// name without the namespace, so this call receives ("UIActionCatalog", "Paste"). Renaming
        /// the class changes the first argument of every entry built this way, while each second
        /// argument stays the same.
        /// </summary>
        public static readonly UIActionDefinition Paste = new UIActionDefinition(typeof(UIActionCatalog).Name, "Paste");
        /// <summary>
        /// The name string is a literal, not nameof, so renaming this field leaves
        /// "PasteAsIndependentCopy" unchanged. Field names and strings must be edited separately to
        /// keep them in step.
        /// </summary>
        public static readonly UIActionDefinition PasteAsIndependentCopy = new UIActionDefinition(typeof(UIActionCatalog).Name, "PasteAsIndependentCopy");
        /// <summary>
        /// Separate from PasteAsIndependentCopy and from Paste: each string is its own value, so
        /// three different paste entries exist even though they share a prefix.
        /// </summary>
        public static readonly UIActionDefinition PasteAsNewInstance = new UIActionDefinition(typeof(UIActionCatalog).Name, "PasteAsNewInstance");
        /// <summary>
        /// The copy entries below differ only by suffix. Each is a distinct object, so comparing
        /// two of them by reference never finds them equal.
        /// </summary>
        public static readonly UIActionDefinition Copy = new UIActionDefinition(typeof(UIActionCatalog).Name, "Copy");
        /// <summary>
        /// "CopyAsBitmap" and "CopyDiagramAsBitmap", declared further down, are different strings,
        /// so the element-level and diagram-level copies stay apart.
        /// </summary>
        public static readonly UIActionDefinition CopyAsBitmap = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopyAsBitmap");
        public static readonly UIActionDefinition CopyAsMetafile = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopyAsMetafile");
        /// <summary>
        /// Plain two-string entry. Since the field is static readonly, it cannot be reassigned once
        /// type initialization has finished.
        /// </summary>
        public static readonly UIActionDefinition Cut = new UIActionDefinition(typeof(UIActionCatalog).Name, "Cut");
        /// <summary>
        /// The delete variants that follow share the "Delete" prefix but are unrelated strings.
        /// Adding another variant needs a new field with a new, distinct string.
        /// </summary>
        public static readonly UIActionDefinition Delete = new UIActionDefinition(typeof(UIActionCatalog).Name, "Delete");
        /// <summary>
        /// "DeleteFromDiagram" and "DeleteFromProject" are declared as a pair. Renaming one does
        /// not change the other.
        /// </summary>
        public static readonly UIActionDefinition DeleteFromDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "DeleteFromDiagram");
        public static readonly UIActionDefinition DeleteFromProject = new UIActionDefinition(typeof(UIActionCatalog).Name, "DeleteFromProject");
        /// <summary>
        /// "SmartDelete" does not begin with "Delete", so any prefix-based grouping of these
        /// strings would leave it out.
        /// </summary>
        public static readonly UIActionDefinition SmartDelete = new UIActionDefinition(typeof(UIActionCatalog).Name, "SmartDelete");
        /// <summary>
        /// The three compound delete entries below carry their qualifiers only in the string and
        /// field name. The constructor call is the same two-string form as for plain Delete.
        /// </summary>
        public static readonly UIActionDefinition DeleteWithRelations = new UIActionDefinition(typeof(UIActionCatalog).Name, "DeleteWithRelations");
        public static readonly UIActionDefinition DeleteWithoutNestedElements = new UIActionDefinition(typeof(UIActionCatalog).Name, "DeleteWithoutNestedElements");
        public static readonly UIActionDefinition DeleteAndReconnectRelationships = new UIActionDefinition(typeof(UIActionCatalog).Name, "DeleteAndReconnectRelationships");
        /// <summary>
        /// Create and delete of a separate element style form a pair of independent entries.
        /// Neither refers to the other.
        /// </summary>
        public static readonly UIActionDefinition CreateSeparateDiagramElementStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "CreateSeparateDiagramElementStyle");
        public static readonly UIActionDefinition DeleteSeparateDiagramElementStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "DeleteSeparateDiagramElementStyle");
        /// <summary>
        /// First entry built with Default rather than the class-name string. Static initializers
        /// run in textual order, so Default is evaluated here while every field declared below is
        /// still null. The third argument is null. The lambda builds a ribbon gallery constructed
        /// with 4 and assigns a StyleDataProvider built from the lambda's parameter. That body runs
        /// only when the delegate is invoked, not when this field is initialized.
        /// </summary>
        public static readonly UIActionDefinition StyleGallery = new UIActionDefinition(Default, "StyleGallery", null, g => new GarreTix.Ribbon.RibbonControl.RibbonGallery(4) { DataProvider = new DataProviders.StyleDataProvider(g) });
        /// <summary>
        /// Despite "Gallery" in its name, this entry uses the plain two-string form and has no
        /// control factory or data provider.
        /// </summary>
        public static readonly UIActionDefinition PermanentStyleGallery = new UIActionDefinition(typeof(UIActionCatalog).Name, "PermanentStyleGallery");
        /// <summary>
        /// Also a plain two-string entry even though the name ends in "Gallery". Only the entries
        /// that pass Default carry a factory.
        /// </summary>
        public static readonly UIActionDefinition FieldStyleGallery = new UIActionDefinition(typeof(UIActionCatalog).Name, "FieldStyleGallery");
        /// <summary>
        /// Same gallery pattern as StyleGallery: Default, null, and a factory creating a gallery
        /// with argument 4. Here the provider is StyleSetGalleryDataProvider, which differs from
        /// the StyleSetDataProvider used by the StyleSets drop-down declared later.
        /// </summary>
        public static readonly UIActionDefinition StyleSetsGallery = new UIActionDefinition(Default, "StyleSetsGallery", null, g => new GarreTix.Ribbon.RibbonControl.RibbonGallery(4) { DataProvider = new DataProviders.StyleSetGalleryDataProvider(g) });
        /// <summary>
        /// Plain entry. It sits next to the StyleSetsGallery factory entry but shares nothing with
        /// it beyond the name prefix.
        /// </summary>
        public static readonly UIActionDefinition StyleSetsManager = new UIActionDefinition(typeof(UIActionCatalog).Name, "StyleSetsManager");
        /// <summary>
        /// Gallery entry whose TypesGalleryDataProvider receives the lambda parameter and true. The
        /// flag is fixed at declaration, so every gallery this factory builds gets the same value.
        /// </summary>
        public static readonly UIActionDefinition FieldTypesGallery = new UIActionDefinition(Default, "FieldTypesGallery", null, g => new GarreTix.Ribbon.RibbonControl.RibbonGallery(4) { DataProvider = new DataProviders.TypesGalleryDataProvider(g, true) });
        /// <summary>
        /// Plain two-string entry. The literal and the field name are both "Fullscreen".
        /// </summary>
        public static readonly UIActionDefinition Fullscreen = new UIActionDefinition(typeof(UIActionCatalog).Name, "Fullscreen");
        /// <summary>
        /// Find and Replace are two separate entries. Neither string contains the other's, so they
        /// cannot collide.
        /// </summary>
        public static readonly UIActionDefinition Find = new UIActionDefinition(typeof(UIActionCatalog).Name, "Find");
        public static readonly UIActionDefinition Replace = new UIActionDefinition(typeof(UIActionCatalog).Name, "Replace");
        /// <summary>
        /// Generic "Select" entry, kept distinct from the many "Select..." entries below and from
        /// "SelectElement". Each is a separate static instance.
        /// </summary>
        public static readonly UIActionDefinition Select = new UIActionDefinition(typeof(UIActionCatalog).Name, "Select");
        /// <summary>
        /// "SelectAll", "SelectAllFields" and "SelectAllElements" are three different strings.
        /// Adding a fourth needs a name not already used here.
        /// </summary>
        public static readonly UIActionDefinition SelectAll = new UIActionDefinition(typeof(UIActionCatalog).Name, "SelectAll");
        public static readonly UIActionDefinition SelectAllFields = new UIActionDefinition(typeof(UIActionCatalog).Name, "SelectAllFields");
        /// <summary>
        /// A field-level selection entry that clears rather than selects; it is paired in name with
        /// SelectAllFields above.
        /// </summary>
        public static readonly UIActionDefinition ClearFieldSelection = new UIActionDefinition(typeof(UIActionCatalog).Name, "ClearFieldSelection");
        /// <summary>
        /// Plain entry in the two-string form. It sits within the selection group in declaration
        /// order only; nothing in the code links it to the neighboring entries.
        /// </summary>
        public static readonly UIActionDefinition SkipConnectorsInTabNavigation = new UIActionDefinition(typeof(UIActionCatalog).Name, "SkipConnectorsInTabNavigation");
        public static readonly UIActionDefinition SelectAllElements = new UIActionDefinition(typeof(UIActionCatalog).Name, "SelectAllElements");
        /// <summary>
        /// Same-type selection and whole-graph selection are separate definitions built the same
        /// way as the plain Select entry.
        /// </summary>
        public static readonly UIActionDefinition SelectAllOfSameType = new UIActionDefinition(typeof(UIActionCatalog).Name, "SelectAllOfSameType");
        public static readonly UIActionDefinition SelectWholeGraph = new UIActionDefinition(typeof(UIActionCatalog).Name, "SelectWholeGraph");
        /// <summary>
        /// The "Action" suffix is part of this literal and of the next three, so it must be kept
        /// when matching them. Dropping it gives different strings.
        /// </summary>
        public static readonly UIActionDefinition SelectNestedElementsAction = new UIActionDefinition(typeof(UIActionCatalog).Name, "SelectNestedElementsAction");
        public static readonly UIActionDefinition SelectAllNestedElementsAction = new UIActionDefinition(typeof(UIActionCatalog).Name, "SelectAllNestedElementsAction");
        /// <summary>
        /// Incoming and outgoing selection are declared as a pair. Each keeps the "Action" suffix
        /// in both the field name and the string.
        /// </summary>
        public static readonly UIActionDefinition SelectAllIncomingElementsAction = new UIActionDefinition(typeof(UIActionCatalog).Name, "SelectAllIncomingElementsAction");
        public static readonly UIActionDefinition SelectAllOutgoingElementsAction = new UIActionDefinition(typeof(UIActionCatalog).Name, "SelectAllOutgoingElementsAction");
        /// <summary>
        /// Plain two-string entry. Declaration order among these simple entries has no effect on
        /// initialization, because none of them reads another field.
        /// </summary>
        public static readonly UIActionDefinition InvertSelection = new UIActionDefinition(typeof(UIActionCatalog).Name, "InvertSelection");
        /// <summary>
        /// Plain entry. Its string "SelectParentContainer" differs from "CreateParentContainer",
        /// which is declared further down.
        /// </summary>
        public static readonly UIActionDefinition SelectParentContainer = new UIActionDefinition(typeof(UIActionCatalog).Name, "SelectParentContainer");
        /// <summary>
        /// "SelectElement" differs from "SelectElementAt", a drop-down entry declared further down
        /// with a factory and items provider.
        /// </summary>
        public static readonly UIActionDefinition SelectElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "SelectElement");
        /// <summary>
        /// Previous and next selection are a pair of plain entries with no shared state here.
        /// </summary>
        public static readonly UIActionDefinition PreviousSelection = new UIActionDefinition(typeof(UIActionCatalog).Name, "PreviousSelection");
        public static readonly UIActionDefinition NextSelection = new UIActionDefinition(typeof(UIActionCatalog).Name, "NextSelection");
        /// <summary>
        /// Start of the layout entries. All of them use the class-name string and a literal ending
        /// in "Layout", except CascadeLayout.
        /// </summary>
        public static readonly UIActionDefinition ForceDirectedLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "ForceDirectedLayout");
        /// <summary>
        /// Smart and harmonized layouts are two more plain two-string entries. Their strings follow
        /// the "...Layout" pattern exactly.
        /// </summary>
        public static readonly UIActionDefinition SmartLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "SmartLayout");
        public static readonly UIActionDefinition HarmonizeLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "HarmonizeLayout");
        /// <summary>
        /// Row, column and circle layouts are separate definitions. Adding another direction means
        /// adding another field with its own literal.
        /// </summary>
        public static readonly UIActionDefinition RowLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "RowLayout");
        public static readonly UIActionDefinition ColumnLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "ColumnLayout");
        public static readonly UIActionDefinition CircleLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "CircleLayout");
        /// <summary>
        /// Plain entry. Its string matches the field name letter for letter.
        /// </summary>
        public static readonly UIActionDefinition AroundCenterLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "AroundCenterLayout");
        /// <summary>
        /// The field is named CascadeLayout, but the name string passed in is "Cascade". Code that
        /// matches this entry by its string must use "Cascade", not the field name.
        /// </summary>
        public static readonly UIActionDefinition CascadeLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "Cascade");
        /// <summary>
        /// Horizontal and vertical funnel layouts are declared as two entries rather than one entry
        /// with a parameter; the direction exists only in the name.
        /// </summary>
        public static readonly UIActionDefinition HorizontalFunnelLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "HorizontalFunnelLayout");
        public static readonly UIActionDefinition VerticalFunnelLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "VerticalFunnelLayout");
        /// <summary>
        /// Last of the diagram-wide layout entries. It is a plain two-string definition like the
        /// rest.
        /// </summary>
        public static readonly UIActionDefinition SpiralLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "SpiralLayout");
        /// <summary>
        /// "AutoSize" differs from "AutoSizeLabel", declared in the field region further down. The
        /// two are separate entries.
        /// </summary>
        public static readonly UIActionDefinition AutoSize = new UIActionDefinition(typeof(UIActionCatalog).Name, "AutoSize");
        /// <summary>
        /// Plain entry. Its string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition RouteRelation = new UIActionDefinition(typeof(UIActionCatalog).Name, "RouteRelation");
        /// <summary>
        /// BackOne and ForwardOne move by one step, while BringToFront and SendToBack follow as
        /// separate entries. All four are independent definitions.
        /// </summary>
        public static readonly UIActionDefinition BackOne = new UIActionDefinition(typeof(UIActionCatalog).Name, "BackOne");
        public static readonly UIActionDefinition ForwardOne = new UIActionDefinition(typeof(UIActionCatalog).Name, "ForwardOne");
        /// <summary>
        /// Front and back ordering entries are plain. The direction is carried only by the name
        /// string.
        /// </summary>
        public static readonly UIActionDefinition BringToFront = new UIActionDefinition(typeof(UIActionCatalog).Name, "BringToFront");
        public static readonly UIActionDefinition SendToBack = new UIActionDefinition(typeof(UIActionCatalog).Name, "SendToBack");
        /// <summary>
        /// "GroupMore" is an entry of its own, separate from Group and Ungroup declared next.
        /// </summary>
        public static readonly UIActionDefinition GroupMore = new UIActionDefinition(typeof(UIActionCatalog).Name, "GroupMore");
        /// <summary>
        /// Group and Ungroup are a pair of plain entries. Neither holds a reference to the other.
        /// </summary>
        public static readonly UIActionDefinition Group = new UIActionDefinition(typeof(UIActionCatalog).Name, "Group");
        public static readonly UIActionDefinition Ungroup = new UIActionDefinition(typeof(UIActionCatalog).Name, "Ungroup");
        /// <summary>
        /// "Lock" is its own string, distinct from "LockElement", "LockDiagram" and "LockFolder"
        /// further down.
        /// </summary>
        public static readonly UIActionDefinition Lock = new UIActionDefinition(typeof(UIActionCatalog).Name, "Lock");
        /// <summary>
        /// Grid alignment comes first, followed by the edge and center alignments. Each uses the
        /// plain two-string form.
        /// </summary>
        public static readonly UIActionDefinition AlignToGrid = new UIActionDefinition(typeof(UIActionCatalog).Name, "AlignToGrid");
        /// <summary>
        /// The four edge alignments are separate entries whose direction appears only in the
        /// literal.
        /// </summary>
        public static readonly UIActionDefinition AlignLeft = new UIActionDefinition(typeof(UIActionCatalog).Name, "AlignLeft");
        public static readonly UIActionDefinition AlignRight = new UIActionDefinition(typeof(UIActionCatalog).Name, "AlignRight");
        public static readonly UIActionDefinition AlignTop = new UIActionDefinition(typeof(UIActionCatalog).Name, "AlignTop");
        public static readonly UIActionDefinition AlignBottom = new UIActionDefinition(typeof(UIActionCatalog).Name, "AlignBottom");
        /// <summary>
        /// The vertical and horizontal center alignments are separate entries. The axis word comes
        /// after "AlignCenter" in both the field name and the string.
        /// </summary>
        public static readonly UIActionDefinition AlignCenterVertically = new UIActionDefinition(typeof(UIActionCatalog).Name, "AlignCenterVertically");
        public static readonly UIActionDefinition AlignCenterHorizontally = new UIActionDefinition(typeof(UIActionCatalog).Name, "AlignCenterHorizontally");
        /// <summary>
        /// Width, height and "Both" are three separate same-size entries. "MakeSameBoth" has no
        /// field for size, so its name must be used as written.
        /// </summary>
        public static readonly UIActionDefinition MakeSameWidth = new UIActionDefinition(typeof(UIActionCatalog).Name, "MakeSameWidth");
        public static readonly UIActionDefinition MakeSameHeight = new UIActionDefinition(typeof(UIActionCatalog).Name, "MakeSameHeight");
        /// <summary>
        /// "MakeSameBoth" differs from "MakeSameSizeHere", declared in the last group. Only the
        /// latter ends in "Here".
        /// </summary>
        public static readonly UIActionDefinition MakeSameBoth = new UIActionDefinition(typeof(UIActionCatalog).Name, "MakeSameBoth");
        /// <summary>
        /// Plain two-string entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition Transpose = new UIActionDefinition(typeof(UIActionCatalog).Name, "Transpose");
        /// <summary>
        /// Horizontal and vertical equal-spacing entries are a pair, and each is its own static
        /// instance.
        /// </summary>
        public static readonly UIActionDefinition HorizontalSameSpace = new UIActionDefinition(typeof(UIActionCatalog).Name, "HorizontalSameSpace");
        public static readonly UIActionDefinition VerticalSameSpace = new UIActionDefinition(typeof(UIActionCatalog).Name, "VerticalSameSpace");
        /// <summary>
        /// "ShowDistributeDialog" and "Distribute" are different strings, so the dialog entry and
        /// the plain distribute entry stay separate.
        /// </summary>
        public static readonly UIActionDefinition ShowDistributeDialog = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowDistributeDialog");
        /// <summary>
        /// Custom size and custom move are plain entries declared next to each other. They share no
        /// state.
        /// </summary>
        public static readonly UIActionDefinition CustomSize = new UIActionDefinition(typeof(UIActionCatalog).Name, "CustomSize");
        public static readonly UIActionDefinition CustomMove = new UIActionDefinition(typeof(UIActionCatalog).Name, "CustomMove");
        /// <summary>
        /// The plain "Distribute" entry comes before its six edge and center variants. Each variant
        /// has its own literal.
        /// </summary>
        public static readonly UIActionDefinition Distribute = new UIActionDefinition(typeof(UIActionCatalog).Name, "Distribute");
        /// <summary>
        /// The three horizontal distribute entries differ only by the suffix Left, Center or Right
        /// in the literal.
        /// </summary>
        public static readonly UIActionDefinition DistributeHorizontalLeft = new UIActionDefinition(typeof(UIActionCatalog).Name, "DistributeHorizontalLeft");
        public static readonly UIActionDefinition DistributeHorizontalCenter = new UIActionDefinition(typeof(UIActionCatalog).Name, "DistributeHorizontalCenter");
        public static readonly UIActionDefinition DistributeHorizontalRight = new UIActionDefinition(typeof(UIActionCatalog).Name, "DistributeHorizontalRight");
        /// <summary>
        /// The vertical distribute entries mirror the horizontal ones with Top, Center and Bottom.
        /// A new variant needs a new field and string.
        /// </summary>
        public static readonly UIActionDefinition DistributeVerticalTop = new UIActionDefinition(typeof(UIActionCatalog).Name, "DistributeVerticalTop");
        public static readonly UIActionDefinition DistributeVerticalCenter = new UIActionDefinition(typeof(UIActionCatalog).Name, "DistributeVerticalCenter");
        public static readonly UIActionDefinition DistributeVerticalBottom = new UIActionDefinition(typeof(UIActionCatalog).Name, "DistributeVerticalBottom");
        /// <summary>
        /// "SwapElements" differs from "SwapElementsHere", declared in the last group. The suffix
        /// keeps them apart.
        /// </summary>
        public static readonly UIActionDefinition SwapElements = new UIActionDefinition(typeof(UIActionCatalog).Name, "SwapElements");
        /// <summary>
        /// The four one-direction move entries are plain definitions, with the direction only in
        /// the name string.
        /// </summary>
        public static readonly UIActionDefinition MoveLeft = new UIActionDefinition(typeof(UIActionCatalog).Name, "MoveLeft");
        public static readonly UIActionDefinition MoveRight = new UIActionDefinition(typeof(UIActionCatalog).Name, "MoveRight");
        /// <summary>
        /// Up and down moves complete the set of four. "MoveUp" is distinct from "MoveUpFields" in
        /// the field region.
        /// </summary>
        public static readonly UIActionDefinition MoveUp = new UIActionDefinition(typeof(UIActionCatalog).Name, "MoveUp");
        public static readonly UIActionDefinition MoveDown = new UIActionDefinition(typeof(UIActionCatalog).Name, "MoveDown");
        /// <summary>
        /// Plain entry. The word "Zero" is part of the literal only; this code does not compute any
        /// position.
        /// </summary>
        public static readonly UIActionDefinition MoveStartToZero = new UIActionDefinition(typeof(UIActionCatalog).Name, "MoveStartToZero");
        /// <summary>
        /// "RotateBy" is an entry of its own, separate from the numbered RotateBy entries below.
        /// </summary>
        public static readonly UIActionDefinition RotateBy = new UIActionDefinition(typeof(UIActionCatalog).Name, "RotateBy");
        /// <summary>
        /// Reset and custom rotation are plain entries. Neither takes an angle here.
        /// </summary>
        public static readonly UIActionDefinition ResetRotation = new UIActionDefinition(typeof(UIActionCatalog).Name, "ResetRotation");
        public static readonly UIActionDefinition CustomRotation = new UIActionDefinition(typeof(UIActionCatalog).Name, "CustomRotation");
        /// <summary>
        /// The digits in these names are just characters in the literal; nothing here parses them
        /// into angles. "RotateBy45" through "RotateBy315" are seven independent entries.
        /// </summary>
        public static readonly UIActionDefinition RotateBy45 = new UIActionDefinition(typeof(UIActionCatalog).Name, "RotateBy45");
        public static readonly UIActionDefinition RotateBy90 = new UIActionDefinition(typeof(UIActionCatalog).Name, "RotateBy90");
        public static readonly UIActionDefinition RotateBy135 = new UIActionDefinition(typeof(UIActionCatalog).Name, "RotateBy135");
        /// <summary>
        /// Like its neighbors, this entry passes only the class-name string and the literal, so the
        /// angle exists only as text.
        /// </summary>
        public static readonly UIActionDefinition RotateBy180 = new UIActionDefinition(typeof(UIActionCatalog).Name, "RotateBy180");
        public static readonly UIActionDefinition RotateBy225 = new UIActionDefinition(typeof(UIActionCatalog).Name, "RotateBy225");
        public static readonly UIActionDefinition RotateBy270 = new UIActionDefinition(typeof(UIActionCatalog).Name, "RotateBy270");
        /// <summary>
        /// Last numbered rotation entry. Adding another angle means declaring another field with
        /// its own string.
        /// </summary>
        public static readonly UIActionDefinition RotateBy315 = new UIActionDefinition(typeof(UIActionCatalog).Name, "RotateBy315");
        /// <summary>
        /// Deflate and Inflate are a pair of plain entries with no link between them.
        /// </summary>
        public static readonly UIActionDefinition Deflate = new UIActionDefinition(typeof(UIActionCatalog).Name, "Deflate");
        public static readonly UIActionDefinition Inflate = new UIActionDefinition(typeof(UIActionCatalog).Name, "Inflate");
        /// <summary>
        /// Wider, Narrower, Higher and Lower are four separate definitions. "Lower" here is
        /// unrelated to the layer and z-order entries.
        /// </summary>
        public static readonly UIActionDefinition Wider = new UIActionDefinition(typeof(UIActionCatalog).Name, "Wider");
        public static readonly UIActionDefinition Narrower = new UIActionDefinition(typeof(UIActionCatalog).Name, "Narrower");
        public static readonly UIActionDefinition Higher = new UIActionDefinition(typeof(UIActionCatalog).Name, "Higher");
        public static readonly UIActionDefinition Lower = new UIActionDefinition(typeof(UIActionCatalog).Name, "Lower");
        /// <summary>
        /// "NewDiagramBySelection" and "SplitDiagram" are plain two-string entries.
        /// </summary>
        public static readonly UIActionDefinition NewDiagramBySelection = new UIActionDefinition(typeof(UIActionCatalog).Name, "NewDiagramBySelection");
        public static readonly UIActionDefinition SplitDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "SplitDiagram");
        /// <summary>
        /// Plain entry whose long literal matches the field name exactly; both must change together
        /// if renamed.
        /// </summary>
        public static readonly UIActionDefinition AddAllModelRelationshipsToDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddAllModelRelationshipsToDiagram");
        /// <summary>
        /// "ConvertDiagram" precedes its specific targets. Each conversion is a separate entry
        /// rather than one entry with a parameter.
        /// </summary>
        public static readonly UIActionDefinition ConvertDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ConvertDiagram");
        public static readonly UIActionDefinition ConvertToEntityRelationshipDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ConvertToEntityRelationshipDiagram");
        public static readonly UIActionDefinition ConvertToUmlClassDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ConvertToUmlClassDiagram");
        /// <summary>
        /// The Chen-to-ERD conversion is a plain entry. "ConvertChenErdToErd" differs from the
        /// "ChenEntityRelationshipDiagram" entry declared later.
        /// </summary>
        public static readonly UIActionDefinition ConvertChenErdToErd = new UIActionDefinition(typeof(UIActionCatalog).Name, "ConvertChenErdToErd");
        /// <summary>
        /// Plain entry; the source and target kinds exist only in its name string.
        /// </summary>
        public static readonly UIActionDefinition BuildDataVaultFromErd = new UIActionDefinition(typeof(UIActionCatalog).Name, "BuildDataVaultFromErd");
        /// <summary>
        /// Print and the export entries are plain. "PrintDiagram" is distinct from the "Print"
        /// entry in the last group.
        /// </summary>
        public static readonly UIActionDefinition PrintDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "PrintDiagram");
        public static readonly UIActionDefinition ExportDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportDiagram");
        /// <summary>
        /// Image and PDF export are separate entries that share the "ExportDiagram" prefix with the
        /// general export entry above.
        /// </summary>
        public static readonly UIActionDefinition ExportDiagramToImage = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportDiagramToImage");
        public static readonly UIActionDefinition ExportDiagramToPdf = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportDiagramToPdf");
        /// <summary>
        /// The diagram copy entries parallel the element copies near the top. The extra "Diagram"
        /// in each literal keeps the two sets distinct.
        /// </summary>
        public static readonly UIActionDefinition CopyDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopyDiagram");
        public static readonly UIActionDefinition CopyDiagramAsBitmap = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopyDiagramAsBitmap");
        public static readonly UIActionDefinition CopyDiagramAsMetafile = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopyDiagramAsMetafile");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition StartPage = new UIActionDefinition(typeof(UIActionCatalog).Name, "StartPage");
        /// <summary>
        /// "Sidebars" is an entry of its own. The specific sidebars below each use a literal ending
        /// in "Sidebar".
        /// </summary>
        public static readonly UIActionDefinition Sidebars = new UIActionDefinition(typeof(UIActionCatalog).Name, "Sidebars");
        public static readonly UIActionDefinition LayersSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "LayersSidebar");
        public static readonly UIActionDefinition StylesSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "StylesSidebar");
        /// <summary>
        /// "StyleSidebar" and "StylesSidebar" differ by one letter and are separate entries.
        /// Editing either must keep that letter.
        /// </summary>
        public static readonly UIActionDefinition StyleSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "StyleSidebar");
        public static readonly UIActionDefinition DrawingsSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "DrawingsSidebar");
        public static readonly UIActionDefinition SymbolsSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "SymbolsSidebar");
        /// <summary>
        /// Plain sidebar entry. Like every sidebar here, it has no factory or provider.
        /// </summary>
        public static readonly UIActionDefinition GitSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "GitSidebar");
        public static readonly UIActionDefinition ChangeTrackingSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "ChangeTrackingSidebar");
        public static readonly UIActionDefinition ProjectTreeSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "ProjectTreeSidebar");
        public static readonly UIActionDefinition NavigationSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "NavigationSidebar");
        public static readonly UIActionDefinition PersonsSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "PersonsSidebar");
        public static readonly UIActionDefinition CooperationSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "CooperationSidebar");
        /// <summary>
        /// Two more plain sidebar entries, each with its own literal.
        /// </summary>
        public static readonly UIActionDefinition ModelHealthSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "ModelHealthSidebar");
        public static readonly UIActionDefinition DiagramReadabilitySidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "DiagramReadabilitySidebar");
        public static readonly UIActionDefinition DatabaseSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "DatabaseSidebar");
        public static readonly UIActionDefinition DesignPatternsSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "DesignPatternsSidebar");
        public static readonly UIActionDefinition DocumentationSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "DocumentationSidebar");
        /// <summary>
        /// Plain sidebar entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition FastEditorSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "FastEditorSidebar");
        public static readonly UIActionDefinition FieldPatternsSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "FieldPatternsSidebar");
        public static readonly UIActionDefinition PresentationAnimationSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "PresentationAnimationSidebar");
        public static readonly UIActionDefinition SimulationSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "SimulationSidebar");
        /// <summary>
        /// "SimulationVariablesSidebar" and "SimulationSidebar" are different strings despite
        /// sharing a prefix.
        /// </summary>
        public static readonly UIActionDefinition SimulationVariablesSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "SimulationVariablesSidebar");
        public static readonly UIActionDefinition GenerationSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "GenerationSidebar");
        /// <summary>
        /// This entry sits among the sidebars but its string has no "Sidebar" suffix, so it falls
        /// outside any match on that suffix.
        /// </summary>
        public static readonly UIActionDefinition DiagramPreview = new UIActionDefinition(typeof(UIActionCatalog).Name, "DiagramPreview");
        /// <summary>
        /// "PropertiesSidebar" is distinct from the "...Properties" entries declared later, such as
        /// ProjectProperties.
        /// </summary>
        public static readonly UIActionDefinition PropertiesSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "PropertiesSidebar");
        public static readonly UIActionDefinition SmartParserSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "SmartParserSidebar");
        public static readonly UIActionDefinition SmartDesignerSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "SmartDesignerSidebar");
        /// <summary>
        /// Two more plain sidebar entries, each with its own literal.
        /// </summary>
        public static readonly UIActionDefinition ToDoSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToDoSidebar");
        public static readonly UIActionDefinition DataSourcesSidebar = new UIActionDefinition(typeof(UIActionCatalog).Name, "DataSourcesSidebar");
        /// <summary>
        /// Plain entry that comes just before the Layers drop-down.
        /// </summary>
        public static readonly UIActionDefinition AddLayer = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddLayer");
        /// <summary>
        /// The only entry here with a non-null third argument: CommandCatalog.SetActiveLayer. Its
        /// factory builds a drop-down button labelled "Layers". Its items provider is a
        /// LayersDataProvider built from the lambda parameter with SelectionMode.ActiveLayer. Like
        /// the other Default entries, it reads Default at this point in static initialization.
        /// </summary>
        public static readonly UIActionDefinition Layers = new UIActionDefinition(Default, "Layers", ElleRen.Core.CommandProcessing.CommandCatalog.SetActiveLayer, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("Layers"), itemsProvider: p => new DataProviders.LayersDataProvider(p, DataProviders.LayersDataProvider.SelectionMode.ActiveLayer));
        /// <summary>
        /// The layer operations below are plain entries. Only Layers carries a command and an items
        /// provider.
        /// </summary>
        public static readonly UIActionDefinition HideLayer = new UIActionDefinition(typeof(UIActionCatalog).Name, "HideLayer");
        public static readonly UIActionDefinition DeleteLayer = new UIActionDefinition(typeof(UIActionCatalog).Name, "DeleteLayer");
        /// <summary>
        /// Merge and show-all are plain entries. "ShowAllLayers" differs from "ShowAllElements".
        /// </summary>
        public static readonly UIActionDefinition MergeLayers = new UIActionDefinition(typeof(UIActionCatalog).Name, "MergeLayers");
        public static readonly UIActionDefinition ShowAllLayers = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowAllLayers");
        /// <summary>
        /// "CreateNewFilter" is plain, while the Filters entry that follows supplies a drop-down
        /// factory.
        /// </summary>
        public static readonly UIActionDefinition CreateNewFilter = new UIActionDefinition(typeof(UIActionCatalog).Name, "CreateNewFilter");
        /// <summary>
        /// Drop-down entry with a null third argument. The button label "Filters" matches the name
        /// string, and FiltersDataProvider receives only the lambda parameter.
        /// </summary>
        public static readonly UIActionDefinition Filters = new UIActionDefinition(Default, "Filters", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("Filters"), itemsProvider: p => new DataProviders.FiltersDataProvider(p));
        /// <summary>
        /// The show and hide entries that follow are plain. "ShowAllElements" and
        /// "SelectAllElements" are different strings.
        /// </summary>
        public static readonly UIActionDefinition ShowAllElements = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowAllElements");
        public static readonly UIActionDefinition HideComments = new UIActionDefinition(typeof(UIActionCatalog).Name, "HideComments");
        /// <summary>
        /// Hide entries differ only by the kind named in their literal. Each has its own static
        /// field.
        /// </summary>
        public static readonly UIActionDefinition HideRelations = new UIActionDefinition(typeof(UIActionCatalog).Name, "HideRelations");
        public static readonly UIActionDefinition HideDrawings = new UIActionDefinition(typeof(UIActionCatalog).Name, "HideDrawings");
        public static readonly UIActionDefinition HideCollaborations = new UIActionDefinition(typeof(UIActionCatalog).Name, "HideCollaborations");
        /// <summary>
        /// "AddErdAttribute" and "AddAttribute" are separate entries. The ERD variant carries "Erd"
        /// in its string.
        /// </summary>
        public static readonly UIActionDefinition AddErdAttribute = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddErdAttribute");
        public static readonly UIActionDefinition AddAttribute = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddAttribute");
        /// <summary>
        /// The operation, constructor and template-parameter additions are plain entries, each with
        /// its own literal.
        /// </summary>
        public static readonly UIActionDefinition AddOperation = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddOperation");
        public static readonly UIActionDefinition AddConstructor = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddConstructor");
        public static readonly UIActionDefinition AddTemplateParameter = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddTemplateParameter");
        /// <summary>
        /// Drop-down entry: Default, a null command, a button labelled "SelectElementAt", and an
        /// ElementAtPositionProvider built from the items-provider parameter. The provider is
        /// created only when that delegate is invoked.
        /// </summary>
        public static readonly UIActionDefinition SelectElementAt = new UIActionDefinition(Default, "SelectElementAt", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("SelectElementAt"), itemsProvider: p => new DataProviders.ElementAtPositionProvider(p));
        /// <summary>
        /// The two place-to-container entries differ by "WithNewLayout" and are both plain.
        /// </summary>
        public static readonly UIActionDefinition PlaceToContainerAt = new UIActionDefinition(typeof(UIActionCatalog).Name, "PlaceToContainerAt");
        public static readonly UIActionDefinition PlaceToContainerWithNewLayoutAt = new UIActionDefinition(typeof(UIActionCatalog).Name, "PlaceToContainerWithNewLayoutAt");
        /// <summary>
        /// Drop-down entry whose label matches its name. RelatedElementsDataProvider receives only
        /// the items-provider parameter.
        /// </summary>
        public static readonly UIActionDefinition SelectRelatedElement = new UIActionDefinition(Default, "SelectRelatedElement", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("SelectRelatedElement"), itemsProvider: p => new DataProviders.RelatedElementsDataProvider(p));
        /// <summary>
        /// The field-level twin of SelectRelatedElement. Its provider type is
        /// FieldRelatedElementsDataProvider rather than RelatedElementsDataProvider.
        /// </summary>
        public static readonly UIActionDefinition SelectFieldRelatedElement = new UIActionDefinition(Default, "SelectFieldRelatedElement", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("SelectFieldRelatedElement"), itemsProvider: p => new DataProviders.FieldRelatedElementsDataProvider(p));
        /// <summary>
        /// Uses the same StereotypesDataProvider type as ElementStereotypes, but passes true. The
        /// boolean is the only difference between the two providers.
        /// </summary>
        public static readonly UIActionDefinition FieldStereotypes = new UIActionDefinition(Default, "FieldStereotypes", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("FieldStereotypes"), itemsProvider: p => new DataProviders.StereotypesDataProvider(p, true));
        /// <summary>
        /// Same provider type as FieldStereotypes, with false in place of true. The button label
        /// "ElementStereotypes" matches the name string.
        /// </summary>
        public static readonly UIActionDefinition ElementStereotypes = new UIActionDefinition(Default, "ElementStereotypes", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("ElementStereotypes"), itemsProvider: p => new DataProviders.StereotypesDataProvider(p, false));
        /// <summary>
        /// Drop-down entry with ElementModifiersProvider, built from the items-provider parameter
        /// and nothing else.
        /// </summary>
        public static readonly UIActionDefinition ElementModifiers = new UIActionDefinition(Default, "ElementModifiers", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("ElementModifiers"), itemsProvider: p => new DataProviders.ElementModifiersProvider(p));
        /// <summary>
        /// The modifier entries below are plain and separate from the ElementModifiers drop-down
        /// above. They carry no provider.
        /// </summary>
        public static readonly UIActionDefinition Abstract = new UIActionDefinition(typeof(UIActionCatalog).Name, "Abstract");
        public static readonly UIActionDefinition Static = new UIActionDefinition(typeof(UIActionCatalog).Name, "Static");
        public static readonly UIActionDefinition Leaf = new UIActionDefinition(typeof(UIActionCatalog).Name, "Leaf");
        public static readonly UIActionDefinition Root = new UIActionDefinition(typeof(UIActionCatalog).Name, "Root");
        /// <summary>
        /// Plain entry. "Active" differs from "AddActiveField" and "ClearActiveFields" in the last
        /// group.
        /// </summary>
        public static readonly UIActionDefinition Active = new UIActionDefinition(typeof(UIActionCatalog).Name, "Active");
        /// <summary>
        /// "Visibility" precedes four plain visibility entries. "FieldVisibility" and its
        /// field-level set are declared separately in the field region.
        /// </summary>
        public static readonly UIActionDefinition Visibility = new UIActionDefinition(typeof(UIActionCatalog).Name, "Visibility");
        /// <summary>
        /// Private, Protected, Package and Public are each a separate definition. Their field-level
        /// twins add "Field" to the string.
        /// </summary>
        public static readonly UIActionDefinition Private = new UIActionDefinition(typeof(UIActionCatalog).Name, "Private");
        public static readonly UIActionDefinition Protected = new UIActionDefinition(typeof(UIActionCatalog).Name, "Protected");
        public static readonly UIActionDefinition Package = new UIActionDefinition(typeof(UIActionCatalog).Name, "Package");
        public static readonly UIActionDefinition Public = new UIActionDefinition(typeof(UIActionCatalog).Name, "Public");
        /// <summary>
        /// Adding a stereotype and adding a custom stereotype are two plain entries. Neither is
        /// tied to the stereotype drop-downs above.
        /// </summary>
        public static readonly UIActionDefinition AddStereotype = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddStereotype");
        public static readonly UIActionDefinition AddCustomStereotype = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddCustomStereotype");
        /// <summary>
        /// "AdjustNames" heads the name-adjustment entries. The field region mirrors this set with
        /// "AdjustFieldName..." strings.
        /// </summary>
        public static readonly UIActionDefinition AdjustNames = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustNames");
        public static readonly UIActionDefinition AdjustNameAddHyphens = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustNameAddHyphens");
        public static readonly UIActionDefinition AdjustNameAddUnderscores = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustNameAddUnderscores");
        /// <summary>
        /// CamelCase and PascalCase have separate entries further apart in this list. Declaration
        /// order among plain entries has no effect.
        /// </summary>
        public static readonly UIActionDefinition AdjustNameCamelCase = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustNameCamelCase");
        public static readonly UIActionDefinition AdjustNameCapitalizeFirst = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustNameCapitalizeFirst");
        public static readonly UIActionDefinition AdjustNameInvertCase = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustNameInvertCase");
        public static readonly UIActionDefinition AdjustNameLowerCase = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustNameLowerCase");
        /// <summary>
        /// Plain entry whose literal keeps the plural "Whitespaces" exactly as the field name
        /// spells it.
        /// </summary>
        public static readonly UIActionDefinition AdjustNameRemoveWhitespaces = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustNameRemoveWhitespaces");
        public static readonly UIActionDefinition AdjustNameUpperCase = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustNameUpperCase");
        public static readonly UIActionDefinition AdjustNamePascalCase = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustNamePascalCase");
        public static readonly UIActionDefinition AdjustNameSpacedWords = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustNameSpacedWords");
        /// <summary>
        /// "AutoSetTypes" and "AutoResolveRelationships" are plain entries with no factory.
        /// </summary>
        public static readonly UIActionDefinition AutoSetTypes = new UIActionDefinition(typeof(UIActionCatalog).Name, "AutoSetTypes");
        public static readonly UIActionDefinition AutoResolveRelationships = new UIActionDefinition(typeof(UIActionCatalog).Name, "AutoResolveRelationships");
        /// <summary>
        /// The data source, data binding and mapping definition entries are plain. "AddDataSource"
        /// is distinct from "DataSourcesSidebar".
        /// </summary>
        public static readonly UIActionDefinition AddDataSource = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddDataSource");
        public static readonly UIActionDefinition AddDataBinding = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddDataBinding");
        public static readonly UIActionDefinition AddMappingDefinition = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddMappingDefinition");
        /// <summary>
        /// The two browser entries and the navigator are plain definitions declared side by side.
        /// </summary>
        public static readonly UIActionDefinition ElementBrowser = new UIActionDefinition(typeof(UIActionCatalog).Name, "ElementBrowser");
        public static readonly UIActionDefinition FieldBrowser = new UIActionDefinition(typeof(UIActionCatalog).Name, "FieldBrowser");
        public static readonly UIActionDefinition ModelNavigator = new UIActionDefinition(typeof(UIActionCatalog).Name, "ModelNavigator");
        /// <summary>
        /// Drop-down entry labelled "Reports" with ReportsDataProvider. "ReportManager", declared
        /// further down, is a separate plain entry.
        /// </summary>
        public static readonly UIActionDefinition Reports = new UIActionDefinition(Default, "Reports", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("Reports"), itemsProvider: p => new DataProviders.ReportsDataProvider(p));
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition Brainstorming = new UIActionDefinition(typeof(UIActionCatalog).Name, "Brainstorming");
        /// <summary>
        /// The grid entries here are plain. "DiagramsGrid" differs from "DiagramsGallery", which
        /// uses a factory.
        /// </summary>
        public static readonly UIActionDefinition DiagramsGrid = new UIActionDefinition(typeof(UIActionCatalog).Name, "DiagramsGrid");
        public static readonly UIActionDefinition StereotypesGrid = new UIActionDefinition(typeof(UIActionCatalog).Name, "StereotypesGrid");
        public static readonly UIActionDefinition TaggedValuesGrid = new UIActionDefinition(typeof(UIActionCatalog).Name, "TaggedValuesGrid");
        public static readonly UIActionDefinition RelationshipGrid = new UIActionDefinition(typeof(UIActionCatalog).Name, "RelationshipGrid");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition PinContainerHeaders = new UIActionDefinition(typeof(UIActionCatalog).Name, "PinContainerHeaders");
        /// <summary>
        /// The show entries below are separate plain definitions. "ShowIndicators" is distinct from
        /// the specific indicator entries.
        /// </summary>
        public static readonly UIActionDefinition ShowAssociatedDiagrams = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowAssociatedDiagrams");
        public static readonly UIActionDefinition ShowMultipleUsageOfElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowMultipleUsageOfElement");
        public static readonly UIActionDefinition ShowDocumentationIndicator = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowDocumentationIndicator");
        public static readonly UIActionDefinition ShowCreatorsAndParticipants = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowCreatorsAndParticipants");
        public static readonly UIActionDefinition ShowCommentsIndicator = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowCommentsIndicator");
        public static readonly UIActionDefinition ShowIndicators = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowIndicators");
        /// <summary>
        /// "Grid", "ToggleGrid" and "ShowAndSnapToGrid" are three different strings, though all
        /// concern the grid.
        /// </summary>
        public static readonly UIActionDefinition Grid = new UIActionDefinition(typeof(UIActionCatalog).Name, "Grid");
        public static readonly UIActionDefinition ToggleGrid = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleGrid");
        public static readonly UIActionDefinition SnapToGrid = new UIActionDefinition(typeof(UIActionCatalog).Name, "SnapToGrid");
        public static readonly UIActionDefinition ShowAndSnapToGrid = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowAndSnapToGrid");
        /// <summary>
        /// The numbers in the grid-spacing names are characters in the literal only; this code does
        /// not set any spacing value. The four entries are independent.
        /// </summary>
        public static readonly UIActionDefinition SetGridSpacing10 = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetGridSpacing10");
        public static readonly UIActionDefinition SetGridSpacing15 = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetGridSpacing15");
        public static readonly UIActionDefinition SetGridSpacing20 = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetGridSpacing20");
        public static readonly UIActionDefinition SetGridSpacing25 = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetGridSpacing25");
        /// <summary>
        /// Line, cross and dot grid entries are plain. The grid kind appears only in the string.
        /// </summary>
        public static readonly UIActionDefinition SetLineGrid = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetLineGrid");
        public static readonly UIActionDefinition SetCrossGrid = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetCrossGrid");
        public static readonly UIActionDefinition SetDotGrid = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetDotGrid");
        /// <summary>
        /// "SnapLines" comes before the snap-target entries. Each "SnapTo..." literal is a separate
        /// entry.
        /// </summary>
        public static readonly UIActionDefinition SnapLines = new UIActionDefinition(typeof(UIActionCatalog).Name, "SnapLines");
        public static readonly UIActionDefinition SnapToAll = new UIActionDefinition(typeof(UIActionCatalog).Name, "SnapToAll");
        public static readonly UIActionDefinition SnapToBorders = new UIActionDefinition(typeof(UIActionCatalog).Name, "SnapToBorders");
        public static readonly UIActionDefinition SnapToCenters = new UIActionDefinition(typeof(UIActionCatalog).Name, "SnapToCenters");
        /// <summary>
        /// The two "Preferred" snap entries differ by "Distance" and "Sizes".
        /// </summary>
        public static readonly UIActionDefinition SnapToPreferredDistance = new UIActionDefinition(typeof(UIActionCatalog).Name, "SnapToPreferredDistance");
        public static readonly UIActionDefinition SnapToPreferredSizes = new UIActionDefinition(typeof(UIActionCatalog).Name, "SnapToPreferredSizes");
        public static readonly UIActionDefinition SnapToBorderPoints = new UIActionDefinition(typeof(UIActionCatalog).Name, "SnapToBorderPoints");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition Rulers = new UIActionDefinition(typeof(UIActionCatalog).Name, "Rulers");
        /// <summary>
        /// Plain entry with a long literal matching its field name. Renaming the field does not
        /// change the string.
        /// </summary>
        public static readonly UIActionDefinition ToggleObjectMarqueeForInvisibleObjects = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleObjectMarqueeForInvisibleObjects");
        /// <summary>
        /// Lock and unlock for elements, diagrams and folders are six plain entries, declared as
        /// lock-unlock pairs.
        /// </summary>
        public static readonly UIActionDefinition LockElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "LockElement");
        public static readonly UIActionDefinition UnlockElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "UnlockElement");
        public static readonly UIActionDefinition LockDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "LockDiagram");
        public static readonly UIActionDefinition UnlockDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UnlockDiagram");
        public static readonly UIActionDefinition LockFolder = new UIActionDefinition(typeof(UIActionCatalog).Name, "LockFolder");
        public static readonly UIActionDefinition UnlockFolder = new UIActionDefinition(typeof(UIActionCatalog).Name, "UnlockFolder");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition Comparison = new UIActionDefinition(typeof(UIActionCatalog).Name, "Comparison");
        /// <summary>
        /// Track, show and highlight are separate entries. None of them refers to another.
        /// </summary>
        public static readonly UIActionDefinition TrackChanges = new UIActionDefinition(typeof(UIActionCatalog).Name, "TrackChanges");
        public static readonly UIActionDefinition ShowChanges = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowChanges");
        public static readonly UIActionDefinition HighlightChanges = new UIActionDefinition(typeof(UIActionCatalog).Name, "HighlightChanges");
        /// <summary>
        /// Single and "All" variants of accept and reject are four independent entries.
        /// </summary>
        public static readonly UIActionDefinition AcceptChanges = new UIActionDefinition(typeof(UIActionCatalog).Name, "AcceptChanges");
        public static readonly UIActionDefinition RejectChanges = new UIActionDefinition(typeof(UIActionCatalog).Name, "RejectChanges");
        public static readonly UIActionDefinition AcceptAllChanges = new UIActionDefinition(typeof(UIActionCatalog).Name, "AcceptAllChanges");
        public static readonly UIActionDefinition RejectAllChanges = new UIActionDefinition(typeof(UIActionCatalog).Name, "RejectAllChanges");
        /// <summary>
        /// The reverse-engineering entries are plain. The source kind is carried only in each name
        /// string.
        /// </summary>
        public static readonly UIActionDefinition NetFrameworkReverseEngineering = new UIActionDefinition(typeof(UIActionCatalog).Name, "NetFrameworkReverseEngineering");
        public static readonly UIActionDefinition DatabaseReverseEngineering = new UIActionDefinition(typeof(UIActionCatalog).Name, "DatabaseReverseEngineering");
        public static readonly UIActionDefinition SourceCodeReverseEngineering = new UIActionDefinition(typeof(UIActionCatalog).Name, "SourceCodeReverseEngineering");
        public static readonly UIActionDefinition XsdReverseEngineering = new UIActionDefinition(typeof(UIActionCatalog).Name, "XsdReverseEngineering");
        public static readonly UIActionDefinition JsonReverseEngineering = new UIActionDefinition(typeof(UIActionCatalog).Name, "JsonReverseEngineering");
        /// <summary>
        /// This entry sits among the reverse-engineering entries but holds no reference to them.
        /// </summary>
        public static readonly UIActionDefinition UpdateAllReverseEngineeredElements = new UIActionDefinition(typeof(UIActionCatalog).Name, "UpdateAllReverseEngineeredElements");
        /// <summary>
        /// Import and export entries for exchange formats are plain definitions, each with its own
        /// literal.
        /// </summary>
        public static readonly UIActionDefinition ImportXmi = new UIActionDefinition(typeof(UIActionCatalog).Name, "ImportXmi");
        public static readonly UIActionDefinition ImportBpmn = new UIActionDefinition(typeof(UIActionCatalog).Name, "ImportBpmn");
        public static readonly UIActionDefinition ExportToDrawio = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportToDrawio");
        public static readonly UIActionDefinition ImportDrawio = new UIActionDefinition(typeof(UIActionCatalog).Name, "ImportDrawio");
        /// <summary>
        /// More reverse-engineering entries follow the import and export group; their placement has
        /// no effect on initialization.
        /// </summary>
        public static readonly UIActionDefinition EdmxReverseEngineering = new UIActionDefinition(typeof(UIActionCatalog).Name, "EdmxReverseEngineering");
        public static readonly UIActionDefinition WsdlReverseEngineering = new UIActionDefinition(typeof(UIActionCatalog).Name, "WsdlReverseEngineering");
        public static readonly UIActionDefinition OpenApiReverseEngineering = new UIActionDefinition(typeof(UIActionCatalog).Name, "OpenApiReverseEngineering");
        public static readonly UIActionDefinition JsonSchemaReverseEngineering = new UIActionDefinition(typeof(UIActionCatalog).Name, "JsonSchemaReverseEngineering");
        /// <summary>
        /// Plain entry. Its literal begins with "ReverseEngineer", without the "ing" used by the
        /// entries above.
        /// </summary>
        public static readonly UIActionDefinition ReverseEngineerSequenceMessages = new UIActionDefinition(typeof(UIActionCatalog).Name, "ReverseEngineerSequenceMessages");
        /// <summary>
        /// "MacroManagement" is plain, while the Macros entry that follows supplies a drop-down
        /// factory.
        /// </summary>
        public static readonly UIActionDefinition MacroManagement = new UIActionDefinition(typeof(UIActionCatalog).Name, "MacroManagement");
        /// <summary>
        /// Drop-down entry labelled "Macros" with MacrosDataProvider and a null command.
        /// </summary>
        public static readonly UIActionDefinition Macros = new UIActionDefinition(Default, "Macros", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("Macros"), itemsProvider: p => new DataProviders.MacrosDataProvider(p));
        /// <summary>
        /// Edit, start-recording and stop-recording are plain entries declared next to the Macros
        /// drop-down.
        /// </summary>
        public static readonly UIActionDefinition EditCurrentMacro = new UIActionDefinition(typeof(UIActionCatalog).Name, "EditCurrentMacro");
        public static readonly UIActionDefinition StartRecordingMacro = new UIActionDefinition(typeof(UIActionCatalog).Name, "StartRecordingMacro");
        public static readonly UIActionDefinition StopRecordingMacro = new UIActionDefinition(typeof(UIActionCatalog).Name, "StopRecordingMacro");
        /// <summary>
        /// The generation entries are plain. "GenerateDocumentation" and
        /// "GenerateInteractiveDocumentation" are different strings.
        /// </summary>
        public static readonly UIActionDefinition GenerateDocumentation = new UIActionDefinition(typeof(UIActionCatalog).Name, "GenerateDocumentation");
        public static readonly UIActionDefinition GenerateInteractiveDocumentation = new UIActionDefinition(typeof(UIActionCatalog).Name, "GenerateInteractiveDocumentation");
        public static readonly UIActionDefinition GenerateSourceCode = new UIActionDefinition(typeof(UIActionCatalog).Name, "GenerateSourceCode");
        /// <summary>
        /// Source code templates and documentation templates are separate plain entries.
        /// </summary>
        public static readonly UIActionDefinition SourceCodeTemplates = new UIActionDefinition(typeof(UIActionCatalog).Name, "SourceCodeTemplates");
        public static readonly UIActionDefinition DocumentationTemplates = new UIActionDefinition(typeof(UIActionCatalog).Name, "DocumentationTemplates");
        /// <summary>
        /// Plain entry. "DeployDatabase" differs from "DatabaseSidebar" and
        /// "DatabaseReverseEngineering".
        /// </summary>
        public static readonly UIActionDefinition DeployDatabase = new UIActionDefinition(typeof(UIActionCatalog).Name, "DeployDatabase");
        public static readonly UIActionDefinition AddGlossary = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddGlossary");
        /// <summary>
        /// Run and stop GUI simulation are a pair of plain entries.
        /// </summary>
        public static readonly UIActionDefinition RunGuiSimulation = new UIActionDefinition(typeof(UIActionCatalog).Name, "RunGuiSimulation");
        public static readonly UIActionDefinition StopGuiSimulation = new UIActionDefinition(typeof(UIActionCatalog).Name, "StopGuiSimulation");
        /// <summary>
        /// "RecalculateAll" and "Recalculate" are separate strings, so the two entries never
        /// coincide.
        /// </summary>
        public static readonly UIActionDefinition RecalculateAll = new UIActionDefinition(typeof(UIActionCatalog).Name, "RecalculateAll");
        public static readonly UIActionDefinition Recalculate = new UIActionDefinition(typeof(UIActionCatalog).Name, "Recalculate");
        /// <summary>
        /// Adding and starting a presentation are plain entries. "PresentationAnimationSidebar" is
        /// a separate sidebar entry.
        /// </summary>
        public static readonly UIActionDefinition AddPresentation = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddPresentation");
        public static readonly UIActionDefinition StartPresentation = new UIActionDefinition(typeof(UIActionCatalog).Name, "StartPresentation");
        /// <summary>
        /// Gallery entry in the same form as StyleGallery, with TransitionEffectDataProvider. The
        /// gallery argument 4 is the same value every gallery entry here passes.
        /// </summary>
        public static readonly UIActionDefinition TransitionEffectGallery = new UIActionDefinition(Default, "TransitionEffectGallery", null, g => new GarreTix.Ribbon.RibbonControl.RibbonGallery(4) { DataProvider = new DataProviders.TransitionEffectDataProvider(g) });
        /// <summary>
        /// "TransitionEffectSpeed" precedes five plain speed entries. The speed word is part of
        /// each literal.
        /// </summary>
        public static readonly UIActionDefinition TransitionEffectSpeed = new UIActionDefinition(typeof(UIActionCatalog).Name, "TransitionEffectSpeed");
        public static readonly UIActionDefinition VeryFastTransitionEffect = new UIActionDefinition(typeof(UIActionCatalog).Name, "VeryFastTransitionEffect");
        public static readonly UIActionDefinition FastTransitionEffect = new UIActionDefinition(typeof(UIActionCatalog).Name, "FastTransitionEffect");
        public static readonly UIActionDefinition NormalTransitionEffect = new UIActionDefinition(typeof(UIActionCatalog).Name, "NormalTransitionEffect");
        public static readonly UIActionDefinition SlowTransitionEffect = new UIActionDefinition(typeof(UIActionCatalog).Name, "SlowTransitionEffect");
        public static readonly UIActionDefinition VerySlowTransitionEffect = new UIActionDefinition(typeof(UIActionCatalog).Name, "VerySlowTransitionEffect");
        /// <summary>
        /// Gallery entry for animation effects, built like the transition-effect gallery but with
        /// AnimationEffectDataProvider.
        /// </summary>
        public static readonly UIActionDefinition AnimationEffectGallery = new UIActionDefinition(Default, "AnimationEffectGallery", null, g => new GarreTix.Ribbon.RibbonControl.RibbonGallery(4) { DataProvider = new DataProviders.AnimationEffectDataProvider(g) });
        /// <summary>
        /// The field is named for stroke styles, but the provider it installs is
        /// FreehandStyleGalleryDataProvider. The name string is "StrokeStyleGallery".
        /// </summary>
        public static readonly UIActionDefinition StrokeStyleGallery = new UIActionDefinition(Default, "StrokeStyleGallery", null, g => new GarreTix.Ribbon.RibbonControl.RibbonGallery(4) { DataProvider = new DataProviders.FreehandStyleGalleryDataProvider(g) });
        /// <summary>
        /// Plain entry; the folder and diagram additions follow.
        /// </summary>
        public static readonly UIActionDefinition InsertToProject = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertToProject");
        public static readonly UIActionDefinition AddFolder = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddFolder");
        /// <summary>
        /// New, existing, local and server diagram additions are four separate plain entries.
        /// </summary>
        public static readonly UIActionDefinition AddNewDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddNewDiagram");
        public static readonly UIActionDefinition AddExistingDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddExistingDiagram");
        public static readonly UIActionDefinition AddExistingLocalDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddExistingLocalDiagram");
        public static readonly UIActionDefinition AddExistingServerDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddExistingServerDiagram");
        /// <summary>
        /// Gallery entry with DiagramTypeDataProvider. It is distinct from DiagramTemplateGallery,
        /// which is declared further down and uses a different provider.
        /// </summary>
        public static readonly UIActionDefinition DiagramsGallery = new UIActionDefinition(Default, "DiagramsGallery", null, g => new GarreTix.Ribbon.RibbonControl.RibbonGallery(4) { DataProvider = new DataProviders.DiagramTypeDataProvider(g) });
        /// <summary>
        /// External elements and external project references are separate plain entries.
        /// </summary>
        public static readonly UIActionDefinition AddExternalElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddExternalElement");
        public static readonly UIActionDefinition ExternalProjectReferences = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExternalProjectReferences");
        /// <summary>
        /// Document and resource-item additions are plain two-string definitions.
        /// </summary>
        public static readonly UIActionDefinition AddDocument = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddDocument");
        public static readonly UIActionDefinition AddResourceItem = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddResourceItem");
        /// <summary>
        /// "CreateParentContainer" is distinct from "SelectParentContainer" above.
        /// </summary>
        public static readonly UIActionDefinition CreateParentContainer = new UIActionDefinition(typeof(UIActionCatalog).Name, "CreateParentContainer");
        /// <summary>
        /// Plain entries for a new alias and a new translation. The Aliases drop-down follows.
        /// </summary>
        public static readonly UIActionDefinition CreateNewAlias = new UIActionDefinition(typeof(UIActionCatalog).Name, "CreateNewAlias");
        public static readonly UIActionDefinition CreateNewTranslation = new UIActionDefinition(typeof(UIActionCatalog).Name, "CreateNewTranslation");
        /// <summary>
        /// Drop-down entry labelled "Aliases" with AliasGroupsDataProvider. Its name string is
        /// "Aliases", while the provider type names alias groups.
        /// </summary>
        public static readonly UIActionDefinition Aliases = new UIActionDefinition(Default, "Aliases", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("Aliases"), itemsProvider: p => new DataProviders.AliasGroupsDataProvider(p));
        /// <summary>
        /// Alias editor, manager and current-alias entries are plain and independent of the
        /// drop-down above.
        /// </summary>
        public static readonly UIActionDefinition AliasEditor = new UIActionDefinition(typeof(UIActionCatalog).Name, "AliasEditor");
        public static readonly UIActionDefinition AliasManager = new UIActionDefinition(typeof(UIActionCatalog).Name, "AliasManager");
        public static readonly UIActionDefinition CurrentAlias = new UIActionDefinition(typeof(UIActionCatalog).Name, "CurrentAlias");
        /// <summary>
        /// The generate-diagram entries are plain. "GenerateDiagramByAI" keeps "AI" in capitals in
        /// both the field name and the string.
        /// </summary>
        public static readonly UIActionDefinition GenerateHierarchyDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "GenerateHierarchyDiagram");
        public static readonly UIActionDefinition GenerateUmlDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "GenerateUmlDiagram");
        public static readonly UIActionDefinition GenerateDiagramByAI = new UIActionDefinition(typeof(UIActionCatalog).Name, "GenerateDiagramByAI");
        /// <summary>
        /// Plain entry. "GenerateProjectHierarchy" differs from "GenerateHierarchyDiagram" above.
        /// </summary>
        public static readonly UIActionDefinition GenerateProjectHierarchy = new UIActionDefinition(typeof(UIActionCatalog).Name, "GenerateProjectHierarchy");
        /// <summary>
        /// "ProjectDocumentation" and "Glossary" are plain. "Glossary" differs from "AddGlossary".
        /// </summary>
        public static readonly UIActionDefinition ProjectDocumentation = new UIActionDefinition(typeof(UIActionCatalog).Name, "ProjectDocumentation");
        public static readonly UIActionDefinition Glossary = new UIActionDefinition(typeof(UIActionCatalog).Name, "Glossary");
        /// <summary>
        /// The project-level people and work entries are plain. Each has a "Global..." twin
        /// declared after StartServerConsole.
        /// </summary>
        public static readonly UIActionDefinition Persons = new UIActionDefinition(typeof(UIActionCatalog).Name, "Persons");
        public static readonly UIActionDefinition Tasks = new UIActionDefinition(typeof(UIActionCatalog).Name, "Tasks");
        public static readonly UIActionDefinition Sprints = new UIActionDefinition(typeof(UIActionCatalog).Name, "Sprints");
        public static readonly UIActionDefinition Products = new UIActionDefinition(typeof(UIActionCatalog).Name, "Products");
        public static readonly UIActionDefinition Teams = new UIActionDefinition(typeof(UIActionCatalog).Name, "Teams");
        /// <summary>
        /// Plain entry, placed between the project-level and global entries.
        /// </summary>
        public static readonly UIActionDefinition StartServerConsole = new UIActionDefinition(typeof(UIActionCatalog).Name, "StartServerConsole");
        /// <summary>
        /// The "Global" prefix is the only difference from the project-level entries above; they
        /// are five separate strings.
        /// </summary>
        public static readonly UIActionDefinition GlobalPersons = new UIActionDefinition(typeof(UIActionCatalog).Name, "GlobalPersons");
        public static readonly UIActionDefinition GlobalTasks = new UIActionDefinition(typeof(UIActionCatalog).Name, "GlobalTasks");
        public static readonly UIActionDefinition GlobalSprints = new UIActionDefinition(typeof(UIActionCatalog).Name, "GlobalSprints");
        public static readonly UIActionDefinition GlobalProducts = new UIActionDefinition(typeof(UIActionCatalog).Name, "GlobalProducts");
        public static readonly UIActionDefinition GlobalTeams = new UIActionDefinition(typeof(UIActionCatalog).Name, "GlobalTeams");
        /// <summary>
        /// The properties entries for project, folder and diagram are plain. "ElementProperties"
        /// follows a little later.
        /// </summary>
        public static readonly UIActionDefinition ProjectProperties = new UIActionDefinition(typeof(UIActionCatalog).Name, "ProjectProperties");
        public static readonly UIActionDefinition FolderProperties = new UIActionDefinition(typeof(UIActionCatalog).Name, "FolderProperties");
        public static readonly UIActionDefinition DiagramProperties = new UIActionDefinition(typeof(UIActionCatalog).Name, "DiagramProperties");
        /// <summary>
        /// "Rename" differs from "RenameField" in the field region.
        /// </summary>
        public static readonly UIActionDefinition Rename = new UIActionDefinition(typeof(UIActionCatalog).Name, "Rename");
        /// <summary>
        /// Element properties and documentation are plain entries. "ElementDocumentation" differs
        /// from the dynamic-text "InsertDynamicElementDocumentation".
        /// </summary>
        public static readonly UIActionDefinition ElementProperties = new UIActionDefinition(typeof(UIActionCatalog).Name, "ElementProperties");
        public static readonly UIActionDefinition ElementDocumentation = new UIActionDefinition(typeof(UIActionCatalog).Name, "ElementDocumentation");
        /// <summary>
        /// Navigation to element and field source code uses two entries, separated by "Field" in
        /// the string.
        /// </summary>
        public static readonly UIActionDefinition NavigateToSourceCode = new UIActionDefinition(typeof(UIActionCatalog).Name, "NavigateToSourceCode");
        public static readonly UIActionDefinition NavigateToFieldSourceCode = new UIActionDefinition(typeof(UIActionCatalog).Name, "NavigateToFieldSourceCode");
        /// <summary>
        /// Element style and tagged values are plain. "ElementStyle" differs from
        /// "ElementNameStyle".
        /// </summary>
        public static readonly UIActionDefinition ElementStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "ElementStyle");
        public static readonly UIActionDefinition ElementTaggedValues = new UIActionDefinition(typeof(UIActionCatalog).Name, "ElementTaggedValues");
        /// <summary>
        /// "LabelPosition" precedes the specific position entries, each of which adds a suffix to
        /// the same prefix.
        /// </summary>
        public static readonly UIActionDefinition LabelPosition = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPosition");
        public static readonly UIActionDefinition LabelPositionLeft = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionLeft");
        public static readonly UIActionDefinition LabelPositionRight = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionRight");
        public static readonly UIActionDefinition LabelPositionTop = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionTop");
        public static readonly UIActionDefinition LabelPositionBottom = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionBottom");
        /// <summary>
        /// The "...Inside" positions are separate entries from the outside ones above. The corner
        /// variants name both sides in the literal.
        /// </summary>
        public static readonly UIActionDefinition LabelPositionLeftTopInside = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionLeftTopInside");
        public static readonly UIActionDefinition LabelPositionRightTopInside = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionRightTopInside");
        public static readonly UIActionDefinition LabelPositionLeftBottomInside = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionLeftBottomInside");
        public static readonly UIActionDefinition LabelPositionRightBottomInside = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionRightBottomInside");
        public static readonly UIActionDefinition LabelPositionLeftInside = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionLeftInside");
        public static readonly UIActionDefinition LabelPositionRightInside = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionRightInside");
        public static readonly UIActionDefinition LabelPositionTopInside = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionTopInside");
        public static readonly UIActionDefinition LabelPositionBottomInside = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionBottomInside");
        /// <summary>
        /// Last label-position entry. Adding another position needs a new field with a literal not
        /// used here.
        /// </summary>
        public static readonly UIActionDefinition LabelPositionCenterInside = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelPositionCenterInside");
        /// <summary>
        /// Drop-down entry named AddRelatedElements whose provider is
        /// MissingRelatedElementsDataProvider. Its label matches the name string.
        /// </summary>
        public static readonly UIActionDefinition AddRelatedElements = new UIActionDefinition(Default, "AddRelatedElements", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("AddRelatedElements"), itemsProvider: p => new DataProviders.MissingRelatedElementsDataProvider(p));
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition MoveToLayer = new UIActionDefinition(typeof(UIActionCatalog).Name, "MoveToLayer");
        /// <summary>
        /// Navigating to an element model version is a plain entry. The ElementModelVersions
        /// drop-down follows it.
        /// </summary>
        public static readonly UIActionDefinition NavigateToElementModelVersion = new UIActionDefinition(typeof(UIActionCatalog).Name, "NavigateToElementModelVersion");
        /// <summary>
        /// Drop-down entry labelled "ElementModelVersions" with ElementModelVersionsDataProvider.
        /// </summary>
        public static readonly UIActionDefinition ElementModelVersions = new UIActionDefinition(Default, "ElementModelVersions", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("ElementModelVersions"), itemsProvider: p => new DataProviders.ElementModelVersionsDataProvider(p));
        /// <summary>
        /// The nested-diagram and associate-diagram entries are plain, with the diagram source only
        /// in the literal.
        /// </summary>
        public static readonly UIActionDefinition AddNestedDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddNestedDiagram");
        public static readonly UIActionDefinition AssociateNewDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "AssociateNewDiagram");
        public static readonly UIActionDefinition AssociateExistingDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "AssociateExistingDiagram");
        /// <summary>
        /// The sort entries come in Ascending and Descending pairs. Each direction is its own
        /// string.
        /// </summary>
        public static readonly UIActionDefinition SortStereotypesAscending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortStereotypesAscending");
        public static readonly UIActionDefinition SortStereotypesDescending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortStereotypesDescending");
        /// <summary>
        /// Attribute sorts by name, type, visibility, nullability and keys, each in two directions,
        /// give ten separate entries.
        /// </summary>
        public static readonly UIActionDefinition SortAttributesByNameAscending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortAttributesByNameAscending");
        public static readonly UIActionDefinition SortAttributesByNameDescending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortAttributesByNameDescending");
        public static readonly UIActionDefinition SortAttributesByTypeAscending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortAttributesByTypeAscending");
        public static readonly UIActionDefinition SortAttributesByTypeDescending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortAttributesByTypeDescending");
        public static readonly UIActionDefinition SortAttributesByVisibilityAscending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortAttributesByVisibilityAscending");
        public static readonly UIActionDefinition SortAttributesByVisibilityDescending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortAttributesByVisibilityDescending");
        /// <summary>
        /// The nullability sort pair exists only for attributes. The operation sorts below have no
        /// nullability or key variants.
        /// </summary>
        public static readonly UIActionDefinition SortAttributesByNullabilityAscending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortAttributesByNullabilityAscending");
        public static readonly UIActionDefinition SortAttributesByNullabilityDescending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortAttributesByNullabilityDescending");
        public static readonly UIActionDefinition SortAttributesByKeysAscending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortAttributesByKeysAscending");
        public static readonly UIActionDefinition SortAttributesByKeysDescending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortAttributesByKeysDescending");
        /// <summary>
        /// Operation sorts cover name, type and visibility, giving six entries.
        /// </summary>
        public static readonly UIActionDefinition SortOperationsByNameAscending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortOperationsByNameAscending");
        public static readonly UIActionDefinition SortOperationsByNameDescending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortOperationsByNameDescending");
        public static readonly UIActionDefinition SortOperationsByTypeAscending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortOperationsByTypeAscending");
        public static readonly UIActionDefinition SortOperationsByTypeDescending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortOperationsByTypeDescending");
        public static readonly UIActionDefinition SortOperationsByVisibilityAscending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortOperationsByVisibilityAscending");
        public static readonly UIActionDefinition SortOperationsByVisibilityDescending = new UIActionDefinition(typeof(UIActionCatalog).Name, "SortOperationsByVisibilityDescending");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition IncludeLabelToMainBounds = new UIActionDefinition(typeof(UIActionCatalog).Name, "IncludeLabelToMainBounds");
        /// <summary>
        /// Adding and removing a point are plain entries.
        /// </summary>
        public static readonly UIActionDefinition AddPoint = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddPoint");
        public static readonly UIActionDefinition RemovePoint = new UIActionDefinition(typeof(UIActionCatalog).Name, "RemovePoint");
        /// <summary>
        /// Plain entry. "ReverseRelationship" differs from the connector-direction tool entries
        /// further down.
        /// </summary>
        public static readonly UIActionDefinition ReverseRelationship = new UIActionDefinition(typeof(UIActionCatalog).Name, "ReverseRelationship");
        /// <summary>
        /// Start, end, both and unlock-both relation-point entries are four plain definitions.
        /// </summary>
        public static readonly UIActionDefinition LockStartRelationPoint = new UIActionDefinition(typeof(UIActionCatalog).Name, "LockStartRelationPoint");
        public static readonly UIActionDefinition LockEndRelationPoint = new UIActionDefinition(typeof(UIActionCatalog).Name, "LockEndRelationPoint");
        public static readonly UIActionDefinition LockBothRelationEnds = new UIActionDefinition(typeof(UIActionCatalog).Name, "LockBothRelationEnds");
        public static readonly UIActionDefinition UnlockBothRelationEnds = new UIActionDefinition(typeof(UIActionCatalog).Name, "UnlockBothRelationEnds");
        /// <summary>
        /// Start and end absolute lock are paired plain entries.
        /// </summary>
        public static readonly UIActionDefinition StartAbsoluteLock = new UIActionDefinition(typeof(UIActionCatalog).Name, "StartAbsoluteLock");
        public static readonly UIActionDefinition EndAbsoluteLock = new UIActionDefinition(typeof(UIActionCatalog).Name, "EndAbsoluteLock");
        /// <summary>
        /// Plain entry. "SetLockToFields" is not one of the Lock/Unlock element pairs above.
        /// </summary>
        public static readonly UIActionDefinition SetLockToFields = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetLockToFields");
        /// <summary>
        /// Start and end auto-side entries are a pair with no shared state.
        /// </summary>
        public static readonly UIActionDefinition StartPointAutoSide = new UIActionDefinition(typeof(UIActionCatalog).Name, "StartPointAutoSide");
        public static readonly UIActionDefinition EndPointAutoSide = new UIActionDefinition(typeof(UIActionCatalog).Name, "EndPointAutoSide");
        /// <summary>
        /// "SetLineStyle" heads seven specific line-style entries. Each style word sits inside the
        /// literal between "Set" and "LineStyle".
        /// </summary>
        public static readonly UIActionDefinition SetLineStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetLineStyle");
        public static readonly UIActionDefinition SetStraightLineStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetStraightLineStyle");
        public static readonly UIActionDefinition SetRectangularLineStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRectangularLineStyle");
        public static readonly UIActionDefinition SetObliqueLineStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetObliqueLineStyle");
        public static readonly UIActionDefinition SetRoundedRectangularLineStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoundedRectangularLineStyle");
        public static readonly UIActionDefinition SetCurveLineStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetCurveLineStyle");
        public static readonly UIActionDefinition SetSmoothLineStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSmoothLineStyle");
        public static readonly UIActionDefinition SetCircleLineStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetCircleLineStyle");
        /// <summary>
        /// Plain entry whose string matches the field name. It ends the group before the field and
        /// property entries.
        /// </summary>
        public static readonly UIActionDefinition SetAutoPath = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetAutoPath");
    #region Field and property button items
        /// <summary>
        /// Start of the field-level entries. They use the same two-string form as the rest, and
        /// many mirror element-level entries with "Field" added to the string.
        /// </summary>
        public static readonly UIActionDefinition FieldProperties = new UIActionDefinition(typeof(UIActionCatalog).Name, "FieldProperties");
        /// <summary>
        /// Plain entry. "AddMissingRelationships" differs from "AddRelatedElements", which has a
        /// factory.
        /// </summary>
        public static readonly UIActionDefinition AddMissingRelationships = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddMissingRelationships");
        /// <summary>
        /// "MoveUpFields" and "MoveDownFields" differ from the element moves "MoveUp" and
        /// "MoveDown".
        /// </summary>
        public static readonly UIActionDefinition MoveUpFields = new UIActionDefinition(typeof(UIActionCatalog).Name, "MoveUpFields");
        public static readonly UIActionDefinition MoveDownFields = new UIActionDefinition(typeof(UIActionCatalog).Name, "MoveDownFields");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition RemoveFields = new UIActionDefinition(typeof(UIActionCatalog).Name, "RemoveFields");
        /// <summary>
        /// "FieldModifiers" is a plain entry, while "ElementModifiers" is a drop-down with a
        /// provider.
        /// </summary>
        public static readonly UIActionDefinition FieldModifiers = new UIActionDefinition(typeof(UIActionCatalog).Name, "FieldModifiers");
        /// <summary>
        /// "FieldVisibility" precedes four field visibility entries. Each adds "Field" to the
        /// element-level string.
        /// </summary>
        public static readonly UIActionDefinition FieldVisibility = new UIActionDefinition(typeof(UIActionCatalog).Name, "FieldVisibility");
        public static readonly UIActionDefinition PrivateField = new UIActionDefinition(typeof(UIActionCatalog).Name, "PrivateField");
        public static readonly UIActionDefinition ProtectedField = new UIActionDefinition(typeof(UIActionCatalog).Name, "ProtectedField");
        public static readonly UIActionDefinition PackageField = new UIActionDefinition(typeof(UIActionCatalog).Name, "PackageField");
        public static readonly UIActionDefinition PublicField = new UIActionDefinition(typeof(UIActionCatalog).Name, "PublicField");
        /// <summary>
        /// "SetFieldType" is plain, while "SetFieldTypeFlag" and "SetFieldTypeSize" are drop-downs.
        /// </summary>
        public static readonly UIActionDefinition SetFieldType = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetFieldType");
        /// <summary>
        /// Drop-down entry with TypeFlagsDataProvider, built from the items-provider parameter and
        /// true. It has no element-level twin among these entries.
        /// </summary>
        public static readonly UIActionDefinition SetFieldTypeFlag = new UIActionDefinition(Default, "SetFieldTypeFlag", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("SetFieldTypeFlag"), itemsProvider: p => new DataProviders.TypeFlagsDataProvider(p, true));
        /// <summary>
        /// Plain entry distinct from "Rename".
        /// </summary>
        public static readonly UIActionDefinition RenameField = new UIActionDefinition(typeof(UIActionCatalog).Name, "RenameField");
        /// <summary>
        /// Field flags such as abstract, virtual, static and ID are each a separate entry.
        /// "AbstractField" differs from the element-level "Abstract".
        /// </summary>
        public static readonly UIActionDefinition AbstractField = new UIActionDefinition(typeof(UIActionCatalog).Name, "AbstractField");
        public static readonly UIActionDefinition VirtualField = new UIActionDefinition(typeof(UIActionCatalog).Name, "VirtualField");
        public static readonly UIActionDefinition StaticField = new UIActionDefinition(typeof(UIActionCatalog).Name, "StaticField");
        public static readonly UIActionDefinition IdField = new UIActionDefinition(typeof(UIActionCatalog).Name, "IdField");
        /// <summary>
        /// Read-only, union, derived, sequence, query, ordered and unique are further independent
        /// field flags.
        /// </summary>
        public static readonly UIActionDefinition ReadOnlyField = new UIActionDefinition(typeof(UIActionCatalog).Name, "ReadOnlyField");
        public static readonly UIActionDefinition UnionField = new UIActionDefinition(typeof(UIActionCatalog).Name, "UnionField");
        public static readonly UIActionDefinition DerivedField = new UIActionDefinition(typeof(UIActionCatalog).Name, "DerivedField");
        public static readonly UIActionDefinition SequenceField = new UIActionDefinition(typeof(UIActionCatalog).Name, "SequenceField");
        public static readonly UIActionDefinition QueryField = new UIActionDefinition(typeof(UIActionCatalog).Name, "QueryField");
        public static readonly UIActionDefinition OrderedField = new UIActionDefinition(typeof(UIActionCatalog).Name, "OrderedField");
        public static readonly UIActionDefinition UniqueField = new UIActionDefinition(typeof(UIActionCatalog).Name, "UniqueField");
        /// <summary>
        /// Plain entry, separate from the element-level "AddStereotype".
        /// </summary>
        public static readonly UIActionDefinition AddStereotypeToField = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddStereotypeToField");
        /// <summary>
        /// "SetElementType" sits in the field region but has no "Field" in its string.
        /// </summary>
        public static readonly UIActionDefinition SetElementType = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetElementType");
        /// <summary>
        /// Drop-down entry labelled "SetFieldTypeSize" with TypeSizesDataProvider. Unlike the
        /// type-flag provider, it takes no boolean.
        /// </summary>
        public static readonly UIActionDefinition SetFieldTypeSize = new UIActionDefinition(Default, "SetFieldTypeSize", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("SetFieldTypeSize"), itemsProvider: p => new DataProviders.TypeSizesDataProvider(p));
        /// <summary>
        /// The field-name adjustments repeat the element-level set with "AdjustFieldName..."
        /// strings, so editing one set does not change the other.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNames = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustFieldNames");
        public static readonly UIActionDefinition AdjustFieldNameAddHyphens = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustFieldNameAddHyphens");
        public static readonly UIActionDefinition AdjustFieldNameAddUnderscores = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustFieldNameAddUnderscores");
        public static readonly UIActionDefinition AdjustFieldNameCamelCase = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustFieldNameCamelCase");
        public static readonly UIActionDefinition AdjustFieldNameCapitalizeFirst = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustFieldNameCapitalizeFirst");
        public static readonly UIActionDefinition AdjustFieldNameInvertCase = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustFieldNameInvertCase");
        public static readonly UIActionDefinition AdjustFieldNameLowerCase = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustFieldNameLowerCase");
        /// <summary>
        /// Plain entry that keeps the plural "Whitespaces" like its element-level twin.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNameRemoveWhitespaces = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustFieldNameRemoveWhitespaces");
        public static readonly UIActionDefinition AdjustFieldNameUpperCase = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustFieldNameUpperCase");
        public static readonly UIActionDefinition AdjustFieldNamePascalCase = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustFieldNamePascalCase");
        public static readonly UIActionDefinition AdjustFieldNameSpacedWords = new UIActionDefinition(typeof(UIActionCatalog).Name, "AdjustFieldNameSpacedWords");
        /// <summary>
        /// Plain entry. "AutoSizeLabel" differs from "AutoSize".
        /// </summary>
        public static readonly UIActionDefinition AutoSizeLabel = new UIActionDefinition(typeof(UIActionCatalog).Name, "AutoSizeLabel");
        /// <summary>
        /// "DefaultLabelAnchor" comes before the specific anchors, each with a "LabelAnchorTo..."
        /// literal.
        /// </summary>
        public static readonly UIActionDefinition DefaultLabelAnchor = new UIActionDefinition(typeof(UIActionCatalog).Name, "DefaultLabelAnchor");
        public static readonly UIActionDefinition LabelAnchorToStartPoint = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelAnchorToStartPoint");
        public static readonly UIActionDefinition LabelAnchorToMiddlePoint = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelAnchorToMiddlePoint");
        public static readonly UIActionDefinition LabelAnchorToEndPoint = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelAnchorToEndPoint");
        /// <summary>
        /// Start- and end-element anchors are separate from the start- and end-point anchors above.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToStartElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelAnchorToStartElement");
        public static readonly UIActionDefinition LabelAnchorToEndElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelAnchorToEndElement");
        /// <summary>
        /// The four border anchors name a side in the literal and are independent entries.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToLeftBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelAnchorToLeftBorder");
        public static readonly UIActionDefinition LabelAnchorToRightBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelAnchorToRightBorder");
        public static readonly UIActionDefinition LabelAnchorToTopBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelAnchorToTopBorder");
        public static readonly UIActionDefinition LabelAnchorToBottomBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelAnchorToBottomBorder");
        /// <summary>
        /// Last anchor entry of the field region. Its target word "Diagram" appears only in the
        /// string.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "LabelAnchorToDiagram");
    #endregion
    #region Diagram button specific actions
        /// <summary>
        /// Start of the diagram-specific entries. The screen-flow interaction entries are plain,
        /// one per interaction kind.
        /// </summary>
        public static readonly UIActionDefinition SetScreenFlowInteractionNone = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenFlowInteractionNone");
        public static readonly UIActionDefinition SetScreenFlowInteractionKeyboard = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenFlowInteractionKeyboard");
        public static readonly UIActionDefinition SetScreenFlowInteractionMouse = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenFlowInteractionMouse");
        /// <summary>
        /// "KeyboardAndMouse" is its own entry, not a combination of the keyboard and mouse entries
        /// above.
        /// </summary>
        public static readonly UIActionDefinition SetScreenFlowInteractionKeyboardAndMouse = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenFlowInteractionKeyboardAndMouse");
        public static readonly UIActionDefinition SetScreenFlowInteractionStylus = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenFlowInteractionStylus");
        public static readonly UIActionDefinition SetScreenFlowInteractionTouch = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenFlowInteractionTouch");
        public static readonly UIActionDefinition SetScreenFlowInteractionTimer = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenFlowInteractionTimer");
        /// <summary>
        /// The screen-type entries are plain, one per type. Adding a type needs a new literal.
        /// </summary>
        public static readonly UIActionDefinition SetScreenTypeBrowser = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenTypeBrowser");
        public static readonly UIActionDefinition SetScreenTypeFullScreen = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenTypeFullScreen");
        public static readonly UIActionDefinition SetScreenTypeGeneral = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenTypeGeneral");
        public static readonly UIActionDefinition SetScreenTypeScreen = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenTypeScreen");
        public static readonly UIActionDefinition SetScreenTypeSmartphone = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenTypeSmartphone");
        public static readonly UIActionDefinition SetScreenTypeTablet = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenTypeTablet");
        public static readonly UIActionDefinition SetScreenTypeWindow = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetScreenTypeWindow");
        /// <summary>
        /// The four UI window toggles are separate entries for the close button, maximize button,
        /// minimize button and size grip.
        /// </summary>
        public static readonly UIActionDefinition ToggleUIWindowCloseButton = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleUIWindowCloseButton");
        public static readonly UIActionDefinition ToggleUIWindowMaximizeButton = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleUIWindowMaximizeButton");
        public static readonly UIActionDefinition ToggleUIWindowMinimizeButton = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleUIWindowMinimizeButton");
        public static readonly UIActionDefinition ToggleUIWindowSizeGrip = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleUIWindowSizeGrip");
        /// <summary>
        /// Plain entry. The checkbox entries follow it.
        /// </summary>
        public static readonly UIActionDefinition ToggleUIComboBoxDropDownList = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleUIComboBoxDropDownList");
        /// <summary>
        /// Checked, unchecked and indeterminate are three separate set entries rather than one
        /// toggle.
        /// </summary>
        public static readonly UIActionDefinition SetCheckedUICheckBox = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetCheckedUICheckBox");
        public static readonly UIActionDefinition SetUncheckedUICheckBox = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetUncheckedUICheckBox");
        public static readonly UIActionDefinition SetIndeterminateUICheckBox = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetIndeterminateUICheckBox");
        /// <summary>
        /// The radio-button, on-off and progress-bar toggles are plain entries.
        /// </summary>
        public static readonly UIActionDefinition ToggleUIRadioButtonChecked = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleUIRadioButtonChecked");
        public static readonly UIActionDefinition ToggleUIOnOffButton = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleUIOnOffButton");
        public static readonly UIActionDefinition ToggleUIProgressBarPercentage = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleUIProgressBarPercentage");
        /// <summary>
        /// The paragraph-type entries are plain. "LoremIpsum", "SchematicLines" and
        /// "SchematicWaves" exist only in the strings.
        /// </summary>
        public static readonly UIActionDefinition SetUIParagraphTypeLoremIpsum = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetUIParagraphTypeLoremIpsum");
        public static readonly UIActionDefinition SetUIParagraphTypeSchematicLines = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetUIParagraphTypeSchematicLines");
        public static readonly UIActionDefinition SetUIParagraphTypeSchematicWaves = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetUIParagraphTypeSchematicWaves");
        /// <summary>
        /// The four alert-type entries are independent, each naming its kind in the literal.
        /// </summary>
        public static readonly UIActionDefinition SetUIAlertTypeInfo = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetUIAlertTypeInfo");
        public static readonly UIActionDefinition SetUIAlertTypeWarning = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetUIAlertTypeWarning");
        public static readonly UIActionDefinition SetUIAlertTypeQuestion = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetUIAlertTypeQuestion");
        public static readonly UIActionDefinition SetUIAlertTypeError = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetUIAlertTypeError");
        /// <summary>
        /// The caption entries are plain. "SetSchematicLinesCaption" differs from
        /// "SetUIParagraphTypeSchematicLines".
        /// </summary>
        public static readonly UIActionDefinition SetCustomTextCaption = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetCustomTextCaption");
        public static readonly UIActionDefinition SetSchematicLinesCaption = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSchematicLinesCaption");
        public static readonly UIActionDefinition SetSchematicWavesCaption = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSchematicWavesCaption");
        /// <summary>
        /// The SysML flow-port entries are plain. The direction or kind follows "SetSysMLFlowPort"
        /// in each literal.
        /// </summary>
        public static readonly UIActionDefinition SetSysMLFlowPortDefault = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSysMLFlowPortDefault");
        public static readonly UIActionDefinition SetSysMLFlowPortIn = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSysMLFlowPortIn");
        public static readonly UIActionDefinition SetSysMLFlowPortOut = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSysMLFlowPortOut");
        public static readonly UIActionDefinition SetSysMLFlowPortInOut = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSysMLFlowPortInOut");
        public static readonly UIActionDefinition SetSysMLFlowPortConjugated = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSysMLFlowPortConjugated");
        /// <summary>
        /// The ORM primary-key toggle and unique-group setter are plain entries.
        /// </summary>
        public static readonly UIActionDefinition ToggleOrmPrimaryKey = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleOrmPrimaryKey");
        public static readonly UIActionDefinition SetOrmUniqueGroup = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetOrmUniqueGroup");
        /// <summary>
        /// Plain entry; the ERD entity toggles follow.
        /// </summary>
        public static readonly UIActionDefinition CreateAssociationEntity = new UIActionDefinition(typeof(UIActionCatalog).Name, "CreateAssociationEntity");
        /// <summary>
        /// The ERD entity toggles for primary key, foreign key, nullable and auto-increment are
        /// four separate strings.
        /// </summary>
        public static readonly UIActionDefinition ToggleErdEntityPrimaryKey = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleErdEntityPrimaryKey");
        public static readonly UIActionDefinition ToggleErdEntityForeignKey = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleErdEntityForeignKey");
        public static readonly UIActionDefinition ToggleErdEntityNullable = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleErdEntityNullable");
        public static readonly UIActionDefinition ToggleErdEntityAutoIncrement = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleErdEntityAutoIncrement");
        /// <summary>
        /// Plain entry that keeps the spelling "Dependant", matching its field name.
        /// </summary>
        public static readonly UIActionDefinition ToggleDependantEntity = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleDependantEntity");
        /// <summary>
        /// The two IDEF1X toggles keep "Idef1x" in both field name and string exactly as written.
        /// </summary>
        public static readonly UIActionDefinition ToggleIdef1xCategoryDiscriminatorComplete = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleIdef1xCategoryDiscriminatorComplete");
        public static readonly UIActionDefinition ToggleIdef1xRelationshipIdentifying = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleIdef1xRelationshipIdentifying");
        /// <summary>
        /// The Chen attribute setters name their kind in the literal. "SetErdChenAttributeStandard"
        /// is a separate entry, not a reset of the others.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenAttributeKey = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenAttributeKey");
        public static readonly UIActionDefinition SetErdChenAttributeWeakKey = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenAttributeWeakKey");
        public static readonly UIActionDefinition SetErdChenAttributeDerived = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenAttributeDerived");
        public static readonly UIActionDefinition SetErdChenAttributeMultiValue = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenAttributeMultiValue");
        public static readonly UIActionDefinition SetErdChenAttributeStandard = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenAttributeStandard");
        /// <summary>
        /// The Chen entity, relationship and participation setters each come in small sets of
        /// standard and special variants, all plain entries.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenEntityStandard = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenEntityStandard");
        public static readonly UIActionDefinition SetErdChenEntityWeak = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenEntityWeak");
        public static readonly UIActionDefinition SetErdChenRelationshipStandard = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenRelationshipStandard");
        public static readonly UIActionDefinition SetErdChenRelationshipWeak = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenRelationshipWeak");
        public static readonly UIActionDefinition SetErdChenRelationshipAssociativeEntity = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenRelationshipAssociativeEntity");
        public static readonly UIActionDefinition SetErdChenParticipationStandard = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenParticipationStandard");
        public static readonly UIActionDefinition SetErdChenParticipationOptional = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenParticipationOptional");
        public static readonly UIActionDefinition SetErdChenParticipationTotal = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetErdChenParticipationTotal");
        /// <summary>
        /// General, aggregation and composition association types are three plain entries.
        /// </summary>
        public static readonly UIActionDefinition SetGeneralAssociationType = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetGeneralAssociationType");
        public static readonly UIActionDefinition SetAggregationAssociationType = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetAggregationAssociationType");
        public static readonly UIActionDefinition SetCompositionAssociationType = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetCompositionAssociationType");
        /// <summary>
        /// Drop-down entry labelled "SetUmlFrameType" with UmlFrameTypesDataProvider.
        /// </summary>
        public static readonly UIActionDefinition SetUmlFrameType = new UIActionDefinition(Default, "SetUmlFrameType", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("SetUmlFrameType"), itemsProvider: p => new DataProviders.UmlFrameTypesDataProvider(p));
        /// <summary>
        /// Drop-down twin of SetUmlFrameType that uses SysMLFrameTypesDataProvider. The field name
        /// spells "SysMl", while the provider type spells "SysML".
        /// </summary>
        public static readonly UIActionDefinition SetSysMlFrameType = new UIActionDefinition(Default, "SetSysMlFrameType", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("SetSysMlFrameType"), itemsProvider: p => new DataProviders.SysMLFrameTypesDataProvider(p));
        /// <summary>
        /// Vertical and horizontal orientation are plain. They differ from the later portrait and
        /// landscape entries.
        /// </summary>
        public static readonly UIActionDefinition SetVerticalOrientation = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetVerticalOrientation");
        public static readonly UIActionDefinition SetHorizontalOrientation = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetHorizontalOrientation");
        /// <summary>
        /// The two swimlane toggles are plain entries.
        /// </summary>
        public static readonly UIActionDefinition ToggleSwimlaneClosedBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleSwimlaneClosedBorder");
        public static readonly UIActionDefinition ToggleCollapsedSwimlane = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleCollapsedSwimlane");
        /// <summary>
        /// Plain entries for the port representation and the package-name toggle.
        /// </summary>
        public static readonly UIActionDefinition ShowPortFullRepresentation = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowPortFullRepresentation");
        public static readonly UIActionDefinition TogglePackageNameInBody = new UIActionDefinition(typeof(UIActionCatalog).Name, "TogglePackageNameInBody");
        /// <summary>
        /// The four brace entries are independent, with the side given only in the name string.
        /// </summary>
        public static readonly UIActionDefinition SetLeftBrace = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetLeftBrace");
        public static readonly UIActionDefinition SetRightBrace = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRightBrace");
        public static readonly UIActionDefinition SetTopBrace = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTopBrace");
        public static readonly UIActionDefinition SetBottomBrace = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBottomBrace");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition ShowUseCaseDefinition = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowUseCaseDefinition");
        /// <summary>
        /// Adding text to a drawing and adding a drawing to the library are separate plain entries.
        /// </summary>
        public static readonly UIActionDefinition AddTextToDrawing = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddTextToDrawing");
        public static readonly UIActionDefinition AddToDrawingLibrary = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddToDrawingLibrary");
        /// <summary>
        /// The getter-and-setter and attribute-relationship additions are plain entries.
        /// </summary>
        public static readonly UIActionDefinition AddGetterAndSetterToAttribute = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddGetterAndSetterToAttribute");
        public static readonly UIActionDefinition AddAttributeRelationship = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddAttributeRelationship");
        /// <summary>
        /// Plain entry. Its literal includes "Uml" and "Sequence" exactly as the field name does.
        /// </summary>
        public static readonly UIActionDefinition ToggleUmlSequenceActionAsynchronous = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleUmlSequenceActionAsynchronous");
        /// <summary>
        /// The Grafcet action setters are plain, one per action kind.
        /// </summary>
        public static readonly UIActionDefinition SetGrafcetStandardAction = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetGrafcetStandardAction");
        public static readonly UIActionDefinition SetGrafcetForcingOrderAction = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetGrafcetForcingOrderAction");
        public static readonly UIActionDefinition SetGrafcetOnActivationAction = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetGrafcetOnActivationAction");
        public static readonly UIActionDefinition SetGrafcetOnDeactivationAction = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetGrafcetOnDeactivationAction");
        public static readonly UIActionDefinition SetGrafcetOnEventAction = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetGrafcetOnEventAction");
        public static readonly UIActionDefinition SetGrafcetConditionalAction = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetGrafcetConditionalAction");
        /// <summary>
        /// The BPMN gateway setters are plain. The combined "ExclusiveEventBased" and
        /// "ParallelEventBased" entries are separate from the single-kind entries.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnGatewayExclusive = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnGatewayExclusive");
        public static readonly UIActionDefinition SetBpmnGatewayEventBased = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnGatewayEventBased");
        public static readonly UIActionDefinition SetBpmnGatewayParallel = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnGatewayParallel");
        public static readonly UIActionDefinition SetBpmnGatewayInclusive = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnGatewayInclusive");
        public static readonly UIActionDefinition SetBpmnGatewayComplex = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnGatewayComplex");
        public static readonly UIActionDefinition SetBpmnGatewayExclusiveEventBased = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnGatewayExclusiveEventBased");
        public static readonly UIActionDefinition SetBpmnGatewayParallelEventBased = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnGatewayParallelEventBased");
        /// <summary>
        /// The three BPMN message-visibility entries are plain, each with its own literal.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnMessageVisibilityUnspecified = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnMessageVisibilityUnspecified");
        public static readonly UIActionDefinition SetBpmnMessageVisibilityInitiating = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnMessageVisibilityInitiating");
        public static readonly UIActionDefinition SetBpmnMessageVisibilityNonInitiating = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnMessageVisibilityNonInitiating");
        /// <summary>
        /// The BPMN event-trigger setters are plain, one per trigger kind.
        /// "SetBpmnEventParallelMultiple" is distinct from "SetBpmnEventMultiple".
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventNone = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventNone");
        public static readonly UIActionDefinition SetBpmnEventMessage = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventMessage");
        public static readonly UIActionDefinition SetBpmnEventTimer = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventTimer");
        public static readonly UIActionDefinition SetBpmnEventEscalation = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventEscalation");
        public static readonly UIActionDefinition SetBpmnEventConditional = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventConditional");
        public static readonly UIActionDefinition SetBpmnEventLink = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventLink");
        public static readonly UIActionDefinition SetBpmnEventError = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventError");
        public static readonly UIActionDefinition SetBpmnEventCancel = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventCancel");
        public static readonly UIActionDefinition SetBpmnEventCompensation = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventCompensation");
        public static readonly UIActionDefinition SetBpmnEventSignal = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventSignal");
        public static readonly UIActionDefinition SetBpmnEventMultiple = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventMultiple");
        public static readonly UIActionDefinition SetBpmnEventParallelMultiple = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventParallelMultiple");
        public static readonly UIActionDefinition SetBpmnEventTerminate = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventTerminate");
        /// <summary>
        /// The start, intermediate and end setters share the "SetBpmnEvent" prefix with the trigger
        /// entries above but are separate strings.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventStart = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventStart");
        public static readonly UIActionDefinition SetBpmnEventIntermediate = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventIntermediate");
        public static readonly UIActionDefinition SetBpmnEventEnd = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnEventEnd");
        /// <summary>
        /// The five BPMN activity-marker toggles are plain. "ParallelMI" and "SequentialMI" keep
        /// their capitals in both the field name and the string.
        /// </summary>
        public static readonly UIActionDefinition ToggleBpmnActivityLoopMarker = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleBpmnActivityLoopMarker");
        public static readonly UIActionDefinition ToggleBpmnActivityParallelMIMarker = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleBpmnActivityParallelMIMarker");
        public static readonly UIActionDefinition ToggleBpmnActivitySequentialMIMarker = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleBpmnActivitySequentialMIMarker");
        public static readonly UIActionDefinition ToggleBpmnActivityAdHocMarker = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleBpmnActivityAdHocMarker");
        public static readonly UIActionDefinition ToggleBpmnActivityCompensationMarker = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleBpmnActivityCompensationMarker");
        /// <summary>
        /// The BPMN task-type setters are plain, one per task kind, all with the "SetBpmnActivity"
        /// prefix.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnActivityAbstractTask = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnActivityAbstractTask");
        public static readonly UIActionDefinition SetBpmnActivitySendTask = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnActivitySendTask");
        public static readonly UIActionDefinition SetBpmnActivityReceiveTask = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnActivityReceiveTask");
        public static readonly UIActionDefinition SetBpmnActivityUserTask = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnActivityUserTask");
        public static readonly UIActionDefinition SetBpmnActivityManualTask = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnActivityManualTask");
        public static readonly UIActionDefinition SetBpmnActivityBusinessRuleTask = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnActivityBusinessRuleTask");
        public static readonly UIActionDefinition SetBpmnActivityServiceTask = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnActivityServiceTask");
        public static readonly UIActionDefinition SetBpmnActivityScriptTask = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBpmnActivityScriptTask");
        /// <summary>
        /// The roadmap label shapes are plain entries. The shape word follows "SetRoadmapLabel" in
        /// each literal.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapLabelDefault = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapLabelDefault");
        public static readonly UIActionDefinition SetRoadmapLabelHexagon = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapLabelHexagon");
        public static readonly UIActionDefinition SetRoadmapLabelLeftPentagon = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapLabelLeftPentagon");
        public static readonly UIActionDefinition SetRoadmapLabelRightPentagon = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapLabelRightPentagon");
        public static readonly UIActionDefinition SetRoadmapLabelLeftArrow = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapLabelLeftArrow");
        public static readonly UIActionDefinition SetRoadmapLabelRightArrow = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapLabelRightArrow");
        public static readonly UIActionDefinition SetRoadmapLabelLeftTab = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapLabelLeftTab");
        public static readonly UIActionDefinition SetRoadmapLabelRightTab = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapLabelRightTab");
        public static readonly UIActionDefinition SetRoadmapLabelRounded = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapLabelRounded");
        /// <summary>
        /// The roadmap milestone shapes form a separate set. "SetRoadmapMilestoneHexagon" differs
        /// from "SetRoadmapLabelHexagon".
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapMilestoneDefault = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapMilestoneDefault");
        public static readonly UIActionDefinition SetRoadmapMilestoneRibbon = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapMilestoneRibbon");
        public static readonly UIActionDefinition SetRoadmapMilestoneHexagon = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapMilestoneHexagon");
        public static readonly UIActionDefinition SetRoadmapMilestoneUpArrow = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapMilestoneUpArrow");
        public static readonly UIActionDefinition SetRoadmapMilestoneDownArrow = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapMilestoneDownArrow");
        public static readonly UIActionDefinition SetRoadmapMilestoneTopBookmark = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapMilestoneTopBookmark");
        public static readonly UIActionDefinition SetRoadmapMilestoneBottomBookmark = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapMilestoneBottomBookmark");
        public static readonly UIActionDefinition SetRoadmapMilestoneTopStripe = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapMilestoneTopStripe");
        public static readonly UIActionDefinition SetRoadmapMilestoneBottomStripe = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapMilestoneBottomStripe");
        public static readonly UIActionDefinition SetRoadmapMilestoneLeftArrow = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapMilestoneLeftArrow");
        public static readonly UIActionDefinition SetRoadmapMilestoneRightArrow = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRoadmapMilestoneRightArrow");
        /// <summary>
        /// The "Ted" time-frame setters are plain. Each frame word sits between "SetTed" and
        /// "TimeFrame" in the string.
        /// </summary>
        public static readonly UIActionDefinition SetTedUnknownTimeFrame = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedUnknownTimeFrame");
        public static readonly UIActionDefinition SetTedUndefinedTimeFrame = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedUndefinedTimeFrame");
        public static readonly UIActionDefinition SetTedBriefTaskTimeFrame = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedBriefTaskTimeFrame");
        public static readonly UIActionDefinition SetTedDailyTaskTimeFrame = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedDailyTaskTimeFrame");
        public static readonly UIActionDefinition SetTedShortTermTaskTimeFrame = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedShortTermTaskTimeFrame");
        public static readonly UIActionDefinition SetTedMidTermTaskTimeFrame = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedMidTermTaskTimeFrame");
        public static readonly UIActionDefinition SetTedExtendedTaskTimeFrame = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedExtendedTaskTimeFrame");
        public static readonly UIActionDefinition SetTedLongTermTaskTimeFrame = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedLongTermTaskTimeFrame");
        public static readonly UIActionDefinition SetTedMilestoneTaskTimeFrame = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedMilestoneTaskTimeFrame");
        /// <summary>
        /// The uncertainty setters run from None to Complete, five separate entries.
        /// </summary>
        public static readonly UIActionDefinition SetTedTaskNoneUncertainty = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedTaskNoneUncertainty");
        public static readonly UIActionDefinition SetTedTaskLowUncertainty = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedTaskLowUncertainty");
        public static readonly UIActionDefinition SetTedTaskMediumUncertainty = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedTaskMediumUncertainty");
        public static readonly UIActionDefinition SetTedTaskHighUncertainty = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedTaskHighUncertainty");
        public static readonly UIActionDefinition SetTedTaskCompleteUncertainty = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedTaskCompleteUncertainty");
        /// <summary>
        /// The task-status setters are four plain entries.
        /// </summary>
        public static readonly UIActionDefinition SetTedDraftTaskStatus = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedDraftTaskStatus");
        public static readonly UIActionDefinition SetTedAcceptedTaskStatus = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedAcceptedTaskStatus");
        public static readonly UIActionDefinition SetTedRejectedTaskStatus = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedRejectedTaskStatus");
        public static readonly UIActionDefinition SetTedDoneTaskStatus = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedDoneTaskStatus");
        /// <summary>
        /// The task-kind setters are seven plain entries, including "Other".
        /// </summary>
        public static readonly UIActionDefinition SetTedAnalysisTaskKind = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedAnalysisTaskKind");
        public static readonly UIActionDefinition SetTedDesignTaskKind = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedDesignTaskKind");
        public static readonly UIActionDefinition SetTedProgrammingTaskKind = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedProgrammingTaskKind");
        public static readonly UIActionDefinition SetTedDocumentationTaskKind = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedDocumentationTaskKind");
        public static readonly UIActionDefinition SetTedDeploymentTaskKind = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedDeploymentTaskKind");
        public static readonly UIActionDefinition SetTedTestTaskKind = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedTestTaskKind");
        public static readonly UIActionDefinition SetTedOtherTaskKind = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTedOtherTaskKind");
        /// <summary>
        /// The behavior-tree node setters are plain. The node kinds below are independent entries.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeReference = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeReference");
        public static readonly UIActionDefinition SetBehaviorTreeNodeReversion = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeReversion");
        public static readonly UIActionDefinition SetBehaviorTreeNodeBranchKill = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeBranchKill");
        public static readonly UIActionDefinition SetBehaviorTreeNodeSynchronisation = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeSynchronisation");
        public static readonly UIActionDefinition SetBehaviorTreeNodeMay = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeMay");
        public static readonly UIActionDefinition SetBehaviorTreeNodeStartNew = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeStartNew");
        public static readonly UIActionDefinition SetBehaviorTreeNodeAnd = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeAnd");
        public static readonly UIActionDefinition SetBehaviorTreeNodeOr = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeOr");
        public static readonly UIActionDefinition SetBehaviorTreeNodeXor = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeXor");
        /// <summary>
        /// The behavior-kind setters share the "SetBehaviorTreeNode" prefix with the node setters
        /// above but end in "Behavior".
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeOriginalBehavior = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeOriginalBehavior");
        public static readonly UIActionDefinition SetBehaviorTreeNodeImpliedBehavior = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeImpliedBehavior");
        public static readonly UIActionDefinition SetBehaviorTreeNodeMissingBehavior = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeMissingBehavior");
        public static readonly UIActionDefinition SetBehaviorTreeNodeUpdatedBehavior = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeUpdatedBehavior");
        public static readonly UIActionDefinition SetBehaviorTreeNodeDeletedBehavior = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeDeletedBehavior");
        public static readonly UIActionDefinition SetBehaviorTreeNodeDesignRefinementBehavior = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBehaviorTreeNodeDesignRefinementBehavior");
    #endregion
    #region Diagram template specific items
        /// <summary>
        /// Start of the diagram-template entries. The "...InDiagram" toggles below each have a twin
        /// without that suffix, declared after them.
        /// </summary>
        public static readonly UIActionDefinition ShowPartsInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowPartsInDiagram");
        /// <summary>
        /// "ToggleCustomIdInDiagram" and "ToggleCustomId" are separate strings, so diagram-level
        /// and element-level toggles stay apart.
        /// </summary>
        public static readonly UIActionDefinition ToggleCustomIdInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleCustomIdInDiagram");
        public static readonly UIActionDefinition ToggleAttributesInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleAttributesInDiagram");
        public static readonly UIActionDefinition ToggleOperationsInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleOperationsInDiagram");
        public static readonly UIActionDefinition ToggleOperationParametersInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleOperationParametersInDiagram");
        public static readonly UIActionDefinition ToggleStereotypesInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleStereotypesInDiagram");
        public static readonly UIActionDefinition ToggleTaggedValuesInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleTaggedValuesInDiagram");
        /// <summary>
        /// Plain entry. Its element-level twin "ToggleFields" appears in the next block.
        /// </summary>
        public static readonly UIActionDefinition ToggleFieldsInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleFieldsInDiagram");
        public static readonly UIActionDefinition ToggleFieldTaggedValuesInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleFieldTaggedValuesInDiagram");
        public static readonly UIActionDefinition ToggleSpecialIndicatorsInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleSpecialIndicatorsInDiagram");
        public static readonly UIActionDefinition ToggleEmptyCompartmentsInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleEmptyCompartmentsInDiagram");
        public static readonly UIActionDefinition ToggleExtensionPointsInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleExtensionPointsInDiagram");
        public static readonly UIActionDefinition ToggleTemplateParametersInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleTemplateParametersInDiagram");
        /// <summary>
        /// Plain entries for nullability and labels, each with an element-level twin below.
        /// </summary>
        public static readonly UIActionDefinition ToggleNullabilityInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleNullabilityInDiagram");
        public static readonly UIActionDefinition ToggleLabelsInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleLabelsInDiagram");
        public static readonly UIActionDefinition ToggleSequenceNumberInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleSequenceNumberInDiagram");
        public static readonly UIActionDefinition ToggleAttributeVisibilityInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleAttributeVisibilityInDiagram");
        public static readonly UIActionDefinition ToggleAssociationAttributesInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleAssociationAttributesInDiagram");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition ToggleSuperElementsNamesInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleSuperElementsNamesInDiagram");
        public static readonly UIActionDefinition ToggleInheritedFieldsInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleInheritedFieldsInDiagram");
        public static readonly UIActionDefinition ToggleOperationVisibilityInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleOperationVisibilityInDiagram");
        /// <summary>
        /// The name, parent-name and description toggles follow the same diagram and element split.
        /// </summary>
        public static readonly UIActionDefinition ToggleNameInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleNameInDiagram");
        public static readonly UIActionDefinition ToggleParentNameInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleParentNameInDiagram");
        public static readonly UIActionDefinition ToggleDescriptionInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleDescriptionInDiagram");
        public static readonly UIActionDefinition ToggleFieldDescriptionInDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleFieldDescriptionInDiagram");
        /// <summary>
        /// Start of the element-level visibility entries. "ShowElementParts" pairs with
        /// "ShowPartsInDiagram", with the words in a different order.
        /// </summary>
        public static readonly UIActionDefinition ShowElementParts = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowElementParts");
        public static readonly UIActionDefinition ToggleCustomId = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleCustomId");
        /// <summary>
        /// The element-level toggles repeat the "...InDiagram" set without the suffix. They are
        /// declared in a different order from their diagram twins.
        /// </summary>
        public static readonly UIActionDefinition ToggleAttributes = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleAttributes");
        public static readonly UIActionDefinition ToggleAssociationAttributes = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleAssociationAttributes");
        public static readonly UIActionDefinition ToggleInheritedFields = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleInheritedFields");
        public static readonly UIActionDefinition ToggleSuperElementsNames = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleSuperElementsNames");
        public static readonly UIActionDefinition ToggleOperations = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleOperations");
        public static readonly UIActionDefinition ToggleOperationParameters = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleOperationParameters");
        public static readonly UIActionDefinition ToggleStereotypes = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleStereotypes");
        public static readonly UIActionDefinition ToggleTaggedValues = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleTaggedValues");
        public static readonly UIActionDefinition ToggleFields = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleFields");
        /// <summary>
        /// "ToggleLabels" comes before "ToggleFieldTaggedValues" here, while the diagram-level
        /// order differs. Order among plain entries has no effect.
        /// </summary>
        public static readonly UIActionDefinition ToggleLabels = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleLabels");
        public static readonly UIActionDefinition ToggleFieldTaggedValues = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleFieldTaggedValues");
        public static readonly UIActionDefinition ToggleSpecialIndicators = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleSpecialIndicators");
        public static readonly UIActionDefinition ToggleEmptyCompartments = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleEmptyCompartments");
        public static readonly UIActionDefinition ToggleExtensionPoints = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleExtensionPoints");
        public static readonly UIActionDefinition ToggleTemplateParameters = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleTemplateParameters");
        public static readonly UIActionDefinition ToggleNullability = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleNullability");
        public static readonly UIActionDefinition ToggleSequenceNumber = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleSequenceNumber");
        public static readonly UIActionDefinition ToggleAttributeVisibility = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleAttributeVisibility");
        /// <summary>
        /// Plain entries, each the element-level twin of an "...InDiagram" toggle.
        /// </summary>
        public static readonly UIActionDefinition ToggleOperationVisibility = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleOperationVisibility");
        public static readonly UIActionDefinition ToggleName = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleName");
        public static readonly UIActionDefinition ToggleParentName = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleParentName");
        public static readonly UIActionDefinition ToggleDescription = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleDescription");
        public static readonly UIActionDefinition ToggleFieldDescription = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleFieldDescription");
        /// <summary>
        /// "ToggleData" has no "...InDiagram" twin among these entries.
        /// </summary>
        public static readonly UIActionDefinition ToggleData = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleData");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition ResetPartVisibilityToDefaults = new UIActionDefinition(typeof(UIActionCatalog).Name, "ResetPartVisibilityToDefaults");
        /// <summary>
        /// "DiagramElementNameStyle" heads the diagram-level name-style setters. Each adds a style
        /// word after "SetDiagramNameStyleTo".
        /// </summary>
        public static readonly UIActionDefinition DiagramElementNameStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "DiagramElementNameStyle");
        public static readonly UIActionDefinition SetDiagramNameStyleToDefault = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetDiagramNameStyleToDefault");
        public static readonly UIActionDefinition SetDiagramNameStyleToLocalNameAutoParents = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetDiagramNameStyleToLocalNameAutoParents");
        /// <summary>
        /// The "AutoParents" and "WithParents" variants are separate entries from the plain local
        /// and fully qualified name styles.
        /// </summary>
        public static readonly UIActionDefinition SetDiagramNameStyleToFullyQualifiedNameAutoParents = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetDiagramNameStyleToFullyQualifiedNameAutoParents");
        public static readonly UIActionDefinition SetDiagramNameStyleToLocalName = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetDiagramNameStyleToLocalName");
        public static readonly UIActionDefinition SetDiagramNameStyleToFullyQualifiedName = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetDiagramNameStyleToFullyQualifiedName");
        public static readonly UIActionDefinition SetDiagramNameStyleToLocalNameWithParents = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetDiagramNameStyleToLocalNameWithParents");
        public static readonly UIActionDefinition SetDiagramNameStyleToFullyQualifiedNameWithParents = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetDiagramNameStyleToFullyQualifiedNameWithParents");
        /// <summary>
        /// "ElementNameStyle" heads the element-level setters, which mirror the diagram set without
        /// "Diagram" in the string.
        /// </summary>
        public static readonly UIActionDefinition ElementNameStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "ElementNameStyle");
        public static readonly UIActionDefinition SetNameStyleToDefault = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetNameStyleToDefault");
        public static readonly UIActionDefinition SetNameStyleToLocalNameAutoParents = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetNameStyleToLocalNameAutoParents");
        public static readonly UIActionDefinition SetNameStyleToFullyQualifiedNameAutoParents = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetNameStyleToFullyQualifiedNameAutoParents");
        public static readonly UIActionDefinition SetNameStyleToLocalName = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetNameStyleToLocalName");
        public static readonly UIActionDefinition SetNameStyleToFullyQualifiedName = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetNameStyleToFullyQualifiedName");
        public static readonly UIActionDefinition SetNameStyleToLocalNameWithParents = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetNameStyleToLocalNameWithParents");
        /// <summary>
        /// Last element name-style entry. The two sets of seven strings never overlap, because only
        /// the diagram set contains "Diagram".
        /// </summary>
        public static readonly UIActionDefinition SetNameStyleToFullyQualifiedNameWithParents = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetNameStyleToFullyQualifiedNameWithParents");
        /// <summary>
        /// Filter and report managers are plain entries, distinct from the Filters and Reports
        /// drop-downs.
        /// </summary>
        public static readonly UIActionDefinition FilterManager = new UIActionDefinition(typeof(UIActionCatalog).Name, "FilterManager");
        public static readonly UIActionDefinition ReportManager = new UIActionDefinition(typeof(UIActionCatalog).Name, "ReportManager");
        /// <summary>
        /// The renumbering and index-generation entries are plain.
        /// </summary>
        public static readonly UIActionDefinition RenumberElementIds = new UIActionDefinition(typeof(UIActionCatalog).Name, "RenumberElementIds");
        public static readonly UIActionDefinition GenerateIndexesForForeignKeys = new UIActionDefinition(typeof(UIActionCatalog).Name, "GenerateIndexesForForeignKeys");
        /// <summary>
        /// Drop-down entry labelled "CustomDiagrams" with CustomDiagramsDataProvider.
        /// </summary>
        public static readonly UIActionDefinition CustomDiagrams = new UIActionDefinition(Default, "CustomDiagrams", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("CustomDiagrams"), itemsProvider: p => new DataProviders.CustomDiagramsDataProvider(p));
        /// <summary>
        /// Plain entry, separate from the CustomDiagrams drop-down.
        /// </summary>
        public static readonly UIActionDefinition CustomDiagramManager = new UIActionDefinition(typeof(UIActionCatalog).Name, "CustomDiagramManager");
        /// <summary>
        /// The design-pattern and template manager entries are plain. "CreateDesignPattern" differs
        /// from "InsertDesignPattern".
        /// </summary>
        public static readonly UIActionDefinition CreateDesignPattern = new UIActionDefinition(typeof(UIActionCatalog).Name, "CreateDesignPattern");
        public static readonly UIActionDefinition DiagramTemplateManager = new UIActionDefinition(typeof(UIActionCatalog).Name, "DiagramTemplateManager");
        public static readonly UIActionDefinition CreateDiagramTemplate = new UIActionDefinition(typeof(UIActionCatalog).Name, "CreateDiagramTemplate");
        /// <summary>
        /// Gallery entry with DiagramTemplatesGalleryProvider, built with the same gallery argument
        /// 4 as every other gallery entry.
        /// </summary>
        public static readonly UIActionDefinition DiagramTemplateGallery = new UIActionDefinition(Default, "DiagramTemplateGallery", null, g => new GarreTix.Ribbon.RibbonControl.RibbonGallery(4) { DataProvider = new DataProviders.DiagramTemplatesGalleryProvider(g) });
        /// <summary>
        /// Drop-down entry over diagram templates. It uses DiagramTemplatesProvider rather than the
        /// gallery provider used by DiagramTemplateGallery.
        /// </summary>
        public static readonly UIActionDefinition AddDiagramByTemplate = new UIActionDefinition(Default, "AddDiagramByTemplate", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("AddDiagramByTemplate"), itemsProvider: p => new DataProviders.DiagramTemplatesProvider(p));
        /// <summary>
        /// The use-case, user-story and SysML requirement entries are plain. "SysMLRequirements"
        /// differs from "SysMlRequirementDiagram".
        /// </summary>
        public static readonly UIActionDefinition UseCases = new UIActionDefinition(typeof(UIActionCatalog).Name, "UseCases");
        public static readonly UIActionDefinition UserStories = new UIActionDefinition(typeof(UIActionCatalog).Name, "UserStories");
        public static readonly UIActionDefinition SysMLRequirements = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMLRequirements");
        /// <summary>
        /// The version entries are plain. Creating a diagram version and creating an element
        /// version are separate strings.
        /// </summary>
        public static readonly UIActionDefinition CreateNewDiagramVersion = new UIActionDefinition(typeof(UIActionCatalog).Name, "CreateNewDiagramVersion");
        public static readonly UIActionDefinition CreateNewElementVersion = new UIActionDefinition(typeof(UIActionCatalog).Name, "CreateNewElementVersion");
        public static readonly UIActionDefinition ChangeDiagramVersion = new UIActionDefinition(typeof(UIActionCatalog).Name, "ChangeDiagramVersion");
        public static readonly UIActionDefinition ModelVersionManager = new UIActionDefinition(typeof(UIActionCatalog).Name, "ModelVersionManager");
        /// <summary>
        /// Plain entries for a mapped diagram and a duplicated diagram.
        /// </summary>
        public static readonly UIActionDefinition CreateDiagramWithMapping = new UIActionDefinition(typeof(UIActionCatalog).Name, "CreateDiagramWithMapping");
        public static readonly UIActionDefinition DuplicateDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "DuplicateDiagram");
        /// <summary>
        /// The convert, replace-model and independent-model entries are plain. "ConvertElement"
        /// differs from "ConvertDiagram".
        /// </summary>
        public static readonly UIActionDefinition ConvertElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "ConvertElement");
        public static readonly UIActionDefinition ReplaceElementModel = new UIActionDefinition(typeof(UIActionCatalog).Name, "ReplaceElementModel");
        public static readonly UIActionDefinition MakeIndependentModel = new UIActionDefinition(typeof(UIActionCatalog).Name, "MakeIndependentModel");
        /// <summary>
        /// The defaults, stereotypes, tagged values, types and graphics entries are plain.
        /// "Stereotypes" differs from "ToggleStereotypes".
        /// </summary>
        public static readonly UIActionDefinition DefaultNames = new UIActionDefinition(typeof(UIActionCatalog).Name, "DefaultNames");
        public static readonly UIActionDefinition Stereotypes = new UIActionDefinition(typeof(UIActionCatalog).Name, "Stereotypes");
        public static readonly UIActionDefinition TaggedValues = new UIActionDefinition(typeof(UIActionCatalog).Name, "TaggedValues");
        public static readonly UIActionDefinition Types = new UIActionDefinition(typeof(UIActionCatalog).Name, "Types");
        public static readonly UIActionDefinition Graphics = new UIActionDefinition(typeof(UIActionCatalog).Name, "Graphics");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition ConnectionStrings = new UIActionDefinition(typeof(UIActionCatalog).Name, "ConnectionStrings");
        /// <summary>
        /// The element border and background setters are plain. "SetElementBackgroundColor2" is a
        /// separate entry whose trailing digit is part of the literal.
        /// </summary>
        public static readonly UIActionDefinition SetElementBorderColor = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetElementBorderColor");
        public static readonly UIActionDefinition SetElementBackgroundColor = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetElementBackgroundColor");
        public static readonly UIActionDefinition SetElementBackgroundColor2 = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetElementBackgroundColor2");
        public static readonly UIActionDefinition SetElementBorderWidth = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetElementBorderWidth");
        /// <summary>
        /// The field-style and element-style removals are two entries. "RemoveAllCustomStyles",
        /// declared further down, is a third.
        /// </summary>
        public static readonly UIActionDefinition RemoveAllFieldStyles = new UIActionDefinition(typeof(UIActionCatalog).Name, "RemoveAllFieldStyles");
        public static readonly UIActionDefinition RemoveAllElementStyles = new UIActionDefinition(typeof(UIActionCatalog).Name, "RemoveAllElementStyles");
        /// <summary>
        /// The two default-style setters differ by "Stereotype" in the string.
        /// </summary>
        public static readonly UIActionDefinition SetDefaultStyleBySelectedElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetDefaultStyleBySelectedElement");
        public static readonly UIActionDefinition SetDefaultStereotypeStyleBySelectedElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetDefaultStereotypeStyleBySelectedElement");
        /// <summary>
        /// The two auto-expand entries are plain. "AutoExpandInAllDirection" keeps the singular
        /// "Direction".
        /// </summary>
        public static readonly UIActionDefinition AutoExpandInAllDirection = new UIActionDefinition(typeof(UIActionCatalog).Name, "AutoExpandInAllDirection");
        public static readonly UIActionDefinition AutoExpandRightDown = new UIActionDefinition(typeof(UIActionCatalog).Name, "AutoExpandRightDown");
        /// <summary>
        /// "DiagramOrientation" heads the portrait and landscape setters.
        /// </summary>
        public static readonly UIActionDefinition DiagramOrientation = new UIActionDefinition(typeof(UIActionCatalog).Name, "DiagramOrientation");
        public static readonly UIActionDefinition SetPortraitOrientation = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetPortraitOrientation");
        public static readonly UIActionDefinition SetLandscapeOrientation = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetLandscapeOrientation");
        /// <summary>
        /// "DiagramSize" heads the screen-size and paper-size setters. Resolution names such as VGA
        /// or 4KUHD are only text here; nothing converts them into dimensions.
        /// </summary>
        public static readonly UIActionDefinition DiagramSize = new UIActionDefinition(typeof(UIActionCatalog).Name, "DiagramSize");
        public static readonly UIActionDefinition SetSizeScreenVGA = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeScreenVGA");
        public static readonly UIActionDefinition SetSizeScreenSVGA = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeScreenSVGA");
        public static readonly UIActionDefinition SetSizeScreenXGA = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeScreenXGA");
        public static readonly UIActionDefinition SetSizeScreenHD = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeScreenHD");
        public static readonly UIActionDefinition SetSizeScreenFullHD = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeScreenFullHD");
        public static readonly UIActionDefinition SetSizeScreenWUXGA = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeScreenWUXGA");
        public static readonly UIActionDefinition SetSizeScreenQHD = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeScreenQHD");
        /// <summary>
        /// Two more screen-size entries. The "4K" and "8K" prefixes are part of the literal.
        /// </summary>
        public static readonly UIActionDefinition SetSizeScreen4KUHD = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeScreen4KUHD");
        public static readonly UIActionDefinition SetSizeScreen8KUHD = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeScreen8KUHD");
        /// <summary>
        /// The ISO paper-size setters run from A5 to A0, six separate entries with no size values
        /// in this code.
        /// </summary>
        public static readonly UIActionDefinition SetSizeA5 = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeA5");
        public static readonly UIActionDefinition SetSizeA4 = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeA4");
        public static readonly UIActionDefinition SetSizeA3 = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeA3");
        public static readonly UIActionDefinition SetSizeA2 = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeA2");
        public static readonly UIActionDefinition SetSizeA1 = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeA1");
        public static readonly UIActionDefinition SetSizeA0 = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeA0");
        /// <summary>
        /// The North American paper sizes are plain entries. "SetSizeJuniorLegal" differs from
        /// "SetSizeLegal".
        /// </summary>
        public static readonly UIActionDefinition SetSizeLetter = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeLetter");
        public static readonly UIActionDefinition SetSizeLegal = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeLegal");
        public static readonly UIActionDefinition SetSizeJuniorLegal = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeJuniorLegal");
        public static readonly UIActionDefinition SetSizeLedger = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeLedger");
        public static readonly UIActionDefinition SetSizeTabloid = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSizeTabloid");
        /// <summary>
        /// The multiple-pages, paper and borders entries are plain. "ShowBorders" differs from
        /// "SetBorders".
        /// </summary>
        public static readonly UIActionDefinition MultiplePages = new UIActionDefinition(typeof(UIActionCatalog).Name, "MultiplePages");
        public static readonly UIActionDefinition ShowPaper = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowPaper");
        public static readonly UIActionDefinition ShowBorders = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowBorders");
        /// <summary>
        /// "RenderingQuality" heads three quality setters, each named only by its literal.
        /// </summary>
        public static readonly UIActionDefinition RenderingQuality = new UIActionDefinition(typeof(UIActionCatalog).Name, "RenderingQuality");
        public static readonly UIActionDefinition DraftRenderingQuality = new UIActionDefinition(typeof(UIActionCatalog).Name, "DraftRenderingQuality");
        public static readonly UIActionDefinition NormalRenderingQuality = new UIActionDefinition(typeof(UIActionCatalog).Name, "NormalRenderingQuality");
        public static readonly UIActionDefinition BestRenderingQuality = new UIActionDefinition(typeof(UIActionCatalog).Name, "BestRenderingQuality");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition ToggleAntiAliasing = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleAntiAliasing");
        /// <summary>
        /// "Windows" heads the tab-group and close entries. It differs from "OpenWindows" and
        /// "AllOpenWindows".
        /// </summary>
        public static readonly UIActionDefinition Windows = new UIActionDefinition(typeof(UIActionCatalog).Name, "Windows");
        public static readonly UIActionDefinition NewHorizontalTabGroup = new UIActionDefinition(typeof(UIActionCatalog).Name, "NewHorizontalTabGroup");
        public static readonly UIActionDefinition NewVerticalTabGroup = new UIActionDefinition(typeof(UIActionCatalog).Name, "NewVerticalTabGroup");
        /// <summary>
        /// Moving to the next and previous tab groups are paired plain entries.
        /// </summary>
        public static readonly UIActionDefinition MoveToNextTabGroup = new UIActionDefinition(typeof(UIActionCatalog).Name, "MoveToNextTabGroup");
        public static readonly UIActionDefinition MoveToPreviousTabGroup = new UIActionDefinition(typeof(UIActionCatalog).Name, "MoveToPreviousTabGroup");
        /// <summary>
        /// "CloseMore", "CloseAll" and "Close" are three distinct strings. "Close" also differs
        /// from "CloseProject".
        /// </summary>
        public static readonly UIActionDefinition CloseMore = new UIActionDefinition(typeof(UIActionCatalog).Name, "CloseMore");
        public static readonly UIActionDefinition CloseAll = new UIActionDefinition(typeof(UIActionCatalog).Name, "CloseAll");
        public static readonly UIActionDefinition Close = new UIActionDefinition(typeof(UIActionCatalog).Name, "Close");
        /// <summary>
        /// The three fit entries are plain, with the dimension given only in the literal.
        /// </summary>
        public static readonly UIActionDefinition FitToWindow = new UIActionDefinition(typeof(UIActionCatalog).Name, "FitToWindow");
        public static readonly UIActionDefinition FitToWidth = new UIActionDefinition(typeof(UIActionCatalog).Name, "FitToWidth");
        public static readonly UIActionDefinition FitToHeight = new UIActionDefinition(typeof(UIActionCatalog).Name, "FitToHeight");
        /// <summary>
        /// The digits in "Zoom100" are text in the literal; this code does not set a zoom factor.
        /// </summary>
        public static readonly UIActionDefinition Zoom100 = new UIActionDefinition(typeof(UIActionCatalog).Name, "Zoom100");
        public static readonly UIActionDefinition ZoomIn = new UIActionDefinition(typeof(UIActionCatalog).Name, "ZoomIn");
        public static readonly UIActionDefinition ZoomOut = new UIActionDefinition(typeof(UIActionCatalog).Name, "ZoomOut");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition OverviewZoom = new UIActionDefinition(typeof(UIActionCatalog).Name, "OverviewZoom");
        /// <summary>
        /// The toolbox and bar entries are plain. "StatusBar" and "TabBar" each have their own
        /// field.
        /// </summary>
        public static readonly UIActionDefinition Toolbox = new UIActionDefinition(typeof(UIActionCatalog).Name, "Toolbox");
        public static readonly UIActionDefinition StandardBar = new UIActionDefinition(typeof(UIActionCatalog).Name, "StandardBar");
        public static readonly UIActionDefinition LayoutBar = new UIActionDefinition(typeof(UIActionCatalog).Name, "LayoutBar");
        public static readonly UIActionDefinition StatusBar = new UIActionDefinition(typeof(UIActionCatalog).Name, "StatusBar");
        public static readonly UIActionDefinition TabBar = new UIActionDefinition(typeof(UIActionCatalog).Name, "TabBar");
        /// <summary>
        /// The two GUI-style setters and the two smart-ribbon style setters are four separate
        /// entries.
        /// </summary>
        public static readonly UIActionDefinition SetClassicMenuGuiStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetClassicMenuGuiStyle");
        public static readonly UIActionDefinition SetRibbonGuiStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRibbonGuiStyle");
        public static readonly UIActionDefinition SetLargeSmartRibbonStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetLargeSmartRibbonStyle");
        public static readonly UIActionDefinition SetCompactedSmartRibbonStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetCompactedSmartRibbonStyle");
        /// <summary>
        /// Adding to and removing from the quick access bar are paired plain entries.
        /// </summary>
        public static readonly UIActionDefinition AddToQuickAccessBar = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddToQuickAccessBar");
        public static readonly UIActionDefinition RemoveFromQuickAccessBar = new UIActionDefinition(typeof(UIActionCatalog).Name, "RemoveFromQuickAccessBar");
        /// <summary>
        /// The tool-size setters are plain. "SetToolSizeByLastElement" and
        /// "SetToolSizeBySelectedElement" are separate strings.
        /// </summary>
        public static readonly UIActionDefinition SetToolPredefinedSize = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolPredefinedSize");
        public static readonly UIActionDefinition SetToolSizeByLastElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolSizeByLastElement");
        public static readonly UIActionDefinition SetToolCustomSize = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolCustomSize");
        public static readonly UIActionDefinition SetToolSizeBySelectedElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolSizeBySelectedElement");
        /// <summary>
        /// The default and reverse connector-direction setters are plain.
        /// </summary>
        public static readonly UIActionDefinition SetToolDefaultConnectorDirection = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolDefaultConnectorDirection");
        public static readonly UIActionDefinition SetToolReverseConnectorDirection = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolReverseConnectorDirection");
        /// <summary>
        /// The selection-tool entries are plain. Partial and full containment are separate setters.
        /// </summary>
        public static readonly UIActionDefinition ToggleToolFreehandSelection = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleToolFreehandSelection");
        public static readonly UIActionDefinition SetToolPartialContainmentSelection = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolPartialContainmentSelection");
        public static readonly UIActionDefinition SetToolFullContainmentSelection = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolFullContainmentSelection");
        public static readonly UIActionDefinition ToggleToolIgnoreLabelsInSelection = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleToolIgnoreLabelsInSelection");
        /// <summary>
        /// Always, smart and never are three field-selection setters, each its own entry.
        /// </summary>
        public static readonly UIActionDefinition SetToolAlwaysSelectFields = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolAlwaysSelectFields");
        public static readonly UIActionDefinition SetToolSmartSelectFields = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolSmartSelectFields");
        public static readonly UIActionDefinition SetToolNeverSelectFields = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolNeverSelectFields");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition SetToolAllowSelectionForPan = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolAllowSelectionForPan");
        /// <summary>
        /// The five handwriting thickness setters run from "VeryThin" to "VeryThick"; the thickness
        /// exists only in the literal.
        /// </summary>
        public static readonly UIActionDefinition SetToolVeryThinHandwriting = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolVeryThinHandwriting");
        public static readonly UIActionDefinition SetToolThinHandwriting = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolThinHandwriting");
        public static readonly UIActionDefinition SetToolNormalHandwriting = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolNormalHandwriting");
        public static readonly UIActionDefinition SetToolThickHandwriting = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolThickHandwriting");
        public static readonly UIActionDefinition SetToolVeryThickHandwriting = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetToolVeryThickHandwriting");
        /// <summary>
        /// The two multi-element insert tools differ by "DefaultSize" in the string.
        /// </summary>
        public static readonly UIActionDefinition AddMultiElementInsertTool = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddMultiElementInsertTool");
        public static readonly UIActionDefinition AddMultiElementDefaultSizeInsertTool = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddMultiElementDefaultSizeInsertTool");
        /// <summary>
        /// Plain entry. "InsertElement" differs from the "InsertDynamicElement..." entries further
        /// down.
        /// </summary>
        public static readonly UIActionDefinition InsertElement = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertElement");
        /// <summary>
        /// SetBold, SetItalic, SetUnderline and SetStrikeout are separate from SetBoldFont and its
        /// neighbors declared later. The two sets of strings differ by the "Font" suffix.
        /// </summary>
        public static readonly UIActionDefinition SetBold = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBold");
        public static readonly UIActionDefinition SetItalic = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetItalic");
        public static readonly UIActionDefinition SetUnderline = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetUnderline");
        public static readonly UIActionDefinition SetStrikeout = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetStrikeout");
        /// <summary>
        /// "SetTextColor" differs from "SetFormattedTextColor" and "SetTextBackgroundColor".
        /// </summary>
        public static readonly UIActionDefinition SetTextColor = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTextColor");
        /// <summary>
        /// The four "TextAlign..." entries are distinct from the "ParagraphAlign..." entries
        /// further down.
        /// </summary>
        public static readonly UIActionDefinition TextAlignLeft = new UIActionDefinition(typeof(UIActionCatalog).Name, "TextAlignLeft");
        public static readonly UIActionDefinition TextAlignRight = new UIActionDefinition(typeof(UIActionCatalog).Name, "TextAlignRight");
        public static readonly UIActionDefinition TextAlignCenter = new UIActionDefinition(typeof(UIActionCatalog).Name, "TextAlignCenter");
        public static readonly UIActionDefinition TextAlignJustified = new UIActionDefinition(typeof(UIActionCatalog).Name, "TextAlignJustified");
        /// <summary>
        /// The font-size step entries are plain. "IncreaseFontSize" differs from
        /// "IncreaseTextFontSize".
        /// </summary>
        public static readonly UIActionDefinition IncreaseFontSize = new UIActionDefinition(typeof(UIActionCatalog).Name, "IncreaseFontSize");
        public static readonly UIActionDefinition DecreaseFontSize = new UIActionDefinition(typeof(UIActionCatalog).Name, "DecreaseFontSize");
        /// <summary>
        /// "FontName" and "FontSize" are separate from "TextFontName" and "TextFontSize" below.
        /// </summary>
        public static readonly UIActionDefinition FontName = new UIActionDefinition(typeof(UIActionCatalog).Name, "FontName");
        public static readonly UIActionDefinition FontSize = new UIActionDefinition(typeof(UIActionCatalog).Name, "FontSize");
        /// <summary>
        /// Drop-down entry labelled "DocumentThemes" with ThemeDataProvider.
        /// </summary>
        public static readonly UIActionDefinition DocumentThemes = new UIActionDefinition(Default, "DocumentThemes", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("DocumentThemes"), itemsProvider: p => new DataProviders.ThemeDataProvider(p));
        /// <summary>
        /// Gallery entry whose provider is ParagraphStyleDataProvider, although the name string is
        /// "FormattedTextStyleGallery".
        /// </summary>
        public static readonly UIActionDefinition FormattedTextStyleGallery = new UIActionDefinition(Default, "FormattedTextStyleGallery", null, g => new GarreTix.Ribbon.RibbonControl.RibbonGallery(4) { DataProvider = new DataProviders.ParagraphStyleDataProvider(g) });
        /// <summary>
        /// Gallery entry with TableStyleDataProvider, in the same gallery form as the other gallery
        /// entries.
        /// </summary>
        public static readonly UIActionDefinition TableStyleGallery = new UIActionDefinition(Default, "TableStyleGallery", null, g => new GarreTix.Ribbon.RibbonControl.RibbonGallery(4) { DataProvider = new DataProviders.TableStyleDataProvider(g) });
        /// <summary>
        /// The text, paragraph and page format entries are plain. "PageFormat" has no relation here
        /// to the paper-size setters.
        /// </summary>
        public static readonly UIActionDefinition TextFormat = new UIActionDefinition(typeof(UIActionCatalog).Name, "TextFormat");
        public static readonly UIActionDefinition ParagraphFormat = new UIActionDefinition(typeof(UIActionCatalog).Name, "ParagraphFormat");
        public static readonly UIActionDefinition PageFormat = new UIActionDefinition(typeof(UIActionCatalog).Name, "PageFormat");
        /// <summary>
        /// Table properties and paragraph border-and-background properties are plain entries.
        /// </summary>
        public static readonly UIActionDefinition TableProperties = new UIActionDefinition(typeof(UIActionCatalog).Name, "TableProperties");
        public static readonly UIActionDefinition ParagraphBordersAndBackgroundProperties = new UIActionDefinition(typeof(UIActionCatalog).Name, "ParagraphBordersAndBackgroundProperties");
        /// <summary>
        /// The "Text..." font entries form their own set, separate from FontName and FontSize
        /// above.
        /// </summary>
        public static readonly UIActionDefinition TextFontName = new UIActionDefinition(typeof(UIActionCatalog).Name, "TextFontName");
        public static readonly UIActionDefinition TextFontSize = new UIActionDefinition(typeof(UIActionCatalog).Name, "TextFontSize");
        public static readonly UIActionDefinition IncreaseTextFontSize = new UIActionDefinition(typeof(UIActionCatalog).Name, "IncreaseTextFontSize");
        public static readonly UIActionDefinition DecreaseTextFontSize = new UIActionDefinition(typeof(UIActionCatalog).Name, "DecreaseTextFontSize");
        /// <summary>
        /// Superscript and subscript are plain setters, each with the "Font" suffix.
        /// </summary>
        public static readonly UIActionDefinition SetSuperscriptFont = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSuperscriptFont");
        public static readonly UIActionDefinition SetSubscriptFont = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSubscriptFont");
        /// <summary>
        /// SetBoldFont and its three neighbors are separate from SetBold and its set; renaming
        /// either set leaves the other untouched.
        /// </summary>
        public static readonly UIActionDefinition SetBoldFont = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBoldFont");
        public static readonly UIActionDefinition SetItalicFont = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetItalicFont");
        public static readonly UIActionDefinition SetUnderlineFont = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetUnderlineFont");
        public static readonly UIActionDefinition SetStrikeoutFont = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetStrikeoutFont");
        /// <summary>
        /// The text, background, cell and table-border color setters are plain. "SetBorderColor"
        /// and "SetBorderWidth" form a different pair.
        /// </summary>
        public static readonly UIActionDefinition SetFormattedTextColor = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetFormattedTextColor");
        public static readonly UIActionDefinition SetTextBackgroundColor = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTextBackgroundColor");
        public static readonly UIActionDefinition SetCellBackgroundColor = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetCellBackgroundColor");
        public static readonly UIActionDefinition SetTableBorderColor = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTableBorderColor");
        public static readonly UIActionDefinition SetTableBorderWidth = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTableBorderWidth");
        public static readonly UIActionDefinition SetBorderColor = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBorderColor");
        public static readonly UIActionDefinition SetBorderWidth = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBorderWidth");
        /// <summary>
        /// "Bullets" heads five bullet-shape setters, each naming a shape in its literal.
        /// </summary>
        public static readonly UIActionDefinition Bullets = new UIActionDefinition(typeof(UIActionCatalog).Name, "Bullets");
        public static readonly UIActionDefinition DotBullets = new UIActionDefinition(typeof(UIActionCatalog).Name, "DotBullets");
        public static readonly UIActionDefinition SquareBullets = new UIActionDefinition(typeof(UIActionCatalog).Name, "SquareBullets");
        public static readonly UIActionDefinition CircleBullets = new UIActionDefinition(typeof(UIActionCatalog).Name, "CircleBullets");
        public static readonly UIActionDefinition DashBullets = new UIActionDefinition(typeof(UIActionCatalog).Name, "DashBullets");
        public static readonly UIActionDefinition TriangleBullets = new UIActionDefinition(typeof(UIActionCatalog).Name, "TriangleBullets");
        /// <summary>
        /// "Numbering" heads the numbering-style setters, including two multi-level variants.
        /// </summary>
        public static readonly UIActionDefinition Numbering = new UIActionDefinition(typeof(UIActionCatalog).Name, "Numbering");
        public static readonly UIActionDefinition NumberingCapitalLetters = new UIActionDefinition(typeof(UIActionCatalog).Name, "NumberingCapitalLetters");
        public static readonly UIActionDefinition NumberingCapitalRoman = new UIActionDefinition(typeof(UIActionCatalog).Name, "NumberingCapitalRoman");
        public static readonly UIActionDefinition NumberingNumbers = new UIActionDefinition(typeof(UIActionCatalog).Name, "NumberingNumbers");
        public static readonly UIActionDefinition NumberingSmallLetters = new UIActionDefinition(typeof(UIActionCatalog).Name, "NumberingSmallLetters");
        public static readonly UIActionDefinition NumberingSmallRoman = new UIActionDefinition(typeof(UIActionCatalog).Name, "NumberingSmallRoman");
        public static readonly UIActionDefinition NumberingMultiLevelHeadings = new UIActionDefinition(typeof(UIActionCatalog).Name, "NumberingMultiLevelHeadings");
        public static readonly UIActionDefinition NumberingMultiLevelNumbers = new UIActionDefinition(typeof(UIActionCatalog).Name, "NumberingMultiLevelNumbers");
        /// <summary>
        /// Canceling, restarting and continuing numbering are separate entries. "CancelBullets"
        /// follows them.
        /// </summary>
        public static readonly UIActionDefinition CancelNumberedList = new UIActionDefinition(typeof(UIActionCatalog).Name, "CancelNumberedList");
        public static readonly UIActionDefinition RestartNumbering = new UIActionDefinition(typeof(UIActionCatalog).Name, "RestartNumbering");
        public static readonly UIActionDefinition ContinueNumbering = new UIActionDefinition(typeof(UIActionCatalog).Name, "ContinueNumbering");
        public static readonly UIActionDefinition CancelBullets = new UIActionDefinition(typeof(UIActionCatalog).Name, "CancelBullets");
        /// <summary>
        /// The four "ParagraphAlign..." entries are independent from the "TextAlign..." set.
        /// </summary>
        public static readonly UIActionDefinition ParagraphAlignLeft = new UIActionDefinition(typeof(UIActionCatalog).Name, "ParagraphAlignLeft");
        public static readonly UIActionDefinition ParagraphAlignCenter = new UIActionDefinition(typeof(UIActionCatalog).Name, "ParagraphAlignCenter");
        public static readonly UIActionDefinition ParagraphAlignRight = new UIActionDefinition(typeof(UIActionCatalog).Name, "ParagraphAlignRight");
        public static readonly UIActionDefinition ParagraphAlignJustified = new UIActionDefinition(typeof(UIActionCatalog).Name, "ParagraphAlignJustified");
        /// <summary>
        /// Plain entries for line spacing and paragraph borders. The four paragraph-border toggles
        /// follow.
        /// </summary>
        public static readonly UIActionDefinition SetLineSpacing = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetLineSpacing");
        public static readonly UIActionDefinition SetParagraphBorders = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetParagraphBorders");
        public static readonly UIActionDefinition ToggleLeftParagraphBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleLeftParagraphBorder");
        public static readonly UIActionDefinition ToggleRightParagraphBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleRightParagraphBorder");
        public static readonly UIActionDefinition ToggleTopParagraphBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleTopParagraphBorder");
        public static readonly UIActionDefinition ToggleBottomParagraphBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleBottomParagraphBorder");
        /// <summary>
        /// Background color and indent steps for paragraphs are plain entries.
        /// </summary>
        public static readonly UIActionDefinition SetParagraphBackgroundColor = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetParagraphBackgroundColor");
        public static readonly UIActionDefinition IncreaseParagraphIndent = new UIActionDefinition(typeof(UIActionCatalog).Name, "IncreaseParagraphIndent");
        public static readonly UIActionDefinition DecreaseParagraphIndent = new UIActionDefinition(typeof(UIActionCatalog).Name, "DecreaseParagraphIndent");
        /// <summary>
        /// Increasing and decreasing the space between paragraphs are paired plain entries.
        /// </summary>
        public static readonly UIActionDefinition IncreaseSpaceBetweenParagraphs = new UIActionDefinition(typeof(UIActionCatalog).Name, "IncreaseSpaceBetweenParagraphs");
        public static readonly UIActionDefinition DecreaseSpaceBetweenParagraphs = new UIActionDefinition(typeof(UIActionCatalog).Name, "DecreaseSpaceBetweenParagraphs");
        /// <summary>
        /// "SetBorders" and its four toggles differ from the "...ParagraphBorder" entries only by
        /// the missing "Paragraph".
        /// </summary>
        public static readonly UIActionDefinition SetBorders = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBorders");
        public static readonly UIActionDefinition ToggleLeftBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleLeftBorder");
        public static readonly UIActionDefinition ToggleRightBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleRightBorder");
        public static readonly UIActionDefinition ToggleTopBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleTopBorder");
        public static readonly UIActionDefinition ToggleBottomBorder = new UIActionDefinition(typeof(UIActionCatalog).Name, "ToggleBottomBorder");
        /// <summary>
        /// "ExportDocumentation" heads six format-specific export entries. The format word is the
        /// last part of each literal.
        /// </summary>
        public static readonly UIActionDefinition ExportDocumentation = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportDocumentation");
        public static readonly UIActionDefinition ExportDocumentationToDocx = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportDocumentationToDocx");
        public static readonly UIActionDefinition ExportDocumentationToHtml = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportDocumentationToHtml");
        public static readonly UIActionDefinition ExportDocumentationToOdt = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportDocumentationToOdt");
        public static readonly UIActionDefinition ExportDocumentationToPdf = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportDocumentationToPdf");
        public static readonly UIActionDefinition ExportDocumentationToRtf = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportDocumentationToRtf");
        public static readonly UIActionDefinition ExportDocumentationToTxt = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportDocumentationToTxt");
        /// <summary>
        /// "DocumentDynamicText" heads the document-level insert entries. Each insert entry uses
        /// the "InsertDynamicText..." prefix.
        /// </summary>
        public static readonly UIActionDefinition DocumentDynamicText = new UIActionDefinition(typeof(UIActionCatalog).Name, "DocumentDynamicText");
        public static readonly UIActionDefinition InsertDynamicTextPageNumber = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicTextPageNumber");
        public static readonly UIActionDefinition InsertDynamicTextTotalPageNumber = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicTextTotalPageNumber");
        public static readonly UIActionDefinition InsertDynamicTextHeadingNumber = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicTextHeadingNumber");
        /// <summary>
        /// The creation-date and change-date inserts are plain. This code produces no dates.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicTextCreationDate = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicTextCreationDate");
        public static readonly UIActionDefinition InsertDynamicTextChangeDate = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicTextChangeDate");
        /// <summary>
        /// Plain entry. "InsertTableOfContents" does not follow the "InsertDynamicText" prefix.
        /// </summary>
        public static readonly UIActionDefinition InsertTableOfContents = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertTableOfContents");
        /// <summary>
        /// "ProjectDynamicText" heads the project-level inserts, which use the prefix
        /// "InsertDynamicTextProject".
        /// </summary>
        public static readonly UIActionDefinition ProjectDynamicText = new UIActionDefinition(typeof(UIActionCatalog).Name, "ProjectDynamicText");
        public static readonly UIActionDefinition InsertDynamicTextProjectName = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicTextProjectName");
        public static readonly UIActionDefinition InsertDynamicTextProjectAuthors = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicTextProjectAuthors");
        public static readonly UIActionDefinition InsertDynamicTextProjectDescription = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicTextProjectDescription");
        public static readonly UIActionDefinition InsertDynamicTextProjectCreationDate = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicTextProjectCreationDate");
        /// <summary>
        /// These project inserts use "InsertProject..." instead of the dynamic-text prefix, so they
        /// form a separate naming set.
        /// </summary>
        public static readonly UIActionDefinition InsertProjectFolders = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertProjectFolders");
        public static readonly UIActionDefinition InsertProjectDiagrams = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertProjectDiagrams");
        public static readonly UIActionDefinition InsertProjectElements = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertProjectElements");
        public static readonly UIActionDefinition InsertProjectAllElements = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertProjectAllElements");
        /// <summary>
        /// The glossary inserts are plain. "InsertProjectGlossary" differs from the term and
        /// meaning inserts.
        /// </summary>
        public static readonly UIActionDefinition InsertProjectGlossary = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertProjectGlossary");
        public static readonly UIActionDefinition InsertGlossaryTerm = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertGlossaryTerm");
        public static readonly UIActionDefinition InsertGlossaryMeaning = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertGlossaryMeaning");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition CustomDynamicText = new UIActionDefinition(typeof(UIActionCatalog).Name, "CustomDynamicText");
        /// <summary>
        /// "FolderDynamicText" heads the folder inserts, each with the prefix
        /// "InsertDynamicFolder".
        /// </summary>
        public static readonly UIActionDefinition FolderDynamicText = new UIActionDefinition(typeof(UIActionCatalog).Name, "FolderDynamicText");
        public static readonly UIActionDefinition InsertDynamicFolderName = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicFolderName");
        public static readonly UIActionDefinition InsertDynamicFolderDescription = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicFolderDescription");
        public static readonly UIActionDefinition InsertDynamicFolderDocumentation = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicFolderDocumentation");
        public static readonly UIActionDefinition InsertDynamicFolderNamespace = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicFolderNamespace");
        public static readonly UIActionDefinition InsertDynamicFolderSubfolders = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicFolderSubfolders");
        public static readonly UIActionDefinition InsertDynamicFolderDiagrams = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicFolderDiagrams");
        public static readonly UIActionDefinition InsertDynamicFolderElements = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicFolderElements");
        /// <summary>
        /// "DiagramDynamicText" heads the diagram inserts, each with the prefix
        /// "InsertDynamicDiagram".
        /// </summary>
        public static readonly UIActionDefinition DiagramDynamicText = new UIActionDefinition(typeof(UIActionCatalog).Name, "DiagramDynamicText");
        public static readonly UIActionDefinition InsertDynamicDiagramName = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicDiagramName");
        public static readonly UIActionDefinition InsertDynamicDiagramDescription = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicDiagramDescription");
        public static readonly UIActionDefinition InsertDynamicDiagramDocumentation = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicDiagramDocumentation");
        public static readonly UIActionDefinition InsertDynamicDiagramImage = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicDiagramImage");
        public static readonly UIActionDefinition InsertDynamicDiagramElements = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicDiagramElements");
        /// <summary>
        /// "ElementDynamicText" heads the element inserts. "InsertDynamicElementID" keeps "ID" in
        /// capitals.
        /// </summary>
        public static readonly UIActionDefinition ElementDynamicText = new UIActionDefinition(typeof(UIActionCatalog).Name, "ElementDynamicText");
        public static readonly UIActionDefinition InsertDynamicElementName = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicElementName");
        public static readonly UIActionDefinition InsertDynamicElementID = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicElementID");
        public static readonly UIActionDefinition InsertDynamicElementNamespace = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicElementNamespace");
        public static readonly UIActionDefinition InsertDynamicElementDocumentation = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicElementDocumentation");
        public static readonly UIActionDefinition InsertDynamicElementImage = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicElementImage");
        /// <summary>
        /// Singular and plural forms are separate entries here: "TaggedValues" versus
        /// "TaggedValue", and "Stereotypes" versus "Stereotype".
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicElementTaggedValues = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicElementTaggedValues");
        public static readonly UIActionDefinition InsertDynamicElementTaggedValue = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicElementTaggedValue");
        public static readonly UIActionDefinition InsertDynamicElementStereotypes = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicElementStereotypes");
        public static readonly UIActionDefinition InsertDynamicElementStereotype = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicElementStereotype");
        public static readonly UIActionDefinition InsertDynamicElementRelatedElements = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicElementRelatedElements");
        /// <summary>
        /// "ClassDynamicText" heads the class inserts. "InsertDynamicSubclasses" and
        /// "InsertDynamicSuperclasses" drop the "Class" word used by the first two.
        /// </summary>
        public static readonly UIActionDefinition ClassDynamicText = new UIActionDefinition(typeof(UIActionCatalog).Name, "ClassDynamicText");
        public static readonly UIActionDefinition InsertDynamicClassAttributes = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicClassAttributes");
        public static readonly UIActionDefinition InsertDynamicClassOperations = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicClassOperations");
        public static readonly UIActionDefinition InsertDynamicSubclasses = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicSubclasses");
        public static readonly UIActionDefinition InsertDynamicSuperclasses = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicSuperclasses");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicOperationParameters = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicOperationParameters");
        /// <summary>
        /// The attribute, operation and parameter inserts are plain, two or three per kind.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicAttributeName = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicAttributeName");
        public static readonly UIActionDefinition InsertDynamicAttributeType = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicAttributeType");
        public static readonly UIActionDefinition InsertDynamicAttributeDocumentation = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicAttributeDocumentation");
        public static readonly UIActionDefinition InsertDynamicOperationName = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicOperationName");
        public static readonly UIActionDefinition InsertDynamicOperationReturnType = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicOperationReturnType");
        public static readonly UIActionDefinition InsertDynamicParameterName = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicParameterName");
        public static readonly UIActionDefinition InsertDynamicParameterType = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDynamicParameterType");
        /// <summary>
        /// The intersect, combine, union and difference shape entries are plain.
        /// </summary>
        public static readonly UIActionDefinition IntersectShapes = new UIActionDefinition(typeof(UIActionCatalog).Name, "IntersectShapes");
        public static readonly UIActionDefinition CombineShapes = new UIActionDefinition(typeof(UIActionCatalog).Name, "CombineShapes");
        public static readonly UIActionDefinition UnionShapes = new UIActionDefinition(typeof(UIActionCatalog).Name, "UnionShapes");
        public static readonly UIActionDefinition DifferenceShapes = new UIActionDefinition(typeof(UIActionCatalog).Name, "DifferenceShapes");
        /// <summary>
        /// The insert entries here are plain. "InsertPicture" and "InsertPictureToText" are
        /// separate strings.
        /// </summary>
        public static readonly UIActionDefinition InsertDesignPattern = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDesignPattern");
        public static readonly UIActionDefinition InsertPicture = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertPicture");
        public static readonly UIActionDefinition InsertTextBox = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertTextBox");
        public static readonly UIActionDefinition InsertDiagramDescription = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertDiagramDescription");
        public static readonly UIActionDefinition InsertLink = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertLink");
        public static readonly UIActionDefinition InsertPictureToText = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertPictureToText");
        /// <summary>
        /// "InsertTable" heads the row and column insert entries and the two delete entries.
        /// </summary>
        public static readonly UIActionDefinition InsertTable = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertTable");
        public static readonly UIActionDefinition InsertTableColumnLeft = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertTableColumnLeft");
        public static readonly UIActionDefinition InsertTableColumnRight = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertTableColumnRight");
        public static readonly UIActionDefinition InsertTableRowAbove = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertTableRowAbove");
        public static readonly UIActionDefinition InsertTableRowBelow = new UIActionDefinition(typeof(UIActionCatalog).Name, "InsertTableRowBelow");
        /// <summary>
        /// Deleting a row and deleting a column are separate plain entries, declared in the same
        /// order as the inserts.
        /// </summary>
        public static readonly UIActionDefinition DeleteTableRow = new UIActionDefinition(typeof(UIActionCatalog).Name, "DeleteTableRow");
        public static readonly UIActionDefinition DeleteTableColumn = new UIActionDefinition(typeof(UIActionCatalog).Name, "DeleteTableColumn");
    #endregion
    #region Other Gui specific items
        /// <summary>
        /// Start of the remaining GUI entries. The project and file entries here are plain.
        /// </summary>
        public static readonly UIActionDefinition NewProject = new UIActionDefinition(typeof(UIActionCatalog).Name, "NewProject");
        public static readonly UIActionDefinition NewQuickDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "NewQuickDiagram");
        /// <summary>
        /// "Open" and "OpenServerProject" are separate strings, as are the three save entries that
        /// follow.
        /// </summary>
        public static readonly UIActionDefinition Open = new UIActionDefinition(typeof(UIActionCatalog).Name, "Open");
        public static readonly UIActionDefinition OpenServerProject = new UIActionDefinition(typeof(UIActionCatalog).Name, "OpenServerProject");
        public static readonly UIActionDefinition Save = new UIActionDefinition(typeof(UIActionCatalog).Name, "Save");
        public static readonly UIActionDefinition SaveAs = new UIActionDefinition(typeof(UIActionCatalog).Name, "SaveAs");
        public static readonly UIActionDefinition SaveToServerRepository = new UIActionDefinition(typeof(UIActionCatalog).Name, "SaveToServerRepository");
        /// <summary>
        /// "Print" and "PrintPreview" differ from "PrintDiagram" declared earlier.
        /// </summary>
        public static readonly UIActionDefinition Print = new UIActionDefinition(typeof(UIActionCatalog).Name, "Print");
        public static readonly UIActionDefinition PrintPreview = new UIActionDefinition(typeof(UIActionCatalog).Name, "PrintPreview");
        /// <summary>
        /// Plain entries for options and exit.
        /// </summary>
        public static readonly UIActionDefinition Options = new UIActionDefinition(typeof(UIActionCatalog).Name, "Options");
        public static readonly UIActionDefinition Exit = new UIActionDefinition(typeof(UIActionCatalog).Name, "Exit");
        /// <summary>
        /// "CloseProject" differs from "Close" and "CloseAll".
        /// </summary>
        public static readonly UIActionDefinition CloseProject = new UIActionDefinition(typeof(UIActionCatalog).Name, "CloseProject");
        /// <summary>
        /// Plain entries for sending by email and the SVN update and commit pair.
        /// </summary>
        public static readonly UIActionDefinition SendByEmail = new UIActionDefinition(typeof(UIActionCatalog).Name, "SendByEmail");
        public static readonly UIActionDefinition UpdateProjectFromSvn = new UIActionDefinition(typeof(UIActionCatalog).Name, "UpdateProjectFromSvn");
        public static readonly UIActionDefinition CommitProjectToSvn = new UIActionDefinition(typeof(UIActionCatalog).Name, "CommitProjectToSvn");
        /// <summary>
        /// The export entries are plain. "ExportProjectToXmi" and "ExportCurrentDiagramToXmi"
        /// differ in scope only by their strings.
        /// </summary>
        public static readonly UIActionDefinition ExportProjectToImage = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportProjectToImage");
        public static readonly UIActionDefinition ExportProjectToXmi = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportProjectToXmi");
        public static readonly UIActionDefinition ExportCurrentDiagramToXmi = new UIActionDefinition(typeof(UIActionCatalog).Name, "ExportCurrentDiagramToXmi");
        /// <summary>
        /// The three "NewProjectFrom..." entries are plain, each naming a source.
        /// </summary>
        public static readonly UIActionDefinition NewProjectFromDatabase = new UIActionDefinition(typeof(UIActionCatalog).Name, "NewProjectFromDatabase");
        public static readonly UIActionDefinition NewProjectFromCode = new UIActionDefinition(typeof(UIActionCatalog).Name, "NewProjectFromCode");
        public static readonly UIActionDefinition NewProjectFromXmi = new UIActionDefinition(typeof(UIActionCatalog).Name, "NewProjectFromXmi");
        /// <summary>
        /// Undo and redo are paired plain entries.
        /// </summary>
        public static readonly UIActionDefinition Undo = new UIActionDefinition(typeof(UIActionCatalog).Name, "Undo");
        public static readonly UIActionDefinition Redo = new UIActionDefinition(typeof(UIActionCatalog).Name, "Redo");
        /// <summary>
        /// Drop-down entry labelled "RecentProjects" with RecentProjectsDataProvider.
        /// ClearRecentProjects follows as a plain entry.
        /// </summary>
        public static readonly UIActionDefinition RecentProjects = new UIActionDefinition(Default, "RecentProjects", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("RecentProjects"), itemsProvider: p => new DataProviders.RecentProjectsDataProvider(p));
        /// <summary>
        /// Plain entry, separate from the RecentProjects drop-down above.
        /// </summary>
        public static readonly UIActionDefinition ClearRecentProjects = new UIActionDefinition(typeof(UIActionCatalog).Name, "ClearRecentProjects");
        /// <summary>
        /// "SaveDiagramTemplate" differs from "CreateDiagramTemplate", and both are plain.
        /// </summary>
        public static readonly UIActionDefinition SaveDiagramTemplate = new UIActionDefinition(typeof(UIActionCatalog).Name, "SaveDiagramTemplate");
        /// <summary>
        /// Adding and clearing active fields are plain entries.
        /// </summary>
        public static readonly UIActionDefinition AddActiveField = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddActiveField");
        public static readonly UIActionDefinition ClearActiveFields = new UIActionDefinition(typeof(UIActionCatalog).Name, "ClearActiveFields");
        /// <summary>
        /// Start of the diagram-type entries. Each UML type is a plain entry whose literal begins
        /// with "Uml".
        /// </summary>
        public static readonly UIActionDefinition UmlActivityDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlActivityDiagram");
        public static readonly UIActionDefinition UmlClassDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlClassDiagram");
        public static readonly UIActionDefinition UmlCommunicationDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlCommunicationDiagram");
        public static readonly UIActionDefinition UmlComponentDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlComponentDiagram");
        public static readonly UIActionDefinition UmlCompositeStructureDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlCompositeStructureDiagram");
        public static readonly UIActionDefinition UmlDeploymentDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlDeploymentDiagram");
        public static readonly UIActionDefinition UmlInteractionOverviewDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlInteractionOverviewDiagram");
        public static readonly UIActionDefinition UmlMixedDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlMixedDiagram");
        public static readonly UIActionDefinition UmlModelDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlModelDiagram");
        public static readonly UIActionDefinition UmlManifestationDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlManifestationDiagram");
        public static readonly UIActionDefinition UmlInformationFlowDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlInformationFlowDiagram");
        public static readonly UIActionDefinition UmlObjectDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlObjectDiagram");
        public static readonly UIActionDefinition UmlPackageDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlPackageDiagram");
        public static readonly UIActionDefinition UmlProfileDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlProfileDiagram");
        public static readonly UIActionDefinition UmlSequenceDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlSequenceDiagram");
        public static readonly UIActionDefinition UmlStateMachineDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlStateMachineDiagram");
        public static readonly UIActionDefinition UmlTimingDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlTimingDiagram");
        public static readonly UIActionDefinition UmlUseCaseDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlUseCaseDiagram");
        /// <summary>
        /// The non-UML diagram types follow. They use the same two-string form with no factory.
        /// </summary>
        public static readonly UIActionDefinition UserInterfaceDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UserInterfaceDiagram");
        public static readonly UIActionDefinition MobileAppDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "MobileAppDiagram");
        public static readonly UIActionDefinition ScreenFlowDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ScreenFlowDiagram");
        public static readonly UIActionDefinition VennDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "VennDiagram");
        public static readonly UIActionDefinition ArchiMateDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ArchiMateDiagram");
        public static readonly UIActionDefinition BehaviorTreeDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "BehaviorTreeDiagram");
        public static readonly UIActionDefinition BpmnChoreographyDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "BpmnChoreographyDiagram");
        public static readonly UIActionDefinition BpmnCollaborationDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "BpmnCollaborationDiagram");
        public static readonly UIActionDefinition BpmnConversationDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "BpmnConversationDiagram");
        /// <summary>
        /// "ChenEntityRelationshipDiagram" and "EntityRelationshipDiagram" are separate strings.
        /// </summary>
        public static readonly UIActionDefinition ChenEntityRelationshipDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ChenEntityRelationshipDiagram");
        public static readonly UIActionDefinition ConcurrencyDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ConcurrencyDiagram");
        public static readonly UIActionDefinition CrcCardDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "CrcCardDiagram");
        /// <summary>
        /// The matrix entries are plain, with "Matrix" at the end of each literal.
        /// </summary>
        public static readonly UIActionDefinition CrudMatrix = new UIActionDefinition(typeof(UIActionCatalog).Name, "CrudMatrix");
        public static readonly UIActionDefinition DaciMatrix = new UIActionDefinition(typeof(UIActionCatalog).Name, "DaciMatrix");
        public static readonly UIActionDefinition RaciMatrix = new UIActionDefinition(typeof(UIActionCatalog).Name, "RaciMatrix");
        public static readonly UIActionDefinition RacioMatrix = new UIActionDefinition(typeof(UIActionCatalog).Name, "RacioMatrix");
        public static readonly UIActionDefinition RaciVsMatrix = new UIActionDefinition(typeof(UIActionCatalog).Name, "RaciVsMatrix");
        public static readonly UIActionDefinition RasciMatrix = new UIActionDefinition(typeof(UIActionCatalog).Name, "RasciMatrix");
        /// <summary>
        /// "DataFlowDiagram" differs from "GaneSarsonDataFlowDiagram" further down.
        /// </summary>
        public static readonly UIActionDefinition DataFlowDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "DataFlowDiagram");
        public static readonly UIActionDefinition EntityLifeHistoryDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "EntityLifeHistoryDiagram");
        public static readonly UIActionDefinition EntityRelationshipDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "EntityRelationshipDiagram");
        public static readonly UIActionDefinition Flowchart = new UIActionDefinition(typeof(UIActionCatalog).Name, "Flowchart");
        public static readonly UIActionDefinition Grafcet = new UIActionDefinition(typeof(UIActionCatalog).Name, "Grafcet");
        /// <summary>
        /// Plain entries for the web page, layer and network diagram types.
        /// </summary>
        public static readonly UIActionDefinition WebPageDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "WebPageDiagram");
        public static readonly UIActionDefinition LayerDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "LayerDiagram");
        public static readonly UIActionDefinition ComputerNetworkDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ComputerNetworkDiagram");
        /// <summary>
        /// Plain entries for the decision-table, roadmap and story-map types.
        /// </summary>
        public static readonly UIActionDefinition DecisionTable = new UIActionDefinition(typeof(UIActionCatalog).Name, "DecisionTable");
        public static readonly UIActionDefinition Roadmap = new UIActionDefinition(typeof(UIActionCatalog).Name, "Roadmap");
        public static readonly UIActionDefinition UserStoryMap = new UIActionDefinition(typeof(UIActionCatalog).Name, "UserStoryMap");
        public static readonly UIActionDefinition GaneSarsonDataFlowDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "GaneSarsonDataFlowDiagram");
        public static readonly UIActionDefinition HierarchicalTaskAnalysisDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "HierarchicalTaskAnalysisDiagram");
        /// <summary>
        /// The two JSD types share the "Jsd" prefix but are separate entries.
        /// </summary>
        public static readonly UIActionDefinition JsdEntityStructureDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "JsdEntityStructureDiagram");
        public static readonly UIActionDefinition JsdNetworkDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "JsdNetworkDiagram");
        /// <summary>
        /// Plain entries whose strings match their field names.
        /// </summary>
        public static readonly UIActionDefinition MindMap = new UIActionDefinition(typeof(UIActionCatalog).Name, "MindMap");
        public static readonly UIActionDefinition RequirementDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "RequirementDiagram");
        public static readonly UIActionDefinition RobustnessDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "RobustnessDiagram");
        public static readonly UIActionDefinition StructureChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "StructureChart");
        /// <summary>
        /// The "SysMl..." diagram entries spell "Ml" in lowercase, unlike the "SysML..." views
        /// declared later. They are different strings.
        /// </summary>
        public static readonly UIActionDefinition SysMlActivityDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMlActivityDiagram");
        public static readonly UIActionDefinition SysMlBlockDefinitionDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMlBlockDefinitionDiagram");
        public static readonly UIActionDefinition SysMlInternalBlockDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMlInternalBlockDiagram");
        public static readonly UIActionDefinition SysMlPackageDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMlPackageDiagram");
        public static readonly UIActionDefinition SysMlParametricDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMlParametricDiagram");
        public static readonly UIActionDefinition SysMlRequirementDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMlRequirementDiagram");
        public static readonly UIActionDefinition SysMlSequenceDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMlSequenceDiagram");
        public static readonly UIActionDefinition SysMlStateMachineDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMlStateMachineDiagram");
        public static readonly UIActionDefinition SysMlUseCaseDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMlUseCaseDiagram");
        /// <summary>
        /// Plain entries for further diagram types, each with its own literal.
        /// </summary>
        public static readonly UIActionDefinition InfographicDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "InfographicDiagram");
        public static readonly UIActionDefinition CmmnDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "CmmnDiagram");
        public static readonly UIActionDefinition FiniteStateMachineDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "FiniteStateMachineDiagram");
        public static readonly UIActionDefinition TutorialDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "TutorialDiagram");
        /// <summary>
        /// "IStarDiagram" keeps its capital "S" in both the field name and the string.
        /// </summary>
        public static readonly UIActionDefinition IStarDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "IStarDiagram");
        public static readonly UIActionDefinition FmeaDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "FmeaDiagram");
        public static readonly UIActionDefinition FaultTreeAnalysisDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "FaultTreeAnalysisDiagram");
        public static readonly UIActionDefinition NassiShneidermanDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "NassiShneidermanDiagram");
        public static readonly UIActionDefinition PetriNetDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "PetriNetDiagram");
        /// <summary>
        /// Plain entries for the AUTOSAR diagram and the cause-and-effect graph.
        /// </summary>
        public static readonly UIActionDefinition AutosarDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "AutosarDiagram");
        public static readonly UIActionDefinition CauseAndEffectGraph = new UIActionDefinition(typeof(UIActionCatalog).Name, "CauseAndEffectGraph");
        /// <summary>
        /// More diagram types in the plain form. "OrganizationalChart" ends in "Chart" but sits
        /// with the diagram types.
        /// </summary>
        public static readonly UIActionDefinition ObjectRoleMappingDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "ObjectRoleMappingDiagram");
        public static readonly UIActionDefinition OrganizationalChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "OrganizationalChart");
        public static readonly UIActionDefinition UpnDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UpnDiagram");
        public static readonly UIActionDefinition DmnDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "DmnDiagram");
        public static readonly UIActionDefinition GanttChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "GanttChart");
        /// <summary>
        /// The four C4 diagram entries are plain, with the level named in each literal.
        /// </summary>
        public static readonly UIActionDefinition C4ComponentDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "C4ComponentDiagram");
        public static readonly UIActionDefinition C4ContainerDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "C4ContainerDiagram");
        public static readonly UIActionDefinition C4SystemContextDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "C4SystemContextDiagram");
        public static readonly UIActionDefinition C4DeploymentDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "C4DeploymentDiagram");
        /// <summary>
        /// The three "Uml..." schema diagram types are declared apart from the other UML entries
        /// above. Declaration order does not matter.
        /// </summary>
        public static readonly UIActionDefinition UmlOpenApiDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlOpenApiDiagram");
        public static readonly UIActionDefinition UmlWsdlDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlWsdlDiagram");
        public static readonly UIActionDefinition UmlJsonSchemaDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "UmlJsonSchemaDiagram");
        /// <summary>
        /// Plain entries for feature models and time estimation.
        /// </summary>
        public static readonly UIActionDefinition FeatureModelDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "FeatureModelDiagram");
        public static readonly UIActionDefinition TimeEstimationDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "TimeEstimationDiagram");
        /// <summary>
        /// The chart types are plain, with "Chart" ending each literal.
        /// </summary>
        public static readonly UIActionDefinition PieChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "PieChart");
        public static readonly UIActionDefinition ArcChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "ArcChart");
        public static readonly UIActionDefinition ArrowedCycleChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "ArrowedCycleChart");
        public static readonly UIActionDefinition BarChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "BarChart");
        public static readonly UIActionDefinition DonutChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "DonutChart");
        public static readonly UIActionDefinition FunnelChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "FunnelChart");
        public static readonly UIActionDefinition LineChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "LineChart");
        public static readonly UIActionDefinition PointChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "PointChart");
        public static readonly UIActionDefinition SemicircleChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "SemicircleChart");
        public static readonly UIActionDefinition SingleBarChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "SingleBarChart");
        public static readonly UIActionDefinition SpiderChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "SpiderChart");
        public static readonly UIActionDefinition TableChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "TableChart");
        public static readonly UIActionDefinition TreeMapChart = new UIActionDefinition(typeof(UIActionCatalog).Name, "TreeMapChart");
        /// <summary>
        /// The infographic-style diagram entries are plain and separate from the chart entries.
        /// </summary>
        public static readonly UIActionDefinition TimelineDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "TimelineDiagram");
        public static readonly UIActionDefinition PieCycleDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "PieCycleDiagram");
        public static readonly UIActionDefinition RadialDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "RadialDiagram");
        public static readonly UIActionDefinition CycleDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "CycleDiagram");
        /// <summary>
        /// The three pyramid-related entries are separate strings.
        /// </summary>
        public static readonly UIActionDefinition PyramidDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "PyramidDiagram");
        public static readonly UIActionDefinition SegmentedPyramidDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "SegmentedPyramidDiagram");
        public static readonly UIActionDefinition PyramidMosaicDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "PyramidMosaicDiagram");
        /// <summary>
        /// Plain entries for bending process, hierarchical list and hierarchy diagrams.
        /// "HierarchyDiagram" differs from "GenerateHierarchyDiagram".
        /// </summary>
        public static readonly UIActionDefinition BendingProcessDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "BendingProcessDiagram");
        public static readonly UIActionDefinition HierarchicalListDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "HierarchicalListDiagram");
        public static readonly UIActionDefinition HierarchyDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "HierarchyDiagram");
        public static readonly UIActionDefinition NestedBlocksDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "NestedBlocksDiagram");
        /// <summary>
        /// "LinearVennDiagram" differs from "VennDiagram", declared earlier.
        /// </summary>
        public static readonly UIActionDefinition LinearVennDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "LinearVennDiagram");
        /// <summary>
        /// The literal "RiadialVennDiagram" matches its field name letter for letter, so any code
        /// that matches this entry by string must use that exact spelling.
        /// </summary>
        public static readonly UIActionDefinition RiadialVennDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "RiadialVennDiagram");
        /// <summary>
        /// The "SysML..." view entries use capital "ML", while the diagram entries above use "Ml".
        /// Each view is its own entry.
        /// </summary>
        public static readonly UIActionDefinition SysMLActionFlowView = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMLActionFlowView");
        public static readonly UIActionDefinition SysMLCaseView = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMLCaseView");
        public static readonly UIActionDefinition SysMLGeneralView = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMLGeneralView");
        public static readonly UIActionDefinition SysMLInterconnectionView = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMLInterconnectionView");
        public static readonly UIActionDefinition SysMLSequenceView = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMLSequenceView");
        public static readonly UIActionDefinition SysMLStateTransitionView = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMLStateTransitionView");
        /// <summary>
        /// Plain entries for circuit, fishbone and calculation diagrams.
        /// </summary>
        public static readonly UIActionDefinition CircuitDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "CircuitDiagram");
        public static readonly UIActionDefinition FishboneDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "FishboneDiagram");
        public static readonly UIActionDefinition CalculationDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "CalculationDiagram");
        /// <summary>
        /// "DataVaultDiagram" differs from "BuildDataVaultFromErd".
        /// </summary>
        public static readonly UIActionDefinition DataVaultDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "DataVaultDiagram");
        /// <summary>
        /// The IDEF entries keep the "Idef" spelling. The two IDEF3 variants differ by "Process"
        /// and "Object".
        /// </summary>
        public static readonly UIActionDefinition Idef0Diagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "Idef0Diagram");
        public static readonly UIActionDefinition Idef1Diagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "Idef1Diagram");
        public static readonly UIActionDefinition Idef3ProcessDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "Idef3ProcessDiagram");
        public static readonly UIActionDefinition Idef3ObjectDiagram = new UIActionDefinition(typeof(UIActionCatalog).Name, "Idef3ObjectDiagram");
        /// <summary>
        /// The style-set entries are plain. "StyleSetsMore" differs from "StyleSetsManager".
        /// </summary>
        public static readonly UIActionDefinition StyleSetsMore = new UIActionDefinition(typeof(UIActionCatalog).Name, "StyleSetsMore");
        /// <summary>
        /// "RemoveAllCustomStyles" is separate from the field-style and element-style removals
        /// declared earlier.
        /// </summary>
        public static readonly UIActionDefinition RemoveAllCustomStyles = new UIActionDefinition(typeof(UIActionCatalog).Name, "RemoveAllCustomStyles");
        public static readonly UIActionDefinition EditCurrentStyleSet = new UIActionDefinition(typeof(UIActionCatalog).Name, "EditCurrentStyleSet");
        /// <summary>
        /// Loading, saving and setting the default style set are plain entries.
        /// </summary>
        public static readonly UIActionDefinition LoadStyleSet = new UIActionDefinition(typeof(UIActionCatalog).Name, "LoadStyleSet");
        public static readonly UIActionDefinition SaveStyleSet = new UIActionDefinition(typeof(UIActionCatalog).Name, "SaveStyleSet");
        public static readonly UIActionDefinition SetDefaultStyleSet = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetDefaultStyleSet");
        /// <summary>
        /// Drop-down entry labelled "StyleSets" with StyleSetDataProvider. StyleSetsGallery, near
        /// the top, uses StyleSetGalleryDataProvider instead.
        /// </summary>
        public static readonly UIActionDefinition StyleSets = new UIActionDefinition(Default, "StyleSets", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("StyleSets"), itemsProvider: p => new DataProviders.StyleSetDataProvider(p));
        /// <summary>
        /// The help and example entries are plain two-string definitions.
        /// </summary>
        public static readonly UIActionDefinition OnlineHelp = new UIActionDefinition(typeof(UIActionCatalog).Name, "OnlineHelp");
        public static readonly UIActionDefinition OpenExampleProject = new UIActionDefinition(typeof(UIActionCatalog).Name, "OpenExampleProject");
        public static readonly UIActionDefinition Website = new UIActionDefinition(typeof(UIActionCatalog).Name, "Website");
        /// <summary>
        /// The license and edition entries are plain, each with its own literal.
        /// </summary>
        public static readonly UIActionDefinition ActivateCommercialLicense = new UIActionDefinition(typeof(UIActionCatalog).Name, "ActivateCommercialLicense");
        public static readonly UIActionDefinition LicenseInfo = new UIActionDefinition(typeof(UIActionCatalog).Name, "LicenseInfo");
        public static readonly UIActionDefinition ChangeEdition = new UIActionDefinition(typeof(UIActionCatalog).Name, "ChangeEdition");
        /// <summary>
        /// Plain entries for the update and request items.
        /// </summary>
        public static readonly UIActionDefinition WhatsNew = new UIActionDefinition(typeof(UIActionCatalog).Name, "WhatsNew");
        public static readonly UIActionDefinition CheckForUpdates = new UIActionDefinition(typeof(UIActionCatalog).Name, "CheckForUpdates");
        public static readonly UIActionDefinition SendRequest = new UIActionDefinition(typeof(UIActionCatalog).Name, "SendRequest");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition About = new UIActionDefinition(typeof(UIActionCatalog).Name, "About");
        /// <summary>
        /// The three SysML field-visibility entries have no package variant, unlike the general
        /// field visibility set.
        /// </summary>
        public static readonly UIActionDefinition SysMLPrivateField = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMLPrivateField");
        public static readonly UIActionDefinition SysMLProtectedField = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMLProtectedField");
        public static readonly UIActionDefinition SysMLPublicField = new UIActionDefinition(typeof(UIActionCatalog).Name, "SysMLPublicField");
        /// <summary>
        /// Drop-down entry labelled "OpenWindows" with OpenWindowsDataProvider. "AllOpenWindows"
        /// follows as a plain entry.
        /// </summary>
        public static readonly UIActionDefinition OpenWindows = new UIActionDefinition(Default, "OpenWindows", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("OpenWindows"), itemsProvider: p => new DataProviders.OpenWindowsDataProvider(p));
        /// <summary>
        /// Plain entry, distinct from the OpenWindows drop-down by its "All" prefix.
        /// </summary>
        public static readonly UIActionDefinition AllOpenWindows = new UIActionDefinition(typeof(UIActionCatalog).Name, "AllOpenWindows");
        /// <summary>
        /// The X, Y, width and height entries are plain. "ElementWidth" differs from
        /// "MakeSameWidth".
        /// </summary>
        public static readonly UIActionDefinition ElementX = new UIActionDefinition(typeof(UIActionCatalog).Name, "ElementX");
        public static readonly UIActionDefinition ElementY = new UIActionDefinition(typeof(UIActionCatalog).Name, "ElementY");
        public static readonly UIActionDefinition ElementWidth = new UIActionDefinition(typeof(UIActionCatalog).Name, "ElementWidth");
        public static readonly UIActionDefinition ElementHeight = new UIActionDefinition(typeof(UIActionCatalog).Name, "ElementHeight");
        /// <summary>
        /// Plain entry; the container-layout entries follow.
        /// </summary>
        public static readonly UIActionDefinition CollapsedContainer = new UIActionDefinition(typeof(UIActionCatalog).Name, "CollapsedContainer");
        /// <summary>
        /// "ContainerLayout" heads the specific container layouts, each ending in
        /// "ContainerLayout".
        /// </summary>
        public static readonly UIActionDefinition ContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "ContainerLayout");
        public static readonly UIActionDefinition SimpleContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "SimpleContainerLayout");
        public static readonly UIActionDefinition StackContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "StackContainerLayout");
        public static readonly UIActionDefinition FlowContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "FlowContainerLayout");
        public static readonly UIActionDefinition TableContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "TableContainerLayout");
        public static readonly UIActionDefinition GridContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "GridContainerLayout");
        /// <summary>
        /// More container layouts in the plain form. "CircularContainerLayout" differs from the
        /// diagram-level "CircleLayout".
        /// </summary>
        public static readonly UIActionDefinition LinearContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "LinearContainerLayout");
        public static readonly UIActionDefinition BezierContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "BezierContainerLayout");
        public static readonly UIActionDefinition CircularContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "CircularContainerLayout");
        public static readonly UIActionDefinition TreeContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "TreeContainerLayout");
        public static readonly UIActionDefinition RadialContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "RadialContainerLayout");
        public static readonly UIActionDefinition PyramidContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "PyramidContainerLayout");
        public static readonly UIActionDefinition VennContainerLayout = new UIActionDefinition(typeof(UIActionCatalog).Name, "VennContainerLayout");
        /// <summary>
        /// Plain entry. "ContainerLayoutSettings" is not one of the layout kinds above.
        /// </summary>
        public static readonly UIActionDefinition ContainerLayoutSettings = new UIActionDefinition(typeof(UIActionCatalog).Name, "ContainerLayoutSettings");
        /// <summary>
        /// The four direction setters do not share one pattern: the top and bottom variants include
        /// "Layout" in the string, but "SetLeftToRightDirection" and "SetRightToLeftDirection" do
        /// not. Match them as written.
        /// </summary>
        public static readonly UIActionDefinition SetTopToBottomLayoutDirection = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetTopToBottomLayoutDirection");
        public static readonly UIActionDefinition SetLeftToRightDirection = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetLeftToRightDirection");
        public static readonly UIActionDefinition SetBottomToTopLayoutDirection = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetBottomToTopLayoutDirection");
        public static readonly UIActionDefinition SetRightToLeftDirection = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRightToLeftDirection");
        /// <summary>
        /// "Dock" heads six dock setters, including "DockNone" and "DockFill".
        /// </summary>
        public static readonly UIActionDefinition Dock = new UIActionDefinition(typeof(UIActionCatalog).Name, "Dock");
        public static readonly UIActionDefinition DockNone = new UIActionDefinition(typeof(UIActionCatalog).Name, "DockNone");
        public static readonly UIActionDefinition DockLeft = new UIActionDefinition(typeof(UIActionCatalog).Name, "DockLeft");
        public static readonly UIActionDefinition DockRight = new UIActionDefinition(typeof(UIActionCatalog).Name, "DockRight");
        public static readonly UIActionDefinition DockTop = new UIActionDefinition(typeof(UIActionCatalog).Name, "DockTop");
        public static readonly UIActionDefinition DockBottom = new UIActionDefinition(typeof(UIActionCatalog).Name, "DockBottom");
        public static readonly UIActionDefinition DockFill = new UIActionDefinition(typeof(UIActionCatalog).Name, "DockFill");
        /// <summary>
        /// The four anchor entries are independent. Their literals start with the side and end with
        /// "Anchor".
        /// </summary>
        public static readonly UIActionDefinition LeftAnchor = new UIActionDefinition(typeof(UIActionCatalog).Name, "LeftAnchor");
        public static readonly UIActionDefinition RightAnchor = new UIActionDefinition(typeof(UIActionCatalog).Name, "RightAnchor");
        public static readonly UIActionDefinition TopAnchor = new UIActionDefinition(typeof(UIActionCatalog).Name, "TopAnchor");
        public static readonly UIActionDefinition BottomAnchor = new UIActionDefinition(typeof(UIActionCatalog).Name, "BottomAnchor");
        /// <summary>
        /// "SetPresentationStyle" heads five specific presentation-style setters.
        /// </summary>
        public static readonly UIActionDefinition SetPresentationStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetPresentationStyle");
        public static readonly UIActionDefinition SetDefaultPresentationStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetDefaultPresentationStyle");
        public static readonly UIActionDefinition SetStereotypeIconPresentationStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetStereotypeIconPresentationStyle");
        public static readonly UIActionDefinition SetStereotypePresentationStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetStereotypePresentationStyle");
        public static readonly UIActionDefinition SetClassifierPresentationStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetClassifierPresentationStyle");
        public static readonly UIActionDefinition SetCustomPresentationStyle = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetCustomPresentationStyle");
        /// <summary>
        /// Plain entry whose string matches the field name.
        /// </summary>
        public static readonly UIActionDefinition ShowTableEditor = new UIActionDefinition(typeof(UIActionCatalog).Name, "ShowTableEditor");
        /// <summary>
        /// Start of the entries whose strings end in "Here". Each is distinct from any same-named
        /// entry without that suffix.
        /// </summary>
        public static readonly UIActionDefinition IncorporateToFlowHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "IncorporateToFlowHere");
        public static readonly UIActionDefinition MakeSameElementTypeHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "MakeSameElementTypeHere");
        /// <summary>
        /// Plain entry. Its literal contains "DropHere", unlike its neighbors, which end in plain
        /// "Here".
        /// </summary>
        public static readonly UIActionDefinition MakeSameHeightDropHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "MakeSameHeightDropHere");
        public static readonly UIActionDefinition MakeSameSizeHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "MakeSameSizeHere");
        public static readonly UIActionDefinition MakeSameWidthHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "MakeSameWidthHere");
        public static readonly UIActionDefinition SwapElementsHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "SwapElementsHere");
        /// <summary>
        /// The copy-here entries are plain. "CopyDataHere" and "CopySharedDataHere" are separate
        /// strings.
        /// </summary>
        public static readonly UIActionDefinition CopyStyleHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopyStyleHere");
        public static readonly UIActionDefinition CopyStereotypesHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopyStereotypesHere");
        public static readonly UIActionDefinition CopyTaggedValuesHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopyTaggedValuesHere");
        public static readonly UIActionDefinition CopyDataHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopyDataHere");
        public static readonly UIActionDefinition CopySharedDataHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopySharedDataHere");
        public static readonly UIActionDefinition CopyContainerLayoutHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopyContainerLayoutHere");
        /// <summary>
        /// Plain entries for connecting with a new element, copying independently, copying a shared
        /// model and setting a representing element.
        /// </summary>
        public static readonly UIActionDefinition ConnectWithNewElementHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "ConnectWithNewElementHere");
        public static readonly UIActionDefinition CopyIndependentHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopyIndependentHere");
        public static readonly UIActionDefinition CopySharedModelHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "CopySharedModelHere");
        public static readonly UIActionDefinition SetRepresentingElementHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetRepresentingElementHere");
        /// <summary>
        /// Drop-down entry labelled "AddExistingConnectionHere" with ExistingConnectionsProvider
        /// and a null command.
        /// </summary>
        public static readonly UIActionDefinition AddExistingConnectionHere = new UIActionDefinition(Default, "AddExistingConnectionHere", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("AddExistingConnectionHere"), itemsProvider: p => new DataProviders.ExistingConnectionsProvider(p));
        /// <summary>
        /// The new-connection twin of the entry above. It uses NewConnectionsProvider, and the
        /// provider is created only when the items delegate is invoked.
        /// </summary>
        public static readonly UIActionDefinition AddNewConnectionHere = new UIActionDefinition(Default, "AddNewConnectionHere", null, g => new GarreTix.Ribbon.RibbonControl.RibbonDropDownButton("AddNewConnectionHere"), itemsProvider: p => new DataProviders.NewConnectionsProvider(p));
        /// <summary>
        /// The SysML "Here" entries are plain, with the element kind between "AddSysML" and "Here".
        /// </summary>
        public static readonly UIActionDefinition AddSysMLUsageHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddSysMLUsageHere");
        public static readonly UIActionDefinition AddSysMLEntryActionHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddSysMLEntryActionHere");
        public static readonly UIActionDefinition AddSysMLDoActionHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddSysMLDoActionHere");
        public static readonly UIActionDefinition AddSysMLExitActionHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddSysMLExitActionHere");
        public static readonly UIActionDefinition AddSysMLAssumeHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddSysMLAssumeHere");
        public static readonly UIActionDefinition AddSysMLRequireHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddSysMLRequireHere");
        /// <summary>
        /// The only "SetSysML...Here" entry in this group. The others begin with "AddSysML".
        /// </summary>
        public static readonly UIActionDefinition SetSysMLSubjectHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "SetSysMLSubjectHere");
        /// <summary>
        /// Last field in the catalog. Like the other plain entries, it is initialized after every
        /// declaration above it, including the Default-based ones.
        /// </summary>
        public static readonly UIActionDefinition AddSysMLVerifyHere = new UIActionDefinition(typeof(UIActionCatalog).Name, "AddSysMLVerifyHere");
    #endregion
    }
}
