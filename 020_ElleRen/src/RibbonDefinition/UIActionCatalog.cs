using System;
using GarreTix.Common;

namespace ElleRen.RibbonDefinition
{
    /// <summary>
    /// Provides actions for the diagram ribbon.
    /// </summary>
    public partial class UIActionCatalog
    {
        /// <summary>
        /// This static field has the catalog's own type. No shown line assigns it, so it stays null
        /// until code inside UIActionCatalog sets it, and because it is private no other type can.
        /// The action definitions below are static, so reading them never touches this field or
        /// needs an instance.
        /// </summary>
        private static UIActionCatalog _default;

        /// <summary>
        /// Pastes the clipboard to the surface.
        /// </summary>
        public static readonly UIActionDefinition Paste;

        /// <summary>
        /// Pastes the clipboard to the surface as an independent copy.
        /// </summary>
        public static readonly UIActionDefinition PasteAsIndependentCopy;

        /// <summary>
        /// Pastes the clipboard to the surface as a new instance of the elements.
        /// </summary>
        public static readonly UIActionDefinition PasteAsNewInstance;

        /// <summary>
        /// Copies the elements to the clipboard.
        /// </summary>
        public static readonly UIActionDefinition Copy;

        /// <summary>
        /// Copies the elements as a bitmap to the clipboard.
        /// </summary>
        public static readonly UIActionDefinition CopyAsBitmap;

        /// <summary>
        /// Copies the elements as a vector graphics to the clipboard.
        /// </summary>
        public static readonly UIActionDefinition CopyAsMetafile;

        /// <summary>
        /// Cuts the elements to the clipboard.
        /// </summary>
        public static readonly UIActionDefinition Cut;

        /// <summary>
        /// Deletes the selection.
        /// </summary>
        public static readonly UIActionDefinition Delete;

        /// <summary>
        /// Deletes the selection from the current diagram.
        /// </summary>
        public static readonly UIActionDefinition DeleteFromDiagram;

        /// <summary>
        /// Deletes the selection from the project.
        /// </summary>
        public static readonly UIActionDefinition DeleteFromProject;

        /// <summary>
        /// Smart deletes the selection.
        /// </summary>
        public static readonly UIActionDefinition SmartDelete;

        /// <summary>
        /// Deletes the selection with all relations.
        /// </summary>
        public static readonly UIActionDefinition DeleteWithRelations;

        /// <summary>
        /// Deletes the selection without nested elements.
        /// </summary>
        public static readonly UIActionDefinition DeleteWithoutNestedElements;

        /// <summary>
        /// Displays the style gallery.
        /// </summary>
        public static readonly UIActionDefinition StyleGallery;

        /// <summary>
        /// Displays the style sets gallery.
        /// </summary>
        public static readonly UIActionDefinition StyleSetsGallery;

        /// <summary>
        /// Displays the style sets manager.
        /// </summary>
        public static readonly UIActionDefinition StyleSetsManager;

        /// <summary>
        /// Displays or hides the diagram in fullscreen.
        /// </summary>
        public static readonly UIActionDefinition Fullscreen;

        /// <summary>
        /// Finds elements by name.
        /// </summary>
        public static readonly UIActionDefinition Find;

        /// <summary>
        /// Finds and replaces elements by name.
        /// </summary>
        public static readonly UIActionDefinition Replace;

        /// <summary>
        /// Selects elements by name.
        /// </summary>
        public static readonly UIActionDefinition Select;

        /// <summary>
        /// Selects all the diagram elements.
        /// </summary>
        public static readonly UIActionDefinition SelectAll;

        /// <summary>
        /// Selects all elements.
        /// </summary>
        public static readonly UIActionDefinition SelectAllElements;

        /// <summary>
        /// Selects all element or relation of the specified kind.
        /// </summary>
        public static readonly UIActionDefinition SelectAllOfSameType;

        /// <summary>
        /// Selects the whole graph of the connected elements.
        /// </summary>
        public static readonly UIActionDefinition SelectWholeGraph;

        /// <summary>
        /// Inverts the selection.
        /// </summary>
        public static readonly UIActionDefinition InvertSelection;

        /// <summary>
        /// Selects the parent container of the element.
        /// </summary>
        public static readonly UIActionDefinition SelectParentContainer;

        /// <summary>
        /// Selects the element.
        /// </summary>
        public static readonly UIActionDefinition SelectElement;

        /// <summary>
        /// Restores the previous selection.
        /// </summary>
        public static readonly UIActionDefinition PreviousSelection;

        /// <summary>
        /// Restores the next selection.
        /// </summary>
        public static readonly UIActionDefinition NextSelection;

        /// <summary>
        /// Uses the force directed layout to place elements on the diagram.
        /// </summary>
        public static readonly UIActionDefinition ForceDirectedLayout;

        /// <summary>
        /// Uses the GraphViz or force directed layout to place elements on the diagram.
        /// </summary>
        public static readonly UIActionDefinition SmartLayout;

        /// <summary>
        /// Uses the row layout to place elements on the diagram.
        /// </summary>
        public static readonly UIActionDefinition RowLayout;

        /// <summary>
        /// Uses the column layout to place elements on the diagram.
        /// </summary>
        public static readonly UIActionDefinition ColumnLayout;

        /// <summary>
        /// Uses the circle layout to place elements on the diagram.
        /// </summary>
        public static readonly UIActionDefinition CircleLayout;

        /// <summary>
        /// Uses the cascade layout to place elements on the diagram.
        /// </summary>
        public static readonly UIActionDefinition CascadeLayout;

        /// <summary>
        /// Sets the size of the selected elements to the size of its content.
        /// </summary>
        public static readonly UIActionDefinition AutoSize;

        /// <summary>
        /// Redefines the path for the selected relationships.
        /// </summary>
        public static readonly UIActionDefinition RouteRelation;

        /// <summary>
        /// Moves the elements one level down.
        /// </summary>
        public static readonly UIActionDefinition BackOne;

        /// <summary>
        /// Moves the elements one level up.
        /// </summary>
        public static readonly UIActionDefinition ForwardOne;

        /// <summary>
        /// Moves the elements to the front of the drawing surface.
        /// </summary>
        public static readonly UIActionDefinition BringToFront;

        /// <summary>
        /// Moves the elements to the back of the drawing surface.
        /// </summary>
        public static readonly UIActionDefinition SendToBack;

        /// <summary>
        /// Displays more group commands.
        /// </summary>
        public static readonly UIActionDefinition GroupMore;

        /// <summary>
        /// Groups the selected items.
        /// </summary>
        public static readonly UIActionDefinition Group;

        /// <summary>
        /// Ungroups the selected items.
        /// </summary>
        public static readonly UIActionDefinition Ungroup;

        /// <summary>
        /// Locks the selected elements.
        /// </summary>
        public static readonly UIActionDefinition Lock;

        /// <summary>
        /// Aligns the elements to their left borders.
        /// </summary>
        public static readonly UIActionDefinition AlignLeft;

        /// <summary>
        /// Aligns the elements to their right borders.
        /// </summary>
        public static readonly UIActionDefinition AlignRight;

        /// <summary>
        /// Aligns the elements to their top borders.
        /// </summary>
        public static readonly UIActionDefinition AlignTop;

        /// <summary>
        /// Aligns the elements to their bottom borders.
        /// </summary>
        public static readonly UIActionDefinition AlignBottom;

        /// <summary>
        /// Aligns the elements to their center vertically.
        /// </summary>
        public static readonly UIActionDefinition AlignCenterVertically;

        /// <summary>
        /// Aligns the elements to their center horizontally.
        /// </summary>
        public static readonly UIActionDefinition AlignCenterHorizontally;

        /// <summary>
        /// Makes the elements same width.
        /// </summary>
        public static readonly UIActionDefinition MakeSameWidth;

        /// <summary>
        /// Makes the elements same height.
        /// </summary>
        public static readonly UIActionDefinition MakeSameHeight;

        /// <summary>
        /// Makes the elements same size.
        /// </summary>
        public static readonly UIActionDefinition MakeSameBoth;

        /// <summary>
        /// Distributes the elements horizontally with the same space.
        /// </summary>
        public static readonly UIActionDefinition HorizontalSameSpace;

        /// <summary>
        /// Distributes the elements vertically with the same space.
        /// </summary>
        public static readonly UIActionDefinition VerticalSameSpace;

        /// <summary>
        /// Shows the distribute dialog.
        /// </summary>
        public static readonly UIActionDefinition ShowDistributeDialog;

        /// <summary>
        /// Sets custom size.
        /// </summary>
        public static readonly UIActionDefinition CustomSize;

        /// <summary>
        /// Moves the elements to the specified point.
        /// </summary>
        public static readonly UIActionDefinition CustomMove;

        /// <summary>
        /// Distributes the elements.
        /// </summary>
        public static readonly UIActionDefinition Distribute;

        /// <summary>
        /// Distributes the elements horizontally by their left borders.
        /// </summary>
        public static readonly UIActionDefinition DistributeHorizontalLeft;

        /// <summary>
        /// Distributes the elements horizontally by their centers.
        /// </summary>
        public static readonly UIActionDefinition DistributeHorizontalCenter;

        /// <summary>
        /// Distributes the elements horizontally by their right borders.
        /// </summary>
        public static readonly UIActionDefinition DistributeHorizontalRight;

        /// <summary>
        /// Distributes the elements vertically by their top borders.
        /// </summary>
        public static readonly UIActionDefinition DistributeVerticalTop;

        /// <summary>
        /// Distributes the elements vertically by their centers.
        /// </summary>
        public static readonly UIActionDefinition DistributeVerticalCenter;

        /// <summary>
        /// Distributes the elements vertically by their bottom borders.
        /// </summary>
        public static readonly UIActionDefinition DistributeVerticalBottom;

        /// <summary>
        /// Moves the element one column to the left.
        /// </summary>
        public static readonly UIActionDefinition MoveLeft;

        /// <summary>
        /// Moves the element one column to the right.
        /// </summary>
        public static readonly UIActionDefinition MoveRight;

        /// <summary>
        /// Moves the element one row up.
        /// </summary>
        public static readonly UIActionDefinition MoveUp;

        /// <summary>
        /// Moves the element one row down.
        /// </summary>
        public static readonly UIActionDefinition MoveDown;

        /// <summary>
        /// Moves the element to the top left corner of the drawing surface.
        /// </summary>
        public static readonly UIActionDefinition MoveStartToZero;

        /// <summary>
        /// Rotates the element with custom angle;
        /// </summary>
        public static readonly UIActionDefinition RotateBy;

        /// <summary>
        /// Resets the element rotation.
        /// </summary>
        public static readonly UIActionDefinition ResetRotation;

        /// <summary>
        /// Sets the element rotation to the specified angle.
        /// </summary>
        public static readonly UIActionDefinition CustomRotation;

        /// <summary>
        /// Rotates the element with 45 degree.
        /// </summary>
        public static readonly UIActionDefinition RotateBy45;

        /// <summary>
        /// Rotates the element with 90 degree.
        /// </summary>
        public static readonly UIActionDefinition RotateBy90;

        /// <summary>
        /// Rotates the element with 135 degree.
        /// </summary>
        public static readonly UIActionDefinition RotateBy135;

        /// <summary>
        /// Rotates the element with 180 degree.
        /// </summary>
        public static readonly UIActionDefinition RotateBy180;

        /// <summary>
        /// Rotates the element with 225 degree.
        /// </summary>
        public static readonly UIActionDefinition RotateBy225;

        /// <summary>
        /// Rotates the element with 270 degree.
        /// </summary>
        public static readonly UIActionDefinition RotateBy270;

        /// <summary>
        /// Rotates the element with 315 degree.
        /// </summary>
        public static readonly UIActionDefinition RotateBy315;

        /// <summary>
        /// Deflates the selected element.
        /// </summary>
        public static readonly UIActionDefinition Deflate;

        /// <summary>
        /// Inflates the selected element.
        /// </summary>
        public static readonly UIActionDefinition Inflate;

        /// <summary>
        /// Makes the selected element wider.
        /// </summary>
        public static readonly UIActionDefinition Wider;

        /// <summary>
        /// Makes the selected element narrower.
        /// </summary>
        public static readonly UIActionDefinition Narrower;

        /// <summary>
        /// Makes the selected element higher.
        /// </summary>
        public static readonly UIActionDefinition Higher;

        /// <summary>
        /// Makes the selected element lower.
        /// </summary>
        public static readonly UIActionDefinition Lower;

        /// <summary>
        /// Splits a diagram into multiple parts defined by user.
        /// </summary>
        public static readonly UIActionDefinition SplitDiagram;

        /// <summary>
        /// Adds all model relationships of the selected elements to the diagram.
        /// </summary>
        public static readonly UIActionDefinition AddAllModelRelationshipsToDiagram;

        /// <summary>
        /// Displays more diagram conversion commands.
        /// </summary>
        public static readonly UIActionDefinition ConvertDiagram;

        /// <summary>
        /// Converts the current diagram to an entity relationship diagram.
        /// </summary>
        public static readonly UIActionDefinition ConvertToEntityRelationshipDiagram;

        /// <summary>
        /// Converts the current diagram to an UML class diagram.
        /// </summary>
        public static readonly UIActionDefinition ConvertToUmlClassDiagram;

        /// <summary>
        /// Prints the drawing surface.
        /// </summary>
        public static readonly UIActionDefinition PrintDiagram;

        /// <summary>
        /// Exports the drawing surface as files.
        /// </summary>
        public static readonly UIActionDefinition ExportDiagram;

        /// <summary>
        /// Exports the drawing surface as image.
        /// </summary>
        public static readonly UIActionDefinition ExportDiagramToImage;

        /// <summary>
        /// Exports the drawing surface as PDF file.
        /// </summary>
        public static readonly UIActionDefinition ExportDiagramToPdf;

        /// <summary>
        /// Copies the diagram to the clipboard.
        /// </summary>
        public static readonly UIActionDefinition CopyDiagram;

        /// <summary>
        /// Copies the diagram to the clipboard as bitmap.
        /// </summary>
        public static readonly UIActionDefinition CopyDiagramAsBitmap;

        /// <summary>
        /// Copies the diagram to the clipboard as metafile.
        /// </summary>
        public static readonly UIActionDefinition CopyDiagramAsMetafile;

        /// <summary>
        /// Opens the diagram start page.
        /// </summary>
        public static readonly UIActionDefinition StartPage;

        /// <summary>
        /// Displays more sidebar commands.
        /// </summary>
        public static readonly UIActionDefinition Sidebars;

        /// <summary>
        /// Shows or hides the layer panel.
        /// </summary>
        public static readonly UIActionDefinition LayersSidebar;

        /// <summary>
        /// Shows or hides the styles panel.
        /// </summary>
        public static readonly UIActionDefinition StylesSidebar;

        /// <summary>
        /// Shows or hides the style panel.
        /// </summary>
        public static readonly UIActionDefinition StyleSidebar;

        /// <summary>
        /// Shows or hides the drawings panel.
        /// </summary>
        public static readonly UIActionDefinition DrawingsSidebar;

        /// <summary>
        /// Shows or hides the change tracking sidebar.
        /// </summary>
        public static readonly UIActionDefinition ChangeTrackingSidebar;

        /// <summary>
        /// Shows or hides the project tree panel.
        /// </summary>
        public static readonly UIActionDefinition ProjectTreeSidebar;

        /// <summary>
        /// Shows or hides the navigation panel.
        /// </summary>
        public static readonly UIActionDefinition NavigationSidebar;

        /// <summary>
        /// Shows or hides the cooperation panel.
        /// </summary>
        public static readonly UIActionDefinition CooperationSidebar;

        /// <summary>
        /// Shows or hides the database panel.
        /// </summary>
        public static readonly UIActionDefinition DatabaseSidebar;

        /// <summary>
        /// Shows or hides the design patterns panel.
        /// </summary>
        public static readonly UIActionDefinition DesignPatternsSidebar;

        /// <summary>
        /// Shows or hides the documentation panel.
        /// </summary>
        public static readonly UIActionDefinition DocumentationSidebar;

        /// <summary>
        /// Shows or hides the fast editor panel.
        /// </summary>
        public static readonly UIActionDefinition FastEditorSidebar;

        /// <summary>
        /// Shows or hides the field patterns panel.
        /// </summary>
        public static readonly UIActionDefinition FieldPatternsSidebar;

        /// <summary>
        /// Shows or hides the generation panel.
        /// </summary>
        public static readonly UIActionDefinition GenerationSidebar;

        /// <summary>
        /// Shows or hides the diagram preview panel.
        /// </summary>
        public static readonly UIActionDefinition DiagramPreview;

        /// <summary>
        /// Shows or hides the property panel.
        /// </summary>
        public static readonly UIActionDefinition PropertiesSidebar;

        /// <summary>
        /// Shows or hides the smart parser panel.
        /// </summary>
        public static readonly UIActionDefinition SmartParserSidebar;

        /// <summary>
        /// Shows or hides the to-do panel.
        /// </summary>
        public static readonly UIActionDefinition ToDoSidebar;

        /// <summary>
        /// Adds a new layer.
        /// </summary>
        public static readonly UIActionDefinition AddLayer;

        /// <summary>
        /// Sets the visibility of the elements for different layers.
        /// </summary>
        public static readonly UIActionDefinition Layers;

        /// <summary>
        /// Makes the selected layer hidden.
        /// </summary>
        public static readonly UIActionDefinition HideLayer;

        /// <summary>
        /// Deletes the selected layer.
        /// </summary>
        public static readonly UIActionDefinition DeleteLayer;

        /// <summary>
        /// Merges the elements in the selected layers.
        /// </summary>
        public static readonly UIActionDefinition MergeLayers;

        /// <summary>
        /// Makes all layers visible.
        /// </summary>
        public static readonly UIActionDefinition ShowAllLayers;

        /// <summary>
        /// Creates a new filter.
        /// </summary>
        public static readonly UIActionDefinition CreateNewFilter;

        /// <summary>
        /// Displays the filters.
        /// </summary>
        public static readonly UIActionDefinition Filters;

        /// <summary>
        /// Makes all elements and relationships visible.
        /// </summary>
        public static readonly UIActionDefinition ShowAllElements;

        /// <summary>
        /// Hides comment elements.
        /// </summary>
        public static readonly UIActionDefinition HideComments;

        /// <summary>
        /// Hides relationship elements.
        /// </summary>
        public static readonly UIActionDefinition HideRelations;

        /// <summary>
        /// Hides the collaboration diagram elements.
        /// </summary>
        public static readonly UIActionDefinition HideCollaborations;

        /// <summary>
        /// Adds a new attribute.
        /// </summary>
        public static readonly UIActionDefinition AddAttribute;

        /// <summary>
        /// Adds a new operation.
        /// </summary>
        public static readonly UIActionDefinition AddOperation;

        /// <summary>
        /// Adds a new template parameter.
        /// </summary>
        public static readonly UIActionDefinition AddTemplateParameter;

        /// <summary>
        /// Toggles whether the class is abstract.
        /// </summary>
        public static readonly UIActionDefinition Abstract;

        /// <summary>
        /// Toggles whether the selected item is static.
        /// </summary>
        public static readonly UIActionDefinition Static;

        /// <summary>
        /// Toggles whether the class is leaf class.
        /// </summary>
        public static readonly UIActionDefinition Leaf;

        /// <summary>
        /// Toggles whether the class is root class.
        /// </summary>
        public static readonly UIActionDefinition Root;

        /// <summary>
        /// Toggles whether the class is active.
        /// </summary>
        public static readonly UIActionDefinition Active;

        /// <summary>
        /// Sets the visibility.
        /// </summary>
        public static readonly UIActionDefinition Visibility;

        /// <summary>
        /// Makes the selected item private.
        /// </summary>
        public static readonly UIActionDefinition Private;

        /// <summary>
        /// Makes the selected item protected.
        /// </summary>
        public static readonly UIActionDefinition Protected;

        /// <summary>
        /// Makes the selected item package.
        /// </summary>
        public static readonly UIActionDefinition Package;

        /// <summary>
        /// Makes the selected item public.
        /// </summary>
        public static readonly UIActionDefinition Public;

        /// <summary>
        /// Adds a new stereotype.
        /// </summary>
        public static readonly UIActionDefinition AddStereotype;

        /// <summary>
        /// Adds a custom new stereotype.
        /// </summary>
        public static readonly UIActionDefinition AddCustomStereotype;

        /// <summary>
        /// Adjusts names of the selected elements, fields or operations with a sub menu.
        /// </summary>
        public static readonly UIActionDefinition AdjustNames;

        /// <summary>
        /// Inserts an hyphen character at the specified position in the names.
        /// </summary>
        public static readonly UIActionDefinition AdjustNameAddHyphens;

        /// <summary>
        /// Inserts an underscore character at the specified position in the names.
        /// </summary>
        public static readonly UIActionDefinition AdjustNameAddUnderscores;

        /// <summary>
        /// Lower cases all characters then upper cases each of the first character of work.
        /// </summary>
        public static readonly UIActionDefinition AdjustNameCamelCase;

        /// <summary>
        /// Upper cases the first character of the names.
        /// </summary>
        public static readonly UIActionDefinition AdjustNameCapitalizeFirst;

        /// <summary>
        /// Upper cases all lower cased characters, then lower cases all upper cased characters.
        /// </summary>
        public static readonly UIActionDefinition AdjustNameInvertCase;

        /// <summary>
        /// Lower cases all characters of the names.
        /// </summary>
        public static readonly UIActionDefinition AdjustNameLowerCase;

        /// <summary>
        /// Removes all spaces, hyphens and underscores from the names.
        /// </summary>
        public static readonly UIActionDefinition AdjustNameRemoveWhitespaces;

        /// <summary>
        /// Upper cases all characters of the names.
        /// </summary>
        public static readonly UIActionDefinition AdjustNameUpperCase;

        /// <summary>
        /// Lower cases all characters then upper cases each first word characters.
        /// </summary>
        public static readonly UIActionDefinition AdjustNamePascalCase;

        /// <summary>
        /// Adds a space character at the specified position in the names.
        /// </summary>
        public static readonly UIActionDefinition AdjustNameSpacedWords;

        /// <summary>
        /// Sets the type of the selected attribute or operation.
        /// </summary>
        public static readonly UIActionDefinition AutoSetTypes;

        /// <summary>
        /// Creates all missing related elements of the selected element.
        /// </summary>
        public static readonly UIActionDefinition AutoResolveRelationships;

        /// <summary>
        /// Displays the commands associates with the element browser.
        /// </summary>
        public static readonly UIActionDefinition ElementBrowser;

        /// <summary>
        /// Displays the commands associates with the model navigator.
        /// </summary>
        public static readonly UIActionDefinition ModelNavigator;

        /// <summary>
        /// Displays the diagrams associated with the element in the grid.
        /// </summary>
        public static readonly UIActionDefinition DiagramsGrid;

        /// <summary>
        /// Switches to the stereotypes in the descriptor grid.
        /// </summary>
        public static readonly UIActionDefinition StereotypesGrid;

        /// <summary>
        /// Switches to the tagged values in the descriptor grid.
        /// </summary>
        public static readonly UIActionDefinition TaggedValuesGrid;

        /// <summary>
        /// Switches to the relationships in the descriptor grid.
        /// </summary>
        public static readonly UIActionDefinition RelationshipGrid;

        /// <summary>
        /// Toggles the associated diagrams.
        /// </summary>
        public static readonly UIActionDefinition ShowAssociatedDiagrams;

        /// <summary>
        /// Toggles the multiple usage indicator on diagrams.
        /// </summary>
        public static readonly UIActionDefinition ShowMultipleUsageOfElement;

        /// <summary>
        /// Toggles the documentation indicator on element.
        /// </summary>
        public static readonly UIActionDefinition ShowDocumentationIndicator;

        /// <summary>
        /// Shows or hides all creators in the project tree.
        /// </summary>
        public static readonly UIActionDefinition ShowCreatorsAndParticipants;

        /// <summary>
        /// Shows the grid with a submenu.
        /// </summary>
        public static readonly UIActionDefinition Grid;

        /// <summary>
        /// Shows or hides the grid on the drawing surface.
        /// </summary>
        public static readonly UIActionDefinition ToggleGrid;

        /// <summary>
        /// Toggles snapping to the grid on the surface.
        /// </summary>
        public static readonly UIActionDefinition SnapToGrid;

        /// <summary>
        /// Shows or hides the grid on the surface and changes the snap to grid mode.
        /// </summary>
        public static readonly UIActionDefinition ShowAndSnapToGrid;

        /// <summary>
        /// Sets the grid size to 10 pt.
        /// </summary>
        public static readonly UIActionDefinition SetGridSpacing10;

        /// <summary>
        /// Sets the grid size to 15 pt.
        /// </summary>
        public static readonly UIActionDefinition SetGridSpacing15;

        /// <summary>
        /// Sets the grid size to 20 pt.
        /// </summary>
        public static readonly UIActionDefinition SetGridSpacing20;

        /// <summary>
        /// Sets the grid size to 25 pt.
        /// </summary>
        public static readonly UIActionDefinition SetGridSpacing25;

        /// <summary>
        /// Shows or hides the snap line.
        /// </summary>
        public static readonly UIActionDefinition SnapLines;

        /// <summary>
        /// Toggles the snap to all options.
        /// </summary>
        public static readonly UIActionDefinition SnapToAll;

        /// <summary>
        /// Toggles the snap to border option.
        /// </summary>
        public static readonly UIActionDefinition SnapToBorders;

        /// <summary>
        /// Toggles the snap to other element center points option.
        /// </summary>
        public static readonly UIActionDefinition SnapToCenters;

        /// <summary>
        /// Toggles the snap to preferred distance own elements option.
        /// </summary>
        public static readonly UIActionDefinition SnapToPreferredDistance;

        /// <summary>
        /// Toggles the snap to other element preferred sizes option.
        /// </summary>
        public static readonly UIActionDefinition SnapToPreferredSizes;

        /// <summary>
        /// Toggles the snap to border points option.
        /// </summary>
        public static readonly UIActionDefinition SnapToBorderPoints;

        /// <summary>
        /// Shows or hides the rulers.
        /// </summary>
        public static readonly UIActionDefinition Rulers;

        /// <summary>
        /// Displays the element comparison.
        /// </summary>
        public static readonly UIActionDefinition Comparison;

        /// <summary>
        /// Toggles the change tracking.
        /// </summary>
        public static readonly UIActionDefinition TrackChanges;

        /// <summary>
        /// Shows or hides the visible changes.
        /// </summary>
        public static readonly UIActionDefinition ShowChanges;

        /// <summary>
        /// Displays or hides the highlight changes.
        /// </summary>
        public static readonly UIActionDefinition HighlightChanges;

        /// <summary>
        /// Accept changes.
        /// </summary>
        public static readonly UIActionDefinition AcceptChanges;

        /// <summary>
        /// Reject changes.
        /// </summary>
        public static readonly UIActionDefinition RejectChanges;

        /// <summary>
        /// Accepts all changes.
        /// </summary>
        public static readonly UIActionDefinition AcceptAllChanges;

        /// <summary>
        /// Rejects all changes.
        /// </summary>
        public static readonly UIActionDefinition RejectAllChanges;

        /// <summary>
        /// Opens the net framework reverse engineering wizard.
        /// </summary>
        public static readonly UIActionDefinition NetFrameworkReverseEngineering;

        /// <summary>
        /// Opens the database reverse engineering wizard.
        /// </summary>
        public static readonly UIActionDefinition DatabaseReverseEngineering;

        /// <summary>
        /// Opens the source code reverse engineering wizard.
        /// </summary>
        public static readonly UIActionDefinition SourceCodeReverseEngineering;

        /// <summary>
        /// Opens the XSD reverse engineering wizard.
        /// </summary>
        public static readonly UIActionDefinition XsdReverseEngineering;

        /// <summary>
        /// Opens the XMI importer wizard.
        /// </summary>
        public static readonly UIActionDefinition ImportXmi;

        /// <summary>
        /// Displays the macro manager with a sub menu.
        /// </summary>
        public static readonly UIActionDefinition MacroManagement;

        /// <summary>
        /// Displays the macros with a sub menu.
        /// </summary>
        public static readonly UIActionDefinition Macros;

        /// <summary>
        /// Displays the macro manager.
        /// </summary>
        public static readonly UIActionDefinition EditCurrentMacro;

        /// <summary>
        /// Starts the macro recording.
        /// </summary>
        public static readonly UIActionDefinition StartRecordingMacro;

        /// <summary>
        /// Stops the macro recording.
        /// </summary>
        public static readonly UIActionDefinition StopRecordingMacro;

        /// <summary>
        /// Starts the documentation generation with a sub menu.
        /// </summary>
        public static readonly UIActionDefinition GenerateDocumentation;

        /// <summary>
        /// Starts the interactive documentation generation.
        /// </summary>
        public static readonly UIActionDefinition GenerateInteractiveDocumentation;

        /// <summary>
        /// Starts the source generation with a sub menu.
        /// </summary>
        public static readonly UIActionDefinition GenerateSourceCode;        

        /// <summary>
        /// Opens the source code templates manager.
        /// </summary>
        public static readonly UIActionDefinition SourceCodeTemplates;

        /// <summary>
        /// Opens the documentation templates manager.
        /// </summary>
        public static readonly UIActionDefinition DocumentationTemplates;

        /// <summary>
        /// Creates a new sub folder.
        /// </summary>
        public static readonly UIActionDefinition AddFolder;

        /// <summary>
        /// Creates a new diagram.
        /// </summary>
        public static readonly UIActionDefinition AddNewDiagram;

        /// <summary>
        /// Adds an existing diagram.
        /// </summary>
        public static readonly UIActionDefinition AddExistingDiagram;

        /// <summary>
        /// Starts a new diagram in the gallery.
        /// </summary>
        public static readonly UIActionDefinition DiagramsGallery;

        /// <summary>
        /// Creates a new alias for the selected element.
        /// </summary>
        public static readonly UIActionDefinition CreateNewAlias;

        /// <summary>
        /// Manages all aliases.
        /// </summary>
        public static readonly UIActionDefinition Aliases;

        /// <summary>
        /// Manages the alias for the selected element.
        /// </summary>
        public static readonly UIActionDefinition AliasManager;

        /// <summary>
        /// Switches between aliases.
        /// </summary>
        public static readonly UIActionDefinition CurrentAlias;

        /// <summary>
        /// Generates a hierarchy diagram from the project.
        /// </summary>
        public static readonly UIActionDefinition GenerateHierarchyDiagram;

        /// <summary>
        /// Generates an UML diagram from the project.
        /// </summary>
        public static readonly UIActionDefinition GenerateUmlDiagram;

        /// <summary>
        /// Generates a project hierarchy diagram from the project.
        /// </summary>
        public static readonly UIActionDefinition GenerateProjectHierarchy;

        /// <summary>
        /// Creates the project documentation.
        /// </summary>
        public static readonly UIActionDefinition ProjectDocumentation;

        /// <summary>
        /// Displays the glossary.
        /// </summary>
        public static readonly UIActionDefinition Glossary;

        /// <summary>
        /// Displays the persons.
        /// </summary>
        public static readonly UIActionDefinition Persons;

        /// <summary>
        /// Displays the tasks.
        /// </summary>
        public static readonly UIActionDefinition Tasks;

        /// <summary>
        /// Displays the project properties.
        /// </summary>
        public static readonly UIActionDefinition ProjectProperties;

        /// <summary>
        /// Displays the folder properties.
        /// </summary>
        public static readonly UIActionDefinition FolderProperties;

        /// <summary>
        /// Displays the diagram properties.
        /// </summary>
        public static readonly UIActionDefinition DiagramProperties;

        /// <summary>
        /// Renames the element.
        /// </summary>
        public static readonly UIActionDefinition Rename;

        /// <summary>
        /// Displays the selected element properties.
        /// </summary>
        public static readonly UIActionDefinition ElementProperties;

        /// <summary>
        /// Displays the selected element documentations.
        /// </summary>
        public static readonly UIActionDefinition ElementDocumentation;

        /// <summary>
        /// Displays the element style.
        /// </summary>
        public static readonly UIActionDefinition ElementStyle;

        /// <summary>
        /// Displays the element tagged values.
        /// </summary>
        public static readonly UIActionDefinition ElementTaggedValues;

        /// <summary>
        /// Displays the label position commands with a sub menu.
        /// </summary>
        public static readonly UIActionDefinition LabelPosition;

        /// <summary>
        /// Aligns the label to the left borders.
        /// </summary>
        public static readonly UIActionDefinition LabelPositionLeft;

        /// <summary>
        /// Aligns the label to the right borders.
        /// </summary>
        public static readonly UIActionDefinition LabelPositionRight;

        /// <summary>
        /// Aligns the label to the top borders.
        /// </summary>
        public static readonly UIActionDefinition LabelPositionTop;

        /// <summary>
        /// Aligns the label to the bottom borders.
        /// </summary>
        public static readonly UIActionDefinition LabelPositionBottom;

        /// <summary>
        /// Adds the related elements to the diagram.
        /// </summary>
        public static readonly UIActionDefinition AddRelatedElements;

        /// <summary>
        /// Moves the selected elements to the selected layer.
        /// </summary>
        public static readonly UIActionDefinition MoveToLayer;

        /// <summary>
        /// Associate the selected element with a new diagram
        /// </summary>
        public static readonly UIActionDefinition AssociateNewDiagram;

        /// <summary>
        /// Associate the selected element with the existing diagram
        /// </summary>
        public static readonly UIActionDefinition AssociateExistingDiagram;

        /// <summary>
        /// Sorts the list of the selected element stereotypes A to Z.
        /// </summary>
        public static readonly UIActionDefinition SortStereotypesAscending;

        /// <summary>
        /// Sorts the list of the selected element stereotypes Z to A.
        /// </summary>
        public static readonly UIActionDefinition SortStereotypesDescending;

        /// <summary>
        /// Sorts the list of the selected element attributes A to Z.
        /// </summary>
        public static readonly UIActionDefinition SortAttributesByNameAscending;

        /// <summary>
        /// Sorts the list of the selected element attributes Z to A.
        /// </summary>
        public static readonly UIActionDefinition SortAttributesByNameDescending;

        /// <summary>
        /// Sorts the list of the selected element attributes by type A to Z.
        /// </summary>
        public static readonly UIActionDefinition SortAttributesByTypeAscending;

        /// <summary>
        /// Sorts the list of the selected element attributes by type Z to A.
        /// </summary>
        public static readonly UIActionDefinition SortAttributesByTypeDescending;

        /// <summary>
        /// Sorts the list of the selected element attributes by visibility A to Z.
        /// </summary>
        public static readonly UIActionDefinition SortAttributesByVisibilityAscending;

        /// <summary>
        /// Sorts the list of the selected element attributes by visibility Z to A.
        /// </summary>
        public static readonly UIActionDefinition SortAttributesByVisibilityDescending;

        /// <summary>
        /// Sorts the list of the selected element operations A to Z.
        /// </summary>
        public static readonly UIActionDefinition SortOperationsByNameAscending;

        /// <summary>
        /// Sorts the list of the selected element operations Z to A.
        /// </summary>
        public static readonly UIActionDefinition SortOperationsByNameDescending;

        /// <summary>
        /// Sorts the list of the selected element operations by type A to Z.
        /// </summary>
        public static readonly UIActionDefinition SortOperationsByTypeAscending;

        /// <summary>
        /// Sorts the list of the selected element operations by type Z to A.
        /// </summary>
        public static readonly UIActionDefinition SortOperationsByTypeDescending;

        /// <summary>
        /// Sorts the list of the selected element operations by visibility A to Z.
        /// </summary>
        public static readonly UIActionDefinition SortOperationsByVisibilityAscending;

        /// <summary>
        /// Sorts the list of the selected element operations by visibility Z to A.
        /// </summary>
        public static readonly UIActionDefinition SortOperationsByVisibilityDescending;

        /// <summary>
        /// Inserts a point relative to the mouse position on the selected relationship path.
        /// </summary>
        public static readonly UIActionDefinition AddPoint;

        /// <summary>
        /// Removes a point from the selected relationship path.
        /// </summary>
        public static readonly UIActionDefinition RemovePoint;

        /// <summary>
        /// Flips the start and end points of the selected relationship.
        /// </summary>
        public static readonly UIActionDefinition ReverseRelationship;

        /// <summary>
        /// Prevents editing the start point coordinates of the selected relationship.
        /// </summary>
        public static readonly UIActionDefinition LockStartRelationPoint;

        /// <summary>
        /// Prevents editing the end point coordinates of the selected relationship.
        /// </summary>
        public static readonly UIActionDefinition LockEndRelationPoint;

        /// <summary>
        /// Prevents editing both of the relationship points.
        /// </summary>
        public static readonly UIActionDefinition LockBothRelationEnds;

        /// <summary>
        /// Enables ability to edit the points of the selected relationship.
        /// </summary>
        public static readonly UIActionDefinition UnlockBothRelationEnds;

        /// <summary>
        /// Locks the relationship start and end points to the fields.
        /// </summary>
        public static readonly UIActionDefinition SetLockToFields;

        /// <summary>
        /// Displays option to select the line style from a sub menu.
        /// </summary>
        public static readonly UIActionDefinition SetLineStyle;

        /// <summary>
        /// Uses straight path line style.
        /// </summary>
        public static readonly UIActionDefinition SetStraightLineStyle;

        /// <summary>
        /// Uses rectangular path line style.
        /// </summary>
        public static readonly UIActionDefinition SetRectangularLineStyle;

        /// <summary>
        /// Uses oblique path line style.
        /// </summary>
        public static readonly UIActionDefinition SetObliqueLineStyle;

        /// <summary>
        /// Uses rounded path line style.
        /// </summary>
        public static readonly UIActionDefinition SetRoundedRectangularLineStyle;

        /// <summary>
        /// Uses curve path line style.
        /// </summary>
        public static readonly UIActionDefinition SetCurveLineStyle;

        /// <summary>
        /// Toggles the automatic path generation for the selected relationship.
        /// </summary>
        public static readonly UIActionDefinition SetAutoPath;

        /// <summary>
        /// Displays the selected field properties.
        /// </summary>
        public static readonly UIActionDefinition FieldProperties;

        /// <summary>
        /// Creates the missing relationships for all selected elements.
        /// </summary>
        public static readonly UIActionDefinition AddMissingRelationships;

        /// <summary>
        /// Moves the selected field up.
        /// </summary>
        public static readonly UIActionDefinition MoveUpFields;

        /// <summary>
        /// Moves the selected field down.
        /// </summary>
        public static readonly UIActionDefinition MoveDownFields;

        /// <summary>
        /// Deletes the selected fields.
        /// </summary>
        public static readonly UIActionDefinition RemoveFields;

        /// <summary>
        /// Sets the visibility of the selected fields.
        /// </summary>
        public static readonly UIActionDefinition FieldVisibility;

        /// <summary>
        /// Makes the selected fields private.
        /// </summary>
        public static readonly UIActionDefinition PrivateField;

        /// <summary>
        /// Makes the selected fields protected.
        /// </summary>
        public static readonly UIActionDefinition ProtectedField;

        /// <summary>
        /// Makes the selected fields package.
        /// </summary>
        public static readonly UIActionDefinition PackageField;

        /// <summary>
        /// Makes the selected fields public.
        /// </summary>
        public static readonly UIActionDefinition PublicField;

        /// <summary>
        /// Sets the type of the selected fields.
        /// </summary>
        public static readonly UIActionDefinition SetFieldType;

        /// <summary>
        /// Renames the selected fields.
        /// </summary>
        public static readonly UIActionDefinition RenameField;

        /// <summary>
        /// Makes the selected fields abstract.
        /// </summary>
        public static readonly UIActionDefinition AbstractField;

        /// <summary>
        /// Makes the selected fields virtual.
        /// </summary>
        public static readonly UIActionDefinition VirtualField;

        /// <summary>
        /// Makes the selected fields static.
        /// </summary>
        public static readonly UIActionDefinition StaticField;

        /// <summary>
        /// Makes the selected fields id.
        /// </summary>
        public static readonly UIActionDefinition IdField;

        /// <summary>
        /// Makes the selected fields read only.
        /// </summary>
        public static readonly UIActionDefinition ReadOnlyField;

        /// <summary>
        /// Makes the selected fields union.
        /// </summary>
        public static readonly UIActionDefinition UnionField;

        /// <summary>
        /// Makes the selected fields derived.
        /// </summary>
        public static readonly UIActionDefinition DerivedField;

        /// <summary>
        /// Makes the selected fields sequence.
        /// </summary>
        public static readonly UIActionDefinition SequenceField;

        /// <summary>
        /// Makes the selected fields query.
        /// </summary>
        public static readonly UIActionDefinition QueryField;

        /// <summary>
        /// Makes the selected fields ordered.
        /// </summary>
        public static readonly UIActionDefinition OrderedField;

        /// <summary>
        /// Makes the selected fields unique.
        /// </summary>
        public static readonly UIActionDefinition UniqueField;

        /// <summary>
        /// Adds a new field stereotype.
        /// </summary>
        public static readonly UIActionDefinition AddStereotypeToField;

        /// <summary>
        /// Adjusts names of the selected elements, fields or operations with a sub menu.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNames;

        /// <summary>
        /// Inserts an hyphen character at the specified position in the names.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNameAddHyphens;

        /// <summary>
        /// Inserts an underscore character at the specified position in the names.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNameAddUnderscores;

        /// <summary>
        /// Capitalizes the first letter of the name and each words separated by spaces.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNameCamelCase;

        /// <summary>
        /// Capitalizes the first letter of each names.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNameCapitalizeFirst;

        /// <summary>
        /// Inverts the case of each character.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNameInvertCase;

        /// <summary>
        /// Lower cases each characters.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNameLowerCase;

        /// <summary>
        /// Removes all whitespaces in the names.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNameRemoveWhitespaces;

        /// <summary>
        /// Upper cases all characters of the names.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNameUpperCase;

        /// <summary>
        /// Lower cases all characters of the name then upper cases the first character of each words.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNamePascalCase;

        /// <summary>
        /// Adds white space character at the specified position in the names.
        /// </summary>
        public static readonly UIActionDefinition AdjustFieldNameSpacedWords;

        /// <summary>
        /// Auto sizes the selected labels.
        /// </summary>
        public static readonly UIActionDefinition AutoSizeLabel;

        /// <summary>
        /// Sets the default label anchor procedure.
        /// </summary>
        public static readonly UIActionDefinition DefaultLabelAnchor;

        /// <summary>
        /// Anchors the labels to the start point of the relation.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToStartPoint;

        /// <summary>
        /// Anchors the labels to the middle point of the relation.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToMiddlePoint;

        /// <summary>
        /// Anchors the labels to the end point of the relation.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToEndPoint;

        /// <summary>
        /// Anchors the labels to the start element.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToStartElement;

        /// <summary>
        /// Anchors the labels to the end element.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToEndElement;

        /// <summary>
        /// Anchors the labels to the left borders.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToLeftBorder;

        /// <summary>
        /// Anchors the labels to the right borders.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToRightBorder;

        /// <summary>
        /// Anchors the labels to the top borders.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToTopBorder;

        /// <summary>
        /// Anchors the labels to the bottom borders.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToBottomBorder;

        /// <summary>
        /// Anchors the labels to the diagram border.
        /// </summary>
        public static readonly UIActionDefinition LabelAnchorToDiagram;

        /// <summary>
        /// Toggles the UI window close button.
        /// </summary>
        public static readonly UIActionDefinition ToggleUIWindowCloseButton;

        /// <summary>
        /// Toggles the UI window maximize button.
        /// </summary>
        public static readonly UIActionDefinition ToggleUIWindowMaximizeButton;

        /// <summary>
        /// Toggles the UI window minimize button.
        /// </summary>
        public static readonly UIActionDefinition ToggleUIWindowMinimizeButton;

        /// <summary>
        /// Toggles the UI window size grip.
        /// </summary>
        public static readonly UIActionDefinition ToggleUIWindowSizeGrip;

        /// <summary>
        /// Toggles the UI check box value to checked.
        /// </summary>
        public static readonly UIActionDefinition SetCheckedUICheckBox;

        /// <summary>
        /// Toggles the UI check box value to unchecked.
        /// </summary>
        public static readonly UIActionDefinition SetUncheckedUICheckBox;

        /// <summary>
        /// Toggles the UI check box value to indeterminated.
        /// </summary>
        public static readonly UIActionDefinition SetIndeterminateUICheckBox;

        /// <summary>
        /// Toggles the UI radio button checked.
        /// </summary>
        public static readonly UIActionDefinition ToggleUIRadioButtonChecked;

        /// <summary>
        /// Toggles the UI on/off state.
        /// </summary>
        public static readonly UIActionDefinition ToggleUIOnOffButton;

        /// <summary>
        /// Toggles the UI progress bar percentage.
        /// </summary>
        public static readonly UIActionDefinition ToggleUIProgressBarPercentage;

        /// <summary>
        /// Sets the paragraph type to Lorem Ipsum.
        /// </summary>
        public static readonly UIActionDefinition SetUIParagraphTypeLoremIpsum;

        /// <summary>
        /// Sets the paragraph type to schematic lines.
        /// </summary>
        public static readonly UIActionDefinition SetUIParagraphTypeSchematicLines;

        /// <summary>
        /// Sets the paragraph type to schematic waves.
        /// </summary>
        public static readonly UIActionDefinition SetUIParagraphTypeSchematicWaves;

        /// <summary>
        /// Sets the port direction to the selected actual elements of the selected SysML flow port.
        /// </summary>
        public static readonly UIActionDefinition SetSysMLFlowPortDefault;

        /// <summary>
        /// Sets the port direction to the selected actual elements of the selected SysML flow port to in.
        /// </summary>
        public static readonly UIActionDefinition SetSysMLFlowPortIn;

        /// <summary>
        /// Sets the port direction to the selected actual elements in of the selected SysML flow port to out.
        /// </summary>
        public static readonly UIActionDefinition SetSysMLFlowPortOut;

        /// <summary>
        /// Sets the port direction to the selected actual elements in of the selected SysML flow port to inout.
        /// </summary>
        public static readonly UIActionDefinition SetSysMLFlowPortInOut;

        /// <summary>
        /// Toggles the flow port is conjugated of the selected SysML flow port.
        /// </summary>
        public static readonly UIActionDefinition SetSysMLFlowPortConjugated;

        /// <summary>
        /// Creates an association entity for a many to many relationship.
        /// </summary>
        public static readonly UIActionDefinition CreateAssociationEntity;

        /// <summary>
        /// Toggles the primary key state of the selected attributes.
        /// </summary>
        public static readonly UIActionDefinition ToggleErdEntityPrimaryKey;

        /// <summary>
        /// Toggles the foreign key state of the selected attributes.
        /// </summary>
        public static readonly UIActionDefinition ToggleErdEntityForeignKey;

        /// <summary>
        /// Toggles the null state of the selected nullable element.
        /// </summary>
        public static readonly UIActionDefinition ToggleErdEntityNullable;

        /// <summary>
        /// Toggles the auto increment state of the selected attributes.
        /// </summary>
        public static readonly UIActionDefinition ToggleErdEntityAutoIncrement;

        /// <summary>
        /// Toggles the complete state of the selected IDEF1X category discriminator.
        /// </summary>
        public static readonly UIActionDefinition ToggleIdef1xCategoryDiscriminatorComplete;

        /// <summary>
        /// Toggles the identifying state of the selected IDEF1x relationships.
        /// </summary>
        public static readonly UIActionDefinition ToggleIdef1xRelationshipIdentifying;

        /// <summary>
        /// Sets the selected ERD chen attribute type to key.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenAttributeKey;

        /// <summary>
        /// Sets the selected ERD chen attribute type to derived.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenAttributeDerived;

        /// <summary>
        /// Sets the selected ERD chen attribute type to multi value.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenAttributeMultiValue;

        /// <summary>
        /// Sets the selected ERD chen attribute type to standard.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenAttributeStandard;

        /// <summary>
        /// Sets the selected ERD chen entity type to standard.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenEntityStandard;

        /// <summary>
        /// Sets the selected ERD chen entity type to weak.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenEntityWeak;

        /// <summary>
        /// Sets the selected ERD chen relationship type to standard.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenRelationshipStandard;

        /// <summary>
        /// Sets the selected ERD chen relationship type to weak.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenRelationshipWeak;

        /// <summary>
        /// Sets the selected ERD chen relationship type to associative entity.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenRelationshipAssociativeEntity;

        /// <summary>
        /// Sets the selected ERD chen participation type to standard.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenParticipationStandard;

        /// <summary>
        /// Sets the selected ERD chen participation type to optional.
        /// </summary>
        public static readonly UIActionDefinition SetErdChenParticipationOptional;

        /// <summary>
        /// Changes the shape of the frame to UML.
        /// </summary>
        public static readonly UIActionDefinition SetUmlFrameType;

        /// <summary>
        /// Changes the shape of the frame to SysML.
        /// </summary>
        public static readonly UIActionDefinition SetSysMlFrameType;

        /// <summary>
        /// Toggles the orientation of the element to vertical.
        /// </summary>
        public static readonly UIActionDefinition SetVerticalSwimlane;

        /// <summary>
        /// Toggles the orientation of the element to horizontal.
        /// </summary>
        public static readonly UIActionDefinition SetHorizontalSwimlane;

        /// <summary>
        /// Toggles the closed border state of the selected elements.
        /// </summary>
        public static readonly UIActionDefinition ToggleSwimlaneClosedBorder;

        /// <summary>
        /// Toggles the collapse state of the selected elements.
        /// </summary>
        public static readonly UIActionDefinition ToggleCollapsedSwimlane;

        /// <summary>
        /// Toggles the display of the use case definition.
        /// </summary>
        public static readonly UIActionDefinition ShowUseCaseDefinition;

        /// <summary>
        /// Adds a default text to the selected drawing element.
        /// </summary>
        public static readonly UIActionDefinition AddTextToDrawing;

        /// <summary>
        /// Adds the selected drawing to the drawing library.
        /// </summary>
        public static readonly UIActionDefinition AddToDrawingLibrary;

        /// <summary>
        /// Adds the getter and setter operations of the selected attribute.
        /// </summary>
        public static readonly UIActionDefinition AddGetterAndSetterToAttribute;

        /// <summary>
        /// Toggles the is asynchronous state.
        /// </summary>
        public static readonly UIActionDefinition ToggleUmlSequenceActionAsynchronous;

        /// <summary>
        /// Toggles the orientation of the element to vertical.
        /// </summary>
        public static readonly UIActionDefinition SetVerticalSprint;

        /// <summary>
        /// Toggles the orientation of the element to horizontal.
        /// </summary>
        public static readonly UIActionDefinition SetHorizontalSprint;

        /// <summary>
        /// Changes the element shape to standard action.
        /// </summary>
        public static readonly UIActionDefinition SetGrafcetStandardAction;

        /// <summary>
        /// Changes the element shape to forcing order action.
        /// </summary>
        public static readonly UIActionDefinition SetGrafcetForcingOrderAction;

        /// <summary>
        /// Changes the element shape to on activation action.
        /// </summary>
        public static readonly UIActionDefinition SetGrafcetOnActivationAction;

        /// <summary>
        /// Changes the element shape to on deactivation action.
        /// </summary>
        public static readonly UIActionDefinition SetGrafcetOnDeactivationAction;

        /// <summary>
        /// Changes the element shape to on event action.
        /// </summary>
        public static readonly UIActionDefinition SetGrafcetOnEventAction;

        /// <summary>
        /// Changes the element shape to conditional action.
        /// </summary>
        public static readonly UIActionDefinition SetGrafcetConditionalAction;

        /// <summary>
        /// Set the shape of the gateway to exclusive.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnGatewayExclusive;

        /// <summary>
        /// Set the shape of the gateway to event-based.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnGatewayEventBased;

        /// <summary>
        /// Set the shape of the gateway to parallel.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnGatewayParallel;

        /// <summary>
        /// Set the shape of the gateway to inclusive.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnGatewayInclusive;

        /// <summary>
        /// Set the shape of the gateway to complex.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnGatewayComplex;

        /// <summary>
        /// Set the shape of the gateway to exclusive event-based.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnGatewayExclusiveEventBased;

        /// <summary>
        /// Set the shape of the gateway to parallel event-based.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnGatewayParallelEventBased;

        /// <summary>
        /// Set the visibility to unspecified.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnMessageVisibilityUnspecified;

        /// <summary>
        /// Set the visibility to initiating.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnMessageVisibilityInitiating;

        /// <summary>
        /// Set the visibility to non initiating.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnMessageVisibilityNonInitiating;

        /// <summary>
        /// Changes the shape of the event to none.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventNone;

        /// <summary>
        /// Changes the shape of the event to message.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventMessage;

        /// <summary>
        /// Changes the shape of the event to timer.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventTimer;

        /// <summary>
        /// Changes the shape of the event to escalation.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventEscalation;

        /// <summary>
        /// Changes the shape of the event to conditional.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventConditional;

        /// <summary>
        /// Changes the shape of the event to link.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventLink;

        /// <summary>
        /// Changes the shape of the event to error.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventError;

        /// <summary>
        /// Changes the shape of the event to cancel.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventCancel;

        /// <summary>
        /// Changes the shape of the event to compensation.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventCompensation;

        /// <summary>
        /// Changes the shape of the event to signal.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventSignal;

        /// <summary>
        /// Changes the shape of the event to multiple.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventMultiple;

        /// <summary>
        /// Changes the shape of the event to parallel multiple.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventParallelMultiple;

        /// <summary>
        /// Changes the shape of the event to terminate.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventTerminate;

        /// <summary>
        /// Changes the event to a start event.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventStart;

        /// <summary>
        /// Changes the event to an intermediate event.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventIntermediate;

        /// <summary>
        /// Changes the event to an end event.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnEventEnd;

        /// <summary>
        /// Toggles the loop marker of the selected activity.
        /// </summary>
        public static readonly UIActionDefinition ToggleBpmnActivityLoopMarker;

        /// <summary>
        /// Toggles the parallel mi marker of the selected activity.
        /// </summary>
        public static readonly UIActionDefinition ToggleBpmnActivityParallelMIMarker;

        /// <summary>
        /// Toggles the sequential mi marker of the selected activity.
        /// </summary>
        public static readonly UIActionDefinition ToggleBpmnActivitySequentialMIMarker;

        /// <summary>
        /// Toggles the ad hoc marker of the selected activity.
        /// </summary>
        public static readonly UIActionDefinition ToggleBpmnActivityAdHocMarker;

        /// <summary>
        /// Toggles the compensation marker of the selected activity.
        /// </summary>
        public static readonly UIActionDefinition ToggleBpmnActivityCompensationMarker;

        /// <summary>
        /// Changes the type of the activity to send task.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnActivitySendTask;

        /// <summary>
        /// Changes the type of the activity to receive task.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnActivityReceiveTask;

        /// <summary>
        /// Changes the type of the activity to user task.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnActivityUserTask;

        /// <summary>
        /// Changes the type of the activity to manual task.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnActivityManualTask;

        /// <summary>
        /// Changes the type of the activity to business rule task.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnActivityBusinessRuleTask;

        /// <summary>
        /// Changes the type of the activity to service task.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnActivityServiceTask;

        /// <summary>
        /// Changes the type of the activity to script task.
        /// </summary>
        public static readonly UIActionDefinition SetBpmnActivityScriptTask;

        /// <summary>
        /// Changes the shape to default.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapLabelDefault;

        /// <summary>
        /// Changes the shape to hexagon.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapLabelHexagon;

        /// <summary>
        /// Changes the shape to left pentagon.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapLabelLeftPentagon;

        /// <summary>
        /// Changes the shape to right pentagon.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapLabelRightPentagon;

        /// <summary>
        /// Changes the shape to left arrow.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapLabelLeftArrow;

        /// <summary>
        /// Changes the shape right arrow.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapLabelRightArrow;

        /// <summary>
        /// Changes the shape to left tab.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapLabelLeftTab;

        /// <summary>
        /// Changes the shape to right tab.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapLabelRightTab;

        /// <summary>
        /// Changes the shape to rounded.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapLabelRounded;

        /// <summary>
        /// Changes the shape to default.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapMilestoneDefault;

        /// <summary>
        /// Changes the shape to ribbon.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapMilestoneRibbon;

        /// <summary>
        /// Changes the shape to hexagon.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapMilestoneHexagon;

        /// <summary>
        /// Changes the shape to up pentagon.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapMilestoneUpPentagon;

        /// <summary>
        /// Changes the shape to down pentagon.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapMilestoneDownPentagon;

        /// <summary>
        /// Changes the shape to top bookmark.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapMilestoneTopBookmark;

        /// <summary>
        /// Changes the shape to bottom bookmark.
        /// </summary>
        public static readonly UIActionDefinition SetRoadmapMilestoneBottomBookmark;

        /// <summary>
        /// Sets the behavior tree node type to reference.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeReference;

        /// <summary>
        /// Sets the behavior tree node type to reversion.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeReversion;

        /// <summary>
        /// Sets the behavior tree node type to branch kill.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeBranchKill;

        /// <summary>
        /// Sets the behavior tree node type to synchronisation.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeSynchronisation;

        /// <summary>
        /// Sets the behavior tree node type to may.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeMay;

        /// <summary>
        /// Sets the behavior tree node type to start new.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeStartNew;

        /// <summary>
        /// Sets the behavior tree node type to and.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeAnd;

        /// <summary>
        /// Sets the behavior tree node type to or.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeOr;

        /// <summary>
        /// Sets the behavior tree node type to xor.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeXor;

        /// <summary>
        /// Sets the behavior tree node type to original behavior.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeOriginalBehavior;

        /// <summary>
        /// Sets the behavior tree node type to impled behavior.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeImpliedBehavior;

        /// <summary>
        /// Sets the behavior tree node type to missing behavior.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeMissingBehavior;

        /// <summary>
        /// Sets the behavior tree node type to updated behavior.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeUpdatedBehavior;

        /// <summary>
        /// Sets the behavior tree node type to deleted behavior.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeDeletedBehavior;

        /// <summary>
        /// Sets the behavior tree node type to design refinement behavior.
        /// </summary>
        public static readonly UIActionDefinition SetBehaviorTreeNodeDesignRefinementBehavior;

        /// <summary>
        /// Shows the parts of the element instance.
        /// </summary>
        public static readonly UIActionDefinition ShowPartsInDiagram;

        /// <summary>
        /// Toggles the display of the custom id value.
        /// </summary>
        public static readonly UIActionDefinition ToggleCustomIdInDiagram;

        /// <summary>
        /// Toggles the display of the attributes.
        /// </summary>
        public static readonly UIActionDefinition ToggleAttributesInDiagram;

        /// <summary>
        /// Toggles the display of the operations.
        /// </summary>
        public static readonly UIActionDefinition ToggleOperationsInDiagram;

        /// <summary>
        /// Toggles the display of the parameters.
        /// </summary>
        public static readonly UIActionDefinition ToggleOperationParametersInDiagram;

        /// <summary>
        /// Toggles the display of the stereotypes.
        /// </summary>
        public static readonly UIActionDefinition ToggleStereotypesInDiagram;

        /// <summary>
        /// Toggles the display of the tagged values.
        /// </summary>
        public static readonly UIActionDefinition ToggleTaggedValuesInDiagram;

        /// <summary>
        /// Toggles the display of the fields.
        /// </summary>
        public static readonly UIActionDefinition ToggleFieldsInDiagram;

        /// <summary>
        /// Toggles the display of the special indicators.
        /// </summary>
        public static readonly UIActionDefinition ToggleSpecialIndicatorsInDiagram;

        /// <summary>
        /// Toggles the display of the empty compartments.
        /// </summary>
        public static readonly UIActionDefinition ToggleEmptyCompartmentsInDiagram;

        /// <summary>
        /// Toggles the display of the extension points.
        /// </summary>
        public static readonly UIActionDefinition ToggleExtensionPointsInDiagram;

        /// <summary>
        /// Toggles the display of the template parameters.
        /// </summary>
        public static readonly UIActionDefinition ToggleTemplateParametersInDiagram;

        /// <summary>
        /// Toggles the display of the nullability.
        /// </summary>
        public static readonly UIActionDefinition ToggleNullabilityInDiagram;

        /// <summary>
        /// Toggles the display of the relation texts.
        /// </summary>
        public static readonly UIActionDefinition ToggleRelationshipTextsInDiagram;

        /// <summary>
        /// Toggles the display of the sequence number.
        /// </summary>
        public static readonly UIActionDefinition ToggleSequenceNumberInDiagram;

        /// <summary>
        /// Toggles the display of the attribute visibility.
        /// </summary>
        public static readonly UIActionDefinition ToggleAttributeVisibilityInDiagram;

        /// <summary>
        /// Toggles the display of the operation visibility.
        /// </summary>
        public static readonly UIActionDefinition ToggleOperationVisibilityInDiagram;

        /// <summary>
        /// Toggles the display of the element name.
        /// </summary>
        public static readonly UIActionDefinition ToggleNameInDiagram;

        /// <summary>
        /// Toggles the display of the parent name.
        /// </summary>
        public static readonly UIActionDefinition ToggleParentNameInDiagram;

        /// <summary>
        /// Toggles the display of the description.
        /// </summary>
        public static readonly UIActionDefinition ToggleDescriptionInDiagram;

        /// <summary>
        /// Toggles the display of the field description.
        /// </summary>
        public static readonly UIActionDefinition ToggleFieldDescriptionInDiagram;

        /// <summary>
        /// Shows the element parts as new diagram.
        /// </summary>
        public static readonly UIActionDefinition ShowElementParts;

        /// <summary>
        /// Toggles the display of the custom id value.
        /// </summary>
        public static readonly UIActionDefinition ToggleCustomId;

        /// <summary>
        /// Toggles the display of the attributes.
        /// </summary>
        public static readonly UIActionDefinition ToggleAttributes;

        /// <summary>
        /// Toggles the display of the operations.
        /// </summary>
        public static readonly UIActionDefinition ToggleOperations;

        /// <summary>
        /// Toggles the display of the parameters.
        /// </summary>
        public static readonly UIActionDefinition ToggleOperationParameters;

        /// <summary>
        /// Toggles the display of the stereotypes.
        /// </summary>
        public static readonly UIActionDefinition ToggleStereotypes;

        /// <summary>
        /// Toggles the display of the tagged values.
        /// </summary>
        public static readonly UIActionDefinition ToggleTaggedValues;

        /// <summary>
        /// Toggles the display of the fields.
        /// </summary>
        public static readonly UIActionDefinition ToggleFields;

        /// <summary>
        /// Toggles the display of the special indicators.
        /// </summary>
        public static readonly UIActionDefinition ToggleSpecialIndicators;

        /// <summary>
        /// Toggles the display of the empty compartments.
        /// </summary>
        public static readonly UIActionDefinition ToggleEmptyCompartments;

        /// <summary>
        /// Toggles the display of the extension points.
        /// </summary>
        public static readonly UIActionDefinition ToggleExtensionPoints;

        /// <summary>
        /// Toggles the display of the template parameters.
        /// </summary>
        public static readonly UIActionDefinition ToggleTemplateParameters;

        /// <summary>
        /// Toggles the display of the nullability.
        /// </summary>
        public static readonly UIActionDefinition ToggleNullability;

        /// <summary>
        /// Toggles the display of the relation texts.
        /// </summary>
        public static readonly UIActionDefinition ToggleRelationshipTexts;

        /// <summary>
        /// Toggles the display of the sequence number.
        /// </summary>
        public static readonly UIActionDefinition ToggleSequenceNumber;

        /// <summary>
        /// Toggles the display of the attribute visibility.
        /// </summary>
        public static readonly UIActionDefinition ToggleAttributeVisibility;

        /// <summary>
        /// Toggles the display of the operation visibility.
        /// </summary>
        public static readonly UIActionDefinition ToggleOperationVisibility;

        /// <summary>
        /// Toggles the display of the element name.
        /// </summary>
        public static readonly UIActionDefinition ToggleName;

        /// <summary>
        /// Toggles the display of the parent name.
        /// </summary>
        public static readonly UIActionDefinition ToggleParentName;

        /// <summary>
        /// Toggles the display of the description.
        /// </summary>
        public static readonly UIActionDefinition ToggleDescription;

        /// <summary>
        /// Toggles the display of the field description.
        /// </summary>
        public static readonly UIActionDefinition ToggleFieldDescription;

        /// <summary>
        /// Resets the visible property of the element to the defaults.
        /// </summary>
        public static readonly UIActionDefinition ResetPartVisibilityToDefaults;

        /// <summary>
        /// Displays the filter manager.
        /// </summary>
        public static readonly UIActionDefinition FilterManager;

        /// <summary>
        /// Renumbers the element ids.
        /// </summary>
        public static readonly UIActionDefinition RenumberElementIds;

        /// <summary>
        /// Generates indexes for the foreign keys.
        /// </summary>
        public static readonly UIActionDefinition GenerateIndexesForForeignKeys;

        /// <summary>
        /// Displays commands associated with the custom diagrams.
        /// </summary>
        public static readonly UIActionDefinition CustomDiagrams;

        /// <summary>
        /// Displays the custom diagrams manager.
        /// </summary>
        public static readonly UIActionDefinition CustomDiagramManager;

        /// <summary>
        /// Creates a design pattern.
        /// </summary>
        public static readonly UIActionDefinition CreateDesignPattern;

        /// <summary>
        /// Displays the use cases.
        /// </summary>
        public static readonly UIActionDefinition UseCases;

        /// <summary>
        /// Displays the user stories.
        /// </summary>
        public static readonly UIActionDefinition UserStories;

        /// <summary>
        /// Displays the SysML requirements.
        /// </summary>
        public static readonly UIActionDefinition SysMLRequirements;

        /// <summary>
        /// Duplicates the diagram.
        /// </summary>
        public static readonly UIActionDefinition DuplicateDiagram;

        /// <summary>
        /// Converts the selected element to another.
        /// </summary>
        public static readonly UIActionDefinition ConvertElement;

        /// <summary>
        /// Replaces the selected element model with another.
        /// </summary>
        public static readonly UIActionDefinition ReplaceElementModel;

        /// <summary>
        /// Converts the selected clone referenced element to independent model.
        /// </summary>
        public static readonly UIActionDefinition MakeIndependentModel;

        /// <summary>
        /// Sets the default names of the selected elements.
        /// </summary>
        public static readonly UIActionDefinition DefaultNames;

        /// <summary>
        /// Defines the available stereotypes in the project.
        /// </summary>
        public static readonly UIActionDefinition Stereotypes;

        /// <summary>
        /// Defines the available tagged values in the project.
        /// </summary>
        public static readonly UIActionDefinition TaggedValues;

        /// <summary>
        /// Defines the available types in the project.
        /// </summary>
        public static readonly UIActionDefinition Types;

        /// <summary>
        /// Defines the available graphics in the project.
        /// </summary>
        public static readonly UIActionDefinition Graphics;

        /// <summary>
        /// Displays the commands for the connection string generation.
        /// </summary>
        public static readonly UIActionDefinition ConnectionStrings;

        /// <summary>
        /// Sets the border color of the selected elements.
        /// </summary>
        public static readonly UIActionDefinition SetElementBorderColor;

        /// <summary>
        /// Sets the background color of the selected elements.
        /// </summary>
        public static readonly UIActionDefinition SetElementBackgroundColor;

        /// <summary>
        /// Sets the second background color of the selected elements.
        /// </summary>
        public static readonly UIActionDefinition SetElementBackgroundColor2;

        /// <summary>
        /// Sets the border width of the selected elements.
        /// </summary>
        public static readonly UIActionDefinition SetElementBorderWidth;

        /// <summary>
        /// Expands the diagram area in all directions to fit all elements.
        /// </summary>
        public static readonly UIActionDefinition AutoExpandInAllDirection;

        /// <summary>
        /// Expands the diagram area only in right and down directions to fit all elements.
        /// </summary>
        public static readonly UIActionDefinition AutoExpandRightDown;

        /// <summary>
        /// Displays the diagram orientation options.
        /// </summary>
        public static readonly UIActionDefinition DiagramOrientation;

        /// <summary>
        /// Sets the portrait diagram orientation.
        /// </summary>
        public static readonly UIActionDefinition SetPortraitOrientation;

        /// <summary>
        /// Sets the landscape diagram orientation.
        /// </summary>
        public static readonly UIActionDefinition SetLandscapeOrientation;

        /// <summary>
        /// Displays the diagram size options.
        /// </summary>
        public static readonly UIActionDefinition DiagramSize;

        /// <summary>
        /// Sets the A5 paper diagram size.
        /// </summary>
        public static readonly UIActionDefinition SetSizeA5;

        /// <summary>
        /// Sets the A4 paper diagram size.
        /// </summary>
        public static readonly UIActionDefinition SetSizeA4;

        /// <summary>
        /// Sets the A3 paper diagram size.
        /// </summary>
        public static readonly UIActionDefinition SetSizeA3;

        /// <summary>
        /// Sets the A2 paper diagram size.
        /// </summary>
        public static readonly UIActionDefinition SetSizeA2;

        /// <summary>
        /// Sets the A1 paper diagram size.
        /// </summary>
        public static readonly UIActionDefinition SetSizeA1;

        /// <summary>
        /// Sets the A0 paper diagram size.
        /// </summary>
        public static readonly UIActionDefinition SetSizeA0;

        /// <summary>
        /// Sets the Letter paper diagram size.
        /// </summary>
        public static readonly UIActionDefinition SetSizeLetter;

        /// <summary>
        /// Sets the Legal paper diagram size.
        /// </summary>
        public static readonly UIActionDefinition SetSizeLegal;

        /// <summary>
        /// Sets the Junior Legal paper diagram size.
        /// </summary>
        public static readonly UIActionDefinition SetSizeJuniorLegal;

        /// <summary>
        /// Sets the Ledger paper diagram size.
        /// </summary>
        public static readonly UIActionDefinition SetSizeLedger;

        /// <summary>
        /// Sets the Tabloid paper diagram size.
        /// </summary>
        public static readonly UIActionDefinition SetSizeTabloid;

        /// <summary>
        /// Toggles the multiple page printing.
        /// </summary>
        public static readonly UIActionDefinition MultiplePages;

        /// <summary>
        /// Shows the diagram page on the paper.
        /// </summary>
        public static readonly UIActionDefinition ShowPaper;

        /// <summary>
        /// Toggles the diagram page borders.
        /// </summary>
        public static readonly UIActionDefinition ShowBorders;

        /// <summary>
        /// Displays the different diagram rendering qualities with a submenu.
        /// </summary>
        public static readonly UIActionDefinition RenderingQuality;

        /// <summary>
        /// Changes the rendering quality to draft.
        /// </summary>
        public static readonly UIActionDefinition DraftRenderingQuality;

        /// <summary>
        /// Changes the rendering quality to normal.
        /// </summary>
        public static readonly UIActionDefinition NormalRenderingQuality;

        /// <summary>
        /// Changes the rendering quality to best.
        /// </summary>
        public static readonly UIActionDefinition BestRenderingQuality;

        /// <summary>
        /// Toggles the anti aliasing of the diagram element borders.
        /// </summary>
        public static readonly UIActionDefinition ToggleAntiAliasing;

        /// <summary>
        /// Displays the window commands with a sub menu.
        /// </summary>
        public static readonly UIActionDefinition Windows;

        /// <summary>
        /// Arranges the open windows in a cascade.
        /// </summary>
        public static readonly UIActionDefinition WindowCascade;

        /// <summary>
        /// Arranges the open windows tile horizontally.
        /// </summary>
        public static readonly UIActionDefinition WindowTileHorizontal;

        /// <summary>
        /// Arranges the open windows tile vertically.
        /// </summary>
        public static readonly UIActionDefinition WindowTileVertical;

        /// <summary>
        /// Arranges the open windows minimized icons to the bottom of the main window.
        /// </summary>
        public static readonly UIActionDefinition WindowArrangeIcons;

        /// <summary>
        /// Displays commands to close all windows with a submenu.
        /// </summary>
        public static readonly UIActionDefinition CloseMore;

        /// <summary>
        /// Close all open windows.
        /// </summary>
        public static readonly UIActionDefinition CloseAll;

        /// <summary>
        /// Minimizes the active window.
        /// </summary>
        public static readonly UIActionDefinition Minimize;

        /// <summary>
        /// Maximizes the active window.
        /// </summary>
        public static readonly UIActionDefinition Maximize;

        /// <summary>
        /// Closes the active window.
        /// </summary>
        public static readonly UIActionDefinition Close;

        /// <summary>
        /// Displays the whole diagram and zooms to fit on the drawing surface.
        /// </summary>
        public static readonly UIActionDefinition FitToWindow;

        /// <summary>
        /// Displays the whole diagram to fit its width on the drawing surface.
        /// </summary>
        public static readonly UIActionDefinition FitToWidth;

        /// <summary>
        /// Displays the whole diagram to fit its height on the drawing surface.
        /// </summary>
        public static readonly UIActionDefinition FitToHeight;

        /// <summary>
        /// Displays the diagram with 100% zoom level.
        /// </summary>
        public static readonly UIActionDefinition Zoom100;

        /// <summary>
        /// Zooms in the diagram 10%.
        /// </summary>
        public static readonly UIActionDefinition ZoomIn;

        /// <summary>
        /// Zooms out the diagram 10%.
        /// </summary>
        public static readonly UIActionDefinition ZoomOut;

        /// <summary>
        /// Shows or hides the toolbox.
        /// </summary>
        public static readonly UIActionDefinition Toolbox;

        /// <summary>
        /// Shows or hides the standard bar.
        /// </summary>
        public static readonly UIActionDefinition StandardBar;

        /// <summary>
        /// Shows or hides the layout bar.
        /// </summary>
        public static readonly UIActionDefinition LayoutBar;

        /// <summary>
        /// Shows or hides the status bar.
        /// </summary>
        public static readonly UIActionDefinition StatusBar;

        /// <summary>
        /// Shows or hides the tab bar.
        /// </summary>
        public static readonly UIActionDefinition TabBar;

        /// <summary>
        /// Sets the bold state of the current text format.
        /// </summary>
        public static readonly UIActionDefinition SetBold;

        /// <summary>
        /// Sets the italic state of the current text format.
        /// </summary>
        public static readonly UIActionDefinition SetItalic;

        /// <summary>
        /// Sets the underline state of the current text format.
        /// </summary>
        public static readonly UIActionDefinition SetUnderline;

        /// <summary>
        /// Sets the strikeout state of the current text format.
        /// </summary>
        public static readonly UIActionDefinition SetStrikeout;

        /// <summary>
        /// Sets the text color state of the selected elements.
        /// </summary>
        public static readonly UIActionDefinition SetTextColor;

        /// <summary>
        /// Aligns the text to the left.
        /// </summary>
        public static readonly UIActionDefinition TextAlignLeft;

        /// <summary>
        /// Aligns the text to the right.
        /// </summary>
        public static readonly UIActionDefinition TextAlignRight;

        /// <summary>
        /// Centers the text on the surface.
        /// </summary>
        public static readonly UIActionDefinition TextAlignCenter;

        /// <summary>
        /// Justifies the text on the surface.
        /// </summary>
        public static readonly UIActionDefinition TextAlignJustified;

        /// <summary>
        /// Increases the size of the current font.
        /// </summary>
        public static readonly UIActionDefinition IncreaseFontSize;

        /// <summary>
        /// Decreases the size of the current font.
        /// </summary>
        public static readonly UIActionDefinition DecreaseFontSize;

        /// <summary>
        /// Sets the name of the current font.
        /// </summary>
        public static readonly UIActionDefinition FontName;

        /// <summary>
        /// Sets the size of the current font.
        /// </summary>
        public static readonly UIActionDefinition FontSize;

        /// <summary>
        /// Displays the formatted text style gallery.
        /// </summary>
        public static readonly UIActionDefinition FormattedTextStyleGallery;

        /// <summary>
        /// Displays the table style gallery.
        /// </summary>
        public static readonly UIActionDefinition TableStyleGallery;

        /// <summary>
        /// Displays the text format options for the selected elements.
        /// </summary>
        public static readonly UIActionDefinition TextFormat;

        /// <summary>
        /// Displays the paragraph format options for the selected elements.
        /// </summary>
        public static readonly UIActionDefinition ParagraphFormat;

        /// <summary>
        /// Displays the page format options for the selected elements.
        /// </summary>
        public static readonly UIActionDefinition PageFormat;

        /// <summary>
        /// Sets the name of the current font.
        /// </summary>
        public static readonly UIActionDefinition TextFontName;

        /// <summary>
        /// Sets the size of the current font.
        /// </summary>
        public static readonly UIActionDefinition TextFontSize;

        /// <summary>
        /// Increases the size of the current font.
        /// </summary>
        public static readonly UIActionDefinition IncreaseTextFontSize;

        /// <summary>
        /// Decreases the size of the current font.
        /// </summary>
        public static readonly UIActionDefinition DecreaseTextFontSize;

        /// <summary>
        /// Sets the superscript state of the selected text.
        /// </summary>
        public static readonly UIActionDefinition SetSuperscriptFont;

        /// <summary>
        /// Sets the subscript state of the selected text.
        /// </summary>
        public static readonly UIActionDefinition SetSubscriptFont;

        /// <summary>
        /// Sets the bold state of the selected text.
        /// </summary>
        public static readonly UIActionDefinition SetBoldFont;

        /// <summary>
        /// Sets the italic state of the selected text.
        /// </summary>
        public static readonly UIActionDefinition SetItalicFont;

        /// <summary>
        /// Sets the underline state of the selected text.
        /// </summary>
        public static readonly UIActionDefinition SetUnderlineFont;

        /// <summary>
        /// Sets the strikeout state of the selected text.
        /// </summary>
        public static readonly UIActionDefinition SetStrikeoutFont;

        /// <summary>
        /// Displays the font color change options for the selected text formatting.
        /// </summary>
        public static readonly UIActionDefinition SetFormattedTextColor;

        /// <summary>
        /// Displays the font background color change options for the selected text formatting.
        /// </summary>
        public static readonly UIActionDefinition SetTextBackgroundColor;

        /// <summary>
        /// Displays the cell background color change options for the selected text formatting.
        /// </summary>
        public static readonly UIActionDefinition SetCellBackgroundColor;

        /// <summary>
        /// Displays the table border color change options for the selected text formatting.
        /// </summary>
        public static readonly UIActionDefinition SetTableBorderColor;

        /// <summary>
        /// Displays the table border width change options for the selected text formatting.
        /// </summary>
        public static readonly UIActionDefinition SetTableBorderWidth;

        /// <summary>
        /// Displays the border color change options for the selected text formatting.
        /// </summary>
        public static readonly UIActionDefinition SetBorderColor;

        /// <summary>
        /// Displays the border width change options for the selected text formatting.
        /// </summary>
        public static readonly UIActionDefinition SetBorderWidth;

        /// <summary>
        /// Diplays bullet options for the selected text formatting.
        /// </summary>
        public static readonly UIActionDefinition Bullets;

        /// <summary>
        /// Uses dot character as bullet for the selected text.
        /// </summary>
        public static readonly UIActionDefinition DotBullets;

        /// <summary>
        /// Uses square character as bullet for the selected text.
        /// </summary>
        public static readonly UIActionDefinition SquareBullets;

        /// <summary>
        /// Uses circle character as bullet for the selected text.
        /// </summary>
        public static readonly UIActionDefinition CircleBullets;

        /// <summary>
        /// Uses dash character as bullet for the selected text.
        /// </summary>
        public static readonly UIActionDefinition DashBullets;

        /// <summary>
        /// Uses triangle character as bullet for the selected text.
        /// </summary>
        public static readonly UIActionDefinition TriangleBullets;

        /// <summary>
        /// Diplays number options for the selected text formatting.
        /// </summary>
        public static readonly UIActionDefinition Numbering;

        /// <summary>
        /// Uses capital letters as number for the selected text.
        /// </summary>
        public static readonly UIActionDefinition NumberingCapitalLetters;

        /// <summary>
        /// Uses capital roman as number for the selected text.
        /// </summary>
        public static readonly UIActionDefinition NumberingCapitalRoman;

        /// <summary>
        /// Uses standard numbers for the selected text.
        /// </summary>
        public static readonly UIActionDefinition NumberingNumbers;

        /// <summary>
        /// Uses small letters as number for the selected text.
        /// </summary>
        public static readonly UIActionDefinition NumberingSmallLetters;

        /// <summary>
        /// Uses small roman as number for the selected text.
        /// </summary>
        public static readonly UIActionDefinition NumberingSmallRoman;

        /// <summary>
        /// Cancels the numbering for the selected text.
        /// </summary>
        public static readonly UIActionDefinition CancelNumberedList;

        /// <summary>
        /// Restarts the numbering for the selected text.
        /// </summary>
        public static readonly UIActionDefinition RestartNumbering;

        /// <summary>
        /// Continues the numbering for the selected text.
        /// </summary>
        public static readonly UIActionDefinition ContinueNumbering;

        /// <summary>
        /// Cancels the bullets for the selected text.
        /// </summary>
        public static readonly UIActionDefinition CancelBullets;

        /// <summary>
        /// Left aligns the current element paragraphs as default.
        /// </summary>
        public static readonly UIActionDefinition ParagraphAlignLeft;

        /// <summary>
        /// Centers the current element paragraphs.
        /// </summary>
        public static readonly UIActionDefinition ParagraphAlignCenter;

        /// <summary>
        /// Right aligns the current element paragraph.
        /// </summary>
        public static readonly UIActionDefinition ParagraphAlignRight;

        /// <summary>
        /// Justifies the current element paragraph.
        /// </summary>
        public static readonly UIActionDefinition ParagraphAlignJustified;

        /// <summary>
        /// Sets the line spacing of the selected text format.
        /// </summary>
        public static readonly UIActionDefinition SetLineSpacing;

        /// <summary>
        /// Sets the paragraph border state and properties.
        /// </summary>
        public static readonly UIActionDefinition SetParagraphBorders;

        /// <summary>
        /// Toggles the left paragraph border state and properties.
        /// </summary>
        public static readonly UIActionDefinition ToggleLeftParagraphBorder;

        /// <summary>
        /// Toggles the right paragraph border state and properties.
        /// </summary>
        public static readonly UIActionDefinition ToggleRightParagraphBorder;

        /// <summary>
        /// Toggles the top paragraph border state and properties.
        /// </summary>
        public static readonly UIActionDefinition ToggleTopParagraphBorder;

        /// <summary>
        /// Toggles the bottom paragraph border state and properties.
        /// </summary>
        public static readonly UIActionDefinition ToggleBottomParagraphBorder;

        /// <summary>
        /// Sets the background porperties of the paragraph.
        /// </summary>
        public static readonly UIActionDefinition SetParagraphBackgroundColor;

        /// <summary>
        /// Increases the indent of the paragraph.
        /// </summary>
        public static readonly UIActionDefinition IncreaseParagraphIndent;

        /// <summary>
        /// Decreases the indent of the paragraph.
        /// </summary>
        public static readonly UIActionDefinition DecreaseParagraphIndent;

        /// <summary>
        /// Increases the space between paragraphs.
        /// </summary>
        public static readonly UIActionDefinition IncreaseSpaceBetweenParagraphs;

        /// <summary>
        /// Decreases the space between paragraphs.
        /// </summary>
        public static readonly UIActionDefinition DecreaseSpaceBetweenParagraphs;

        /// <summary>
        /// Sets the table border state and properties.
        /// </summary>
        public static readonly UIActionDefinition SetBorders;

        /// <summary>
        /// Toggles the table left border state and properties.
        /// </summary>
        public static readonly UIActionDefinition ToggleLeftBorder;

        /// <summary>
        /// Toggles the table right border state and properties.
        /// </summary>
        public static readonly UIActionDefinition ToggleRightBorder;

        /// <summary>
        /// Toggles the table top border state and properties.
        /// </summary>
        public static readonly UIActionDefinition ToggleTopBorder;

        /// <summary>
        /// Toggles the table bottom border state and properties.
        /// </summary>
        public static readonly UIActionDefinition ToggleBottomBorder;

        /// <summary>
        /// Exports the project documentation with a submenu.
        /// </summary>
        public static readonly UIActionDefinition ExportDocumentation;

        /// <summary>
        /// Exports the project documentation with docx.
        /// </summary>
        public static readonly UIActionDefinition ExportDocumentationToDocx;

        /// <summary>
        /// Exports the project documentation with html.
        /// </summary>
        public static readonly UIActionDefinition ExportDocumentationToHtml;

        /// <summary>
        /// Exports the project documentation with odt.
        /// </summary>
        public static readonly UIActionDefinition ExportDocumentationToOdt;

        /// <summary>
        /// Exports the project documentation with pdf.
        /// </summary>
        public static readonly UIActionDefinition ExportDocumentationToPdf;

        /// <summary>
        /// Exports the project documentation with rtf.
        /// </summary>
        public static readonly UIActionDefinition ExportDocumentationToRtf;

        /// <summary>
        /// Exports the project documentation with txt.
        /// </summary>
        public static readonly UIActionDefinition ExportDocumentationToTxt;

        /// <summary>
        /// Displays the specific dynamic text commands for the document.
        /// </summary>
        public static readonly UIActionDefinition DocumentDynamicText;

        /// <summary>
        /// Inserts the page number.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicTextPageNumber;

        /// <summary>
        /// Inserts the total page number.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicTextTotalPageNumber;

        /// <summary>
        /// Inserts the heading number.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicTextHeadingNumber;

        /// <summary>
        /// Inserts the table of contents.
        /// </summary>
        public static readonly UIActionDefinition InsertTableOfContents;

        /// <summary>
        /// Displays the document project dynamic text commands.
        /// </summary>
        public static readonly UIActionDefinition ProjectDynamicText;

        /// <summary>
        /// Inserts the project name.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicTextProjectName;

        /// <summary>
        /// Inserts the project authors.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicTextProjectAuthors;

        /// <summary>
        /// Inserts the project description.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicTextProjectDescription;

        /// <summary>
        /// Inserts the project creation date.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicTextProjectCreationDate;

        /// <summary>
        /// Inserts the project folders.
        /// </summary>
        public static readonly UIActionDefinition InsertProjectFolders;

        /// <summary>
        /// Inserts the project diagrams.
        /// </summary>
        public static readonly UIActionDefinition InsertProjectDiagrams;

        /// <summary>
        /// Inserts the project elements.
        /// </summary>
        public static readonly UIActionDefinition InsertProjectElements;

        /// <summary>
        /// Inserts all project elements.
        /// </summary>
        public static readonly UIActionDefinition InsertProjectAllElements;

        /// <summary>
        /// Inserts the project glossary.
        /// </summary>
        public static readonly UIActionDefinition InsertProjectGlossary;

        /// <summary>
        /// Inserts the glossary term.
        /// </summary>
        public static readonly UIActionDefinition InsertGlossaryTerm;

        /// <summary>
        /// Inserts the glossary meaning.
        /// </summary>
        public static readonly UIActionDefinition InsertGlossaryMeaning;

        /// <summary>
        /// Inserts a custom property value.
        /// </summary>
        public static readonly UIActionDefinition CustomDynamicText;

        /// <summary>
        /// Displays the document folder dynamic text commands.
        /// </summary>
        public static readonly UIActionDefinition FolderDynamicText;

        /// <summary>
        /// Inserts the folder name.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicFolderName;

        /// <summary>
        /// Inserts the folder description.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicFolderDescription;

        /// <summary>
        /// Inserts the folder documentation.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicFolderDocumentation;

        /// <summary>
        /// Inserts the folder namespace.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicFolderNamespace;

        /// <summary>
        /// Inserts the folder subfolders.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicFolderSubfolders;

        /// <summary>
        /// Inserts the folder diagram.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicFolderDiagrams;

        /// <summary>
        /// Inserts the folder elements.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicFolderElements;

        /// <summary>
        /// Displays the document diagram dynamic text commands.
        /// </summary>
        public static readonly UIActionDefinition DiagramDynamicText;

        /// <summary>
        /// Inserts the diagram name.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicDiagramName;

        /// <summary>
        /// Inserts the diagram description.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicDiagramDescription;

        /// <summary>
        /// Inserts the diagram documentation.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicDiagramDocumentation;

        /// <summary>
        /// Inserts the diagram bitmap image.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicDiagramImage;

        /// <summary>
        /// Inserts the diagram elements.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicDiagramElements;

        /// <summary>
        /// Displays the document element dynamic text commands.
        /// </summary>
        public static readonly UIActionDefinition ElementDynamicText;

        /// <summary>
        /// Inserts the element name.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicElementName;

        /// <summary>
        /// Inserts the element id.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicElementID;

        /// <summary>
        /// Inserts the element namespace.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicElementNamespace;

        /// <summary>
        /// Inserts the element documentation.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicElementDocumentation;

        /// <summary>
        /// Inserts the element image.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicElementImage;

        /// <summary>
        /// Inserts the element tagged values.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicElementTaggedValues;

        /// <summary>
        /// Inserts a tagged value.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicElementTaggedValue;

        /// <summary>
        /// Inserts the element stereotypes.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicElementStereotypes;

        /// <summary>
        /// Inserts a stereotype.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicElementStereotype;

        /// <summary>
        /// Inserts the element related elements.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicElementRelatedElements;

        /// <summary>
        /// Displays the document class dynamic text commands.
        /// </summary>
        public static readonly UIActionDefinition ClassDynamicText;

        /// <summary>
        /// Inserts the class attributes.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicClassAttributes;

        /// <summary>
        /// Inserts the class operations.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicClassOperations;

        /// <summary>
        /// Inserts the class subclasses.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicSubclasses;

        /// <summary>
        /// Inserts the class superclasses.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicSuperclasses;

        /// <summary>
        /// Inserts the operation parameters.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicOperationParameters;

        /// <summary>
        /// Inserts the attribute name.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicAttributeName;

        /// <summary>
        /// Inserts the attribute type.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicAttributeType;

        /// <summary>
        /// Inserts the attribute documentation.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicAttributeDocumentation;

        /// <summary>
        /// Inserts the operation name.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicOperationName;

        /// <summary>
        /// Inserts the operation return type.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicOperationReturnType;

        /// <summary>
        /// Inserts the parameter name.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicParameterName;

        /// <summary>
        /// Inserts the parameter type.
        /// </summary>
        public static readonly UIActionDefinition InsertDynamicParameterType;

        /// <summary>
        /// Intersects the selected shapes.
        /// </summary>
        public static readonly UIActionDefinition IntersectShapes;

        /// <summary>
        /// Combines the selected shapes.
        /// </summary>
        public static readonly UIActionDefinition CombineShapes;

        /// <summary>
        /// Unions the selected shapes.
        /// </summary>
        public static readonly UIActionDefinition UnionShapes;

        /// <summary>
        /// Subtracts the selected shapes.
        /// </summary>
        public static readonly UIActionDefinition DifferenceShapes;

        /// <summary>
        /// Inserts a design pattern element to the diagram.
        /// </summary>
        public static readonly UIActionDefinition InsertDesignPattern;

        /// <summary>
        /// Inserts a picture.
        /// </summary>
        public static readonly UIActionDefinition InsertPicture;

        /// <summary>
        /// Inserts a textbox.
        /// </summary>
        public static readonly UIActionDefinition InsertTextBox;

        /// <summary>
        /// Inserts a description to the diagram.
        /// </summary>
        public static readonly UIActionDefinition InsertDiagramDescription;

        /// <summary>
        /// Inserts a link to an external uri.
        /// </summary>
        public static readonly UIActionDefinition InsertLink;

        /// <summary>
        /// Inserts a picture to the selected text.
        /// </summary>
        public static readonly UIActionDefinition InsertPictureToText;

        /// <summary>
        /// Inserts a table to the selected text.
        /// </summary>
        public static readonly UIActionDefinition InsertTable;

        /// <summary>
        /// Appends a column to the left of the selected table.
        /// </summary>
        public static readonly UIActionDefinition InsertTableColumnLeft;

        /// <summary>
        /// Appends a column to the right of selected table.
        /// </summary>
        public static readonly UIActionDefinition InsertTableColumnRight;

        /// <summary>
        /// Appends a row above of the selected table.
        /// </summary>
        public static readonly UIActionDefinition InsertTableRowAbove;

        /// <summary>
        /// Appends a row below of the selected table.
        /// </summary>
        public static readonly UIActionDefinition InsertTableRowBelow;

        /// <summary>
        /// Deletes the selected table row.
        /// </summary>
        public static readonly UIActionDefinition DeleteTableRow;

        /// <summary>
        /// Deletes the selected table column.
        /// </summary>
        public static readonly UIActionDefinition DeleteTableColumn;

        /// <summary>
        /// Creates a new project;
        /// </summary>
        public static readonly UIActionDefinition NewProject;

        /// <summary>
        /// Opens an existing project;
        /// </summary>
        public static readonly UIActionDefinition Open;

        /// <summary>
        /// Saves the current project;
        /// </summary>
        public static readonly UIActionDefinition Save;

        /// <summary>
        /// Saves as the current project;
        /// </summary>
        public static readonly UIActionDefinition SaveAs;

        /// <summary>
        /// Prints the current drawing surface.
        /// </summary>
        public static readonly UIActionDefinition Print;

        /// <summary>
        /// Displays a diagram preview.
        /// </summary>
        public static readonly UIActionDefinition PrintPreview;

        /// <summary>
        /// Opens the options dialog.
        /// </summary>
        public static readonly UIActionDefinition Options;

        /// <summary>
        /// Exits the application.
        /// </summary>
        public static readonly UIActionDefinition Exit;

        /// <summary>
        /// Closes the current project.
        /// </summary>
        public static readonly UIActionDefinition CloseProject;

        /// <summary>
        /// Sends the current project in an email.
        /// </summary>
        public static readonly UIActionDefinition SendByEmail;

        /// <summary>
        /// Updates the current project from the svn repository.
        /// </summary>
        public static readonly UIActionDefinition UpdateProjectFromSvn;

        /// <summary>
        /// Commits the project to the svn repository.
        /// </summary>
        public static readonly UIActionDefinition CommitProjectToSvn;

        /// <summary>
        /// Exports the project to images.
        /// </summary>
        public static readonly UIActionDefinition ExportProjectToImage;

        /// <summary>
        /// Exports the project to XMI file.
        /// </summary>
        public static readonly UIActionDefinition ExportProjectToXmi;

        /// <summary>
        /// Performes an undo for the project.
        /// </summary>
        public static readonly UIActionDefinition Undo;

        /// <summary>
        /// Performes a redo for the project.
        /// </summary>
        public static readonly UIActionDefinition Redo;

        /// <summary>
        /// Displays available recent projects in a submenu;
        /// </summary>
        public static readonly UIActionDefinition RecentProjects;

        /// <summary>
        /// Clears all the recent projects.
        /// </summary>
        public static readonly UIActionDefinition ClearRecentProjects;

        /// <summary>
        /// Inserts an UML activity diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlActivityDiagram;

        /// <summary>
        /// Inserts an UML class diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlClassDiagram;

        /// <summary>
        /// Inserts an UML communication diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlCommunicationDiagram;

        /// <summary>
        /// Inserts an UML component diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlComponentDiagram;

        /// <summary>
        /// Inserts an UML Composite Structure diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlCompositeStructureDiagram;

        /// <summary>
        /// Inserts an UML deployment diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlDeploymentDiagram;

        /// <summary>
        /// Inserts an UML Interaction Overview diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlInteractionOverviewDiagram;

        /// <summary>
        /// Inserts an UML mixed diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlMixedDiagram;

        /// <summary>
        /// Inserts an UML object diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlObjectDiagram;

        /// <summary>
        /// Inserts an UML package diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlPackageDiagram;

        /// <summary>
        /// Inserts an UML profile diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlProfileDiagram;

        /// <summary>
        /// Inserts an UML sequence diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlSequenceDiagram;

        /// <summary>
        /// Inserts an UML state machine diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlStateMachineDiagram;

        /// <summary>
        /// Inserts an UML Timing diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlTimingDiagram;

        /// <summary>
        /// Inserts an UML use case diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UmlUseCaseDiagram;

        /// <summary>
        /// Inserts an user interface diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UserInterfaceDiagram;

        /// <summary>
        /// Inserts a venn diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition VennDiagram;

        /// <summary>
        /// Inserts an ArchiMate diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition ArchiMateDiagram;

        /// <summary>
        /// Inserts a behavior tree diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition BehaviorTreeDiagram;

        /// <summary>
        /// Inserts a BPMN choreography diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition BpmnChoreographyDiagram;

        /// <summary>
        /// Inserts a BPMN collaboration diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition BpmnCollaborationDiagram;

        /// <summary>
        /// Inserts a BPMN conversation diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition BpmnConversationDiagram;

        /// <summary>
        /// Inserts a chen entity relationship diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition ChenEntityRelationshipDiagram;

        /// <summary>
        /// Inserts a RM RA concurrency diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition ConcurrencyDiagram;

        /// <summary>
        /// Inserts a CRC card diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition CrcCardDiagram;

        /// <summary>
        /// Inserts a CRUD matrix diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition CrudMatrix;

        /// <summary>
        /// Inserts a DACI matrix diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition DaciMatrix;

        /// <summary>
        /// Inserts a RACI matrix into the project.
        /// </summary>
        public static readonly UIActionDefinition RaciMatrix;

        /// <summary>
        /// Inserts a RACIO matrix into the project.
        /// </summary>
        public static readonly UIActionDefinition RacioMatrix;

        /// <summary>
        /// Inserts a RACI vs matrix into the project.
        /// </summary>
        public static readonly UIActionDefinition RaciVsMatrix;

        /// <summary>
        /// Inserts a RASCI matrix into the project.
        /// </summary>
        public static readonly UIActionDefinition RasciMatrix;

        /// <summary>
        /// Inserts a data flow diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition DataFlowDiagram;

        /// <summary>
        /// Inserts a entity life history diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition EntityLifeHistoryDiagram;

        /// <summary>
        /// Inserts a entity relationship diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition EntityRelationshipDiagram;

        /// <summary>
        /// Inserts a Flowchart diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition Flowchart;

        /// <summary>
        /// Inserts a Grafcet diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition Grafcet;

        /// <summary>
        /// Inserts a Roadmap diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition Roadmap;

        /// <summary>
        /// Inserts a User Story Map diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition UserStoryMap;

        /// <summary>
        /// Inserts a Gane-Sarson data flow diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition GaneSarsonDataFlowDiagram;

        /// <summary>
        /// Inserts a hierarchical task analysis diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition HierarchicalTaskAnalysisDiagram;

        /// <summary>
        /// Inserts a JSD entity structure diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition JsdEntityStructureDiagram;

        /// <summary>
        /// Inserts a JSD network diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition JsdNetworkDiagram;

        /// <summary>
        /// Inserts a Mind map diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition MindMap;

        /// <summary>
        /// Inserts a Requirement diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition RequirementDiagram;

        /// <summary>
        /// Inserts a robustness diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition RobustnessDiagram;

        /// <summary>
        /// Inserts a structure chart diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition StructureChart;

        /// <summary>
        /// Inserts a SysML activity diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition SysMlActivityDiagram;

        /// <summary>
        /// Inserts a SysML block definition diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition SysMlBlockDefinitionDiagram;

        /// <summary>
        /// Inserts a SysML internal block diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition SysMlInternalBlockDiagram;

        /// <summary>
        /// Inserts a SysML package diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition SysMlPackageDiagram;

        /// <summary>
        /// Inserts a SysML parametric diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition SysMlParametricDiagram;

        /// <summary>
        /// Inserts a SysML requirement diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition SysMlRequirementDiagram;

        /// <summary>
        /// Inserts a SysML sequence diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition SysMlSequenceDiagram;

        /// <summary>
        /// Inserts a SysML state machine diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition SysMlStateMachineDiagram;

        /// <summary>
        /// Inserts a SysML use case diagram into the project.
        /// </summary>
        public static readonly UIActionDefinition SysMlUseCaseDiagram;

        /// <summary>
        /// Displays a submenu for the style sets.
        /// </summary>
        public static readonly UIActionDefinition StyleSetsMore;

        /// <summary>
        /// Removes all custom styles.
        /// </summary>
        public static readonly UIActionDefinition RemoveAllCustomStyles;

        /// <summary>
        /// Edits the current style set.
        /// </summary>
        public static readonly UIActionDefinition EditCurrentStyleSet;

        /// <summary>
        /// Loads a style set.
        /// </summary>
        public static readonly UIActionDefinition LoadStyleSet;

        /// <summary>
        /// Saves the selected style set.
        /// </summary>
        public static readonly UIActionDefinition SaveStyleSet;

        /// <summary>
        /// Sets the current style set as default.
        /// </summary>
        public static readonly UIActionDefinition SetDefaultStyleSet;

        /// <summary>
        /// Selects a style set.
        /// </summary>
        public static readonly UIActionDefinition StyleSets;

        /// <summary>
        /// Opens the online help in the default web browser.
        /// </summary>
        public static readonly UIActionDefinition OnlineHelp;

        /// <summary>
        /// Opens an example project.
        /// </summary>
        public static readonly UIActionDefinition OpenExampleProject;

        /// <summary>
        /// Opens the product website in the default web browser.
        /// </summary>
        public static readonly UIActionDefinition Website;

        /// <summary>
        /// Activates a commercial license.
        /// </summary>
        public static readonly UIActionDefinition ActivateCommercialLicense;

        /// <summary>
        /// Displays the activate license info.
        /// </summary>
        public static readonly UIActionDefinition LicenseInfo;

        /// <summary>
        /// Changes the product edition.
        /// </summary>
        public static readonly UIActionDefinition ChangeEdition;

        /// <summary>
        /// Displays the new features of this version.
        /// </summary>
        public static readonly UIActionDefinition WhatsNew;

        /// <summary>
        /// Checks available application update in the remote server.
        /// </summary>
        public static readonly UIActionDefinition CheckForUpdates;

        /// <summary>
        /// Sends an email to the support.
        /// </summary>
        public static readonly UIActionDefinition SendRequest;

        /// <summary>
        /// Shows the product info.
        /// </summary>
        public static readonly UIActionDefinition About;

        /// <summary>
        /// Displays all windows from a submenu.
        /// </summary>
        public static readonly UIActionDefinition OpenWindows;

        /// <summary>
        /// Displays all windows commands in the submenu.
        /// </summary>
        public static readonly UIActionDefinition AllOpenWindows;

        /// <summary>
        /// Sets the element X coordinate.
        /// </summary>
        public static readonly UIActionDefinition ElementX;

        /// <summary>
        /// Sets the element Y coordinate.
        /// </summary>
        public static readonly UIActionDefinition ElementY;

        /// <summary>
        /// Sets the element width. 
        /// </summary>
        public static readonly UIActionDefinition ElementWidth;

        /// <summary>
        /// Sets the element height.
        /// </summary>
        public static readonly UIActionDefinition ElementHeight;

        /// <summary>
        /// Displays the container layout commands with a sub menu.
        /// </summary>
        public static readonly UIActionDefinition ContainerLayout;

        /// <summary>
        /// Uses a simple container layout for the items.
        /// </summary>
        public static readonly UIActionDefinition SimpleContainerLayout;

        /// <summary>
        /// Uses a stack layout for the items.
        /// </summary>
        public static readonly UIActionDefinition StackContainerLayout;

        /// <summary>
        /// Uses a flow layout for the items.
        /// </summary>
        public static readonly UIActionDefinition FlowContainerLayout;

        /// <summary>
        /// Uses a table layout for the items.
        /// </summary>
        public static readonly UIActionDefinition TableContainerLayout;

        /// <summary>
        /// Displays the docking commands with a sub menu.
        /// </summary>
        public static readonly UIActionDefinition Dock;

        /// <summary>
        /// Does not dock the selected elements.
        /// </summary>
        public static readonly UIActionDefinition DockNone;

        /// <summary>
        /// Docks the selected elements to the left.
        /// </summary>
        public static readonly UIActionDefinition DockLeft;

        /// <summary>
        /// Docks the selected elements to the right.
        /// </summary>
        public static readonly UIActionDefinition DockRight;

        /// <summary>
        /// Docks the selected elements to the top.
        /// </summary>
        public static readonly UIActionDefinition DockTop;

        /// <summary>
        /// Docks the selected elements to the bottom.
        /// </summary>
        public static readonly UIActionDefinition DockBottom;

        /// <summary>
        /// Docks the selected elements to the whole size of the parent area.
        /// </summary>
        public static readonly UIActionDefinition DockFill;

        /// <summary>
        /// Anchors the selected elements to the left edge.
        /// </summary>
        public static readonly UIActionDefinition LeftAnchor;

        /// <summary>
        /// Anchors the selected elements to the right edge.
        /// </summary>
        public static readonly UIActionDefinition RightAnchor;

        /// <summary>
        /// Anchors the selected elements to the top edge.
        /// </summary>
        public static readonly UIActionDefinition TopAnchor;

        /// <summary>
        /// Anchors the selected elements to the bottom edge.
        /// </summary>
        public static readonly UIActionDefinition BottomAnchor;

        /// <summary>
        /// Like every definition in this catalog, this field is static readonly. Only a field
        /// initializer or the static constructor of UIActionCatalog can assign it, in any part of
        /// the partial class. Until type initialization finishes it reads as null, and after that
        /// it cannot be replaced. Ribbons, menus and toolbars share these definitions, so every
        /// control that refers to this field gets the same object.
        /// </summary>
        public static readonly UIActionDefinition SetPresentationStyle;

        /// <summary>
        /// This is a separate field from the general presentation style action above. Code must
        /// refer to it by this name; it cannot derive it from SetPresentationStyle.
        /// </summary>
        public static readonly UIActionDefinition SetDefaultPresentationStyle;

        /// <summary>
        /// The stereotype icon variant is its own definition, apart from the plain stereotype
        /// variant on the next field. Renaming or merging either one changes every ribbon, menu or
        /// toolbar entry bound to it.
        /// </summary>
        public static readonly UIActionDefinition SetStereotypeIconPresentationStyle;

        /// <summary>
        /// This stays distinct from SetStereotypeIconPresentationStyle even though the names
        /// overlap. Keep both when reordering or removing entries.
        /// </summary>
        public static readonly UIActionDefinition SetStereotypePresentationStyle;

        /// <summary>
        /// This is the last of the presentation style actions. Like the rest, it is null until
        /// UIActionCatalog's static initialization assigns it.
        /// </summary>
        public static readonly UIActionDefinition SetCustomPresentationStyle;
    }
}
